/*
 * Shows ELN experiments in a paged, checkable table and previews the ticked ones. The caller sets
 * initElnData before showing; Load binds the columns and that first page without a request. A
 * search or page change posts the page index, page size and trimmed text, replaces the table rows,
 * updates the total and drops all ticks. Ticking adds or removes records in selected, the preview
 * shows the latest tick, and the arrow buttons cycle through the ticked records. Confirm opens one
 * BindStructureDrawForm per ticked record in tick order and then closes the form.
 */
using AntdUI;
using lanriTor.Word.AddIn.Draw.Model;
using lanriTor.Word.AddIn.Draw.Service;
using lanriTor.Word.AddIn.Draw.Utility;
using lanriTor.Word.AddIn.UI.Structure;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace lanriTor.Word.AddIn.UI.External
{
    /// <summary>
    /// 从ELN获取：实验列表、查询、分页、勾选预览，确定后每个实验打开一个绘图窗体
    /// </summary>
    public partial class ELNForm : Form
    {
        /// <summary>
        /// First page handed in by the caller; it is read only in BindDataTable.
        /// </summary>
        public BaseQueryResponse<ELNReturnDto> initElnData { get; set; }

        /// <summary>
        /// Ticked records in tick order; it is emptied whenever the rows are replaced, and confirm
        /// iterates it.
        /// </summary>
        public List<ELNReturnDto> selected { get; set; } = new List<ELNReturnDto>();

        /// <summary>
        /// Position in selected for the arrow buttons.
        /// </summary>
        private int currentImageIndex;

        public ELNForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Binding comes first; clearing afterwards empties selected and disables the arrows.
        /// </summary>
        private void ELNForm_Load(object sender, EventArgs e)
        {
            BindDataTable();
            clearSelectedPicture();
        }

        public void BindDataTable()
        {
            // Column keys must match ELNReturnDto property names for the cells to fill.
            ELNDataTable.Columns = new Column[]
            {
                new ColumnCheck("check")
                {
                    Fixed = true
                },
                new Column("serialNumber","实验编号",ColumnAlign.Left),
                new Column("experimentTitle","实验标题",ColumnAlign.Left),
                new Column("bookName","记录本",ColumnAlign.Left),
                new Column("projectName","项目",ColumnAlign.Left),
                new Column("taskName","任务",ColumnAlign.Left)
            };

            // initElnData is set by the caller before Load and bound without a request.
            if (initElnData?.Rows?.Count > 0)
            {
                // The page size is set only when initial rows exist and matches SearchData's
                // default of 10.
                pagination.PageSize = 10;

                ELNDataTable.DataSource = initElnData.Rows;

                pagination.Total = initElnData.Total;

                pagination.ShowSizeChanger = true;
            }
        }

        /// <summary>
        /// Posts the request as JSON with the login headers. On an empty or whitespace reply it
        /// returns a new empty response object, not null.
        /// </summary>
        public BaseQueryResponse<ELNReturnDto> SearchElnData(ElnRequsetDto elnRequset)
        {
            BaseQueryResponse<ELNReturnDto> responses = new BaseQueryResponse<ELNReturnDto>();

            string url = CommonConfig.ELN_API + "/DrawExperiment/Page";

            var postdata = elnRequset.ToJson();

            var result = HttpClientHelper.Post(url, postdata, SaveLoginInfo.GetHeaderInfo());

            if (!string.IsNullOrWhiteSpace(result))
            {
                responses = result.QueryResponse<BaseQueryResponse<ELNReturnDto>>();
            }

            return responses;
        }

        private void SearchButton_Click(object sender, EventArgs e)
        {
            try
            {
                // A new search starts at the first page.
                pagination.Current = 1;

                // Uses the current page size, so a size picked with the changer carries over to
                // the new search.
                var pagedData = SearchData(1, pagination.PageSize);

                ELNDataTable.DataSource = pagedData;

                clearSelectedPicture();
            }
            catch (Exception ex)
            {
                LogHelper.WriteErrorLog("Error", ex);
            }
        }

        /// <summary>
        /// Also sets pagination.Total from the response as a side effect; callers then put the
        /// returned rows in the table.
        /// </summary>
        public List<ELNReturnDto> SearchData(int pageIndex = 1, int pageSize = 10)
        {
            ElnRequsetDto elnRequset = new ElnRequsetDto();

            elnRequset.pageIndex = pageIndex;
            elnRequset.pageSize = pageSize;
            // A null text becomes an empty string and spaces are trimmed, e.g. "  A12 " is sent as
            // "A12".
            elnRequset.text = this.searchInput.Text?.Trim() ?? string.Empty;

            var pagedData = SearchElnData(elnRequset);

            this.pagination.Total = pagedData.Total;

            return pagedData.Rows;
        }

        /// <summary>
        /// Fetches the rows for the page number and page size the pager reports.
        /// </summary>
        private void pagination_ValueChanged(int current, int total, int pageSize, int pageTotal)
        {
            try
            {
                var pagedData = SearchData(current, pageSize);

                ELNDataTable.DataSource = pagedData;

                clearSelectedPicture();
            }
            catch (Exception ex)
            {
                LogHelper.WriteErrorLog("Error", ex);
            }
        }

        /// <summary>
        /// Supplies the pager's total text, e.g. a total of 35 shows "共35条记录".
        /// </summary>
        private string pagination_ShowTotalChanged(int current, int total, int pageSize, int pageTotal)
        {
            return string.Format("共{0}条记录", total);
        }

        /// <summary>
        /// Each selected experiment opens its own draw form with its molfile; finally closes the
        /// dialog.
        /// </summary>
        private async void comfirmButton_Click(object sender, EventArgs e)
        {
            try
            {
                // Forms are awaited one after another; an exception stops the remaining ones, and
                // finally still closes the form.
                foreach (var experiment in selected)
                {
                    BindStructureDrawForm structureDrawForm = new BindStructureDrawForm();
                    structureDrawForm.IsCheckedChem = false;

                    // With an empty molfile, BindDrawData is left unset.
                    if (!string.IsNullOrWhiteSpace(experiment.molfile))
                    {
                        structureDrawForm.BindDrawData = HandleStrHelper.AddScape(experiment.molfile);
                    }

                    await structureDrawForm.InitializeCoreWebView2Async();
                }
            }
            catch (Exception ex)
            {
                LogHelper.WriteErrorLog("error", ex);
            }
            finally
            {
                Close();
            }
        }

        private void cancelButton_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void ELNDataTable_CheckedChanged(object sender, bool value, object record, int rowIndex, int columnIndex)
        {
            // Other record types are ignored; value is true for a tick and false for an untick.
            if (record is ELNReturnDto eLNReturnDto)
            {
                if (value)
                {
                    selected.Add(eLNReturnDto);
                }
                else
                {
                    // Removes the first equal item from selected.
                    selected.Remove(eLNReturnDto);
                }

                // The preview shows the latest pick.
                currentImageIndex = selected.Count - 1;

                // Arrows are enabled only when at least two records are ticked.
                PicButtonStatus();

                // After the last untick the index is -1, so null image and number are passed on.
                var model = currentImageIndex >= 0 ? selected[currentImageIndex] : null;

                SwitchPictureDisplay(model?.imagePath, model?.serialNumber);
            }
        }

        /// <summary>
        /// The image is scaled to the box size; the old box image is disposed before being
        /// replaced.
        /// </summary>
        private void SwitchPictureDisplay(Image image, string no)
        {
            var scaledImage = ImageHelper.ScaleImage(image, this.pictureBox1.Width, this.pictureBox1.Height);

            // The scaled copy shown before is no longer needed.
            this.pictureBox1.Image?.Dispose();
            this.pictureBox1.Image = scaledImage;
            // The serial number shows only while there is an image; a null number shows as empty.
            this.SNLabel.Text = scaledImage != null ? no ?? string.Empty : string.Empty;
        }

        private void previousButton_Click(object sender, EventArgs e)
        {
            if (selected.Count == 0)
            {
                return;
            }

            // E.g. with 3 records, index 0 goes to -1 and becomes 2.
            currentImageIndex--;

            // Wraps to the last image when stepping below zero.
            if (currentImageIndex < 0 || currentImageIndex >= selected.Count)
            {
                // Any index outside the list also lands on the last record.
                currentImageIndex = selected.Count - 1;
            }

            var model = selected[currentImageIndex];

            SwitchPictureDisplay(model.imagePath, model.serialNumber);
        }

        private void nextButton_Click(object sender, EventArgs e)
        {
            if (selected.Count == 0)
            {
                return;
            }

            // E.g. with 3 records, index 2 goes to 3 and becomes 0.
            currentImageIndex++;

            // Wraps back to the first image.
            if (currentImageIndex >= selected.Count)
            {
                currentImageIndex = 0;
            }

            var model = selected[currentImageIndex];

            SwitchPictureDisplay(model.imagePath, model.serialNumber);
        }

        /// <summary>
        /// Called after every change to selected so the arrows match its count.
        /// </summary>
        private void PicButtonStatus()
        {
            // With zero or one row ticked there is nothing to cycle through.
            this.previousButton.Enabled = selected.Count > 1;
            this.nextButton.Enabled = selected.Count > 1;
        }

        private void clearSelectedPicture()
        {
            // Ticked records are dropped whenever the table rows are replaced.
            selected.Clear();

            PicButtonStatus();

            // The preview and serial number are blanked along with the ticks.
            this.pictureBox1.Image = null;
            this.SNLabel.Text = string.Empty;
        }
    }
}
