/*
 * Runs the structure drawing forms end to end against the Word host. Each test starts a fresh
 * add-in and document and sets up a selection. It then shows a form and presses its own 确定 button
 * through Confirm, and reads the content controls, tags and inline pictures that result. Tests in
 * the Word collection are run one at a time by xUnit.
 */
using lanriTor.Word.AddIn.Draw.Model;
using lanriTor.Word.AddIn.Draw.Utility;
using lanriTor.Word.AddIn.UI.Structure;
using Microsoft.Office.Interop.Word;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Xunit;
using Application = Microsoft.Office.Interop.Word.Application;

namespace lanriTor.Word.AddIn.Tests
{
    /// <summary>
    /// The drawing forms confirmed against the Word stand-in, as the ribbon opens them.
    /// </summary>
    [Collection("Word")]
    public class DrawingTests
    {
        /// <summary>
        /// Line endings are normalised to \n so these molfiles compare equal to the tag contents,
        /// whatever line endings the data files were saved with.
        /// </summary>
        private static readonly string Ethanol = File.ReadAllText(Path.Combine("Data", "ethanol.mol")).Replace("\r\n", "\n");
        private static readonly string Benzene = File.ReadAllText(Path.Combine("Data", "benzene.mol")).Replace("\r\n", "\n");

        private static Document NewDocument()
        {
            // Each call builds a new Application and add-in, so a test starts with its own active
            // document.
            var addIn = new DrawAddIn(new Application());
            addIn.OnStartup();
            return addIn.Application.ActiveDocument;
        }

        private static string Png()
        {
            // Saves a blank 40×30 bitmap under a unique name in the temp folder. Callers delete
            // the file once Word has taken the picture.
            var png = Path.Combine(Path.GetTempPath(), $"{Guid.NewGuid()}.png");
            using (var bitmap = new Bitmap(40, 30)) bitmap.Save(png);
            return png;
        }

        /// <summary>
        /// Walks the control tree depth first, listing each child before its descendants, so
        /// buttons nested inside panels are found.
        /// </summary>
        private static IEnumerable<Control> All(Control control) =>
            control.Controls.Cast<Control>().SelectMany(c => All(c).Prepend(c));

        /// <summary>Shows the form (modal or not), clicks 确定 and pumps until it has closed.</summary>
        private static void Confirm(Form form, Action show)
        {
            var old = SynchronizationContext.Current;
            // With a WindowsFormsSynchronizationContext, continuations inside the form resume on
            // this thread while DoEvents pumps. The previous context comes back in finally.
            SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
            try
            {
                // This is a sixty-second guard. If confirming never closes the form, the timer
                // closes it so the loop below can end.
                var guard = new System.Windows.Forms.Timer { Interval = 60000 };
                guard.Tick += (s, e) => form.Close();
                guard.Start();
                // The click is hooked to Shown because, for ShowDialog, show() does not return
                // until the form has closed.
                form.Shown += (s, e) => ((Button)All(form).First(c => c.Name == "comfirmButton")).PerformClick();
                show();
                // Pumps messages until the form hides or 60 seconds pass, so the work started by
                // the click gets to run on this thread.
                for (var until = DateTime.Now.AddSeconds(60); form.Visible && DateTime.Now < until; Thread.Sleep(10))
                {
                    System.Windows.Forms.Application.DoEvents();
                }
                guard.Dispose();
                form.Dispose();
            }
            finally
            {
                SynchronizationContext.SetSynchronizationContext(old);
            }
        }

        private static ContentControl Structure(Document document) =>
            Assert.Single(document.ContentControls.Cast<ContentControl>());

