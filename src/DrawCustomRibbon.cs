/*
 * Handles the ribbon's button clicks for a Word add-in that draws chemical structures. It imports
 * and exports molecule files, recognises structures from screenshots, pictures and selected names,
 * shows computed properties, and pulls structures from ELN and RegMS services. The screenshot,
 * display-switch, property, name, image, ELN and RegMS actions each first call VerifyLoginStatus.
 * That method probes the drawing API's info endpoint, opens a LoginForm for the no-token or
 * other-session codes, and stores the outcome in isLoginUC before SetLoginButtonImg updates the
 * login button. A selected structure is found through the parent content control of the Word
 * selection, whose Tag holds the molfile and display flags that ContentControlHelper reads and
 * writes. A successful login starts loginTimer, and HandleLoginSuccessCallBack and
 * CallBackLoginSuccess route a module value to its action once the login question is settled.
 */
namespace lanriTor.Word.AddIn
{
    using lanriTor.Word.AddIn.Draw.AddInHelper;
    using lanriTor.Word.AddIn.Draw.Enums;
    using lanriTor.Word.AddIn.Draw.Model;
    using lanriTor.Word.AddIn.Draw.Service;
    using lanriTor.Word.AddIn.Draw.Utility;
    using lanriTor.Word.AddIn.UI.CustomControl;
    using lanriTor.Word.AddIn.UI.External;
    using lanriTor.Word.AddIn.UI.Login;
    using lanriTor.Word.AddIn.UI.Structure;
    using lanriTor.Word.AddIn.UI.SystemSetting;
    using Microsoft.Office.Interop.Word;
    using Microsoft.Office.Tools.Ribbon;
    using Newtonsoft.Json;
    using System;
    using System.Drawing;
    using System.Text.RegularExpressions;
    using System.Threading;
    using System.Windows.Forms;
    using Timer = System.Timers.Timer;
    using System.IO;

    public partial class DrawCustomRibbon
    {
        /// <summary>
        /// Matches CallBackLoginSuccess: the login outcome plus the module whose action should run.
        /// HandleLoginSuccessCallBack builds one so that the chosen action can be run later from
        /// inside the login form's event.
        /// </summary>
        public delegate void LoginSuccessCallBackDelegate(bool isSuccess, DrawEnum.DrawModule module);

        /// <summary>
        /// Null until the first successful login. InitializeTimer creates it, and wordShutUpEvent
        /// stops, disposes and clears it.
        /// </summary>
        public Timer loginTimer;

        /// <summary>
        ///     判断是否已登录
        /// </summary>
        public bool isLoginUC { get; set; }

