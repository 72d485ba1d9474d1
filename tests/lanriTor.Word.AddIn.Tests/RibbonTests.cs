/*
 * Drives the drawing add-in's ribbon end to end: each test builds a fresh add-in on a Word
 * Application reporting version 15.0, loads its custom ribbon and clicks its buttons. Buttons open
 * modal dialogs, so Run installs a WinForms synchronization context, pumps messages until a
 * condition holds, and uses a timer to hand every newly visible form to an answer callback. Click
 * posts clicks with BeginInvoke so that a modal loop started by the click does not block that
 * timer. Dispose unhooks the ribbon's static handlers and resets the server fixture so the next
 * test starts logged out.
 */
using lanriTor.Word.AddIn.Draw.Service;
using lanriTor.Word.AddIn.Draw.Utility;
using lanriTor.Word.AddIn.UI.CustomControl;
using lanriTor.Word.AddIn.UI.Structure;
using Microsoft.Office.Interop.Word;
using Microsoft.Office.Tools.Ribbon;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;
using Application = Microsoft.Office.Interop.Word.Application;

namespace lanriTor.Word.AddIn.Tests
{
    /// <summary>
    /// The ribbon's buttons as the example host drives them: Word stand-in, server stand-in, and every
    /// dialog answered (and closed) by the test.
    /// </summary>
    [Collection("Server")]
    public class RibbonTests : IDisposable
    {
        /// <summary>
        /// Line endings are normalised to \n so that comparisons with stored or exported molfiles
        /// do not depend on the data file's line endings.
        /// </summary>
        private static readonly string Ethanol = File.ReadAllText(Path.Combine("Data", "ethanol.mol")).Replace("\r\n", "\n");
        private readonly DrawCustomRibbon ribbon;
        private readonly Document document;

        public RibbonTests()
        {
            // Server state is reset before the add-in is built so that no login from an earlier
            // test carries over.
            ServerFixture.Reset();
            var addIn = new DrawAddIn(new Application { Version = "15.0" });
            addIn.OnStartup();
            document = addIn.Application.ActiveDocument;
            // The first ribbon object is cast to the custom ribbon. PerformLoad runs its Load
            // handler, which sets the tab label the first test checks.
            ribbon = (DrawCustomRibbon)addIn.CreateRibbonObjects()[0];
            ribbon.PerformLoad();
        }

        public void Dispose()
        {
            // These are static events, so they are removed here; otherwise they would keep firing
            // into this ribbon during later tests. wordShutUpEvent is then called directly to run
            // the ribbon's own shutdown.
            DrawAddIn.wordShutUpEvent -= ribbon.wordShutUpEvent;
            UI.Login.LoginForm.LoginCompleted -= ribbon.LoginSuccess;
            ribbon.wordShutUpEvent(true);
            ServerFixture.Reset();
        }

        /// <summary>
        /// Yields each child before its own descendants (pre-order), so Find returns the outermost
        /// match first.
        /// </summary>
        private static IEnumerable<Control> All(Control control) =>
            control.Controls.Cast<Control>().SelectMany(c => All(c).Prepend(c));

        /// <summary>
        /// A null name matches the first control of type T. First throws when nothing matches.
        /// </summary>
        private static T Find<T>(Form form, string name = null) where T : Control =>
            All(form).OfType<T>().First(c => name == null || c.Name == name);

