/*
 * Drives the CMS and ELN search forms against the server fixture. Each test logs in and builds a
 * form with its first page of results already bound. It shows the form under a WinForms
 * synchronization context, then presses buttons or calls private handlers by reflection and reads
 * the bound rows, pager totals and preview controls. With always closes the form and any
 * BindStructureDrawForm it opened, and resets the server, so every test starts from the same data.
 */
using lanriTor.Word.AddIn.Draw.Model;
using lanriTor.Word.AddIn.Draw.Utility;
using lanriTor.Word.AddIn.UI.External;
using lanriTor.Word.AddIn.UI.Structure;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace lanriTor.Word.AddIn.Tests
{
    /// <summary>
    /// The RegMS (CMS) and ELN forms on the server stand-in's data, logged in as demo, opened as
    /// the ribbon opens them (first page bound) and driven through their own handlers.
    /// </summary>
    [Collection("Server")]
    public class ExternalFormsTests
    {
        /// <summary>
        /// Searches the whole control tree by Name and takes the first match. A missing name throws
        /// IndexOutOfRangeException.
        /// </summary>
        private static T Find<T>(Form form, string name) where T : Control => (T)form.Controls.Find(name, true)[0];

        /// <summary>
        /// Invokes a private instance handler by name with exactly these arguments. An exception
        /// inside the handler arrives wrapped in TargetInvocationException.
        /// </summary>
        private static void Call(Form form, string handler, params object[] args) =>
            form.GetType().GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, args);

        /// <summary>
        /// The cast requires the table's DataSource to be a List of exactly this row type.
        /// </summary>
        private static List<T> Rows<T>(Form form, string table) => (List<T>)Find<AntdUI.Table>(form, table).DataSource;

        private static void Pump(Func<bool> done)
        {
            // Pumps until done() holds or 30 seconds pass. Callers assert afterwards, so a timeout
            // shows up as a failed assertion rather than a hang.
            for (var until = DateTime.Now.AddSeconds(30); !done() && DateTime.Now < until; Thread.Sleep(10))
            {
                Application.DoEvents();
            }
        }

        /// <summary>Shows the form, runs the test, and closes it and the draw forms it opened.</summary>
        private static void With(Form form, Action test)
        {
            var old = SynchronizationContext.Current;
            SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
            try
            {
                form.Show();
                test();
            }
            finally
            {
                // ToList copies the open forms first, because closing one changes
                // Application.OpenForms during the loop.
                foreach (var open in Application.OpenForms.Cast<Form>().Where(f => f == form || f is BindStructureDrawForm).ToList())
                {
                    open.Close();
                }
                SynchronizationContext.SetSynchronizationContext(old);
                ServerFixture.Reset();
            }
        }

        /// <summary>Clicks 确定 and gives the draw forms it opened once the form has closed.</summary>
        private static List<BindStructureDrawForm> Confirm(Form form)
        {
            Find<Button>(form, "comfirmButton").PerformClick();
            // A form shown modelessly is disposed when it closes. The draw forms it opened stay in
            // OpenForms and are returned.
            Pump(() => form.IsDisposed);
            Assert.True(form.IsDisposed);
            return Application.OpenForms.OfType<BindStructureDrawForm>().ToList();
        }

        private static CMSForm Cms()
        {
            ServerFixture.Login();
            var form = new CMSForm();
            // Binds the first page of a search with a default request before the form is shown, as
            // the ribbon does.
            form.initCmsData = form.SearchCmsData(new CmsRequsetDto());
            return form;
        }

        private static ELNForm Eln()
        {
            ServerFixture.Login();
            var form = new ELNForm();
            form.initElnData = form.SearchElnData(new ElnRequsetDto());
            return form;
        }

        [Fact]
        public void Cms_search_by_code_from_page_two_gives_its_first_page_and_paging_keeps_the_code()
        {
            var form = Cms();
            With(form, () =>
            {
                var pager = Find<AntdUI.Pagination>(form, "pagination");
                // Ten rows per page out of twelve in the server data.
                Assert.Equal(10, Rows<CMSReturnDto>(form, "CMSDataTable").Count);
                Assert.Equal(12, pager.Total);
                pager.Current = 2;

                Find<AntdUI.Input>(form, "compoundNoInput").Text = "C001";
                Find<Button>(form, "SearchButton").PerformClick();
                // The search shows its first page even though page two was current, and C001 picks
                // out C0010 to C0012.
                Assert.Equal(new[] { "C0010", "C0011", "C0012" }, Rows<CMSReturnDto>(form, "CMSDataTable").Select(r => r.Code));
                Assert.Equal(3, pager.Total);

                // Three matches at two per page leave only the third, C0012, on page two, so the
                // search code is still applied.
                Call(form, "pagination_ValueChanged", 2, 3, 2, 2);
                Assert.Equal(new[] { "C0012" }, Rows<CMSReturnDto>(form, "CMSDataTable").Select(r => r.Code));

                // With the service gone, a page change keeps the rows and throws nothing out of the handler.
                var config = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "loginConfig.json");
                var text = File.ReadAllText(config);
                var thrown = new Thrown();
                try
                {
                    // Pointing the URL at port 1 makes the request fail. The file is restored in
                    // finally so that later requests reach the server again.
                    File.WriteAllText(config, text.Replace(":18080/cms", ":1/cms"));
                    // Thrown runs posted callbacks inline, so an exception raised after an await
                    // in the handler is collected instead of escaping the pump.
                    SynchronizationContext.SetSynchronizationContext(thrown);
                    Call(form, "pagination_ValueChanged", 1, 3, 2, 2);
                }
                finally
                {
                    File.WriteAllText(config, text);
                }
                Assert.Empty(thrown.Exceptions);
                // The failed request leaves the previously bound rows in place.
                Assert.Equal(new[] { "C0012" }, Rows<CMSReturnDto>(form, "CMSDataTable").Select(r => r.Code));
            });
        }

        /// <summary>Runs what is posted to it at once and keeps what that throws.</summary>
        private sealed class Thrown : SynchronizationContext
        {
            /// <summary>
            /// Post fills this when a callback throws, and the test asserts that it stays empty.
            /// </summary>
            public readonly List<Exception> Exceptions = new List<Exception>();

            /// <summary>
            /// Only Post is overridden. Send keeps the base behaviour of calling the callback
            /// directly.
            /// </summary>
            public override void Post(SendOrPostCallback d, object state)
            {
                try
                {
                    d(state);
                }
                catch (Exception e)
                {
                    Exceptions.Add(e);
                }
            }
        }

        [Fact]
        public void Cms_confirm_with_two_ticked_rows_opens_two_draw_forms_bound_to_their_molfiles()
        {
            var form = Cms();
            With(form, () =>
            {
                var rows = Rows<CMSReturnDto>(form, "CMSDataTable");
                var table = Find<AntdUI.Table>(form, "CMSDataTable");
                // Calls the handler as the table does when a row is ticked. The preview picture
                // loads asynchronously, hence the pump.
                Call(form, "CMSDataTable_CheckedChanged", table, true, rows[0], 0, 0);
                Pump(() => Find<PictureBox>(form, "pictureBox1").Image != null);
                Call(form, "CMSDataTable_CheckedChanged", table, true, rows[2], 2, 0);
                // The preview follows the last ticked row, here the third one (C0003).
                Pump(() => Find<AntdUI.Label>(form, "SNLabel").Text == "C0003");
                Assert.Equal("C0003", Find<AntdUI.Label>(form, "SNLabel").Text);

                var drawn = Confirm(form);
                // aspirin (C0001) has 13 atoms and 13 bonds, paracetamol (C0003) 11 and 11; the
                // molfiles are escaped for the drawing page.
                Assert.All(drawn, d => Assert.DoesNotContain("\n", d.BindDrawData));
                // Line four of each molfile is the counts line, and its first six characters hold
                // the atom and bond counts. They are sorted because the draw forms may be listed
                // in either order.
                Assert.Equal(new[] { " 11 11", " 13 13" }, drawn.Select(d => d.BindDrawData.Replace("\\n", "\n").Split('\n')[3].Substring(0, 6)).OrderBy(c => c));
            });
        }

        [Fact]
        public void Eln_search_by_text_gives_the_matching_rows_and_total_and_paging_keeps_the_text()
        {
            var form = Eln();
            With(form, () =>
            {
                var pager = Find<AntdUI.Pagination>(form, "pagination");
                Assert.Equal(12, pager.Total);
                pager.Current = 2;

                Find<AntdUI.Input>(form, "searchInput").Text = "notebook c";
                // This search also starts from page one and keeps four of the twelve rows.
                Find<Button>(form, "SearchButton").PerformClick();
                Assert.Equal(new[] { "NB2024-0009", "NB2024-0010", "NB2024-0011", "NB2024-0012" }, Rows<ELNReturnDto>(form, "ELNDataTable").Select(r => r.serialNumber));
                Assert.Equal(4, pager.Total);

                // The page bound here holds only the last match, NB2024-0012.
                Call(form, "pagination_ValueChanged", 2, 4, 3, 2);
                Assert.Equal(new[] { "NB2024-0012" }, Rows<ELNReturnDto>(form, "ELNDataTable").Select(r => r.serialNumber));
            });
        }

        [Fact]
        public void Eln_two_ticked_rows_preview_and_confirm_opens_two_draw_forms_bound_to_their_molfiles()
        {
            var form = Eln();
            With(form, () =>
            {
                var rows = Rows<ELNReturnDto>(form, "ELNDataTable");
                var table = Find<AntdUI.Table>(form, "ELNDataTable");
                Call(form, "ELNDataTable_CheckedChanged", table, true, rows[0], 0, 0);
                Call(form, "ELNDataTable_CheckedChanged", table, true, rows[2], 2, 0);
                Assert.NotNull(Find<PictureBox>(form, "pictureBox1").Image);
                Assert.Equal("NB2024-0003", Find<AntdUI.Label>(form, "SNLabel").Text);
                // previousButton moves the preview from the last ticked row back to the earlier
                // one.
                Find<Button>(form, "previousButton").PerformClick();
                Assert.Equal("NB2024-0001", Find<AntdUI.Label>(form, "SNLabel").Text);

                var drawn = Confirm(form);
                // Each draw form gets its row's molfile escaped with AddScape, for rows[0] and
                // then rows[2].
                Assert.Equal(new[] { rows[0].molfile, rows[2].molfile }.Select(HandleStrHelper.AddScape), drawn.Select(d => d.BindDrawData));
            });
        }
    }
}
