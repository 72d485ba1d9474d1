// Example host standing in for Word's window: the add-in's ribbon groups as buttons (a dynamic
// menu shows its items when opened), the document's paragraphs, pictures and structures (a click
// selects one), a box to type a paragraph, a button to add a picture, and shutdown on close.
using lanriTor.Word.AddIn;
using Microsoft.Office.Interop.Word;
using Microsoft.Office.Tools.Ribbon;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using WordApplication = Microsoft.Office.Interop.Word.Application;

namespace WordHost
{
    public class HostForm : Form
    {
        private readonly Document document;
        private readonly Dictionary<Control, RibbonControl> ribbonButtons = new Dictionary<Control, RibbonControl>();
        private readonly ListBox documentList = new ListBox { Dock = DockStyle.Fill, DrawMode = DrawMode.OwnerDrawVariable, IntegralHeight = false };
        private readonly TextBox paragraphBox = new TextBox { Width = 500 };

        /// <summary>One line of the document view: a paragraph, and what a click selects.</summary>
        private class Item
        {
            public string Text;
            public Image Picture;
            public Range Selects;
        }

        public HostForm(WordApplication word, DrawAddIn addIn, RibbonTab[] tabs)
        {
            document = word.ActiveDocument;
            Text = "Word (stand-in)";
            Size = new Size(1100, 760);

            var ribbon = new FlowLayoutPanel { Dock = DockStyle.Top, Height = 72 };
            foreach (var tab in tabs)
            {
                ribbon.Controls.Add(new Label { Text = tab.Label.Trim(), AutoSize = true, Font = new Font(Font, FontStyle.Bold), Margin = new Padding(6, 8, 12, 0) });
                foreach (var group in tab.Groups)
                {
                    ribbon.Controls.Add(new Label { Text = group.Label + "：", AutoSize = true, ForeColor = Color.DimGray, Margin = new Padding(12, 8, 0, 0) });
                    foreach (var item in group.Items)
                    {
                        var button = new Button { AutoSize = true };
                        button.Click += (sender, e) => RibbonClick(button, item);
                        ribbonButtons[button] = item;
                        ribbon.Controls.Add(button);
                    }
                }
            }

            var bottom = new FlowLayoutPanel { Dock = DockStyle.Bottom, AutoSize = true };
            var addParagraph = new Button { Text = "添加段落", AutoSize = true };
            addParagraph.Click += (sender, e) => AddParagraph();
            var addPicture = new Button { Text = "添加图片…", AutoSize = true };
            addPicture.Click += (sender, e) => AddPicture();
            bottom.Controls.AddRange(new Control[] { paragraphBox, addParagraph, addPicture });

            documentList.MeasureItem += (sender, e) => e.ItemHeight = Math.Min(((Item)documentList.Items[e.Index]).Picture?.Height + 10 ?? 24, 255);
            documentList.DrawItem += DrawDocumentItem;
            documentList.SelectedIndexChanged += (sender, e) => (documentList.SelectedItem as Item)?.Selects.Select();

            Controls.Add(documentList);
            Controls.Add(bottom);
            Controls.Add(ribbon);

            document.Changed += (sender, e) => BeginInvoke(new Action(ShowDocument));
            foreach (Window window in word.Windows)
            {
                window.StateChanged += (sender, e) => WindowState = window.WindowState == WdWindowState.wdWindowStateMinimize
                    ? FormWindowState.Minimized : FormWindowState.Normal;
            }
            FormClosed += (sender, e) => addIn.OnShutdown();
            ShowRibbon();
            ShowDocument();
        }

        private void RibbonClick(Button button, RibbonControl control)
        {
            if (control is RibbonButton ribbonButton)
            {
                ribbonButton.PerformClick();
            }
            else if (control is RibbonMenu menu)
            {
                menu.PerformOpen();
                var strip = new ContextMenuStrip();
                // Only the check-box items of a menu become entries here, and they appear only
                // after PerformOpen. An Office ribbon menu can also hold buttons and other
                // controls, which this host leaves out.
                foreach (var item in menu.Items.OfType<RibbonCheckBox>())
                {
                    var menuItem = new ToolStripMenuItem(item.Label) { Checked = item.Checked };
                    menuItem.Click += (sender, e) => { item.PerformClick(); ShowRibbon(); };
                    strip.Items.Add(menuItem);
                }
                if (strip.Items.Count > 0)
                {
                    strip.Show(button, new Point(0, button.Height));
                }
            }
            ShowRibbon();
        }

        /// <summary>Labels change as the add-in works (登录/登出), so they are read again.</summary>
        private void ShowRibbon()
        {
            foreach (var pair in ribbonButtons)
            {
                pair.Key.Text = pair.Value.Label + (pair.Value is RibbonMenu ? " ▾" : string.Empty);
                pair.Key.Visible = pair.Value.Visible;
            }
        }

        private void ShowDocument()
        {
            var selected = documentList.SelectedIndex;
            documentList.BeginUpdate();
            documentList.Items.Clear();
            foreach (Paragraph paragraph in document.Paragraphs)
            {
                var range = paragraph.Range;
                var item = new Item { Text = range.Text.TrimEnd('\r'), Selects = document.Range(range.Start, range.End - 1) };
                // Each paragraph gives one line, and that line shows only the paragraph's first
                // content control or first picture. Word itself shows every structure and picture
                // in place.
                if (range.ContentControls.Count > 0)
                {
                    var control = range.ContentControls[1];
                    item.Selects = control.Range;
                    item.Picture = control.Range.InlineShapes.Count > 0 ? control.Range.InlineShapes[1].Picture : null;
                    item.Text = item.Picture != null ? "[结构式 " + control.ID + "]" : item.Text;
                }
                else if (range.InlineShapes.Count > 0)
                {
                    item.Picture = range.InlineShapes[1].Picture;
                    item.Selects = range.InlineShapes[1].Range;
                    item.Text = "[图片]";
                }
                documentList.Items.Add(item);
            }
            documentList.EndUpdate();
            if (selected >= 0 && selected < documentList.Items.Count)
            {
                documentList.SelectedIndex = selected;
            }
        }

        private void DrawDocumentItem(object sender, DrawItemEventArgs e)
        {
            if (e.Index < 0)
            {
                return;
            }
            e.DrawBackground();
            var item = (Item)documentList.Items[e.Index];
            var x = e.Bounds.X + 4;
            if (item.Picture != null)
            {
                var scale = Math.Min(1.0, 245.0 / item.Picture.Height);
                var width = (int)(item.Picture.Width * scale);
                var height = (int)(item.Picture.Height * scale);
                e.Graphics.FillRectangle(Brushes.White, x, e.Bounds.Y + 5, width, height);
                e.Graphics.DrawImage(item.Picture, x, e.Bounds.Y + 5, width, height);
                x += width + 8;
            }
            TextRenderer.DrawText(e.Graphics, item.Text, e.Font, new Point(x, e.Bounds.Y + 4), e.ForeColor);
            e.DrawFocusRectangle();
        }

        private void AddParagraph()
        {
            if (document.Content.Text != "\r")
            {
                document.Content.InsertParagraphAfter();
            }
            document.Content.InsertAfter(paragraphBox.Text);
            paragraphBox.Clear();
        }

        private void AddPicture()
        {
            var dialog = new OpenFileDialog { Filter = "images (*.png, *.jpg, *.bmp)|*.png;*.jpg;*.jpeg;*.bmp" };
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                if (document.Content.Text != "\r")
                {
                    document.Content.InsertParagraphAfter();
                }
                document.InlineShapes.AddPicture(dialog.FileName);
            }
        }
    }
}