        /// <summary>
        /// Runs a ribbon action on a WinForms context and answers each window that opens with
        /// answer (true once handled); pumps until done holds (at most 60 s).
        /// </summary>
        private static void Run(Action action, Func<Form, bool> answer, Func<bool> done)
        {
            var old = SynchronizationContext.Current;
            // The WinForms context lets work posted to it run on this thread during the DoEvents
            // loop. The previous context is restored in finally.
            SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
            // Windows of earlier tests are not answered.
            var seen = new HashSet<Form>(System.Windows.Forms.Application.OpenForms.Cast<Form>());
            // handled also starts with the earlier forms, so answer is never called for them.
            var handled = new HashSet<Form>(seen);
            // A WinForms timer ticks on this thread, even inside a modal dialog's message loop,
            // and that is how forms opened by action get answered.
            var timer = new System.Windows.Forms.Timer { Interval = 300 };
            timer.Tick += (s, e) =>
            {
                // A window is answered from the tick after the one that first saw it shown.
                foreach (var form in System.Windows.Forms.Application.OpenForms.Cast<Form>().Where(f => f.Visible).ToList())
                {
                    // seen.Add is false only for a form already recorded, so a form is answered
                    // from the next tick on. Once answer returns true the form is skipped; while
                    // it returns false, the form is tried again on every tick.
                    if (!seen.Add(form) && !handled.Contains(form) && !form.IsDisposed && answer(form)) handled.Add(form);
                }
            };
            timer.Start();
            try
            {
                // action may block inside a modal dialog while the timer answers it, so the loop
                // below starts only once it returns.
                action();
                // Pumps every 10 ms. After 60 s it gives up without failing, and the test's own
                // asserts then report what is missing.
                for (var until = DateTime.Now.AddSeconds(60); !done() && DateTime.Now < until; Thread.Sleep(10))
                {
                    System.Windows.Forms.Application.DoEvents();
                }
            }
            finally
            {
                // The timer is disposed before the context is restored, so no tick runs after Run
                // returns.
                timer.Dispose();
                SynchronizationContext.SetSynchronizationContext(old);
            }
        }

        /// <summary>
        /// Clicks after the timer's tick has returned, so that a modal window the click opens
        /// does not stop the timer.
        /// </summary>
        private static void Click(Button button) => button.BeginInvoke(new Action(button.PerformClick));

        /// <summary>
        /// Returns false for every other form so it can be chained with || to other answers.
        /// Because the click is posted, the login finishes on a later pump.
        /// </summary>
        private static bool LogIn(Form form)
        {
            if (form.Name != "LoginForm") return false;
            Find<Control>(form, "accountInput").Text = "demo";
            Find<Control>(form, "passwordInput").Text = "demo123";
            Click(Find<Button>(form, "loginButton"));
            return true;
        }

        private static bool Confirm(Form form)
        {
            // Only the two drawing forms are confirmed; any other form falls through to the next
            // answer.
            if (!(form is StructureDrawForm || form is BindStructureDrawForm)) return false;
            Click(Find<Button>(form, "comfirmButton"));
            return true;
        }

        /// <summary>Mono's file dialogs: types the file name and presses Open/Save.</summary>
        private static Func<Form, bool> ChooseFile(string path) => form =>
        {
            // Mono's dialog warns first when the folder it last used is gone; the warning goes.
            if (form.GetType().Name == "MessageBoxForm")
            {
                form.Close();
                return true;
            }
            // The dialog is not typed into while a message box is visible; that box is closed on
            // its own turn first.
            if (System.Windows.Forms.Application.OpenForms.Cast<Form>().Any(f => f.Visible && f.GetType().Name == "MessageBoxForm")) return false;
            // The file-name field is the dialog's editable combo box. A form without one, or the
            // login form, is not treated as a file dialog.
            var name = All(form).OfType<ComboBox>().FirstOrDefault(c => c.DropDownStyle == ComboBoxStyle.DropDown);
            if (name == null || form.Name == "LoginForm") return false;
            name.Text = path;
            // Accepting either label lets the same answer serve both import and export.
            Click(All(form).OfType<Button>().First(b => b.Text == "Save" || b.Text == "Open"));
            // Answered again on each tick until it closes, as a warning may take the first press.
            return false;
        };

        private void SelectText(string text)
        {
            // Appends the text and selects from position 0, so the selection covers it only while
            // the document starts empty.
            document.Content.InsertAfter(text);
            document.Range(0, text.Length).Select();
        }

        /// <summary>
        /// The structure is the only content control whose tag carries a non-empty molfile.
        /// Assert.Single fails when there are none or several.
        /// </summary>
        private ContentControl InsertedStructure() =>
            Assert.Single(document.ContentControls.Cast<ContentControl>(), c => ContentControlHelper.GetMofile(c.Tag) != string.Empty);

        [Fact]
        public void Load_sets_the_upper_case_tab_label_on_Word_2013()
        {
            Assert.StartsWith("LANRITOR DRAW", ribbon.drawTab.Label);
        }

