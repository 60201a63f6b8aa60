/*
 * A dialog for producing blank requisitions for one client as a PDF file. It fills a client lookup
 * with the active clients. Choosing a client loads that client's carbon-copy count and
 * last-generation summary into labels. Generation first checks the page limit and the client's
 * test count, then asks for a file path. It exports on a background thread while a splash screen
 * shows progress, records the run and closes the form. The settings and history buttons open modal
 * dialogs for the selected client, and the carbon-copy count is reloaded after settings close.
 */
namespace App.Billing
{
    #region Imports .NET

    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.IO;
    using System.Linq;
    using System.Threading.Tasks;
    using System.Windows.Forms;
    using DevExpress.Data;
    using DevExpress.XtraEditors;
    using DevExpress.XtraSplashScreen;
    using LIS.Express.Controls.AdvancedTextEdit;
    using LIS.Express.Controls.AdvancedTextEdit.Enum;
    using LIS.Properties;
    using MIVITIX.Core.BusinessLogic.Interfaces;
    using MIVITIX.Core.BusinessLogic.Services.OrderEntry.Clients;
    using MIVITIX.Core.BusinessLogic.Services.OrderEntry.Requisitions;
    using MIVITIX.Core.BusinessLogic.Utils;
    using MIVITIX.Core.DataTransferObjects.OrderEntry.Clients;
    using MIVITIX.Core.DataTransferObjects.Settings.BlankRequisitions;
    using MIVITIX.Core.Domain.Data.Entities.Settings.BlankRequisitions;
    using MIVITIX.Core.Domain.Data.EntityFramework.Services;
    using MIVITIX.Core.Shared.Enums;
    using MIVITIX.LIS.Environment;
    using MIVITIX.LIS.Logging.NLog;
    using MIVITIX.LIS.Reports.Core;
    using MIVITIX.LIS.Reports.Express;

    #endregion
    /// <summary>
    /// Represents form for select client for generate blank requisitions.
    /// </summary>
    [Area(typeof(ResourceEntry31))]
    internal class ReportSelectionForm : ScannerForm
    {
        #region Constants

        /// <summary>
        /// Upper bound on pages per run, where pages are the requisition count times the client's
        /// carbon copies. For example, 300 requisitions with 4 copies gives 1200, which is
        /// rejected.
        /// </summary>
        private const int _blankRequisitionMaxPageCount = 1000;
        private const string _reportNameBlankRequisition = "BLANK REQUISITION";

        #endregion

        #region Private Fields

        /// <summary>
        /// Optional parameters from the caller, passed unchanged to the settings form and the
        /// export provider; may be null.
        /// </summary>
        private System.Collections.Generic.Dictionary<string, object> _info;
        /// <summary>
        /// Set only by LoadCarbonCopies and read by CheckMaxPageCount. It stays 0 until a client's
        /// setting has loaded, and while it is 0 the page product is 0, so the limit check passes.
        /// </summary>
        private int _carbonCopies;
        /// <summary>
        /// Created in FillControls and released in Dispose, so it lives as long as the form.
        /// </summary>
        private ClientService _clientService;
        private IContainer components;
        private SearchLookUpControl _clientLookupEdit;
        private LabelControl labelControl1;
        private AdvancedTextEdit m2BrequisitionCount;
        private LabelControl labelControl2;
        private LabelControl InfoLabel;
        private LabelControl logLabel;
        private SimpleButton InfoButton;
        private SimpleButton ButtonGenerate;
        private SimpleButton ButtonSettings;
        private DevExpress.Utils.Behaviors.BehaviorManager behaviorManager1;
        /// <summary>
        /// Defaults to the blank requisition report unless the ReportType setter changes it;
        /// forwarded to the settings form and the export provider.
        /// </summary>
        private ReportTypeEnum _reportTypeEnum = ReportTypeEnum.BlankRequisitionReport;

        #endregion

        /// <summary>
        /// Initializes a new instance of the <see cref="ReportSelectionForm"/> class.
        /// </summary>
        public ReportSelectionForm(System.Collections.Generic.Dictionary<string, object> info = null)
        {
            // Must run before FillControls, which configures the lookup control created here.
            InitializeComponent();
            FillControls();
            _info = info;
        }

