/*
 * Lets the user look up compounds through a paged remote query, tick rows in a table, preview the
 * picture of the ticked ones, and on confirm open a structure drawing form for each ticked
 * compound. The initCmsData property supplies the first page shown on Load; after that, the search
 * button and pager both go through SearchData, which builds a request from the input text and page
 * and posts it through SearchCmsData. Each refresh empties the selection and the preview. The
 * selected list is shared by the check handler, the preview methods and the previous/next buttons,
 * which move currentImageIndex over it.
 */
using AntdUI;
using lanriTor.Word.AddIn.Draw.Model;
using lanriTor.Word.AddIn.Draw.Service;
using lanriTor.Word.AddIn.Draw.Utility;
using lanriTor.Word.AddIn.UI.Structure;
using log4net.Util;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using System.Windows.Forms;
using Button = AntdUI.Button;
using Label = AntdUI.Label;

namespace lanriTor.Word.AddIn.UI.External
{
    public partial class CMSForm : Form
    {
        /// <summary>
        /// First page of results, read only by BindDataTable; it must be set before the form loads
        /// to show anything.
        /// </summary>
        public BaseQueryResponse<CMSReturnDto> initCmsData { get; set; }

        /// <summary>
        /// Compounds currently ticked in the table, in tick order until PictureDisplay reverses it.
        /// </summary>
        public List<CMSReturnDto> selected { get; set; } = new List<CMSReturnDto>();

        public List<Image> selectedImages = new List<Image>();

        /// <summary>
        /// Position in selected of the picture being previewed, moved by the previous/next buttons
        /// and wrapped at both ends.
        /// </summary>
        private int currentImageIndex;

        public CMSForm()
        {
            InitializeComponent();
        }

        private void CMSForm_Load(object sender, EventArgs e)
        {
            BindDataTable();
            clearSelectedPicture();
        }

        public async void BindDataTable()
        {
            // Column keys name the CMSReturnDto properties each column shows; the check column
            // stays fixed while scrolling.
            CMSDataTable.Columns = new Column[]
            {
                new ColumnCheck("check")
                {
                    Fixed = true
                },
                new Column("Code","化合物编号",ColumnAlign.Left),
                new Column("ChemName","化合物名称",ColumnAlign.Left),
                new Column("ProjectCodes","项目编号",ColumnAlign.Left)
            };

            // With no initial rows the table keeps its columns but no data, and the pager keeps
            // its defaults.
            if (initCmsData?.Rows?.Count > 0)
            {
                var pagedata = initCmsData?.Rows;

                // Page size is set before the data and total so the pager counts pages from 10
                // rows.
                pagination.PageSize = 10;

                CMSDataTable.DataSource = pagedata;

                pagination.Total = initCmsData.Total;

                pagination.ShowSizeChanger = true;
            }
        }

        public BaseQueryResponse<CMSReturnDto> SearchCmsData(CmsRequsetDto cmsRequset)
        {
            BaseQueryResponse<CMSReturnDto> responses = new BaseQueryResponse<CMSReturnDto>();

            // The request goes to the compound query endpoint under the configured base address,
            // with the login headers.
            string url = CommonConfig.CMS_API + "/V1/Compound/GetCompounds";

            var postdata = cmsRequset.ToJson();

            var result = HttpClientHelper.Post(url, postdata, SaveLoginInfo.GetHeaderInfo());

            // A blank body leaves the new empty response in place, so callers always get an object
            // back.
            if (!string.IsNullOrWhiteSpace(result))
            {
                responses = ReponseHelper.QueryResponse<BaseQueryResponse<CMSReturnDto>>(result);
            }

            return responses;
        }

        private async void SearchButton_Click(object sender, EventArgs e)
        {
            try
            {
                // A new search starts at the first page of the new filter.
                pagination.Current = 1;
                int pageIndex = pagination.Current;
                int pageSize = pagination.PageSize;

                var pagedData = await SearchData(pageIndex, pageSize, false);

                CMSDataTable.DataSource = pagedData;

                clearSelectedPicture();
            }
            catch (Exception ex)
            {
                LogHelper.WriteErrorLog("Error", ex);
            }
        }

