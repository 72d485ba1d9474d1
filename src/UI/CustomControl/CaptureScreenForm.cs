/*
 * Takes a still picture of the whole virtual screen when the form loads and shows it as the
 * borderless, top-most form's background, then lets the user drag a rectangle with the left mouse
 * button. Mouse down starts a selection, and mouse move rebuilds it as a rectangle clipped to the
 * client area and repaints. Mouse up finishes the selection: a non-empty rectangle is cut out of
 * the stored picture into capture_image and the form closes with OK. Esc closes with Cancel.
 * Closing releases the screen bitmap.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace lanriTor.Word.AddIn.UI.CustomControl
{
    /// <summary>
    /// 截图窗体：全屏显示屏幕画面，鼠标拖动选取区域，Esc取消
    /// </summary>
    public partial class CaptureScreenForm : Form
    {
        /// <summary>
        /// 选取的截图，取消时为null
        /// </summary>
        public Image capture_image { get; set; }

        /// <summary>
        /// Screen picture from Load; it is the background, the source for painting and cropping,
        /// and is disposed in FormClosed.
        /// </summary>
        private Bitmap screenImage;

        /// <summary>
        /// Client point where the left button went down; the fixed corner the selection grows from.
        /// </summary>
        private Point startPoint;

        /// <summary>
        /// Current selection in client coordinates; width and height are never negative because it
        /// is built from min and max.
        /// </summary>
        private Rectangle selection;

        /// <summary>
        /// True only between a left-button down and the next mouse up; move and up do nothing
        /// otherwise.
        /// </summary>
        private bool isSelecting;

        public CaptureScreenForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The form covers the virtual screen and has no border, so client point (0,0) is the
        /// virtual screen origin and client coordinates index the bitmap directly, even when that
        /// origin is negative.
        /// </summary>
        private void CaptureScreenForm_Load(object sender, EventArgs e)
        {
            // The picture of the screen is taken before this form shows, so the form is not in it.
            Bounds = SystemInformation.VirtualScreen;
            // The bitmap is as large as all monitors together, e.g. two 1920x1080 screens side by
            // side give 3840x1080.
            screenImage = new Bitmap(Bounds.Width, Bounds.Height);
            using (var graphics = Graphics.FromImage(screenImage))
            {
                graphics.CopyFromScreen(Bounds.Location, Point.Empty, Bounds.Size);
            }
            BackgroundImage = screenImage;
        }

        private void CaptureScreenForm_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                isSelecting = true;
                startPoint = e.Location;
                selection = Rectangle.Empty;
            }
        }

        private void CaptureScreenForm_MouseMove(object sender, MouseEventArgs e)
        {
            if (isSelecting)
            {
                // Dragging in any direction works: start (300,200) and cursor (100,250) give left
                // 100, top 200, right 300, bottom 250, a 200x50 rectangle.
                selection = Rectangle.FromLTRB(Math.Min(startPoint.X, e.X), Math.Min(startPoint.Y, e.Y),
                    Math.Max(startPoint.X, e.X), Math.Max(startPoint.Y, e.Y));
                // Clipping keeps the rectangle inside the bitmap when the pointer goes past the
                // form's edge, so the later Clone stays in range.
                selection.Intersect(ClientRectangle);
                Invalidate();
            }
        }

        private void CaptureScreenForm_MouseUp(object sender, MouseEventArgs e)
        {
            if (!isSelecting)
            {
                return;
            }
            // Runs the move logic once more so the release point counts even without a last move
            // event.
            CaptureScreenForm_MouseMove(sender, e);
            isSelecting = false;

            // A click without a drag selects nothing and keeps the form open.
            if (selection.Width > 0 && selection.Height > 0)
            {
                // The selection is used as bitmap coordinates unchanged, which holds because
                // client and bitmap pixels line up.
                capture_image = screenImage.Clone(selection, screenImage.PixelFormat);
                DialogResult = DialogResult.OK;
                Close();
            }
        }

        private void CaptureScreenForm_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                capture_image = null;
                DialogResult = DialogResult.Cancel;
                Close();
            }
        }

        private void CaptureScreenForm_Paint(object sender, PaintEventArgs e)
        {
            // The screen outside the selection is dimmed; the selection shows bright with a red frame.
            using (var shade = new SolidBrush(Color.FromArgb(100, Color.Black)))
            {
                // Black at alpha 100 of 255 over the whole background.
                e.Graphics.FillRectangle(shade, ClientRectangle);
            }
            if (selection.Width > 0 && selection.Height > 0)
            {
                // Same source and target rectangle: the unshaded pixels are redrawn over the
                // shade.
                e.Graphics.DrawImage(screenImage, selection, selection, GraphicsUnit.Pixel);
                // DrawRectangle draws one pixel wider and taller than the size given, so
                // subtracting 1 keeps the frame inside the selection.
                e.Graphics.DrawRectangle(Pens.Red, selection.X, selection.Y, selection.Width - 1, selection.Height - 1);
            }
        }

        private void CaptureScreenForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            // The background is detached first so the form never paints a disposed image.
            BackgroundImage = null;
            screenImage?.Dispose();
            screenImage = null;
        }
    }
}