        [Fact]
        public void Protected_button_without_login_asks_for_it_then_computes_the_selected_names_properties()
        {
            SelectText("ethanol");
            var shown = new Dictionary<string, string>();
            // LogIn is tried first, so the login window opened by the protected button is answered
            // before the property form. The done check passes once that form's texts are copied.
            Run(() => ribbon.PropertyCalculationButton.PerformClick(), form =>
            {
                if (LogIn(form)) return true;
                if (!(form is PropertyCalculationForm)) return false;
                foreach (var box in new[] { "ENTextBox", "ChemRichTextBox", "ChemNumTextBox", "HDonorTextBox" }) shown[box] = Find<Control>(form, box).Text;
                form.Close();
                return true;
            }, () => shown.Count > 0);

            Assert.True(ribbon.isLoginUC);
            Assert.Equal("登出", ribbon.loginButton.Label);
            Assert.Equal("ethanol", shown["ENTextBox"]);
            Assert.Equal("C2H6O", shown["ChemRichTextBox"]);
            Assert.Equal("46.07", shown["ChemNumTextBox"]);
            Assert.Equal("1", shown["HDonorTextBox"]);
        }

        [Fact]
        public void Logout_clears_the_login()
        {
            // The server side is logged in and isLoginUC is set by hand, so the click takes the
            // logout path.
            ServerFixture.Login();
            ribbon.isLoginUC = true;
            ribbon.loginButton.PerformClick();

            Assert.False(ribbon.isLoginUC);
            Assert.Equal("登录", ribbon.loginButton.Label);
            Assert.Null(SaveLoginInfo.loginReponseInfo);
            Assert.Equal("4011", ribbon.GetIndigoInfo().ReponseCode);
        }

        [Fact]
        public void Import_of_a_mol_file_inserts_its_structure()
        {
            var file = Path.GetFullPath(Path.Combine("Data", "ethanol.mol"));
            // Both the file dialog and the confirm form appear during import, so the two answers
            // are chained. The done check also waits until every BindStructureDrawForm is hidden.
            Run(() => ribbon.ImpoertFileButton.PerformClick(), form => ChooseFile(file)(form) || Confirm(form),
                () => document.ContentControls.Count == 1 && System.Windows.Forms.Application.OpenForms.OfType<BindStructureDrawForm>().All(f => !f.Visible));

            Assert.Equal(Ethanol, ContentControlHelper.GetMofile(InsertedStructure().Tag));
        }

        [Fact]
        public void Name_to_structure_of_a_selected_name_inserts_it()
        {
            ServerFixture.Login();
            SelectText("ethanol");
            // The inserted molfile is checked through its computed formula, C2H6O, rather than its
            // exact text.
            Run(() => ribbon.NameConvertStructureButton.PerformClick(), Confirm, () => document.ContentControls.Count == 1);

            var mofile = ContentControlHelper.GetMofile(InsertedStructure().Tag);
            Assert.Equal("C2H6O", new DrawBaseService().Calculate(new Draw.Model.CalculateDto { MolFile = mofile }).MF);
        }

        [Fact]
        public void Export_writes_the_selected_structures_molfile_or_smiles()
        {
            // Inserted directly with the picture as its image; only the molfile is read back by
            // the export.
            var control = StructureDrawHelper.InsertStructure(new Draw.Model.MofileImgModel { Mofile = Ethanol, Image = Convert.ToBase64String(File.ReadAllBytes(Path.Combine("Data", "caffeine.png"))) }, false, false, false);
            control.Range.Select();
            foreach (var extension in new[] { ".mol", ".smi" })
            {
                var file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + extension);
                // The done check holds at once, so Run stops pumping as soon as the click returns.
                // The file dialog is answered by the timer while the click blocks in it.
                Run(() => ribbon.ExportFileButton.PerformClick(), ChooseFile(file), () => true);
                // The extension picks the format: .mol writes the molfile, and .smi writes SMILES,
                // which is CCO for ethanol.
                Assert.Equal(extension == ".mol" ? Ethanol : "CCO", File.ReadAllText(file));
                File.Delete(file);
            }
        }