        [Fact]
        public void Bound_molfile_confirmed_lands_as_a_structure_with_a_new_guid_and_its_picture()
        {
            var document = NewDocument();
            document.Content.InsertAfter("标题");
            // AddScape escapes the molfile as the ribbon passes it to the page. The tag is then
            // expected to hold the unescaped text.
            var form = new BindStructureDrawForm { BindDrawData = HandleStrHelper.AddScape(Ethanol), IsCheckedChem = true };
            Confirm(form, () => form.InitializeCoreWebView2Async().Wait());

            var control = Structure(document);
            Assert.Equal(Ethanol, ContentControlHelper.GetMofile(control.Tag));
            Assert.True(Guid.TryParse(ContentControlHelper.GetPrimaryGuid(control.Tag), out _));
            Assert.True(ContentControlHelper.GetChemChecked(control.Tag));
            Assert.Equal(WdInlineShapeType.wdInlineShapePicture, Assert.Single(control.Range.InlineShapes.Cast<InlineShape>()).Type);
            Assert.Equal(new[] { "标题\r", "\u0001\r" }, document.Paragraphs.Cast<Paragraph>().Select(p => p.Range.Text));
        }

        [Fact]
        public void Bound_molfile_confirmed_with_a_structure_selected_is_added_after_it()
        {
            var document = NewDocument();
            var png = Png();
            var image = Convert.ToBase64String(File.ReadAllBytes(png));
            File.Delete(png);
            // Inserted directly with the small picture so that it can be selected before the form
            // opens.
            var selected = StructureDrawHelper.InsertStructure(new MofileImgModel { Mofile = Ethanol, Image = image }, false, false, false);
            selected.Range.Select();

            var form = new BindStructureDrawForm { BindDrawData = HandleStrHelper.AddScape(Benzene) };
            Confirm(form, () => form.InitializeCoreWebView2Async().Wait());

            var controls = document.ContentControls.Cast<ContentControl>().ToList();
            Assert.Equal(2, controls.Count);
            // The selected structure stays first and the new one follows it in document order.
            Assert.Same(selected, controls[0]);
            Assert.Equal(new[] { Ethanol, Benzene }, controls.Select(c => ContentControlHelper.GetMofile(c.Tag)));
        }

        [Fact]
        public void Selected_picture_with_ImageSelected_is_replaced_by_the_structure()
        {
            var document = NewDocument();
            var png = Png();
            var picture = document.InlineShapes.AddPicture(png);
            File.Delete(png);
            picture.Select();

            var form = new StructureDrawForm { BindDrawData = HandleStrHelper.AddScape(Ethanol), ImageSelected = true };
            Confirm(form, () => form.ShowDialog());

            var control = Structure(document);
            var shape = Assert.Single(document.InlineShapes.Cast<InlineShape>());
            // The old picture is gone, and the single remaining shape starts where the content
            // control starts, so it sits inside the new structure.
            Assert.NotSame(picture, shape);
            Assert.Equal(shape.Range.Start, control.Range.Start);
            Assert.Equal(Ethanol, ContentControlHelper.GetMofile(control.Tag));
        }

        [Fact]
        public void Selected_structure_is_edited_in_place_keeping_its_guid()
        {
            var document = NewDocument();
            var png = Png();
            var image = Convert.ToBase64String(File.ReadAllBytes(png));
            File.Delete(png);
            var control = StructureDrawHelper.InsertStructure(new MofileImgModel { Mofile = Ethanol, Image = image }, false, false, false);
            var guid = ContentControlHelper.GetPrimaryGuid(control.Tag);
            var oldShape = control.Range.InlineShapes[1];
            control.Range.Select();

            // Without BindDrawData, the form loads the selected structure's molfile by itself.
            var form = new StructureDrawForm();
            string loaded = null;
            form.Shown += (s, e) =>
            {
                // The page shows the structure's molfile; the user draws benzene instead.
                var box = All(form).OfType<TextBox>().Single();
                loaded = box.Text.Replace("\r\n", "\n");
                box.Text = Benzene;
            };
            Confirm(form, () => form.ShowDialog());

            Assert.Equal(Ethanol, loaded);
            // The same control and the same guid show that editing replaces the molfile and
            // picture inside the existing control instead of adding one.
            Assert.Same(control, Structure(document));
            Assert.Equal(guid, ContentControlHelper.GetPrimaryGuid(control.Tag));
            Assert.Equal(Benzene, ContentControlHelper.GetMofile(control.Tag));
            Assert.NotSame(oldShape, Assert.Single(document.InlineShapes.Cast<InlineShape>()));
        }
    }
}