        /// <summary>
        /// Sets the report type used for the generated requisitions.
        /// </summary>
        public ReportTypeEnum ReportType
        {
            // Write-only; it must be set before settings are opened or generation starts to take
            // effect there.
            set { _reportTypeEnum = value; }
        }

        /// <summary>
        /// Loads the active clients into the client lookup.
        /// </summary>
        private async void FillControls()
        {
            // The result is kept in the field because Dispose releases it.
            _clientService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<ClientService>();
            var clients = _clientService.GetActive();
            this._clientLookupEdit.SetFormType(typeof(ClientEditForm)).BindList<ClientDTO>(lookup =>
                lookup.SetSource(clients, null, ResourceStrings.GetString2(82514))
                    .SetDisplayMember(ResourceStrings.GetString2(160931))
                    .SetValueMember(ResourceStrings.GetString2(82514))
                    .AddColumn(client => client.Code, null, null, null, null)
                    .AddColumn(client => client.Name,
                        column => column.WithSortOrder(ColumnSortOrder.Ascending).WithWidth(100), null, null, null)
                    .AddColumn(client => client.ActiveDisplay,
                        column => column.WithCaption(ResourceStrings.GetString2(13842)), null, null, null));
            // Because this method is async void, the constructor resumes as soon as LoadAsync
            // yields, before the lookup has finished loading.
            this._clientLookupEdit.Delete();
            await this._clientLookupEdit.LoadAsync();
        }

        /// <summary>
        /// Opens the blank requisition settings of the selected client.
        /// </summary>
        private void ShowSettings()
        {
            // Without a selected client there is no setting to open, so the user is told and
            // nothing else happens.
            if (!this._clientLookupEdit.SelectedId.HasValue)
            {
                MessageDialogs.ShowMessage(() => LIS.Properties.Resources.EmptySelectionClient, ReviewStage.Submitted,
                    MessageBoxButtons.OK, "", this);
                return;
            }

            var clientId = this._clientLookupEdit.SelectedId.Value;
            // The splash covers construction of the settings form and is closed just before the
            // modal dialog shows, so it never sits over the dialog.
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725),
                ResourceStrings.GetString2(180835), false, false, ParentFormState.Unlocked);
            using (var settings = new BlankRequisitionSettingsForm(clientId))
            {
                settings.ReportParameters = this._info;
                settings.ReportType = this._reportTypeEnum;
                SplashHelper.CloseSplash(true);
                WinFormsHelpers.ShowDialogTracked(settings, this);
            }