        [Fact]
        public void Switch_display_adds_and_removes_name_and_formula_lines_and_keeps_them_in_the_tag_and_a_new_structure_goes_under_them()
        {
            ServerFixture.Login();
            var aspirin = new DrawBaseService().ConvertSmilesToMolFile("CC(=O)Oc1ccccc1C(=O)O");
            var image = Convert.ToBase64String(File.ReadAllBytes(Path.Combine("Data", "caffeine.png")));
            var control = StructureDrawHelper.InsertStructure(new Draw.Model.MofileImgModel { Mofile = aspirin, Image = image }, false, false, false);
            // The first paragraph, which holds the structure, is skipped, and the text of each
            // line under it is listed without its paragraph mark.
            string[] Lines() => document.Paragraphs.Cast<Paragraph>().Skip(1).Select(p => p.Range.Text.TrimEnd('\r')).ToArray();
            RibbonCheckBox Box(string name)
            {
                // The structure is reselected and the menu reopened before each lookup, so each
                // click acts on this structure.
                control.Range.Select();
                ribbon.SwitchDisplayMenu.PerformOpen();
                return ribbon.SwitchDisplayMenu.Items.OfType<RibbonCheckBox>().Single(c => c.Name == name);
            }

            // The first box adds the name line and the second adds the formula line, with the name
            // above the formula.
            Box("DisplayCheckBox").PerformClick();
            Box("DisplayMenuCheckBox").PerformClick();
            Assert.Equal(new[] { "aspirin", "C9H8O4" }, Lines());
            Assert.True(Box("DisplayCheckBox").Checked);

            // Unticking the name removes only its line, and the tag then records name off and
            // formula on.
            Box("DisplayCheckBox").PerformClick();
            Assert.Equal(new[] { "C9H8O4" }, Lines());
            Assert.False(ContentControlHelper.GetEnChecked(control.Tag));
            Assert.True(ContentControlHelper.GetChemChecked(control.Tag));

            // A structure inserted while the first is selected lands below the formula line, not
            // between the picture and its lines.
            control.Range.Select();
            StructureDrawHelper.InsertStructure(new Draw.Model.MofileImgModel { Mofile = Ethanol, Image = image }, false, false, false);
            Assert.Equal(new[] { "C9H8O4", "\u0001" }, Lines());
        }

        [Fact]
        public void Print_screen_of_a_dragged_picture_opens_its_structure_in_the_drawing_form_and_a_cancelled_one_brings_Word_back()
        {
            ServerFixture.Login();
            // The first capture is cancelled by closing the form, after which all of Word's
            // windows must be maximised again.
            Run(() => ribbon.PrintScreenButton.PerformClick(), form =>
            {
                if (!(form is CaptureScreenForm)) return false;
                form.Close();
                return true;
            }, () => true);
            Assert.All(Globals.DrawAddIn.Application.Windows.Cast<Window>(), w => Assert.Equal(WdWindowState.wdWindowStateMaximize, w.WindowState));

            // A borderless 300×300 window at the screen origin shows the picture, so the drag
            // below covers it exactly.
            var picture = new Form { FormBorderStyle = FormBorderStyle.None, StartPosition = FormStartPosition.Manual, Bounds = new Rectangle(0, 0, 300, 300), BackgroundImage = Image.FromFile(Path.Combine("Data", "caffeine.png")) };
            picture.Show();
            string molfile = null;
            Run(() => ribbon.PrintScreenButton.PerformClick(), form =>
            {
                if (form is CaptureScreenForm capture)
                {
                    foreach (var (mouse, at) in new[] { ("OnMouseDown", 0), ("OnMouseUp", 300) })
                    {
                        // The protected mouse handlers are invoked by reflection: down at (0,0)
                        // and up at (300,300), both with the left button.
                        typeof(Control).GetMethod(mouse, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { new MouseEventArgs(MouseButtons.Left, 1, at, at, 0) });
                    }
                    // A drag that captured nothing leaves the form open; it goes, so the test fails instead of waiting.
                    if (capture.capture_image == null) form.Close();
                    return true;
                }
                // The drawing form opens with the recognised structure; its bound molfile is kept
                // and the form is closed.
                if (!(form is StructureDrawForm draw)) return false;
                molfile = draw.BindDrawData;
                draw.Close();
                return true;
            }, () => molfile != null);
            // The picture window is disposed before the assert, so it does not stay on screen if
            // the test fails.
            picture.Dispose();

            // caffeine: 14 atoms, 15 bonds
            Assert.StartsWith(" 14 15", molfile.Replace("\\n", "\n").Split('\n')[3]);
        }
    }
}
