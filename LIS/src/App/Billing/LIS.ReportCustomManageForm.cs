/*
 * Keeps a list of custom report records and edits them on a form built on the grid base class.
 * InitialConfiguration hands the form's callbacks to the base editor, and a CustomReportService
 * does the storage work. A record takes its layout either from a predefined template chosen in the
 * search lookup (radio index 0) or from a .repx file picked from disk (radio index 1). When a
 * record is saved, the layout XML is stored as a binary along with the matching ReportDefinition
 * version. Two flags, _manualChange and _programmedChange, mute event handlers while the code sets
 * controls itself. Two more fields carry the answer to the deactivation prompt over to OnUpdate.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.XtraSplashScreen;
using LIS.Express.Controls.AdvancedTextEdit;
using LIS.Express.Core.GridEntity2.Enum;
using LIS.Properties;
using MIVITIX.Core.BusinessLogic.Services.Reports;
using MIVITIX.Core.DataTransferObjects.Reports.CustomReport;
using MIVITIX.Core.Domain.Data.Entities.Reports;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Environment;
using MIVITIX.LIS.Reports.Express;
using MIVITIX.LIS.Reports.Express.Attributes;

namespace App.Billing
{
    internal class CustomReportForm : GridForm
    {
        #region GLOBAL

        /// <summary>
        /// Limits the open-file dialog in simpleButton2_Click to .repx layout files.
        /// </summary>
        private const string _dialogFilter = "Report (*.repx)|*.repx";
        /// <summary>
        /// Full path from the last file dialog. OnSave and OnUpdate load the report from it with
        /// XtraReport.FromFile, and OnClear empties it. While it is empty, OnUpdate skips the file
        /// step.
        /// </summary>
        private string _reportPath;
        /// <summary>
        /// Service that lives as long as the form and is disposed in Dispose. Grid loading, rule
        /// inactivation and document updates go through it. Most other methods create their own
        /// short-lived service instead.
        /// </summary>
        private readonly CustomReportService _service;
        /// <summary>
        /// Set while ShowForSpecialReport or ShowForPredefinedReport set the radio index. While it
        /// is true, the index handler and the lookup handler return at once and leave the controls
        /// just loaded alone.
        /// </summary>
        private bool _manualChange;
        /// <summary>
        /// Fax flag of the current predefined template. It comes from the selected
        /// ReportDefinition.Fax or from the loaded record's FaxVersion. OnSave reads it to choose
        /// ReportFormat.Fax or Print.
        /// </summary>
        private bool _isInSpecialReport;
        /// <summary>
        /// Documents captured when the user confirms deactivation in OnActiveChanged. OnUpdate
        /// shows them in ReportRulesForm once and then sets this to null.
        /// </summary>
        private IList<int> _documentsToRemove;
        /// <summary>
        /// Set around code that changes checkEditIncludeReporRules.Checked, so that
        /// checkEditAssociatePatient_CheckedChanged does not prompt or inactivate rules.
        /// </summary>
        private bool _programmedChange;
        /// <summary>
        /// True when the user confirmed rule inactivation in OnActiveChanged; OnUpdate then calls
        /// InactiveReportRulesByCustom. OnClear and the start of the include-rules change handler
        /// reset it to false.
        /// </summary>
        private bool _addInReportRuleNotBinary;
        private System.ComponentModel.IContainer components;
        private LIS.Express.Controls.AdvancedTextEdit.AdvancedTextEdit advancedTextEditName;
        private LabeledStatusBox FirstToggle;
        private DevExpress.XtraEditors.SimpleButton simpleButtonEdit;
        private DevExpress.XtraEditors.RadioGroup radioGroupReportType;
        private DevExpress.XtraEditors.SimpleButton simpleButtonObtainFromFile;
        private LIS.Express.Controls.AdvancedTextEdit.AdvancedTextEdit advancedTextEditFileName;
        private DevExpress.XtraEditors.MemoEdit memoEditComment;
        private LIS.Express.Controls.Button.ExpressQuantityButton expressQuantityButton2;
        private DevExpress.Utils.Behaviors.BehaviorManager behaviorManager1;
        private DevExpress.XtraEditors.CheckEdit checkEditIncludeReporRules;
        private DevExpress.XtraEditors.LabelControl SeparatorLabel;
        private DevExpress.XtraEditors.CheckEdit checkEditFax;
        private DevExpress.XtraEditors.SearchLookUpEdit searchLookUpEditReportName;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnReportName;

        public CustomReportForm()
            : base()
        {
            // Must run first: every later step reads controls that this call creates.
            InitializeComponent();

            // Must be created before InitialConfiguration, which calls GetAllEntities and
            // GridProjection on it.
            _service = GlobalConfiguration.Current.Services.Get<MIVITIX.Core.BusinessLogic.Interfaces.IProviderService>().Create<CustomReportService>();

            InitialConfiguration();

            FormHelpSection = ErrorCode.Code107;
            expressQuantityButton2.ButtonImage = Resources.Account;

            LoadSearchLookUpEditReportName();

            // Both check boxes are enabled only when UserAuthenticator.IsAnonymousUser is true.
            // OnClear, PopulaterModel and the index handler apply the same rule again.
            checkEditIncludeReporRules.Enabled = UserAuthenticator.IsAnonymousUser;
            checkEditFax.Enabled = UserAuthenticator.IsAnonymousUser;

        }
        protected override void Dispose(bool disposing)
        {
            // The service and components are released only on an explicit dispose, not on the
            // finalizer path. The base class is disposed in both cases.
            if (disposing)
            {
                _service.Dispose();
                components?.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Load Data into search lookup edit
        /// </summary>
        private void LoadSearchLookUpEditReportName()
        {
            // Only definitions flagged TemplateCustomReport are offered. The lookup's
            // DisplayMember and ValueMember are both Name, so the edit value it shows and returns
            // is a name string.
            var fromCustomerReports = ReportDefinition.GetAllReports().Where(c => c.TemplateCustomReport).Select(s => s).ToList();
            searchLookUpEditReportName.Properties.DataSource = fromCustomerReports;
        }

        /// <summary>
        /// Initial configuration of this form
        /// </summary>
        private void InitialConfiguration()
        {
            // Fetched once. The grid lambda below captures this list, so rows reflect the entities
            // as they were at configuration time.
            var entities = _service.GetAllEntities();

            // Registers the form's callbacks with the base editor. PopulaterModel fills the
            // controls, OnFillingItem copies them back, OnClear resets them, OnValidationForm
            // checks them, OnSave and OnUpdate write binaries, and OnActiveChanged handles
            // deactivation. Name is bound to advancedTextEditName.
            LoadGrid<CustomReport, CustomReportDTO>(query => query, editor =>
            {
                editor.AddHeaderControls(new Control[] { advancedTextEditName })
                    .AddToolbarControls(new Control[] { expressQuantityButton2, simpleButtonEdit })
                    .OnDtoLoaded(PopulaterModel)
                    .AddRowAction(OnFillingItem)
                    .AddEventHandler(OnClear, true)
                    .OnResultLoaded(OnValidationForm)
                    .OnEntityChanged(OnSave)
                    .AddChangeHandler(OnUpdate)
                    .OnJoinAdded(OnActiveChanged)
                    .BindControl(t => t.Name, advancedTextEditName, "", false, "", false, false)
                    .BindValue<string, LIS.Express.Controls.AdvancedTextEdit.AdvancedTextEdit>(t => t.Name, advancedTextEditName, c => c.Text)
                    .OnQueryBuilt(grid =>
                    {
                        // Single-selection grid with two columns, the name and the formatted
                        // active state. Captions come from resource strings.
                        grid.BindRows(entities, _service.GridProjection, GridDataSourceType.FeedBack)
                            .WithMultiSelect(false)
                            .ConfigureColumn<string>(t => t.Name, column => column.WithCaption(ResourceStrings.GetString2(160931)), null, null, null, false, Priority2.None, null, false)
                            .ConfigureColumn<string>(t => t.ActiveFormatted, column => column.WithCaption(ResourceStrings.GetString2(13842)).WithAutoSizeMode(DataGridViewAutoSizeColumnMode.DisplayedCells), null, null, null, false, Priority2.None, null, false);
                    });
            }, null, false, true);

            // The document counter's UI manager is shown while the form is active and hidden when
            // it loses focus.
            Activated += OnActivate_;
            Deactivate += OnDeactivate_;
        }

        /// <summary>
        /// Validate info
        /// </summary>
        /// <param name="_validCritery"></param>
        private void OnValidationForm(ValidationState _validCritery)
        {
            // A name that is empty or only whitespace counts as missing.
            if (string.IsNullOrWhiteSpace(this.advancedTextEditName.Text))
            {
                SetFieldError(advancedTextEditName, ReviewStage.Submitted, Resources.RequiredFieldMessage, ErrorIconAlignment.MiddleRight);
                _validCritery.HasErrors = true;
            }

            // The radio group is disabled once a record is loaded (LockReportType = true). Because
            // of that, the source checks below apply only to records that have not been loaded
            // yet.
            if (radioGroupReportType.Enabled)
            {
                // Version from predefined
                if (radioGroupReportType.SelectedIndex == 0)
                {
                    if (searchLookUpEditReportName.EditValue == null)
                    {
                        SetFieldError(searchLookUpEditReportName, ReviewStage.Submitted, Resources.RequiredFieldMessage, ErrorIconAlignment.MiddleRight);
                        _validCritery.HasErrors = true;
                    }
                }
            }
            

            if (radioGroupReportType.Enabled)
            {
                // Version from file
                if (radioGroupReportType.SelectedIndex == 1)
                {
                    // The file-name box is read-only, so only the file dialog can fill it. Leaving
                    // the dialog without choosing a file keeps this error.
                    if (string.IsNullOrEmpty(this.advancedTextEditFileName.Text))
                    {
                        SetFieldError(advancedTextEditFileName, ReviewStage.Submitted, Resources.RequiredFieldMessage, ErrorIconAlignment.MiddleRight);
                        _validCritery.HasErrors = true;
                    }
                }
            }
        }
        private void OnActivate_(object sender, EventArgs e)
        {
            expressQuantityButton2.ShowUIManager(true);
        }
        private void OnDeactivate_(object sender, EventArgs e)
        {
            expressQuantityButton2.ShowUIManager(false);
        }

        /// <summary>
        /// Open the selected report in the designer
        /// </summary>
        private async void simpleButtonEdit_OnClick(object sender, EventArgs e)
        {
            // Nothing happens without a selected grid row.
            if (!SelectedId.HasValue)
                return;

            SplashHelper.ShowSplashForm(this, true, true, LIS.Properties.Resources.PleaseWait, LIS.Properties.Resources.Loading, false, false, ParentFormState.Locked);
            CustomReportDTO report;
            // A separate service instance lets the load run on a worker thread without sharing
            // _service. It is disposed once the await completes.
            using (var service = GlobalConfiguration.Current.Services.Get<MIVITIX.Core.BusinessLogic.Interfaces.IProviderService>().Create<CustomReportService>())
            {
                report = await Task.Run(() => service.GetCustomReportById(SelectedId.Value));
            }

            using (var designerForm = new ReportDesignerForm())
            {
                // Opens the designer with the stored layout bytes, the record id and the record
                // name, with this form passed last.
                designerForm.ShowReport(report.Id, report.ReportBinary.ReportFile, report.Name, this);
            }
        }

        #endregion

        #region ADD/EDIT/INACTIVE STATE

        /// <summary>
        /// Populate Data to form
        /// </summary>
        /// <param name="element"></param>
        private void PopulaterModel(CustomReport element)
        {
            advancedTextEditName.Text = element.Name;
            // Starts the document count on a worker thread; OnDocumentCountLoaded applies the
            // result later on the UI thread.
            Count_NotAssociate(element.Id);
            memoEditComment.Text = element.Comment;
            // Disables the type radio, the lookup, the file box and the file button, so a loaded
            // record cannot switch source.
            LockReportType = true;
            // A non-empty Category marks a file-based record, because OnFillingItem writes the
            // file name into Category for radio index 1.
            if (!string.IsNullOrEmpty(element.Category))
            {
                // The file name must be written before ShowForSpecialReport. The index handler's
                // case 1 would empty this box, and only _manualChange keeps that handler from
                // running.
                advancedTextEditFileName.Text = element.Category;
                checkEditFax.Checked = _isInSpecialReport = element.FaxVersion;
                ShowForSpecialReport();
            }
            else
            {
                ShowForPredefinedReport();
                // Finds the predefined template for the record's type and fax flag.
                // ResultReportLegacy is looked up as ResultReport.
                var template = GetObjectVersion(element.ReportTemplate, element.FaxVersion);
                searchLookUpEditReportName.EditValue = template?.ReportName;
                // With no matching template, the lookup stays empty and the include-rules and fax
                // boxes keep their earlier state.
                if (template is null)
                    return;
                // Re-enables the file button that LockReportType just disabled. For example, a
                // stored version 2 against a template version 3 enables it.
                if (element.Version != template.Version)
                    simpleButtonObtainFromFile.Enabled = true;
                checkEditIncludeReporRules.Enabled = UserAuthenticator.IsAnonymousUser;
                // The flag keeps the include-rules change handler from prompting while the stored
                // value is shown.
                _programmedChange = true;
                checkEditIncludeReporRules.Checked = element.IncludeReporRules;
                _programmedChange = false;
                checkEditFax.Checked = _isInSpecialReport = element.FaxVersion;
            }
        }

        /// <summary>
        /// Fill element with new data
        /// </summary>
        /// <param name="element"></param>
        /// <param name="editing"></param>
        private void OnFillingItem(CustomReport element, bool editing)
        {
            element.Name = advancedTextEditName.Text;
            element.Comment = memoEditComment.Text;
            // Name, comment and the include-rules flag are always copied. The source fields below
            // are copied only when editing is true.
            element.IncludeReporRules = checkEditIncludeReporRules.Checked;
            if (editing)
            {
                if (radioGroupReportType.SelectedIndex == 0)
                {
                    // With no row selected, ReportTemplate and Version keep their previous values.
                    if (searchLookUpEditReportName.GetSelectedDataRow() is ReportDefinition selectedReport)
                    {
                        element.ReportTemplate = selectedReport.ReportType;
                        element.Version = selectedReport.Version;
                    }

                    // Holds the fax flag that the lookup handler copied from the chosen
                    // definition.
                    element.FaxVersion = _isInSpecialReport;
                }
                else
                {
                    // Only the displayed file name is kept, not the full _reportPath.
                    // PopulaterModel later uses a non-empty Category to tell that the record is
                    // file-based.
                    element.Category = advancedTextEditFileName.Text;
                    element.FaxVersion = checkEditFax.Checked;
                }
            }
        }

        /// <summary>
        /// Clear the controls of the form
        /// </summary>
        private void OnClear(object sender, EventArgs e)
        {
            advancedTextEditName.Clear();
            // Resets the document count shown on the button to zero before the next record loads.
            expressQuantityButton2.SelectedAmount = 0;
            memoEditComment.Text = string.Empty;
            searchLookUpEditReportName.Clear();
            checkEditIncludeReporRules.Enabled = UserAuthenticator.IsAnonymousUser;
            // The flag stops the unchecking below from running the rule-inactivation prompt.
            _programmedChange = true;
            checkEditIncludeReporRules.Checked = false;
            _programmedChange = false;
            advancedTextEditFileName.Text = string.Empty;
            // Puts the form back into predefined mode: index 0, with the radio group and lookup
            // enabled.
            LockReportType = false;
            _isInSpecialReport = false;
            // Clearing the path stops OnUpdate from applying the previous record's file to the
            // next one.
            _reportPath = string.Empty;
            _addInReportRuleNotBinary = false;
        }

        /// <summary>
        /// On Save
        /// </summary>
        /// <param name="element"></param>
        private async void OnSave(CustomReport element)
        {
            using (var service = GlobalConfiguration.Current.Services.Get<MIVITIX.Core.BusinessLogic.Interfaces.IProviderService>()
              .Create<CustomReportService>())
            {
                // Predefined branch: the built-in report is resolved from the template and format,
                // and its layout is stored. It returns before steps 3 and 4, so no version update
                // and no user setting are written here.
                if (radioGroupReportType.SelectedIndex == 0)
                {
                    // For example, a fax template (_isInSpecialReport = true) resolves
                    // ReportFormat.Fax; otherwise ReportFormat.Print is used.
                    var fileType = _isInSpecialReport ? ReportFormat.Fax : ReportFormat.Print;
                    ReportTypeEnum templateRep = element.ReportTemplate;
                    using (var report = ReportExpressHelper.ResolveReport(templateRep, fileType))
                    {
                        using (var memory = new MemoryStream())
                        {
                            // Save report binary
                            report.SaveLayoutToXml(memory);
                            // The await sits inside both using blocks, so the stream and report
                            // stay alive until the worker has called ToArray.
                            await Task.Run(() => service.AddReportBinary(element.Id, memory.ToArray()));
                        }
                    }
                    return;
                }

                // File branch: the .repx at _reportPath is loaded. The steps below depend on the
                // loaded report's runtime type carrying ReportTemplateAttribute.
                using (var report = DevExpress.XtraReports.UI.XtraReport.FromFile(this._reportPath, true))
                {
                    // 1. Obtain version
                    ReportTemplateAttribute reportTemplateAttribute = report.GetType().GetCustomAttribute<ReportTemplateAttribute>();
                    // The version lookup uses the fax check box, because for file-based records
                    // FaxVersion comes from that box.
                    var reportVersion = GetObjectVersion(reportTemplateAttribute.ReportTemplate, checkEditFax.Checked);

                    using (var memory = new MemoryStream())
                    {
                        // 2. Save report binary
                        report.SaveLayoutToXml(memory);
                        await Task.Run(() => service.AddReportBinary(element.Id, memory.ToArray(), reportTemplateAttribute.ReportTemplate));

                        // 3. Save version on report
                        await Task.Run(() => service.UpdateReportVersion(element.Id, reportVersion.Version));
                    }
                }

                // 4. Save settings
                var userId = UserAuthenticator.CurrentUserId.GetValueOrDefault();
                await Task.Run(() => service.AddCustomReportSetting(element.Id, userId));
            }
        }

        /// <summary>
        /// On Update: replace binary and version from the selected file
        /// </summary>
        /// <param name="element"></param>
        private async void OnUpdate(CustomReport element)
        {
            using (var service = GlobalConfiguration.Current.Services.Get<MIVITIX.Core.BusinessLogic.Interfaces.IProviderService>()
              .Create<CustomReportService>())
            {
                // The binary and version are replaced only when a file was picked since the last
                // clear. A record edited without a new file keeps its stored layout.
                if (!string.IsNullOrEmpty(this._reportPath))
                {
                    using (var report = DevExpress.XtraReports.UI.XtraReport.FromFile(this._reportPath, true))
                    {
                        ReportTemplateAttribute reportTemplateAttribute = report.GetType().GetCustomAttribute<ReportTemplateAttribute>();
                        // Here the fax flag comes from the record's FaxVersion, not from the check
                        // box.
                        var reportVersion = GetObjectVersion(reportTemplateAttribute.ReportTemplate, element.FaxVersion);

                        using (var memory = new MemoryStream())
                        {
                            report.SaveLayoutToXml(memory);
                            await Task.Run(() => service.UpdateReportBinary(element.Id, memory.ToArray()));
                        }

                        // Runs after the binary update, once the first await has completed.
                        await Task.Run(() => service.UpdateReportVersion(element.Id, reportVersion.Version));
                    }
                }

                if (_addInReportRuleNotBinary)
                {
                    // Set by OnActiveChanged when the user confirmed deactivating a record that
                    // has rules.
                    await Task.Run(() => service.InactiveReportRulesByCustom(element.Id));
                }
            }

            // A null list and an empty list are both skipped. After the dialog, the list is
            // cleared so it is shown only once.
            if (_documentsToRemove != null)
            {
                if (_documentsToRemove.Any())
                {
                    WinFormsHelpers.ShowDialogTracked(new ReportRulesForm(_documentsToRemove), this);
                    _documentsToRemove = null;
                }
            }
        }
       
        /// <summary>
        /// Obtain all document associations
        /// </summary>
        /// <param name="reportId"></param>
        /// <returns></returns>
        private IList<int> GetDocumentsAssociate(int reportId)
        {
            using (var service = GlobalConfiguration.Current.Services.Get<MIVITIX.Core.BusinessLogic.Interfaces.IProviderService>()
              .Create<CustomReportService>())
            {
                // Synchronous call on the calling thread with its own service. Callers only test
                // the result with Any().
                return service.HaveReportRule(reportId);
            }
        }

        /// <summary>
        /// Inactive the report rules of the selected report
        /// </summary>
        private void BeforeInactive()
        {
            // Uses the grid's selected id, so a row must be selected. The include-rules handler
            // runs this before AfterInactive.
            _service.InactiveReportRulesByCustom(SelectedId.Value);
        }

        /// <summary>
        /// Update active state in report rules of the selected report
        /// </summary>
        private void AfterInactive()
        {
            // The second of the two service calls the include-rules handler makes, after
            // BeforeInactive.
            _service.UpdateActiveInReportRules(SelectedId.Value);
        }

        #endregion

        #region EVENTS CONTROL

        /// <summary>
        /// Only obtain binary from file
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void simpleButton2_Click(object sender, EventArgs e)
        {
            var filetoOpen = new OpenFileDialog
            {
                Filter = _dialogFilter
            };

            // If the dialog is cancelled, the earlier path and file name are kept.
            if (WinFormsHelpers.ShowCommonDialog(filetoOpen, this) != DialogResult.OK)
                return;

            this._reportPath = filetoOpen.FileName;
            // Only the file name is shown. The file itself is read later, in OnSave or OnUpdate.
            this.advancedTextEditFileName.Text = Path.GetFileName(this._reportPath);
        }

        /// <summary>
        /// Visible o not visible object for represent special versiones
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void radioGroupReportType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Skipped when ShowForSpecialReport or ShowForPredefinedReport set the index while a
            // record loads.
            if (this._manualChange)
            {
                return;
            }

            switch (radioGroupReportType.SelectedIndex)
            {
                // Predefined mode: the lookup is enabled and emptied, and the file controls are
                // disabled. The fax box shows _isInSpecialReport but cannot be edited.
                case 0:
                    searchLookUpEditReportName.Enabled = true;
                    searchLookUpEditReportName.Clear();
                    advancedTextEditFileName.Enabled = false;
                    simpleButtonObtainFromFile.Enabled = false;
                    checkEditIncludeReporRules.Enabled = UserAuthenticator.IsAnonymousUser;
                    checkEditFax.Checked = _isInSpecialReport;
                    checkEditFax.Enabled = false;
                    break;
                case 1:

                    searchLookUpEditReportName.Enabled = false;
                    advancedTextEditFileName.Enabled = true;
                    simpleButtonObtainFromFile.Enabled = true;
                    advancedTextEditFileName.Text = string.Empty;
                    // Enabled is set to false before Checked, so the include-rules handler returns
                    // at its !Enabled test. It still resets _addInReportRuleNotBinary first.
                    checkEditIncludeReporRules.Enabled = false;
                    checkEditIncludeReporRules.Checked = false;
                    checkEditFax.Checked = false;
                    // In file mode the user sets the fax flag by hand; OnFillingItem stores it as
                    // FaxVersion.
                    checkEditFax.Enabled = true;
                    break;
            }
        }

        /// <summary>
        /// Write-only switch. True freezes all source controls for a loaded record. False resets
        /// the form to predefined mode with the file controls disabled.
        /// </summary>
        private bool LockReportType
        {
            set
            {
                if (value == true)
                {
                    radioGroupReportType.Enabled = false;
                    searchLookUpEditReportName.Enabled = false;
                    advancedTextEditFileName.Enabled = false;
                    simpleButtonObtainFromFile.Enabled = false;
                }
                else
                {
                    // Setting the index comes before enabling the group, so the form always
                    // reopens on the predefined option.
                    radioGroupReportType.SelectedIndex = 0;
                    radioGroupReportType.Enabled = true;
                    searchLookUpEditReportName.Enabled = true;
                    advancedTextEditFileName.Enabled = false;
                    simpleButtonObtainFromFile.Enabled = false;
                }
            }
        }

        private ReportDefinition GetObjectVersion(ReportTypeEnum reportType, bool faxVersion)
        {
            // For example, ResultReportLegacy with fax false returns the first non-fax
            // ResultReport template. Null is returned when nothing matches.
            var templateType = reportType != ReportTypeEnum.ResultReportLegacy ? reportType : ReportTypeEnum.ResultReport;
            return ReportDefinition.GetAllReports().FirstOrDefault(c => c.TemplateCustomReport && c.ReportType == templateType && c.Fax == faxVersion);
        }

        /// <summary>
        /// Count the documents associated with the report
        /// </summary>
        private void Count_NotAssociate(int reportIdd)
        {
            // The count is read on a worker thread with its own service instance, so the form does
            // not wait for it.
            var documentCountTask = Task.Run(() =>
            {
                using (var reportService = GlobalConfiguration.Current.Services.Get<MIVITIX.Core.BusinessLogic.Interfaces.IProviderService>().Create<CustomReportService>())
                {
                    return reportService.GetDocumentCount(reportIdd);
                }
            });
            // The continuation may run on a thread-pool thread, which is why OnDocumentCountLoaded
            // marshals to the UI thread.
            documentCountTask.ContinueWith(OnDocumentCountLoaded);
        }

        private void OnDocumentCountLoaded(Task<int> countTask)
        {
            // Result does not block here, because the continuation starts only after the task has
            // ended.
            var amount = countTask.Result;
            InvokeOnUiThread3(() =>
            {
                this.expressQuantityButton2.SelectedAmount = amount;
                // For example, a count of 3 shows the manager with amount 3, and a count of 0
                // hides it.
                this.expressQuantityButton2.ShowUIManager(amount > 0);
            });
        }

        private Task<IList<int>> GetDocumentIds(int reportId)
        {
            // Document ids for the report are loaded on a worker thread with their own service;
            // WithDocument_OnClick awaits them.
            return Task.Run<IList<int>>(() =>
            {
                using (var reportService = GlobalConfiguration.Current.Services.Get<MIVITIX.Core.BusinessLogic.Interfaces.IProviderService>().Create<CustomReportService>())
                {
                    return reportService.GetDocmentIds(reportId);
                }
            });
        }

        private void ShowForSpecialReport()
        {
            _manualChange = true;
            radioGroupReportType.SelectedIndex = 1;
            _manualChange = false;
            // File-based records keep the include-rules box disabled, matching case 1 of the index
            // handler.
            checkEditIncludeReporRules.Enabled = false;
        }

        private void ShowForPredefinedReport()
        {
            _manualChange = true;
            radioGroupReportType.SelectedIndex = 0;
            _manualChange = false;
        }

        private void searchLookUpEditReportName_EditValueChanged(object sender, EventArgs e)
        {
            // Ignored while a record is being loaded.
            if (_manualChange)
                return;

            if (searchLookUpEditReportName.GetSelectedDataRow() is ReportDefinition selectedReport)
            {
                // Rules can be included only when the chosen definition supports ReportRules and
                // the user is anonymous. The fax flag follows the definition.
                checkEditIncludeReporRules.Enabled = selectedReport.ReportRules && UserAuthenticator.IsAnonymousUser;
                checkEditFax.Checked = _isInSpecialReport = selectedReport.Fax;
            }
        }

        private async void checkEditAssociatePatient_CheckedChanged(object sender, EventArgs e)
        {
            // Only user clicks go further. The clear, load and cancel paths set this flag around
            // their own changes.
            if (_programmedChange)
                return;

            _addInReportRuleNotBinary = false;
            // Goes on only when the user has Write permission and just unchecked an enabled box.
            // Checking the box does nothing here.
            if (commandBar.Permissions != CommentPermissions.Write || !checkEditIncludeReporRules.Enabled || checkEditIncludeReporRules.Checked)
                return;

            // Obtain document customer associate with this report
            var documents = GetDocumentsAssociate(SelectedId.Value);
            // With no associated documents, unchecking has no side effects.
            if (!documents.Any())
                return;

            if (MessageDialogs.ShowMessage(ResourceStrings.GetString2(173865), "", ResourceStrings.GetString2(137237), ResourceStrings.GetString2(106295), ReviewStage.Approved, MessageBoxButtons.RetryCancel, "", this, SwitchState.Off) == DialogResult.Cancel)
            {
                // On Cancel, the box is ticked again without coming back into this handler.
                _programmedChange = true;
                checkEditIncludeReporRules.Checked = true;
                _programmedChange = false;
                return;
            }

            // Reloads first, then inactivates the rules and updates their active state, in that
            // order. Finally it lists the affected documents.
            Reload();
            await Task.Run(() => BeforeInactive());
            await Task.Run(() => AfterInactive());
            WinFormsHelpers.ShowDialogTracked(new ReportRulesForm(documents), this);
        }

        private async void WithDocument_OnClick(object sender, EventArgs e)
        {
            if (!SelectedId.HasValue)
                return;

            // The ids are loaded before the splash appears; the picker loads them under the
            // splash.
            var documentIds = await GetDocumentIds(SelectedId.Value);
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(391333), false, false, ParentFormState.Locked);
            using (var documentList = new DocumentPickerForm())
            {
                await documentList.LoadDataByIds(documentIds);
                SplashHelper.CloseSplash(true);
                WinFormsHelpers.ShowDialogTracked(documentList, this);
                // If the picker is not confirmed, the using block is left without saving; the
                // splash is already closed.
                if (documentList.DialogResult != DialogResult.OK)
                    return;

                SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(394908), ResourceStrings.GetString2(394941), false, false, ParentFormState.Locked);
                var documents = documentList.GetAllPickerIds().ToList();
                // Equals documents.Count, since documents is a List.
                var length = documents.Count();

                // Saves the picked set, which may be empty, and then updates the counter. For
                // example, 4 picked shows 4, and none hides the manager.
                await Task.Run(() => this._service.UpdateDocuments(SelectedId.Value, documents));

                if (documents.Any())
                {
                    this.expressQuantityButton2.ShowUIManager(true);
                    this.expressQuantityButton2.SelectedAmount = length;
                }
                else
                {
                    this.expressQuantityButton2.ShowUIManager(false);
                }
                SplashHelper.CloseSplash(true);
            }
        }

        #endregion EVENTS CONTROL

        /// <summary>
        /// Before to inactive: ask to inactive the report rules associated with this report
        /// </summary>
        private void OnActiveChanged(EntityCancelRequestEventArgs<CustomReport> cancelRequestArgs)
        {
            // Acts only when the change leaves the entity inactive, it includes report rules, and
            // documents are associated.
            if (!cancelRequestArgs.Entity.Active)
            {
                if (cancelRequestArgs.Entity.IncludeReporRules)
                {
                    var documents = GetDocumentsAssociate(cancelRequestArgs.Entity.Id);
                    if (documents.Any())
                    {
                        var result = MessageDialogs.ShowMessage(ResourceStrings.GetString2(173865), "", ResourceStrings.GetString2(137237), ResourceStrings.GetString2(106295), ReviewStage.Approved, MessageBoxButtons.RetryCancel, "", this, SwitchState.Off);
                        // Retry is the button that confirms here; Cancel sets cancelRequestArgs.Cancel and stops
                        // the deactivation.
                        _addInReportRuleNotBinary = result == DialogResult.Retry;
                        cancelRequestArgs.Cancel = !_addInReportRuleNotBinary;
                        if (_addInReportRuleNotBinary)
                        {
                            // Rules are inactivated at once. The documents are kept so OnUpdate
                            // can list them afterwards.
                            _service.InactiveReportRulesByCustom(SelectedId.Value);
                            _documentsToRemove = documents;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Builds the designer layout. The radio items have values 1 and 2, but the code tests
        /// SelectedIndex 0 and 1. The fax box, file box, file button and document button start
        /// disabled, and commandBar starts with Read permission.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CustomReportForm));
            this.FirstToggle = new LabeledStatusBox();
            this.advancedTextEditName = new LIS.Express.Controls.AdvancedTextEdit.AdvancedTextEdit();
            this.simpleButtonEdit = new DevExpress.XtraEditors.SimpleButton();
            this.advancedTextEditFileName = new LIS.Express.Controls.AdvancedTextEdit.AdvancedTextEdit();
            this.simpleButtonObtainFromFile = new DevExpress.XtraEditors.SimpleButton();
            this.radioGroupReportType = new DevExpress.XtraEditors.RadioGroup();
            this.memoEditComment = new DevExpress.XtraEditors.MemoEdit();
            this.expressQuantityButton2 = new LIS.Express.Controls.Button.ExpressQuantityButton();
            this.behaviorManager1 = new DevExpress.Utils.Behaviors.BehaviorManager(this.components);
            this.checkEditIncludeReporRules = new DevExpress.XtraEditors.CheckEdit();
            this.SeparatorLabel = new DevExpress.XtraEditors.LabelControl();
            this.checkEditFax = new DevExpress.XtraEditors.CheckEdit();
            this.searchLookUpEditReportName = new DevExpress.XtraEditors.SearchLookUpEdit();
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridColumnReportName = new DevExpress.XtraGrid.Columns.GridColumn();
            ((System.ComponentModel.ISupportInitialize)(this.topPanel)).BeginInit();
            this.topPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridPanel)).BeginInit();
            this.gridPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.rightPanel)).BeginInit();
            this.rightPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.toolbarPanel)).BeginInit();
            this.toolbarPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.statusPanel)).BeginInit();
            this.statusPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.RequiredErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.RecommendedErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.HeaderPanel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.advancedTextEditName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.advancedTextEditFileName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioGroupReportType.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.memoEditComment.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.behaviorManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditIncludeReporRules.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditFax.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.searchLookUpEditReportName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            this.SuspendLayout();
            // 
            // topPanel
            // 
            this.topPanel.Controls.Add(this.searchLookUpEditReportName);
            this.topPanel.Controls.Add(this.checkEditFax);
            this.topPanel.Controls.Add(this.SeparatorLabel);
            this.topPanel.Controls.Add(this.checkEditIncludeReporRules);
            this.topPanel.Controls.Add(this.expressQuantityButton2);
            this.topPanel.Controls.Add(this.memoEditComment);
            this.topPanel.Controls.Add(this.radioGroupReportType);
            this.topPanel.Controls.Add(this.simpleButtonObtainFromFile);
            this.topPanel.Controls.Add(this.advancedTextEditFileName);
            this.topPanel.Controls.Add(this.simpleButtonEdit);
            this.topPanel.Controls.Add(this.advancedTextEditName);
            this.topPanel.Controls.Add(this.FirstToggle);
            this.topPanel.Size = new System.Drawing.Size(792, 250);
            this.topPanel.Controls.SetChildIndex(this.FirstToggle, 0);
            this.topPanel.Controls.SetChildIndex(this.advancedTextEditName, 0);
            this.topPanel.Controls.SetChildIndex(this.rightPanel, 0);
            this.topPanel.Controls.SetChildIndex(this.simpleButtonEdit, 0);
            this.topPanel.Controls.SetChildIndex(this.advancedTextEditFileName, 0);
            this.topPanel.Controls.SetChildIndex(this.simpleButtonObtainFromFile, 0);
            this.topPanel.Controls.SetChildIndex(this.radioGroupReportType, 0);
            this.topPanel.Controls.SetChildIndex(this.memoEditComment, 0);
            this.topPanel.Controls.SetChildIndex(this.expressQuantityButton2, 0);
            this.topPanel.Controls.SetChildIndex(this.checkEditIncludeReporRules, 0);
            this.topPanel.Controls.SetChildIndex(this.SeparatorLabel, 0);
            this.topPanel.Controls.SetChildIndex(this.checkEditFax, 0);
            this.topPanel.Controls.SetChildIndex(this.searchLookUpEditReportName, 0);
            // 
            // gridPanel
            // 
            this.gridPanel.Appearance.BackColor = System.Drawing.Color.FromArgb(((byte)(204)), ((byte)(204)), ((byte)(204)));
            this.gridPanel.Appearance.Options.UseBackColor = true;
            this.gridPanel.Appearance.Options.UseBorderColor = true;
            this.gridPanel.Location = new System.Drawing.Point(0, 254);
            this.gridPanel.Size = new System.Drawing.Size(792, 350);
            // 
            // rightPanel
            // 
            this.rightPanel.Location = new System.Drawing.Point(713, 0);
            this.rightPanel.Size = new System.Drawing.Size(79, 250);
            // 
            // statusPanel
            // 
            this.statusPanel.Size = new System.Drawing.Size(79, 97);
            // 
            // commandBar
            // 
            this.commandBar.Appearance.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.commandBar.Appearance.Options.UseBackColor = true;
            this.commandBar.Permissions = CommentPermissions.Read;
            // 
            // reportGrid
            // 
            this.reportGrid.AutoSizeColumns = true;
            this.reportGrid.Size = new System.Drawing.Size(792, 346);
            this.reportGrid.ShowFooter = true;
            // 
            // HeaderPanel
            // 
            this.HeaderPanel.Appearance.BackColor = System.Drawing.Color.FromArgb(((byte)(204)), ((byte)(204)), ((byte)(204)));
            this.HeaderPanel.Appearance.Options.UseBackColor = true;
            this.HeaderPanel.Size = new System.Drawing.Size(792, 4);
            // 
            // FirstToggle
            // 
            this.FirstToggle.Appearance.FontSizeDelta = 1;
            this.FirstToggle.Appearance.Options.UseFont = true;
            this.FirstToggle.LabelText = ResourceStrings.GetString2(174029);
            this.FirstToggle.Location = new System.Drawing.Point(15, 14);
            this.FirstToggle.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.FirstToggle.Name = "label1";
            this.FirstToggle.BadgeVisible = true;
            this.FirstToggle.ShowLabelToolTips = true;
            this.FirstToggle.Size = new System.Drawing.Size(93, 19);
            this.FirstToggle.TabIndex = 25;
            this.FirstToggle.TabStop = false;
            this.FirstToggle.LabelToolTip = "";
            this.FirstToggle.LabelUseMnemonic = false;
            // 
            // advancedTextEditName
            // 
            this.advancedTextEditName.Format = LIS.Express.Controls.AdvancedTextEdit.Enum.TextFormat.Text;
            this.advancedTextEditName.Location = new System.Drawing.Point(122, 11);
            this.advancedTextEditName.Name = "advancedTextEditName";
            this.advancedTextEditName.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.advancedTextEditName.SaveLiteral = true;
            this.advancedTextEditName.Size = new System.Drawing.Size(409, 20);
            this.advancedTextEditName.TabIndex = 0;
            // 
            // simpleButtonEdit
            // 
            this.simpleButtonEdit.ImageOptions.Image = global::LIS.Properties.Resources.edit_oclimg16;
            this.simpleButtonEdit.Location = new System.Drawing.Point(567, 11);
            this.simpleButtonEdit.Name = "simpleButtonEdit";
            this.simpleButtonEdit.Size = new System.Drawing.Size(114, 23);
            this.simpleButtonEdit.TabIndex = 7;
            this.simpleButtonEdit.Text = "Modificar Reporte";
            this.simpleButtonEdit.Click += new System.EventHandler(this.simpleButtonEdit_OnClick);
            // 
            // advancedTextEditFileName
            // 
            this.advancedTextEditFileName.Enabled = false;
            this.advancedTextEditFileName.Format = LIS.Express.Controls.AdvancedTextEdit.Enum.TextFormat.Text;
            this.advancedTextEditFileName.Location = new System.Drawing.Point(237, 74);
            this.advancedTextEditFileName.Name = "advancedTextEditFileName";
            this.advancedTextEditFileName.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.advancedTextEditFileName.Properties.ReadOnly = true;
            this.advancedTextEditFileName.SaveLiteral = true;
            this.advancedTextEditFileName.Size = new System.Drawing.Size(219, 20);
            this.advancedTextEditFileName.TabIndex = 3;
            // 
            // simpleButtonObtainFromFile
            // 
            this.simpleButtonObtainFromFile.Enabled = false;
            this.simpleButtonObtainFromFile.Location = new System.Drawing.Point(471, 74);
            this.simpleButtonObtainFromFile.Name = "simpleButtonObtainFromFile";
            this.simpleButtonObtainFromFile.Size = new System.Drawing.Size(60, 20);
            this.simpleButtonObtainFromFile.TabIndex = 4;
            this.simpleButtonObtainFromFile.Text = "Obtener";
            this.simpleButtonObtainFromFile.Click += new System.EventHandler(this.simpleButton2_Click);
            // 
            // radioGroupReportType
            // 
            this.radioGroupReportType.EditValue = ((short)(1));
            this.radioGroupReportType.Location = new System.Drawing.Point(122, 37);
            this.radioGroupReportType.Name = "radioGroupReportType";
            this.radioGroupReportType.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.radioGroupReportType.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(((short)(1)), "Versiones Predefinidas"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(((short)(2)), "Versiones Especiales Desde Archivo")});
            this.radioGroupReportType.Size = new System.Drawing.Size(109, 69);
            this.radioGroupReportType.TabIndex = 1;
            this.radioGroupReportType.SelectedIndexChanged += new System.EventHandler(this.radioGroupReportType_SelectedIndexChanged);
            // 
            // memoEditComment
            // 
            this.memoEditComment.Location = new System.Drawing.Point(122, 141);
            this.memoEditComment.Name = "memoEditComment";
            this.memoEditComment.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.memoEditComment.Size = new System.Drawing.Size(409, 85);
            this.memoEditComment.TabIndex = 6;
            // 
            // expressQuantityButton2
            // 
            this.expressQuantityButton2.ButtonText = "Documentos";
            this.expressQuantityButton2.Enabled = false;
            this.expressQuantityButton2.Location = new System.Drawing.Point(567, 40);
            this.expressQuantityButton2.Name = "expressQuantityButton2";
            this.expressQuantityButton2.SelectedAmount = 0;
            this.expressQuantityButton2.Size = new System.Drawing.Size(129, 28);
            this.expressQuantityButton2.TabIndex = 8;
            this.expressQuantityButton2.TotalAmount = 0;
            this.expressQuantityButton2._buttonClickedEvent += new LIS.Express.Controls.Button.ExpressQuantityButton.ButtonClickedEvent(this.WithDocument_OnClick);
            // 
            // checkEditIncludeReporRules
            // 
            this.checkEditIncludeReporRules.Location = new System.Drawing.Point(122, 113);
            this.checkEditIncludeReporRules.Name = "checkEditIncludeReporRules";
            this.checkEditIncludeReporRules.Properties.Caption = "Incluir Reglas Existentes";
            this.checkEditIncludeReporRules.Size = new System.Drawing.Size(147, 19);
            this.checkEditIncludeReporRules.TabIndex = 5;
            this.checkEditIncludeReporRules.CheckedChanged += new System.EventHandler(this.checkEditAssociatePatient_CheckedChanged);
            // 
            // SeparatorLabel
            // 
            this.SeparatorLabel.Appearance.FontSizeDelta = 1;
            this.SeparatorLabel.Appearance.Options.UseFont = true;
            this.SeparatorLabel.Location = new System.Drawing.Point(15, 142);
            this.SeparatorLabel.Name = "labelControl1";
            this.SeparatorLabel.Size = new System.Drawing.Size(60, 14);
            this.SeparatorLabel.TabIndex = 33;
            this.SeparatorLabel.Text = "Comentario";
            // 
            // checkEditFax
            // 
            this.checkEditFax.Enabled = false;
            this.checkEditFax.Location = new System.Drawing.Point(275, 113);
            this.checkEditFax.Name = "checkEditFax";
            this.checkEditFax.Properties.Caption = "Formato Fax";
            this.checkEditFax.Size = new System.Drawing.Size(92, 19);
            this.checkEditFax.TabIndex = 34;
            // 
            // searchLookUpEditReportName
            // 
            this.searchLookUpEditReportName.Location = new System.Drawing.Point(237, 43);
            this.searchLookUpEditReportName.Name = "searchLookUpEditReportName";
            this.searchLookUpEditReportName.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.searchLookUpEditReportName.Properties.DisplayMember = "Name";
            this.searchLookUpEditReportName.Properties.NullText = "Seleccione...";
            this.searchLookUpEditReportName.Properties.PopupView = this.gridView1;
            this.searchLookUpEditReportName.Properties.ValueMember = "Name";
            this.searchLookUpEditReportName.Size = new System.Drawing.Size(294, 20);
            this.searchLookUpEditReportName.TabIndex = 2;
            this.searchLookUpEditReportName.EditValueChanged += new System.EventHandler(this.searchLookUpEditReportName_EditValueChanged);
            // 
            // gridView1
            // 
            this.gridView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumnReportName});
            this.gridView1.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            this.gridView1.Name = "gridView1";
            this.gridView1.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gridView1.OptionsView.ShowGroupPanel = false;
            this.gridView1.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.gridColumnReportName, DevExpress.Data.ColumnSortOrder.Ascending)});
            // 
            // gridColumnReportName
            // 
            this.gridColumnReportName.Caption = "Nombre";
            this.gridColumnReportName.FieldName = "Name";
            this.gridColumnReportName.Name = "gridColumnReportName";
            this.gridColumnReportName.SortMode = DevExpress.XtraGrid.ColumnSortMode.Value;
            this.gridColumnReportName.Visible = true;
            this.gridColumnReportName.VisibleIndex = 0;
            // 
            // ReportRuleForm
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
            this.ClientSize = new System.Drawing.Size(792, 604);
            this.IconOptions.Icon = ((System.Drawing.Icon)(resources.GetObject("ReportRuleForm.IconOptions.Icon")));
            this.IconOptions.ShowIcon = false;
            this.MaximumSize = new System.Drawing.Size(826, 3000);
            this.MinimumSize = new System.Drawing.Size(826, 666);
            this.Name = "ReportRuleForm";
            this.Text = "Informes Personalizados";
            ((System.ComponentModel.ISupportInitialize)(this.topPanel)).EndInit();
            this.topPanel.ResumeLayout(false);
            this.topPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridPanel)).EndInit();
            this.gridPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.rightPanel)).EndInit();
            this.rightPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.toolbarPanel)).EndInit();
            this.toolbarPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.statusPanel)).EndInit();
            this.statusPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.RequiredErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.RecommendedErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.HeaderPanel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.advancedTextEditName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.advancedTextEditFileName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioGroupReportType.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.memoEditComment.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.behaviorManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditIncludeReporRules.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditFax.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.searchLookUpEditReportName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