            // Re-reads the setting after the dialog closes, so the label and _carbonCopies reflect
            // any change made there.
            LoadCarbonCopies(clientId);
        }

        /// <summary>
        /// Shows the carbon copies count of the client.
        /// </summary>
        /// <param name="clientId">The client identifier.</param>
        private async void LoadCarbonCopies(int clientId)
        {
            using (var service = GlobalConfiguration.Current.Services.Get<IProviderService>()
                       .Create<BlankRequisitionSettingsService>())
            {
                // Runs the lookup on the thread pool. The continuation returns to the UI thread,
                // so the label updates below touch controls from that thread. The service is
                // disposed only after the await completes.
                var setting = await Task.Run(() => service.GetOrCreateBlankRequisitionSetting(clientId));
                this._carbonCopies = setting.CarbonCopies;
                // A count of exactly 1 picks one resource string; every other count, including 0,
                // picks the other.
                var copiesText = setting.CarbonCopies == 1
                    ? ResourceStrings.GetString2(400084)
                    : ResourceStrings.GetString2(261739);
                this.InfoLabel.Text = string.Format(ResourceStrings.GetString2(400107), setting.CarbonCopies, copiesText);
                this.InfoLabel.Visible = true;
            }
        }

        /// <summary>
        /// Shows the date and count of the last generation for the client.
        /// </summary>
        /// <param name="clientId">The client identifier.</param>
        private async void UpdateLabelLastProgress(int clientId)
        {
            // These locals are written inside the pool-thread lambda and read only after the await
            // has finished.
            var lastDate = default(DateTime);
            var lastCount = 0;
            await Task.Run(() =>
            {
                using (var service = GlobalConfiguration.Current.Services.Get<IProviderService>()
                           .Create<BlankRequisitionSettingsService>())
                {
                    var last = service.GetLastGenerateBlankRequisition(clientId);
                    lastDate = last.Item1;
                    lastCount = last.Item2;
                }
            });

            // The form can be closed while the query runs; touching its controls afterwards would
            // fail, so the method stops here.
            if (this.IsDisposed || this.Disposing)
                return;

            this.labelControl2.Text = "";
            this.InfoButton.Visible = false;
            // A default date means no earlier generation is stored, so the label stays empty and
            // the history button stays hidden.
            if (lastDate != default(DateTime))
            {
                // Counts above 1 select one resource string; 0 and 1 select the other.
                this.labelControl2.Text = string.Format(ResourceStrings.GetString2(400037), DateHelper.RoundBack(lastDate),
                    lastCount, lastCount > 1 ? ResourceStrings.GetString2(400073) : ResourceStrings.GetString2(400064));
                // The label's width depends on its new text, so the history button is moved to 10
                // pixels past the label's right edge.
                this.InfoButton.Location = new Point(this.labelControl2.Location.X + this.labelControl2.Width + 10,
                    this.InfoButton.Location.Y);
                this.InfoButton.Visible = true;
            }
        }

        /// <summary>
        /// Generates the blank requisitions of the selected client into a PDF file.
        /// </summary>
        private async void GenerateRequisitions()
        {
            if (await CanGenerate())
            {
                var savedFace = GetSaveFilePath();
                // An empty path means the dialog was cancelled; the target directory must also
                // exist before any work starts.
                if (!string.IsNullOrEmpty(savedFace) && Directory.Exists(Path.GetDirectoryName(savedFace)))
                {
                    var requisitionCount = this.m2BrequisitionCount.Text;
                    int sessionSize = Int32.Parse(requisitionCount);
                    // CanGenerate has already confirmed that a client is selected, so Value is
                    // present here.
                    var clientCode = this._clientLookupEdit.SelectedId.Value;

                    // A Progress instance created on the UI thread raises ProgressChanged there,
                    // so the splash can be updated from reports sent by the background export.
                    var progress = new Progress<BlankRequisitionProgress>();
                    progress.ProgressChanged += (s, c) =>
                    {
                        var perc = c.ProgressPercentage;
                        // The splash is reset on every report, but caption and description are
                        // sent only when the report carries a caption.
                        SplashHelper.ResetSplash();
                        if (!string.IsNullOrEmpty(c.Caption))
                        {
                            SplashHelper.SendCommand(ProgressWaitForm.WaitFormCommand.Caption, c.Caption);
                            SplashHelper.SendCommand(ProgressWaitForm.WaitFormCommand.Description, c.Description);
                        }
                    };

                    // The current month is passed to the monthly count query below; its result is
                    // handed to the exporter as showCount.
                    var month = DateTime.Now.Month;
                    SplashHelper.ShowSplashForm(this, true, true, LIS.Properties.Resources.LoadingSettings,
                        string.Format(LIS.Properties.Resources.LoadingSettings), false, false, ParentFormState.Unlocked);
                    SplashHelper.SetProgressRange(1, 100);
                    using (var bs = GlobalConfiguration.Current.Services.Get<IProviderService>()
                               .Create<BlankRequisitionSettingsService>())
                    {
                        var reportParamProvider = SqlReportParamProvider.Default();
                        var reportParams =
                            reportParamProvider.GetParams(
                                GlobalConfiguration.Current.Services
                                    .Get<ISqlProviderService>());
                        var showCount = bs.getBlankRequisitionCountByMonth(clientCode, month);

                        // If no setting exists, nothing is exported, yet the code below still
                        // closes the splash, records the run and closes the form.
                        var setting = await Task.Run(() => bs.GetSettingByClient(clientCode));

                        if (setting != null)
                        {
                            // A null or empty test list is replaced by one entry linked back to
                            // the setting, so the exporter always receives at least one item.
                            if (setting.M2MBlankRequisitionSettingTests == null ||
                                !setting.M2MBlankRequisitionSettingTests.Any())
                            {
                                setting.M2MBlankRequisitionSettingTests = new List<M2MBlankRequisitionSettingTest>
                                {
                                    new M2MBlankRequisitionSettingTest()
                                    {
                                        BlankRequisitionSetting = setting,
                                    }
                                };
                            }

                            var mappedTests = setting.M2MBlankRequisitionSettingTests;

                            try
                            {
                                // The using declaration disposes the provider when the try block
                                // ends, whether the export succeeds or throws.
                                using var blankRequisitionReportExportProvider =
                                    new BlankRequisitionReportExportProvider
                                    <M2MBlankRequisitionSettingTest>(mappedTests, _reportTypeEnum,
                                        reportParams,
                                        GlobalConfiguration.Current.Services.Get<ISqlProviderService>(), showCount,
                                        sessionSize, setting.CarbonCopies, this._info);
                                // The export runs on the thread pool; the form is still awaiting
                                // it, so the following steps wait for the file to finish.
                                await Task.Run(() =>
                                    blankRequisitionReportExportProvider.ExportToPdfOptimized(savedFace, progress));
                            }
                            catch (IOException exp)
                            {
                                LISLogger.WriteErrorLog(exp);
                                MessageDialogs.ShowMessage(LIS.Properties.Resources.OpenFileError, ReviewStage.Submitted,
                                    MessageBoxButtons.OK, "", ParentForm);
                            }
                            catch (Exception exp)
                            {
                                // Unlike the I/O case, other failures return early: the form stays
                                // open and no run is recorded.
                                LISLogger.WriteErrorLog(exp);
                                SplashHelper.CloseSplash(true);
                                MessageDialogs.ShowMessage(exp.Message, ReviewStage.Submitted,
                                    MessageBoxButtons.OK, "", this);
                                return;
                            }
                        }
                    }

                    // These steps also run when the export threw an I/O error, because that catch
                    // swallows the exception. The splash is closed, the run is recorded and the
                    // dialog closes either way.
                    SplashHelper.CloseSplash(true);

                    // Not awaited; the count is read from the text box before its first await, so
                    // closing the form right after does not affect that value.
                    SaveLastGenerateBlackRequisitionProgress(clientCode);
                    this.Close();
                }
            }
        }

        /// <summary>
        /// Checks whether the requisitions of the selected client can be generated.
        /// </summary>
        private async Task<bool> CanGenerate()
        {
            // The checks run in this order: selection, then page limit, then the test check, which
            // may prompt the user.
            if (!this._clientLookupEdit.SelectedId.HasValue)
                return false;

            if (!CheckMaxPageCount())
                return false;

            return await CheckBlankRequisitionTest();
        }

        private async Task<bool> CheckBlankRequisitionTest()
        {
            if (!this._clientLookupEdit.SelectedId.HasValue)
                return false;

            var clientId = this._clientLookupEdit.SelectedId.Value;
            using (var service = GlobalConfiguration.Current.Services.Get<IProviderService>()
                       .Create<BlankRequisitionSettingsService>())
            {
                // A null setting counts as zero tests.
                var setting = await Task.Run(() => service.GetOrCreateBlankRequisitionSetting(clientId));
                var test = 0;
                if (setting != null)
                {
                    test = setting.TestCount;
                }

                // Short-circuit: the warning dialog appears only when the test count is 0, and
                // generation continues only if the user answers OK.
                return test != 0 || new MessageDialog2(LIS.Properties.Resources.LISCaption + '.' + LIS.Properties.Resources.CaptionWarning,
                        string.Format(LIS.Properties.Resources.BlankRequisitionNotTests), MessageBoxButtons.OKCancel,
                        SystemIcons.Warning, "",
                        LIS.Properties.Resources.yes, LIS.Properties.Resources.no, null, null, SwitchState.Off)
                    .ShowOwnedDialog(this) == DialogResult.OK;
            }
        }

        /// <summary>
        /// Checks that the number of pages to generate does not exceed the maximum.
        /// </summary>
        private bool CheckMaxPageCount()
        {
            // Example: a count of 250 with 3 carbon copies gives 750 pages, which passes; with 5
            // copies it gives 1250, which fails.
            var pageCount = int.Parse(this.m2BrequisitionCount.Text) * this._carbonCopies;
            if (pageCount > _blankRequisitionMaxPageCount)
            {
                // The alert is given both the limit and the computed page count.
                MessageDialogs.ShowMessage(() => LIS.Properties.Resources.BlankRequisitionMaxPageCountAlert,
                    ReviewStage.Approved, MessageBoxButtons.OK, "", this, _blankRequisitionMaxPageCount, pageCount);
            }

            return pageCount <= _blankRequisitionMaxPageCount;
        }

        /// <summary>
        /// Asks the user for the path of the file to save.
        /// </summary>
        private string GetSaveFilePath()
        {
            // Stays empty when the dialog is cancelled, which GenerateRequisitions treats as
            // stopping.
            var path = "";
            using (var dialog = new SaveFileDialog())
            {
                dialog.DefaultExt = ResourceStrings.GetString2(261511);
                dialog.Filter = ResourceStrings.GetString2(261518);
                if (WinFormsHelpers.ShowCommonDialog(dialog, this) == DialogResult.OK)
                {
                    path = dialog.FileName;
                }
            }

            return path;
        }

        /// <summary>
        /// Stores the last generation of the client.
        /// </summary>
        /// <param name="clientId">The client identifier.</param>
        private async void SaveLastGenerateBlackRequisitionProgress(int clientId)
        {
            // Read on the UI thread before the work moves to the thread pool, because controls
            // must not be read from a pool thread.
            var count = int.Parse(this.m2BrequisitionCount.Text);
            await Task.Run(() =>
            {
                using (var service = GlobalConfiguration.Current.Services.Get<IProviderService>()
                           .Create<BlankRequisitionSettingsService>())
                {
                    service.SaveLastGenerateBlankRequisition(clientId, count);
                }
            });
        }

        /// <summary>
        /// Resets the client selection and the requisition count.
        /// </summary>
        private void ResetControls()
        {
            this._clientLookupEdit.CancelEdit();
            // Restores the same resource string that InitializeComponent sets as the initial
            // count.
            this.m2BrequisitionCount.Text = ResourceStrings.GetString2(82413);
        }

        /// <summary>
        /// Handles ButtonSettings Click Event.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The instance containing the event data.</param>
        private void ButtonSettings_Click(object sender, EventArgs e)
        {
            ShowSettings();
        }

        /// <summary>
        /// Handles the ValueChanged event of the client lookup.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The instance containing the event data.</param>
        private void ClientLookupEdit_ValueChanged(object sender, EventArgs e)
        {
            // Clearing the selection hides all client-specific information so that no values from
            // the previous client remain.
            if (!this._clientLookupEdit.SelectedId.HasValue)
            {
                this.InfoLabel.Visible = false;
                this.labelControl2.Text = "";
                this.InfoButton.Visible = false;
                return;
            }

            var clientId = this._clientLookupEdit.SelectedId.Value;
            // Both methods are async void and start in parallel without being awaited; each
            // updates its own controls when its query finishes.
            LoadCarbonCopies(clientId);
            UpdateLabelLastProgress(clientId);
        }

        /// <summary>
        /// Handles ButtonInfo Click Event.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The instance containing the event data.</param>
        private void ButtonInfo_Click(object sender, EventArgs e)
        {
            if (!this._clientLookupEdit.SelectedId.HasValue)
                return;

            var clientId = this._clientLookupEdit.SelectedId.Value;
            using (var history = new BlankRequisitionHistoryForm())
            {
                // The history form receives the selected client's identifier.
                history.SetTemplateId(clientId);
                WinFormsHelpers.ShowDialogTracked(history, this);
            }
        }

        /// <summary>
        /// Handles ButtonGenerate Click Event.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The instance containing the event data.</param>
        private void ButtonGenerate_Click(object sender, EventArgs e)
        {
            GenerateRequisitions();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // components is always created in InitializeComponent, so the client service is
            // disposed together with it on a managed dispose.
            if (disposing && (components != null))
            {
                _clientService.Dispose();
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout for the form. It creates the controls and wires the lookup's
        /// ValueChanged event and the three button Click events to their handlers. The form is
        /// fixed at 563 by 190 through matching minimum and maximum sizes. The count editor starts
        /// with a numeric mask and initial value, and the history button and carbon-copy label
        /// start hidden until a client is chosen.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this._clientLookupEdit = new SearchLookUpControl();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.m2BrequisitionCount = new LIS.Express.Controls.AdvancedTextEdit.AdvancedTextEdit();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.InfoLabel = new DevExpress.XtraEditors.LabelControl();
            this.logLabel = new DevExpress.XtraEditors.LabelControl();
            this.InfoButton = new DevExpress.XtraEditors.SimpleButton();
            this.ButtonGenerate = new DevExpress.XtraEditors.SimpleButton();
            this.ButtonSettings = new DevExpress.XtraEditors.SimpleButton();
            this.behaviorManager1 = new DevExpress.Utils.Behaviors.BehaviorManager(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.RequiredErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.RecommendedErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.HeaderPanel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m2BrequisitionCount.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.behaviorManager1)).BeginInit();
            this.SuspendLayout();
            // 
            // HeaderPanel
            // 
            this.HeaderPanel.Appearance.BackColor = System.Drawing.Color.FromArgb(204, 204, 204);
            this.HeaderPanel.Appearance.Options.UseBackColor = true;
            this.HeaderPanel.Size = new System.Drawing.Size(529, 4);
            // 
            // _clientLookupEdit
            // 
            this._clientLookupEdit.DesignTimeElementType = null;
            this._clientLookupEdit.SelectedId = null;
            this._clientLookupEdit.IgnoredOnSearch = false;
            this._clientLookupEdit.Location = new System.Drawing.Point(98, 21);
            this._clientLookupEdit.MaximumSize = new System.Drawing.Size(1000, 24);
            this._clientLookupEdit.MinimumSize = new System.Drawing.Size(100, 24);
            this._clientLookupEdit.Name = ResourceStrings.GetString2(261565);
            this._clientLookupEdit.Size = new System.Drawing.Size(384, 24);
            this._clientLookupEdit.TabIndex = 9;
            this._clientLookupEdit.ToolTipText = "";
            this._clientLookupEdit.ValueChanged += new SearchLookUpControl.ValueChangedEventHandler(this.ClientLookupEdit_ValueChanged);
            // 
            // labelControl1
            // 
            this.labelControl1.Appearance.FontSizeDelta = 1;
            this.labelControl1.Appearance.Options.UseFont = true;
            this.labelControl1.Location = new System.Drawing.Point(12, 53);
            this.labelControl1.Name = ResourceStrings.GetString2(160634);
            this.labelControl1.Size = new System.Drawing.Size(78, 14);
            this.labelControl1.TabIndex = 58;
            this.labelControl1.Text = ResourceStrings.GetString2(261588);
            // 
            // m2BrequisitionCount
            // 
            this.m2BrequisitionCount.EditValue = ResourceStrings.GetString2(82413);
            this.m2BrequisitionCount.Format = TextFormat.Number;
            this.m2BrequisitionCount.Location = new System.Drawing.Point(98, 51);
            this.m2BrequisitionCount.Name = ResourceStrings.GetString2(261615);
            this.m2BrequisitionCount.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.m2BrequisitionCount.Properties.EditFormat.FormatString = ResourceStrings.GetString2(168454);
            this.m2BrequisitionCount.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.m2BrequisitionCount.Properties.Mask.EditMask = ResourceStrings.GetString2(183412);
            this.m2BrequisitionCount.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.m2BrequisitionCount.SaveLiteral = true;
            this.m2BrequisitionCount.Size = new System.Drawing.Size(57, 20);
            this.m2BrequisitionCount.TabIndex = 57;
            // 
            // labelControl2
            // 
            this.labelControl2.Appearance.FontSizeDelta = 1;
            this.labelControl2.Appearance.Options.UseFont = true;
            this.labelControl2.Location = new System.Drawing.Point(12, 103);
            this.labelControl2.Name = ResourceStrings.GetString2(261638);
            this.labelControl2.Size = new System.Drawing.Size(84, 14);
            this.labelControl2.TabIndex = 59;
            this.labelControl2.Text = ResourceStrings.GetString2(261675);
            // 
            // InfoLabel
            // 
            this.InfoLabel.Appearance.FontSizeDelta = 1;
            this.InfoLabel.Appearance.Options.UseFont = true;
            this.InfoLabel.Location = new System.Drawing.Point(161, 53);
            this.InfoLabel.Name = ResourceStrings.GetString2(261704);
            this.InfoLabel.Size = new System.Drawing.Size(77, 14);
            this.InfoLabel.TabIndex = 60;
            this.InfoLabel.Text = ResourceStrings.GetString2(261739);
            this.InfoLabel.Visible = false;
            // 
            // logLabel
            // 
            this.logLabel.Appearance.FontSizeDelta = 1;
            this.logLabel.Appearance.Options.UseFont = true;
            this.logLabel.Location = new System.Drawing.Point(12, 23);
            this.logLabel.Name = ResourceStrings.GetString2(161377);
            this.logLabel.Size = new System.Drawing.Size(30, 14);
            this.logLabel.TabIndex = 61;
            this.logLabel.Text = ResourceStrings.GetString2(147337);
            // 
            // InfoButton
            // 
            this.InfoButton.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.Flat;
            this.InfoButton.ImageOptions.Image = LIS.Properties.Resources.rHistory16;
            this.InfoButton.Location = new System.Drawing.Point(290, 99);
            this.InfoButton.Name = ResourceStrings.GetString2(261766);
            this.InfoButton.Size = new System.Drawing.Size(23, 23);
            this.InfoButton.TabIndex = 62;
            this.InfoButton.Visible = false;
            this.InfoButton.ToolTip = ResourceStrings.GetString2(215237);
            this.InfoButton.Click += new System.EventHandler(this.ButtonInfo_Click);
            // 
            // ButtonGenerate
            // 
            this.ButtonGenerate.ImageOptions.Image = LIS.Properties.Resources.rGenerate16;
            this.ButtonGenerate.Location = new System.Drawing.Point(389, 99);
            this.ButtonGenerate.Name = ResourceStrings.GetString2(261793);
            this.ButtonGenerate.Size = new System.Drawing.Size(122, 23);
            this.ButtonGenerate.TabIndex = 63;
            this.ButtonGenerate.Text = ResourceStrings.GetString2(261822);
            this.ButtonGenerate.Click += new System.EventHandler(this.ButtonGenerate_Click);
            // 
            // ButtonSettings
            // 
            this.ButtonSettings.ImageOptions.Image = LIS.Properties.Resources.rSettings16;
            this.ButtonSettings.Location = new System.Drawing.Point(488, 21);
            this.ButtonSettings.Name = ResourceStrings.GetString2(261841);
            this.ButtonSettings.Size = new System.Drawing.Size(23, 23);
            this.ButtonSettings.TabIndex = 64;
            this.ButtonSettings.ToolTip = ResourceStrings.GetString2(15931);
            this.ButtonSettings.Click += new System.EventHandler(this.ButtonSettings_Click);
            // 
            // ReportSelectionForm
            // 
            this.Appearance.BackColor = System.Drawing.Color.White;
            this.Appearance.ForeColor = System.Drawing.Color.Black;
            this.Appearance.Options.UseBackColor = true;
            this.Appearance.Options.UseFont = true;
            this.Appearance.Options.UseForeColor = true;
            this.Appearance.Options.UseTextOptions = true;
            this.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(529, 128);
            this.Controls.Add(this.ButtonSettings);
            this.Controls.Add(this.ButtonGenerate);
            this.Controls.Add(this.InfoButton);
            this.Controls.Add(this.logLabel);
            this.Controls.Add(this.InfoLabel);
            this.Controls.Add(this.labelControl2);
            this.Controls.Add(this.labelControl1);
            this.Controls.Add(this.m2BrequisitionCount);
            this.Controls.Add(this._clientLookupEdit);
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(563, 190);
            this.MinimumSize = new System.Drawing.Size(563, 190);
            this.Name = ResourceStrings.GetString2(261886);
            this.Text = ResourceStrings.GetString2(16779);
            this.Controls.SetChildIndex(this.HeaderPanel, 0);
            this.Controls.SetChildIndex(this._clientLookupEdit, 0);
            this.Controls.SetChildIndex(this.m2BrequisitionCount, 0);
            this.Controls.SetChildIndex(this.labelControl1, 0);
            this.Controls.SetChildIndex(this.labelControl2, 0);
            this.Controls.SetChildIndex(this.InfoLabel, 0);
            this.Controls.SetChildIndex(this.logLabel, 0);
            this.Controls.SetChildIndex(this.InfoButton, 0);
            this.Controls.SetChildIndex(this.ButtonGenerate, 0);
            this.Controls.SetChildIndex(this.ButtonSettings, 0);
            ((System.ComponentModel.ISupportInitialize)(this.RequiredErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.RecommendedErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.HeaderPanel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m2BrequisitionCount.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.behaviorManager1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