        /// <summary>
        ///     此处需要添加Word定制Ribbon的登录控制
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DrawCustomRibbon_Load(object sender, RibbonUIEventArgs e)
        {
            // Exceptions here are swallowed. If one step fails, the steps after it are skipped,
            // but the ribbon still loads.
            try
            {
                // Registers this ribbon instance with DrawAddIn before the event subscriptions
                // below.
                DrawAddIn.SetGlobalRibbon(this);
                // Lets DrawAddIn raise wordShutUpEvent on this instance, which is where the login
                // timer is released.
                DrawAddIn.wordShutUpEvent += this.wordShutUpEvent;
                // The event is reached through the LoginForm type, not an instance, so it belongs
                // to no single form. LoginSuccess runs whenever it is raised with a result.
                LoginForm.LoginCompleted += this.LoginSuccess;
                // The designer adds only drawTab to Tabs, so index 0 is that tab.
                var tab = Tabs[0];

                var drawTabText = "lanriTor Draw                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                      ";
                // When the add-in reports Word version 2013, the tab label is upper-cased. Every
                // other version gets the text exactly as written, trailing spaces included.
                tab.Label = Globals.DrawAddIn.WordVersion == 2013
                    ? drawTabText.ToUpper()
                    : drawTabText;
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Subscribed in DrawCustomRibbon_Load. On true it releases the login timer; on false it
        /// does nothing.
        /// </summary>
        public void wordShutUpEvent(bool isShut)
        {
            if (isShut)
            {
                // A null timer or one that is already stopped is left alone. So a disabled timer
                // is not disposed on this path.
                if (loginTimer != null && loginTimer.Enabled)
                {
                    loginTimer.Stop();
                    loginTimer.Dispose();
                    // Clearing the field leaves the ribbon with no timer until the next successful
                    // login creates one.
                    loginTimer = null;
                }
            }
        }
        #region 登录计时器事件

        public void wordStartUpEvent(bool isStart)
        {
            if (loginTimer is { Enabled: false })
            { }
        }
        /// <summary>
        ///     计时器初始化
        /// </summary>
        private void InitializeTimer()
        {
            // Fires every 35 seconds (35 * 1000 ms). System.Timers.Timer raises Elapsed on a
            // thread-pool thread, not the UI thread, so the handler must not touch ribbon
            // controls. A timer from an earlier login is stopped and released first.
            loginTimer?.Dispose();
            loginTimer = new Timer(35 * 1000);
            // The new timer gets its own Elapsed subscription. Because the previous timer was
            // disposed first, only one timer keeps ticking.
            loginTimer.Elapsed += LoginTimer_Event;
            // Start sets Enabled to true, and wordShutUpEvent checks that flag before stopping the
            // timer.
            loginTimer.Start();
        }

        /// <summary>
        ///     将签名时间实时更新，保证处于有效时间内
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void LoginTimer_Event(object sender, EventArgs e)
        {
            // Each tick refreshes the sign time held by SignHelper. VerifyLoginStatus does the
            // same refresh when the server answers with SIGN_EXP.
            SignHelper.SetSignTime();
        }

        /// <summary>
        ///     登录成功后要启动计时器
        /// </summary>
        public void LoginSuccess(bool isSuccess)
        {
            // A failed login leaves any timer that is already running untouched.
            if (isSuccess)
            {
                // Each successful login replaces the timer in loginTimer.
                InitializeTimer();
            }
        }
        #endregion

       
        /// <summary>
        ///     文件导入
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private async void ImpoertFileButton_Click(object sender, RibbonControlEventArgs e)
        {
            // Every failure, such as an unreadable file or a failed conversion, is only logged.
            // The user sees no message.
            try
            {
                // Word throws here when no document is open, so the import stops before its dialog.
                var document = Globals.DrawAddIn.Application.ActiveDocument;

                // The filter offers .cdxml, .mol and .smi. The switch below converts the first and
                // the last of these; .mol text is used as read.
                var fileDialog = new OpenFileDialog()
                {
                    Filter = "molecule files (*.cdxml, *.mol,*.smi)|*.cdxml;*.mol;*.smi"
                };

                if (fileDialog.ShowDialog() == DialogResult.OK)
                {
                    var mofile = string.Empty;
                    if (fileDialog.FileName != null)
                    {
                        // Lower-casing lets the switch also match names such as FILE.CDXML or
                        // a.Smi.
                        var fileExtension = Path.GetExtension(fileDialog.FileName).ToLower();

                        // FileShare.Read still lets other programs read the file while it is open.
                        // Both using declarations close the stream when this if block ends, before
                        // the drawing form is created.
                        using var fileStream = new FileStream(fileDialog.FileName, FileMode.Open, FileAccess.Read, FileShare.Read);
                        // Passing true makes StreamReader detect the encoding from a byte order
                        // mark, and it falls back to UTF-8 when there is none.
                        using var reader = new StreamReader(fileStream, true);
                        mofile = reader.ReadToEnd();

                        var drawBaseService = new DrawBaseService();
                        // A .mol file, or any other extension typed by hand, matches no case and
                        // keeps its text unchanged.
                        switch (fileExtension)
                        {
                            //cdxml转mol
                            case ".cdxml":
                                
                                mofile = drawBaseService.ConvertCdxmlToMolFile(mofile);

                                break;
                            //smi转mol
                            case ".smi":
                                mofile = drawBaseService.ConvertSmilesToMolFile(mofile);

                                break;
                        }
                    }

                    // When mofile is blank, BindDrawData is left unset and the form is still
                    // initialised.
                    var form = new BindStructureDrawForm();
                    if (!string.IsNullOrWhiteSpace(mofile))
                    {
                        // The molfile is escaped the same way as every other molfile this class
                        // binds to a drawing form.
                        mofile = HandleStrHelper.AddScape(mofile);
                        form.BindDrawData = mofile;
                    }
                    // Because the call is awaited inside the async void handler, an exception from
                    // initialisation still reaches the catch below instead of escaping the event.
                    await form.InitializeCoreWebView2Async();
                }
            }
            catch (Exception exception)
            {
                LogHelper.WriteErrorLog("error", exception);
            }
        }

        /// <summary>
        ///     文件导出
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ExportFileButton_Click(object sender, RibbonControlEventArgs e)
        {
            // Errors are only written to the log.
            try
            {
                // The selected structure's molfile comes from its content control's tag.
                var control = Globals.DrawAddIn.Application.Selection.Range?.ParentContentControl;
                // When the selection is not inside a content control, control is null and null is
                // passed on as the tag.
                var mofile = ContentControlHelper.GetMofile(control?.Tag);
                // A blank molfile covers both cases: no content control at all, or a control whose
                // tag carries no molfile.
                if (string.IsNullOrWhiteSpace(mofile))
                {
                    MessageBox.Show("请选择一个结构式!", @"提示信息", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }

                // With the dialog's default AddExtension, a name typed without an extension gets
                // the selected filter's extension. The check below then chooses the format from
                // the final name.
                var fileDialog = new SaveFileDialog()
                {
                    Filter = "molfile (*.mol)|*.mol|smiles (*.smi)|*.smi"
                };
                if (fileDialog.ShowDialog() == DialogResult.OK)
                {
                    // ".smi" is written as SMILES; any other name gets the molfile.
                    var text = Path.GetExtension(fileDialog.FileName).ToLower() == ".smi"
                        ? new DrawBaseService().ConvertMolFileToSmiles(mofile)
                        : mofile;
                    // WriteAllText replaces an existing file. The dialog's default OverwritePrompt
                    // asks the user before that happens.
                    File.WriteAllText(fileDialog.FileName, text);
                }
            }
            catch (Exception exception)
            {
                LogHelper.WriteErrorLog("error", exception);
            }
        }

        /// <summary>
        ///     截图识别
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void PrintScreenButton_Click(object sender, RibbonControlEventArgs e)
        {
            // Exceptions that escape here are swallowed without a log entry.
            try
            {
                //验证登录状态
                var result = this.VerifyLoginStatus();
                //修改登录按钮状态
                this.SetLoginButtonImg(this.isLoginUC);
                // The capture runs only when VerifyLoginStatus returned true. The login button has
                // already been updated from isLoginUC in either case.
                if (result)
                {
                    this.PrintScreen();
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        ///     截图识别
        /// </summary>
        public void PrintScreen()
        {
            // Word's windows are taken off the screen before the capture form opens.
            var word = Globals.DrawAddIn.Application;
            foreach (Window window in word.Windows) window.WindowState = WdWindowState.wdWindowStateMinimize;
            // The 250 ms pause gives the minimised windows time to leave the screen before capture
            // begins.
            Thread.Sleep(250);
            var frmScreenshot = new CaptureScreenForm();
            // ShowDialog blocks until the capture form closes, and capture_image is read only
            // afterwards. A null image skips recognition and goes straight to cleanup.
            frmScreenshot.ShowDialog();

            // The wait form is built around the capture form and stays up during the upload.
            var loadingManager = new LoadingManager(new LoadingForm(frmScreenshot));
            loadingManager.ShowLoading();

            // A new GUID name on each call keeps captures in TempWebCacheDir from clashing. The
            // finally block deletes the file.
            var fileName = Path.Combine(CommonConfig.TempWebCacheDir, $"{Guid.NewGuid()}.png");
            try
            {
                var image = frmScreenshot.capture_image;
                if (image != null)
                {
                    //创建Temp
                    if (!File.Exists(fileName))
                    {
                        // Close releases the handle that File.Create opens, so image.Save below
                        // can write to the file.
                        File.Create(fileName).Close();
                    }

                    var url = CommonConfig.DRAW_API + "/imago/Image2Molfile";
                    var result = string.Empty;
                    if (File.Exists(fileName))
                    {
                        image.Save(fileName);
                        // The saved file is posted as form data with the stored login headers. Any
                        // molfile that comes back is in response.response.Molfile.
                        var response =
                            HttpClientHelper.PostUrlFormData<Image2MolfileResponseDto>(url, fileName, SaveLoginInfo.GetHeaderInfo());
                        if (response != null)
                        {
                            if (!string.IsNullOrWhiteSpace(response?.response?.Molfile))
                            {
                                result = response?.response?.Molfile;
                            }
                        }
                    }

                    //弹窗
                    if (!string.IsNullOrWhiteSpace(result))
                    {
                        // The wait form is closed before the drawing dialog opens. CloseWaitForm
                        // then runs a second time in finally.
                        loadingManager.CloseWaitForm();
                        var structureDrawWindow = new StructureDrawForm();

                        // The molfile is escaped before binding, as on the import and name paths.
                        result = HandleStrHelper.AddScape(result);
                        structureDrawWindow.BindDrawData = result;

                        // Word windows are maximised before the modal dialog opens; the 100 ms
                        // sleep lets them redraw. The finally block brings them back on every path.
                        foreach (Window window in word.Windows)
                            window.WindowState = WdWindowState.wdWindowStateMaximize;
                        Thread.Sleep(100);
                        // The drawing dialog is modal, so the finally block runs only after the
                        // user closes it.
                        structureDrawWindow.ShowDialog();
                    }
                }
            }
            catch (Exception exception)
            {
                LogHelper.WriteErrorLog("error", exception);
            }
            finally
            {
                //删除截图
                if (File.Exists(fileName))
                {
                    // The temporary file is deleted on every path, whether recognition succeeded,
                    // failed or threw.
                    File.Delete(fileName);
                }

                // Reached on every path, including after the early close at 543. CloseWaitForm
                // must therefore tolerate being called on a form that is already closed.
                loadingManager.CloseWaitForm();
                foreach (Window window in word.Windows) window.WindowState = WdWindowState.wdWindowStateMaximize;
            }
        }

        /// <summary>
        ///     结构式绘制
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void StructuralDrawButton_Click(object sender, RibbonControlEventArgs e)
        {
            try
            {
                // Opens the drawing form with no bound data and without a login check.
                var form = new StructureDrawForm();
                form.ShowDialog();
            }
            catch (Exception exception)
            {
                LogHelper.WriteErrorLog("error", exception);
            }
        }

        /// <summary>
        ///     切换显示
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SwitchDisplayMenu_ItemsLoading(object sender, RibbonControlEventArgs e)
        {
            //验证登录状态
            var result = this.VerifyLoginStatus();
            //修改登录按钮状态
            this.SetLoginButtonImg(this.isLoginUC);
            // Because the designer marks the menu as Dynamic, ItemsLoading fires each time it is
            // opened. The login check and the checkbox rebuild therefore run on every opening.
            if (result)
            {
                this.SwitchDisplay(sender, e);
            }
        }

        /// <summary>
        ///     切换显示：所选结构式的名称、分子式复选框
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SwitchDisplay(object sender, RibbonControlEventArgs e)
        {
            try
            {
                // Items are cleared first, so the menu only ever shows boxes for the current
                // selection. When no structure is selected, the menu is left empty after the
                // message.
                this.SwitchDisplayMenu.Items.Clear();
                var control = Globals.DrawAddIn.Application.Selection.Range?.ParentContentControl;
                // The selection must sit inside a content control whose tag carries a molfile.
                if (string.IsNullOrWhiteSpace(ContentControlHelper.GetMofile(control?.Tag)))
                {
                    MessageBox.Show("请选择一个结构式!", @"提示信息", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }

                // Each box carries the structure's control ID, so its click finds the structure
                // again even after the selection has moved.
                var nameCheckBox = this.Factory.CreateRibbonCheckBox();
                // CheckBox_Click tests this exact name to tell the name box from the formula box.
                // Renaming it would send name clicks to the formula setter.
                nameCheckBox.Name = "DisplayCheckBox";
                nameCheckBox.Label = "显示名称";
                // Each box starts ticked or clear according to the flag stored in the control's
                // tag.
                nameCheckBox.Checked = ContentControlHelper.GetEnChecked(control.Tag);
                // The content control's ID travels with the box and is how CheckBox_Click finds
                // the control later.
                nameCheckBox.Tag = control.ID;
                nameCheckBox.Click += this.DisplayCheckBox_Click;

                var formulaCheckBox = this.Factory.CreateRibbonCheckBox();
                // Any name other than DisplayCheckBox is treated as the formula box.
                formulaCheckBox.Name = "DisplayMenuCheckBox";
                formulaCheckBox.Label = "显示分子式";
                formulaCheckBox.Checked = ContentControlHelper.GetChemChecked(control.Tag);
                formulaCheckBox.Tag = control.ID;
                formulaCheckBox.Click += this.DisplayMenuCheckBox_Click;

                this.SwitchDisplayMenu.Items.Add(nameCheckBox);
                this.SwitchDisplayMenu.Items.Add(formulaCheckBox);
            }
            catch (Exception exception)
            {
                LogHelper.WriteErrorLog("error", exception);
            }
        }

        /// <summary>
        ///     显示/隐藏结构式下的名称（DisplayCheckBox）或分子式，并记入标签
        /// </summary>
        private void CheckBox_Click(object sender, RibbonControlEventArgs e)
        {
            try
            {
                // The checkbox Tag holds the content control ID set in SwitchDisplay.
                // GetContentControl looks that ID up in the active document.
                var checkBox = (RibbonCheckBox)sender;
                var application = Globals.DrawAddIn.Application;
                var control = ChemistryHelper.GetContentControl(application.ActiveDocument, checkBox.Tag as string);
                // If the structure was deleted after the menu opened, the lookup fails and nothing
                // changes.
                if (control == null)
                {
                    return;
                }

                // The tag is replaced with a version carrying the new flag. UpdateStructureLines
                // is then called with the updated control.
                control.Tag = checkBox.Name == "DisplayCheckBox"
                    ? ContentControlHelper.SetEnCheckbox(control.Tag, checkBox.Checked)
                    : ContentControlHelper.SetChemCheckbox(control.Tag, checkBox.Checked);
                ChemistryHelper.UpdateStructureLines(application, control);
            }
            catch (Exception exception)
            {
                LogHelper.WriteErrorLog("error", exception);
            }
        }

        /// <summary>
        ///     性质计算：所选结构式，或所选名称的结构式
        /// </summary>
        public void PropCalc()
        {
            try
            {
                // The selected structure comes first; selected text is used only when no structure
                // is selected.
                var control = Globals.DrawAddIn.Application.Selection.Range?.ParentContentControl;
                var mofile = ContentControlHelper.GetMofile(control?.Tag);
                var nameSelected = string.Empty;
                // With no structure selected, the selected text is treated as a name and converted
                // to a molfile.
                if (string.IsNullOrWhiteSpace(mofile))
                {
                    // GetNameMofile hands back the molfile escaped for the drawing page.
                    var nameMofile = this.GetNameMofile();
                    nameSelected = nameMofile.NameSelected;
                    // Regex.Unescape turns the escaped text back into plain molfile text before
                    // the calculation.
                    mofile = string.IsNullOrWhiteSpace(nameMofile.Mofile) ? string.Empty : Regex.Unescape(nameMofile.Mofile);
                }
                if (string.IsNullOrWhiteSpace(mofile))
                {
                    // A name that gives no SMILES has had its message from GetNameMofile.
                    if (string.IsNullOrWhiteSpace(nameSelected))
                    {
                        MessageBox.Show("请选择一个结构式或名称!", @"提示信息", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    return;
                }

                // The calculation and the name lookup both receive the plain molfile.
                var calculate = new DrawBaseService().Calculate(new CalculateDto { MolFile = mofile });
                var names = ChemistryHelper.GetStructureName(mofile);
                // EnName falls back to the selected text when the lookup gives no English name.
                // Figures are formatted with fixed decimals, two for MW and four for the most
                // abundant mass, so an MW of 180.156 shows as 180.16.
                var form = new PropertyCalculationForm(new PropertyCalculationBindData
                {
                    CnName = names?.ChineseName,
                    EnName = string.IsNullOrWhiteSpace(names?.Name) ? nameSelected : names.Name,
                    ChemicalFormula = calculate.MF,
                    ChemicalFormulaNum = calculate.MW.ToString("F2"),
                    MolecularNum = calculate.mostAbundantMass.ToString("F4"),
                    ClogP = calculate.estimateClogP.ToString("F2"),
                    tPSA = calculate.estimateTPSA.ToString("F2"),
                    HReceptorNum = calculate.estimateHBA.ToString(),
                    HDonorNum = calculate.estimateHBD.ToString(),
                    ChiralNeutralNum = calculate.possibleStereoCenters.ToString(),
                });
                form.ShowDialog();
            }
            catch (Exception exception)
            {
                LogHelper.WriteErrorLog("error", exception);
            }
        }

        /// <summary>
        ///     性质计算
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void PropertyCalculationButton_Click(object sender, RibbonControlEventArgs e)
        {
            //验证登录状态
            var result = this.VerifyLoginStatus();
            //修改登录按钮状态
            this.SetLoginButtonImg(this.isLoginUC);

            if (result)
            {
                // Runs only after VerifyLoginStatus has returned true.
                this.PropCalc();
            }
        }

        /// <summary>
        ///     名称转结构
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void NameConvertStructureButton_Click(object sender, RibbonControlEventArgs e)
        {
            // Exceptions that escape here are swallowed without logging.
            try
            {
                //验证登录状态
                var result = this.VerifyLoginStatus();
                //修改登录按钮状态
                this.SetLoginButtonImg(this.isLoginUC);
                if (result)
                {
                    //根据名称查询分子式
                    this.NameConvertStructure();
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        ///     获取NameMofile
        /// </summary>
        /// <returns></returns>
        public NameMofile GetNameMofile()
        {
            // Starts empty, so callers always get an object back. A blank NameSelected means no
            // text was selected, while a set NameSelected with a blank Mofile means the conversion
            // failed.
            var result = new NameMofile();
            var word = Globals.DrawAddIn.Application;
            try
            {
                // Trim strips surrounding whitespace, including the carriage return that Word puts
                // at a paragraph's end.
                var title = word.Selection.Range?.Text?.Trim();
                if (!string.IsNullOrWhiteSpace(title))
                {
                    //名称转listofsmiles
                    result.NameSelected = title;
                    var drawBaseService = new DrawBaseService();
                    // The conversion has two steps: the name becomes SMILES, and the SMILES then
                    // becomes a molfile.
                    var smiles = drawBaseService.nameToStructure(title);
                    if (!string.IsNullOrWhiteSpace(smiles))
                    {
                        //smile转mol
                        var mofile = drawBaseService.ConvertToMolFile(smiles);
                        // If SMILES came back but the molfile is blank, no message is shown and
                        // Mofile stays empty.
                        if (!string.IsNullOrWhiteSpace(mofile))
                        {
                            mofile = HandleStrHelper.AddScape(mofile);

                            result.Mofile = mofile;
                        }
                    }
                    else
                    {
                        // This message is why PropCalc stays silent when a name was selected but
                        // no molfile was produced.
                        MessageBox.Show("名称转分子式失败，请选择正确的名称", @"错误信息", MessageBoxButtons.OK,
                            MessageBoxIcon.Error);
                    }
                }
            }
            catch (Exception exception)
            {
                LogHelper.WriteErrorLog("error", exception);
                // On an exception, the caller gets whatever fields were filled before the failure.
                return result;
            }

            return result;
        }

        /// <summary>
        ///     名称转结构
        /// </summary>
        private void NameConvertStructure()
        {
            // Unlike GetNameMofile, this method asks the drawing API's name endpoint for a molfile
            // in a single request.
            var word = Globals.DrawAddIn.Application;
            try
            {
                // Trim drops the paragraph mark Word adds to selected text. A blank selection does
                // nothing and shows no message.
                var title = word.Selection.Range?.Text?.Trim();
                if (!string.IsNullOrWhiteSpace(title))
                {
                    var drawBaseService = new DrawBaseService();
                    var result = string.Empty;
                    var url = CommonConfig.DRAW_API + "/indigo/name/structure";
                    // The name is sent as a JSON body with the stored login headers.
                    var body = new NameToStructRequestDto { Name = title }.ToJson();
                    var response =
                        HttpClientHelper.PostUrl<QueryResponse<NameToStructResponseDto>>(url, body, SaveLoginInfo.GetHeaderInfo());
                    if (response != null)
                    {
                        if (!string.IsNullOrWhiteSpace(response?.response?.Mofile))
                        {
                            result = response?.response?.Mofile;
                        }
                    }
                    // A null response, a null payload and an empty molfile all end in the same
                    // error message.
                    if (!string.IsNullOrWhiteSpace(result))
                    {
                        //传递结果
                        var structureDrawWindow = new StructureDrawForm();

                        result = HandleStrHelper.AddScape(result);
                        structureDrawWindow.BindDrawData = result;
                        // NameSelected hands the original text to the drawing form along with the
                        // structure.
                        structureDrawWindow.NameSelected = title;
                        structureDrawWindow.ShowDialog();
                    }
                    else
                    {
                        MessageBox.Show("名称转分子式失败，请选择正确的名称", @"错误信息", MessageBoxButtons.OK,
                            MessageBoxIcon.Error);
                    }
                }
            }
            catch (Exception exception)
            {
                // Errors are logged without telling the user.
                LogHelper.WriteErrorLog("error", exception);
            }
        }



        /// <summary>
        ///     图片转结构
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private async void ImageConvertStructureButton_Click(object sender, RibbonControlEventArgs e)
        {
            try
            {
                //验证登录状态
                var result = this.VerifyLoginStatus();
                //修改登录按钮状态
                this.SetLoginButtonImg(this.isLoginUC);
                // Runs only after VerifyLoginStatus has returned true.
                if (result)
                {
                    //图片转结构
                    this.ImageConvertStructure();
                }
            }
            catch (Exception exception)
            {
                // Errors from the login check are both logged and shown to the user.
                LogHelper.WriteErrorLog("error", exception);
                MessageBox.Show(exception.Message);
            }
        }

        /// <summary>
        ///     图片转结构
        /// </summary>
        private void ImageConvertStructure()
        {
            var word = Globals.DrawAddIn.Application;
            // Only shapes inline with the text are in this collection. Floating shapes in the
            // selection are not counted.
            var inlineShapes = word.Selection.Range?.InlineShapes;
            var fileName = Path.Combine(CommonConfig.TempWebCacheDir, $"{Guid.NewGuid()}.png");
            try
            {
                // Exactly one inline shape must be selected. Zero shapes, several shapes or a null
                // collection all lead to the prompt below.
                if (inlineShapes != null && inlineShapes.Count == 1)
                {
                    // A single shape that is not a picture is skipped without any message.
                    foreach (InlineShape inlineShape in inlineShapes)
                        if (inlineShape.Type == WdInlineShapeType.wdInlineShapePicture)
                        {
                            if (!File.Exists(fileName))
                            {
                                File.Create(fileName).Close();
                            }

                            var mofile = string.Empty;
                            // Selecting the shape and copying it puts the picture on the
                            // clipboard, replacing whatever the user had copied.
                            inlineShape.Select();
                            word.Selection.Copy();

                            // If no image can be read from the clipboard, the user gets an error
                            // and nothing is sent.
                            if (Clipboard.ContainsImage())
                            {
                                // Wrapping the clipboard image in a new Bitmap gives an image that
                                // is kept apart from later clipboard changes. Both are released
                                // once the file is sent.
                                using (var clipboardImage = Clipboard.GetImage())
                                using (System.Drawing.Image image = new Bitmap(clipboardImage))
                                {
                                    if (File.Exists(fileName))
                                    {
                                        image.Save(fileName);
                                        // This is the same recognition endpoint and headers that
                                        // the screenshot path uses.
                                        var response = HttpClientHelper.PostUrlFormData<Image2MolfileResponseDto>(CommonConfig.DRAW_API + "/imago/Image2Molfile", fileName, SaveLoginInfo.GetHeaderInfo());
                                        if (response != null)
                                        {
                                            if (!string.IsNullOrWhiteSpace(response?.response?.Molfile))
                                            {
                                                mofile = response?.response?.Molfile;
                                            }
                                        }
                                    }
                                }
                            }
                            else
                            {
                                MessageBox.Show("图片获取失败!", @"错误信息", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            }

                            // If the post produced no molfile, nothing more is shown.
                            if (!string.IsNullOrWhiteSpace(mofile))
                            {
                                var structureDrawWindow = new StructureDrawForm();

                                mofile = HandleStrHelper.AddScape(mofile);
                                structureDrawWindow.BindDrawData = mofile;
                                // ImageSelected is set only on this path, not on the name or
                                // screenshot paths.
                                structureDrawWindow.ImageSelected = true;

                                structureDrawWindow.ShowDialog();
                            }
                        }
                }
                else
                {
                    MessageBox.Show("请选择一张图片!", @"提示信息", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            catch (Exception exception)
            {
                // Unlike most handlers here, this one both shows the error to the user and logs
                // it.
                MessageBox.Show(exception.Message);
                LogHelper.WriteErrorLog("error", exception);
            }
            finally
            {
                //删除截图
                if (File.Exists(fileName))
                {
                    // The temporary image is deleted on every path.
                    File.Delete(fileName);
                }
            }
        }

        /// <summary>
        ///     从ELN获取
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private async void ElNButton_Click(object sender, RibbonControlEventArgs e)
        {
            try
            {
                //验证登录状态
                var result = this.VerifyLoginStatus();
                //修改登录按钮状态
                this.SetLoginButtonImg(this.isLoginUC);
                if (result)
                {
                    //获取ELN数据
                    var elnData = this.GetElnData();
                    // The ELN query runs before any login prompt. Its response code then decides
                    // whether to prompt for login, refresh the sign, or open ELNForm with this
                    // same data.
                    this.HandleLoginSuccessCallBack(elnData.ReponseCode, DrawEnum.DrawModule.ElN, elnData);
                }
            }
            catch (Exception exception)
            {
                LogHelper.WriteErrorLog("error", exception);
            }
        }

        /// <summary>
        ///     获取ELN数据
        /// </summary>
        /// <returns></returns>
        private BaseQueryResponse<ELNReturnDto> GetElnData()
        {
            // This empty response is what the caller gets when the request throws or returns a
            // blank body.
            var responseData = new BaseQueryResponse<ELNReturnDto>();
            try
            {
                string url = CommonConfig.ELN_API + "/DrawExperiment/Page";
                var request = new ElnRequsetDto();
                var data = request.ToJson();
                // The request is posted with the stored login headers, and the raw body is parsed
                // only when it is not blank.
                var http_response = HttpClientHelper.Post(url, data, SaveLoginInfo.GetHeaderInfo());
                if (!string.IsNullOrWhiteSpace(http_response))
                {
                    responseData = http_response.QueryResponse<BaseQueryResponse<ELNReturnDto>>();
                }
            }
            catch (Exception exception)
            {
                LogHelper.WriteErrorLog("error", exception);
            }

            return responseData;
        }

        /// <summary>
        ///     从RegMS获取
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CMSButton_Click(object sender, RibbonControlEventArgs e)
        {
            try
            {
                //验证登录状态
                var result = this.VerifyLoginStatus();
                //修改登录按钮状态
                this.SetLoginButtonImg(this.isLoginUC);
                if (result)
                {
                    //获取CMS数据
                    var cmsData = this.GetCmsData();
                    // The RegMS query runs first, and its response code decides the next step, as
                    // on the ELN path.
                    this.HandleLoginSuccessCallBack(cmsData.ReponseCode, DrawEnum.DrawModule.CMS, cmsData);
                }
            }
            catch (Exception exception)
            { LogHelper.WriteErrorLog("error", exception); }
        }

        /// <summary>
        ///     获取CMS数据
        /// </summary>
        /// <returns></returns>
        private BaseQueryResponse<CMSReturnDto> GetCmsData()
        {
            // This empty response is what the caller gets when the request throws or returns a
            // blank body.
            var queryResponse = new BaseQueryResponse<CMSReturnDto>();
            try
            {
                string url = CommonConfig.CMS_API + "/V1/Compound/GetCompounds";
                var request = new CmsRequsetDto();
                var data = request.ToJson();
                var http_response = HttpClientHelper.Post(url, data, SaveLoginInfo.GetHeaderInfo());
                if (!string.IsNullOrWhiteSpace(http_response))
                {
                    queryResponse = http_response.QueryResponse<BaseQueryResponse<CMSReturnDto>>();
                }
            }
            catch (Exception exception)
            {
                LogHelper.WriteErrorLog("error", exception);
            }

            return queryResponse;
        }

        /// <summary>
        ///     回调验证登录（通用）
        /// </summary>
        /// <param name="ReponseCode"></param>
        /// <param name="module"></param>
        /// <param name="baseQueryResponse"></param>
        /// <typeparam name="T"></typeparam>
        public void HandleLoginSuccessCallBack<T>(string ReponseCode, DrawEnum.DrawModule module, BaseQueryResponse<T> baseQueryResponse)
        {
            try
            {
                // The delegate and module are captured, so the action chosen at the click can run
                // after a later successful login.
                var callBackLoginSuccessDelegate = new LoginSuccessCallBackDelegate(this.CallBackLoginSuccess);
                // Codes are compared as text. An enum value's GetHashCode is its underlying
                // integer, so a member whose value is 2 compares equal to the string "2".
                if (ReponseCode == LoginEnum.ReponseCodeEnum.NO_TOKEN.GetHashCode().ToString())//未登录
                {
                    var loginForm = new LoginForm();
                    // This handler acts only on success: it closes and disposes the form, then
                    // runs the module's action through CallBackLoginSuccess. On failure it does
                    // nothing.
                    loginForm.VerifyLoginCompleted += (success) =>
                   {
                       if (success)
                       {
                           loginForm.Close();
                           loginForm.Dispose();
                           loginForm = null;
                           callBackLoginSuccessDelegate?.Invoke(success, module);
                       }
                   };
                    loginForm.ShowDialog();
                }
                else if (ReponseCode == LoginEnum.ReponseCodeEnum.ElSE.GetHashCode().ToString())//重复登录
                {
                    // The other-session code is handled exactly like the no-token code.
                    var loginForm = new LoginForm();
                    loginForm.VerifyLoginCompleted += (success) =>
                   {
                       if (success)
                       {
                           loginForm.Close();
                           loginForm.Dispose();
                           loginForm = null;
                           callBackLoginSuccessDelegate?.Invoke(success, module);
                       }
                   };
                    loginForm.ShowDialog();
                }
                else if (ReponseCode == LoginEnum.ReponseCodeEnum.SIGN_EXP.GetHashCode().ToString())//签名失效
                {
                    // An expired sign needs no new login. The sign time is refreshed and the
                    // action runs at once, and CallBackLoginSuccess fetches ELN or RegMS data
                    // again.
                    SignHelper.SetSignTime();
                    callBackLoginSuccessDelegate?.Invoke(true, module);
                }
                else
                {
                    // Any other code counts as logged in. For ELN and RegMS, the response already
                    // fetched is reused instead of being requested again.
                    switch (module)
                    {
                        case DrawEnum.DrawModule.PrintScreen://截图
                            this.PrintScreen();
                            break;

                        case DrawEnum.DrawModule.NameConvertStructure://名称转结构
                            this.NameConvertStructure();
                            break;

                        case DrawEnum.DrawModule.ImageConvertStructure://图片转结构
                            this.ImageConvertStructure();
                            break;

                        case DrawEnum.DrawModule.ElN://从ELN获取
                            // The as cast gives null whenever T does not match the module, for
                            // example CMS data passed with the ElN module.
                            var elnForm = new ELNForm
                            {
                                initElnData = baseQueryResponse as BaseQueryResponse<ELNReturnDto>,
                            };
                            elnForm.ShowDialog();
                            break;

                        case DrawEnum.DrawModule.CMS://从RegMS获取
                            var form = new CMSForm
                            {
                                initCmsData = baseQueryResponse as BaseQueryResponse<CMSReturnDto>,
                            };
                            form.ShowDialog();
                            break;
                    }
                }
            }
            catch (Exception)
            {
            }
        }
        
        /// <summary>
        ///     回调请求页面
        /// </summary>
        /// <param name="isSuccess"></param>
        /// <param name="module"></param>
        public void CallBackLoginSuccess(bool isSuccess, DrawEnum.DrawModule module)
        {
            // Here ELN and RegMS data are fetched afresh, since the response that led to the login
            // prompt was received before the login.
            try
            {
                // A false isSuccess does nothing.
                if (isSuccess)
                {
                    // A module value with no case here does nothing.
                    switch (module)
                    {
                        case DrawEnum.DrawModule.PrintScreen://截图识别
                            this.PrintScreen();
                            break;

                        case DrawEnum.DrawModule.NameConvertStructure://名称转结构
                            this.NameConvertStructure();
                            break;

                        case DrawEnum.DrawModule.ImageConvertStructure://图片转结构
                            this.ImageConvertStructure();
                            break;

                        case DrawEnum.DrawModule.ElN://从ELN获取
                            var elnData = this.GetElnData();

                            var elnForm = new ELNForm()
                            {
                                initElnData = elnData,
                            };

                            elnForm.ShowDialog();
                            break;

                        case DrawEnum.DrawModule.CMS://从RegMS获取
                            var cmsData = this.GetCmsData();

                            var form = new CMSForm
                            {
                                initCmsData = cmsData,
                            };
                            form.ShowDialog();
                            break;
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        ///     获取绘图信息
        /// </summary>
        /// <returns></returns>
        public BaseQueryResponse<IndigoInfoReturnDto> GetIndigoInfo()
        {
            // Any failure returns this empty response. VerifyLoginStatus reads only its
            // ReponseCode.
            var responseData = new BaseQueryResponse<IndigoInfoReturnDto>();
            try
            {
                // The info endpoint is called with the stored login headers, and its response code
                // tells whether the current token is accepted.
                var http_response = HttpClientHelper.GetURL(CommonConfig.DRAW_API + "/indigo/info", SaveLoginInfo.GetHeaderInfo());
                if (!string.IsNullOrWhiteSpace(http_response))
                {
                    responseData = http_response.QueryResponse<BaseQueryResponse<IndigoInfoReturnDto>>();
                }
            }
            catch (Exception)
            {
            }

            return responseData;
        }

        /// <summary>
        ///     验证登录状态【最外层】
        /// </summary>
        /// <returns></returns>
        private bool VerifyLoginStatus()
        {   
            // Returns true when the user may go on. Each branch passes its result through
            // SwitchLoginButtonStatus, which keeps isLoginUC in step.
            try
            {
                var result = this.GetIndigoInfo();
                if (result.ReponseCode == LoginEnum.ReponseCodeEnum.NO_TOKEN.GetHashCode().ToString())//未登录
                {
                    //弹窗
                    var loginForm = new LoginForm();
                    loginForm.ShowDialog();

                    // A DialogResult of OK counts as a successful login. Closing the form any
                    // other way returns false and marks the user as logged out.
                    return loginForm.DialogResult == DialogResult.OK ?
                        this.SwitchLoginButtonStatus(true) : this.SwitchLoginButtonStatus(false);
                }
                else if (result.ReponseCode == LoginEnum.ReponseCodeEnum.ElSE.GetHashCode().ToString())//重复登录
                {
                    //重登录
                    var loginForm = new LoginForm();
                    loginForm.ShowDialog();

                    // The same rule applies as in the no-token case: only DialogResult OK lets the
                    // action go ahead.
                    return loginForm.DialogResult == DialogResult.OK ?
                        this.SwitchLoginButtonStatus(true) : this.SwitchLoginButtonStatus(false);
                }
                else if (result.ReponseCode == LoginEnum.ReponseCodeEnum.SIGN_EXP.GetHashCode().ToString())//签名失效
                {
                    //更新签名时间
                    SignHelper.SetSignTime();

                    // An expired sign still counts as logged in once its time has been refreshed.
                    return this.SwitchLoginButtonStatus(true);
                }
                else//已登录
                {
                    // Every other code, including one not listed in LoginEnum, counts as logged
                    // in.
                    return this.SwitchLoginButtonStatus(true);
                }
            }
            catch (Exception)
            {
                // Any exception blocks the action and leaves isLoginUC unchanged.
                return false;
            }

   
        }

        /// <summary>
        ///     获取绘图信息
        /// </summary>
        /// <returns></returns>
        public BaseQueryResponse<IndigoInfoReturnDto> GetUrlIndigoInfo()
        {
            // Sends the same request as GetIndigoInfo but has no catch, so network or parsing
            // errors reach the caller.
            var responseData =
                new BaseQueryResponse<IndigoInfoReturnDto>();

            var http_response = HttpClientHelper.GetURL(CommonConfig.DRAW_API + "/indigo/info", SaveLoginInfo.GetHeaderInfo());
            if (!string.IsNullOrWhiteSpace(http_response))
            {
                responseData = http_response.QueryResponse<BaseQueryResponse<IndigoInfoReturnDto>>();
            }

            return responseData;
        }

        /// <summary>
        ///     获取登出信息
        /// </summary>
        /// <returns></returns>
        public LoginOut GetLoginOut()
        {
            // Returns a new LoginOut when the body is blank, the parsed body otherwise, and null
            // on any exception. loginButton_Click treats null as a local logout.
            var responseData = new LoginOut();
            try
            {
                // The logout POST has an empty body and carries the stored login headers.
                var http_response = HttpClientHelper.Post(CommonConfig.UC_API + "/account/logout", string.Empty, SaveLoginInfo.GetHeaderInfo());
                if (!string.IsNullOrWhiteSpace(http_response))
                {
                    responseData = JsonConvert.DeserializeObject<LoginOut>(http_response);
                }
            }
            catch (Exception)
            {
                responseData = null;
            }

            return responseData;
        }

        /// <summary>
        ///     切换登录控件状态
        /// </summary>
        public bool SwitchLoginButtonStatus(bool loginStaus = true)
        {
            // Both branches store the argument, so the method sets isLoginUC to loginStaus and
            // returns it unchanged. It does not touch the button.
            if (loginStaus)
            {
                this.isLoginUC = loginStaus;
            }
            else
            {
                this.isLoginUC = false;
            }

            return loginStaus;
        }

        /// <summary>
        ///     更改登录图标
        /// </summary>
        public void SetLoginButtonImg(bool loginStaus = true)
        {
            // When logged in, the button shows the logout image and label. Otherwise it shows the
            // login image and label that the designer sets at start.
            if (loginStaus)
            {
                this.loginButton.Image = Properties.Resources.LoginOut;
                this.loginButton.Label = "登出";
            }
            else
            {
                this.loginButton.Image = Properties.Resources.login;
                this.loginButton.Label = "登录";
            }
        }

        /// <summary>
        ///     检查更新
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CheckUpdatesButton_Click(object sender, RibbonControlEventArgs e)
        {
            // The designer hides CheckUpdatesButton, so this handler runs only if code elsewhere
            // makes the button visible.
            try
            {
                //弹窗
                var form = new CheckUpdateForm();
                // The update dialog is modal. Errors from it are logged, not shown.
                form.ShowDialog();
            }
            catch (Exception exception)
            {
                LogHelper.WriteErrorLog("error", exception);
            }
        }

        /// <summary>
        ///     关于我们
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void AboutUSButton_Click(object sender, RibbonControlEventArgs e)
        {
            try
            {
                //弹窗
                var form = new AboutUsForm();
                // The about dialog is modal. Errors from it are logged, not shown.
                form.ShowDialog();
            }
            catch (Exception exception)
            {
                LogHelper.WriteErrorLog("error", exception);
            }
        }

        /// <summary>
        ///     使用说明
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void InstructionsButton_Click(object sender, RibbonControlEventArgs e)
        {
            try
            {
                //弹窗
                var form = new InstructionForm();
                // The instructions dialog is modal. Errors from it are logged, not shown.
                form.ShowDialog();
            }
            catch (Exception exception)
            {
                LogHelper.WriteErrorLog("error", exception);
            }
        }

        /// <summary>
        ///     登录/登出
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void loginButton_Click(object sender, RibbonControlEventArgs e)
        {
            try
            {
                // isLoginUC decides whether a click logs the user in or out. VerifyLoginStatus and
                // this handler are the two places that set it.
                if (!this.isLoginUC)
                {
                    //弹窗
                    var loginForm = new LoginForm();

                    loginForm.ShowDialog();

                    // Only DialogResult OK marks the user as logged in. Cancelling leaves the
                    // state and the button unchanged.
                    if (loginForm.DialogResult == DialogResult.OK)
                    {
                        // Both calls use their default of true: the user is marked logged in, and
                        // the button switches to logout.
                        this.SwitchLoginButtonStatus();
                        this.SetLoginButtonImg();
                    }
                }
                else//sso登出
                {
                    var response = this.GetLoginOut();
                    if (response != null)
                    {
                        // A response with any other code leaves the user logged in. A null
                        // response from a failed request falls to the else branch and logs out
                        // locally.
                        if (response.code == LoginEnum.ResultCode.Success.GetHashCode())
                        {
                            this.SwitchLoginButtonStatus(false);
                            this.SetLoginButtonImg(false);
                            // Clearing the stored login response ends the local session along with
                            // the button state.
                            SaveLoginInfo.loginReponseInfo = null;
                        }
                    }
                    else
                    {
                        this.SwitchLoginButtonStatus(false);
                        this.SetLoginButtonImg(false);
                        SaveLoginInfo.loginReponseInfo = null;
                    }
                }
            }
            catch (Exception exception)
            {
                LogHelper.WriteErrorLog("error", exception);
            }
        }

        /// <summary>
        /// Both menu checkboxes share CheckBox_Click, which tells them apart by their Name.
        /// </summary>
        private void DisplayCheckBox_Click(object sender, RibbonControlEventArgs e)
        {
            CheckBox_Click(sender, e);
        }

        private void DisplayMenuCheckBox_Click(object sender, RibbonControlEventArgs e)
        {
            // Formula-box clicks go through the same handler, which falls to the formula setter
            // because the Name is not DisplayCheckBox.
            CheckBox_Click(sender, e);
        }
    }
}