        public async Task<List<CMSReturnDto>> SearchData(int pageIndex = 0, int pageSize = 0, bool isPageChange = false)
        {
            List<CMSReturnDto> pageRows = new List<CMSReturnDto>();

            CmsRequsetDto cmsRequset = new CmsRequsetDto();
            
            // Zero page values pass straight through to the request when the defaults are used.
            cmsRequset.Page.PageSize = pageSize;
            cmsRequset.Page.PageIndex = pageIndex;

            var compoundNo = this.compoundNoInput.Text;

            // A blank input sends no code, so the query runs without a code filter.
            if (!string.IsNullOrWhiteSpace(compoundNo))
            {
                cmsRequset.Code = compoundNo;
            }

            var pagedData = SearchCmsData(cmsRequset);

            pageRows = pagedData.Rows;

            // The pager total follows every query, so page counts match the current filter.
            this.pagination.Total = pagedData.Total;

            return pageRows;
        }

        private async void pagination_ValueChanged(int current, int total, int pageSize, int pageTotal)
        {
            try
            {
                // The pager reports a 1-based page, which SearchData forwards as the page index.
                var pagedData = await SearchData(current, pageSize, true);

                CMSDataTable.DataSource = pagedData;

                clearSelectedPicture();
            }
            catch (Exception ex)
            {
                LogHelper.WriteErrorLog("Error", ex);
            }
        }

        private string pagination_ShowTotalChanged(int current, int total, int pageSize, int pageTotal)
        {
            // For a total of 57 this gives the total-records text with 57 in it.
            string message = string.Format("共{0}条记录", total);
            return message;
        }

        /// <summary>
        /// 逻辑分页（上一次的处理方式）
        /// </summary>
        /// <param name="current">当前页</param>
        /// <param name="pageSize">每页条数</param>
        /// <param name="returnDtos">合集数据</param>
        /// <returns></returns>
        public object GetPageData(int current, int pageSize, List<CMSReturnDto> returnDtos)
        {
            // For current 3 and pageSize 10 this skips 20 rows and takes rows 21 to 30; a negative
            // skip is treated as zero.
            return returnDtos.Skip(pageSize * (current - 1)).Take(pageSize).ToList();
        }

        private async void comfirmButton_Click(object sender, EventArgs e)
        {
            try
            {
                // With nothing ticked, the form just closes.
                if (selected != null && selected?.Count > 0)
                {
                    foreach (var compound in selected)
                    {
                        string smile = compound.Smile;
                        BindStructureDrawForm structureDrawForm = new BindStructureDrawForm();
                        // Each compound gets its own drawing form, initialised one after another.
                        structureDrawForm.IsCheckedChem = false;

                        // A compound without SMILES still gets its form initialised, just with no
                        // drawing data.
                        if (!string.IsNullOrWhiteSpace(smile))
                        {
                            string molFile = string.Empty;
                            DrawBaseService drawBaseService = new DrawBaseService();
                            // The SMILES string becomes a mol file, which is then escaped before
                            // being handed to the drawing form.
                            molFile = drawBaseService.ConvertSmilesToMolFile(smile);
                            molFile = HandleStrHelper.AddScape(molFile);

                            structureDrawForm.BindDrawData = molFile;
                        }

                        await structureDrawForm.InitializeCoreWebView2Async();
                    }
                }
            }
            catch (Exception ex)
            {
                LogHelper.WriteErrorLog("error",ex);
            }
            finally
            {
                // The form closes whether or not every drawing form opened.
                Close();
            }
        }

        private void cancelButton_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void CMSDataTable_CheckedChanged(object sender, bool value, object record, int rowIndex, int columnIndex)
        {
            // Rows of any other type are ignored.
            if (record is CMSReturnDto)
            {
                CMSReturnDto compound = record as CMSReturnDto;

                if (value)
                {
                    selected.Add(compound);

                    // On the UI thread, which owns the preview controls and the selected list.
                    PictureDisplay();
                }
                else
                {
                    selected.Remove(compound);

                    PictureDisplay();
                }

                // The buttons are updated after each tick change, so they match the new count.
                PicButtonStatus();
            }
        }

        private async void PictureDisplay()
        {
            try
            {
                if (selected?.Count > 0)
                {
                    // Reverse works in place, so each call flips the whole list: ticking A then B
                    // gives [B, A] and shows B; ticking C next turns [B, A, C] into [C, A, B] and
                    // shows C.
                    selected.Reverse();

                    var url = selected[0].ImagePath;

                    var img = await ImageHelper.ConvertUrlToImageAsync(url);

                    // The picture is scaled to the preview box size before being shown.
                    var scaledImage = ImageHelper.ScaleImage(img, this.pictureBox1.Width, this.pictureBox1.Height);
                    // The downloaded image and the one shown before are no longer needed.
                    img?.Dispose();
                    this.pictureBox1.Image?.Dispose();

                    if (scaledImage != null)
                    {
                        this.pictureBox1.Image = scaledImage;
                        this.SNLabel.Text = selected[0].Code ?? string.Empty;
                    }
                    else
                    {
                        this.pictureBox1.Image = null;
                    }
                }
                else
                {
                    this.pictureBox1.Image = null;
                }
            }
            catch (Exception ex)
            {
                // An async void method has no caller to catch this, so it is logged here.
                LogHelper.WriteErrorLog("Error", ex);
            }
        }

        /// <summary>
        /// Shows one compound's picture and code; a blank path, or a picture that fails to scale,
        /// clears both.
        /// </summary>
        private async void SwitchPictureDisplay(string ImagePath, string no)
        {
            if (!string.IsNullOrWhiteSpace(ImagePath))
            {
                var img = await ImageHelper.ConvertUrlToImageAsync(ImagePath);

                var scaledImage = ImageHelper.ScaleImage(img, this.pictureBox1.Width, this.pictureBox1.Height);
                img?.Dispose();
                // The old picture is disposed before its replacement is set, so only one scaled
                // image is held.
                this.pictureBox1.Image?.Dispose();

                if (scaledImage != null)
                {
                    this.pictureBox1.Image = scaledImage;
                    this.SNLabel.Text = no ?? string.Empty;
                }
                else
                {
                    this.pictureBox1.Image = null;
                    this.SNLabel.Text = string.Empty;
                }
            }
            else
            {
                this.pictureBox1.Image = null;
                this.SNLabel.Text = string.Empty;
            }
        }

        private void previousButton_Click(object sender, EventArgs e)
        {
            try
            {
                currentImageIndex--;

                // Stepping back wraps around: with three items, index 0 goes to -1 and is reset to
                // 2.
                if (currentImageIndex < 0 || currentImageIndex >= selected.Count)
                {
                    currentImageIndex = selected.Count - 1;
                }

                var model = selected[currentImageIndex];

                SwitchPictureDisplay(model.ImagePath, model.Code);
            }
            catch (Exception ex)
            {
                // Any failure is logged and the preview and label are cleared.
                LogHelper.WriteErrorLog(string.Format("Error: {0}", ex));

                SwitchPictureDisplay("", "");
                return;
            }
        }

        private void nextButton_Click(object sender, EventArgs e)
        {
            try
            {
                currentImageIndex++;

                // Stepping forward wraps around: with three items, index 2 goes to 3 and is reset
                // to 0.
                if (currentImageIndex >= selected?.Count)
                {
                    currentImageIndex = 0;
                }

                var model = selected[currentImageIndex];

                SwitchPictureDisplay(model.ImagePath, model.Code);
            }
            catch (Exception ex)
            {
                LogHelper.WriteErrorLog(string.Format("Error: {0}", ex));
                SwitchPictureDisplay("", "");
                return;
            }
        }

        private void PicButtonStatus()
        {
            // With zero or one ticked item there is nothing to step through, so both buttons are
            // disabled and the code label is emptied.
            if (selected?.Count <= 1)
            {
                this.previousButton.Enabled = false;
                this.nextButton.Enabled = false;

                this.SNLabel.Text = string.Empty;
            }
            else
            {
                this.previousButton.Enabled = true;
                this.nextButton.Enabled = true;
            }
        }

        private void clearSelectedPicture()
        {
            // Clearing the list before PicButtonStatus makes it see a count of zero, so the
            // buttons are disabled.
            selected.Clear();

            PicButtonStatus();

            // The picture box is changed on the thread that owns it, through Invoke when called
            // from another thread.
            if (this.pictureBox1.InvokeRequired)
            {
                this.pictureBox1.Invoke(new Action(() =>
                {
                    this.pictureBox1.Image = null;
                }));
            }
            else
            {
                this.pictureBox1.Image = null;
            }
        }
    }
}
