/*
 * Maintains the cancellation rules of one client. A grid lists the client's rules, and header
 * controls edit the selected rule's code, reason, physician, patient, reschedule count and filter
 * flag. The constructor wires the grid through LoadGrid callbacks.
 * SetGridCancellationReasonIdValue copies a loaded rule into the controls, SetDto copies the
 * controls back into a rule, and ValidateControls flags errors on a ValidationState. Tests and
 * comments belong to the selected row (SelectedId) and are saved separately through short-lived
 * service instances, with splash screens around the work. _clientId and _cancellationRuleService
 * live for the whole form, and the service is disposed with it.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry.Patients;
using MIVITIX.Core.BusinessLogic.Services.Rules.CancellationRules;
using MIVITIX.Core.DataTransferObjects.OrderEntry;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Patients;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Physicians;
using MIVITIX.Core.DataTransferObjects.Rules.CancellationRule;
using MIVITIX.Core.Domain.Data.Entities.Rules;
using MIVITIX.LIS.Environment;

namespace App.Billing
{
    /// <summary>
    /// Grid form for cancellation rules. Each rule ties a reason, physician or patient to a
    /// reschedule count, assigned tests and two comment fields.
    /// </summary>
    internal class CancellationRuleForm : GridForm
    {
        #region Private Member Variables

        /// <summary>
        /// Created in the constructor before the grid is set up, because InitializeGridLines needs
        /// its query and projection. Other methods create and dispose their own instances instead
        /// of using this one.
        /// </summary>
        private readonly CancellationRuleService _cancellationRuleService;
        /// <summary>
        /// Filters the rule grid, is stamped on every rule written by SetDto, and limits the
        /// physician lookup while the filter checkbox is checked.
        /// </summary>
        private readonly int _clientId;
        private System.ComponentModel.IContainer components = null;
        private const string GridTitle = "Cancellation Reasons, Physician, Patient";

        /// <summary>
        /// Holds the rule code. It is bound to Code, shown as a header control, and upper-cased by
        /// its designer settings.
        /// </summary>
        private LIS.Express.Controls.AdvancedTextEdit.AdvancedTextEdit uiExpressMaskedTextCode;
        private DevExpress.XtraEditors.LabelControl uiExpressLabelCancellationReason;
        private LabeledStatusBox uiExpressLabelCode;
        /// <summary>
        /// Starts checked in the designer. Toggling it rebuilds the physician lookup, either for
        /// the client or for all physicians.
        /// </summary>
        private DevExpress.XtraEditors.CheckEdit uiExpressCheckEditFilterByCancellationRuleLab;
        private SearchLookUpControl uiExpressGridCancellationRulePhysician;
        private DevExpress.XtraEditors.LabelControl uiExpressLabelPhysician;
        private SearchLookUpControl uiExpressGridCancellationRuleReason;
        private DevExpress.XtraEditors.LabelControl uiExpressLabelRescheduleTimes;
        private LIS.Express.Controls.AdvancedTextEdit.AdvancedTextEdit uiExpressTextBoxRescheduleCancellationRule;
        private DevExpress.XtraEditors.LabelControl uiExpressLabelPatient;
        private SearchLookUpControl uiExpressGridCancellationRulePatient;
        /// <summary>
        /// Shows how many tests are assigned to the selected rule. Clicking it opens the test
        /// assignment dialog.
        /// </summary>
        private LIS.Express.Controls.Button.ExpressQuantityButton uiExpressQuantityButtonTest;
        /// <summary>
        /// Edits the rule's two comment fields, OrderComments and RequisitionComments, registered
        /// in the constructor.
        /// </summary>
        private CommentButton uiExpressButtonCommentsPanelCommentRule;

        #endregion Private Member Variables

        #region Constructors

        public CancellationRuleForm(int clientId)
        {
            // Must run first, since every following call uses controls it creates.
            InitializeComponent();

            _clientId = clientId;

            // The service must exist before InitializeGridLines, which reads its entities and grid
            // projection.
            _cancellationRuleService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<CancellationRuleService>();
            InitializeGridLines(clientId);
            InitializeGridCancellationReasons();
            // Physicians start filtered by client, which matches the checkbox's designer default
            // of checked.
            InitializeGridPhysician(clientId);
            InitializeGridPatients();

            uiExpressQuantityButtonTest.ButtonImage = LIS.Properties.Resources.Test_img16;
            // Clicking the test button opens the dialog that reassigns tests to the selected rule.
            uiExpressQuantityButtonTest._buttonClickedEvent += UiExpressQuantityButtonTest_ButtonClickedEvent;

            // Both comment fields are registered on the same button with their captions, so
            // SetField and GetFieldValue can address them by property name.
            uiExpressButtonCommentsPanelCommentRule.WithTypeComment(LIS.Express.Controls.ButtonComments.TypeComment.TabComment);
            uiExpressButtonCommentsPanelCommentRule
                .WithOrdering<CancellationRule>(it => it.OrderComments, ResourceStrings.GetString2(310034), String.Empty);
            uiExpressButtonCommentsPanelCommentRule
                .WithOrdering<CancellationRule>(it => it.RequisitionComments, ResourceStrings.GetString2(109938), String.Empty);

            // BeforeSave reloads the stored comments of the selected rule, and AfterSave writes
            // the edited comments back.
            uiExpressButtonCommentsPanelCommentRule.BeforeSave += UiExpressButtonCommentsPanelCommentRuleBeforeSave;
            uiExpressButtonCommentsPanelCommentRule.AfterSave += UiExpressButtonCommentsPanelCommentRuleSaveClicked;
            // These handlers turn the comment adorner and the test button's UI manager on only
            // while this form is active.
            this.Activated += CancellationTestRuleView_Activated;
            this.Deactivate += CancellationTestRuleView_Deactivate;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Only the form-level service is disposed here; per-call services are disposed by
                // their own using statements.
                _cancellationRuleService.Dispose();
                components?.Dispose();
            }

            base.Dispose(disposing);
        }

        #endregion Constructors

        #region Private Instance Methods

        /// <summary>
        /// Initialization of the grid for cancellation rules
        /// </summary>
        /// <param name="clientId">The client id</param>
        private void InitializeGridLines(int clientId)
        {
            // Only rules of this client reach the grid.
            var gridEntityQuery = _cancellationRuleService.GetAllCancellationRuleEntities()
                .Where(it => it.ClientId == clientId);

            // Registers the code box as a header control and the test and comment buttons as
            // toolbar controls. The callbacks are OnDtoLoaded, AddRowAction, the cancel handler,
            // and OnResultLoaded for validation.
            this.LoadGrid<CancellationRule, CancellationRuleDTO>(query => query, editor => editor
                    .AddHeaderControls(new Control[] { uiExpressMaskedTextCode })
                    .AddToolbarControls(new Control[]
                    {
                        uiExpressQuantityButtonTest,
                        uiExpressButtonCommentsPanelCommentRule,
                    })
                    .OnDtoLoaded(SetGridCancellationReasonIdValue)
                    .AddRowAction(SetDto)
                    .AddEventHandler(UiExpressButtonCommentsPanelCommentRuleCancelClicked, true)
                    .OnResultLoaded(ValidateControls)
                    .BindValue(it => it.Code, uiExpressMaskedTextCode, textEdit => textEdit.Text)
                    .OnQueryBuilt(grid => grid
                        .BindRows(gridEntityQuery, _cancellationRuleService.GridProjection(), LIS.Express.Core.GridEntity2.Enum.GridDataSourceType.FeedBack)
                        .WithMultiSelect(true)
                        .ConfigureColumn(t => t.Code, column => column.WithAutoSizeMode(DataGridViewAutoSizeColumnMode.DisplayedCells))
                        .ConfigureColumn(t => t.CancellationReasonName, column => column.WithCaption(ResourceStrings.GetString2(160931)))
                        .ConfigureColumn(t => t.PatientLastName, column => column.WithCaption(ResourceStrings.GetString2(151852)))
                        .ConfigureColumn(t => t.PatientFirstName, column => column.WithCaption(ResourceStrings.GetString2(151808)))
                        .ConfigureColumn(t => t.PatientBirthDate, column =>
                        {
                            // Null birth dates show as an empty cell. Other dates use the current
                            // culture's short format, so under en-US, 5 March 1980 shows as
                            // 3/5/1980.
                            column.WithCaption(ResourceStrings.GetString2(306786))
                                .WithAutoSizeMode(DataGridViewAutoSizeColumnMode.DisplayedCells);
                        }, null, birthDate => birthDate.HasValue ? birthDate.Value.ToShortDateString() : string.Empty)
                        .ConfigureColumn(t => t.TestFormatted, column =>
                        {
                            // The test column cannot be sorted.
                            column.WithCaption(ResourceStrings.GetString2(18281))
                                .WithAllowSort(false);
                        })
                        .ConfigureColumn(t => t.StatusFormatted, column => column.WithCaption(ResourceStrings.GetString2(13842)).WithAutoSizeMode(DataGridViewAutoSizeColumnMode.DisplayedCells))
                    ),
                null, false, true);
        }

        /// <summary>
        /// Initialization of the grid for Physicians
        /// </summary>
        /// <param name="clientId">The client id, or null for all physicians</param>
        private void InitializeGridPhysician(int? clientId = null)
        {
            // With a client id the lookup lists that client's physicians. With null it lists every
            // physician.
            var pService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<PhysicianService>();
            IQueryable<PhysicianDTO> gridEntityQuery;

            if (clientId.HasValue)
                gridEntityQuery = pService.GetAllByClient(clientId.Value);
            else
                gridEntityQuery = pService.GetAll();

            // Binds the physician lookup with NPI, last and first name columns. The Active column
            // stays hidden, and ContactFilterBuilder is set as its form type.
            uiExpressGridCancellationRulePhysician.SetFormType(typeof(ContactFilterBuilder)).BindFeedback<PhysicianDTO>(source => source
                .WithQuery(gridEntityQuery, null, ResourceStrings.GetString2(82514))
                .WithValueMember(ResourceStrings.GetString2(82514))
                .WithDisplayMember(ResourceStrings.GetString2(325408))
                .AddColumn<string>(it => it.NPI)
                .AddColumn<string>(it => it.LastName)
                .AddColumn<string>(it => it.FirstName)
                .AddColumn(it => it.Active, column => column.WithVisible(false)));
            // Delete is called right after binding, as in the reason and patient lookups.
            uiExpressGridCancellationRulePhysician.Delete();
        }

        /// <summary>
        /// Initialization of the grid for Cancellation Reason
        /// </summary>
        private void InitializeGridCancellationReasons()
        {
            // Every cancellation reason is offered, with CancellationReasonForm2 as the lookup's
            // form type.
            var pService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<CancellationReasonService>();
            var gridEntityQuery = pService.GetAll();

            uiExpressGridCancellationRuleReason.SetFormType(typeof(CancellationReasonForm2)).BindFeedback<CancellationReasonDTO>(source => source
                .WithQuery(gridEntityQuery, null, ResourceStrings.GetString2(82514))
                .WithValueMember(ResourceStrings.GetString2(82514))
                .WithDisplayMember(ResourceStrings.GetString2(160931))
                .AddColumn<string>(it => it.Code)
                .AddColumn<string>(it => it.Name)
                .AddColumn(it => it.Active, column => column.WithVisible(false)));
            // Same post-binding Delete call as the other lookups.
            uiExpressGridCancellationRuleReason.Delete();
        }

        /// <summary>
        /// Initialization of the grid for Patients
        /// </summary>
        private void InitializeGridPatients()
        {
            // Only active patients, from GetActive, are offered in this lookup.
            var pService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<PatientService>();
            var gridEntityQuery = pService.GetActive();

            uiExpressGridCancellationRulePatient.SetFormType(typeof(PatientForm)).BindFeedback<PatientDTO>(source => source
                .WithQuery(gridEntityQuery, null, ResourceStrings.GetString2(82514))
                .WithValueMember(ResourceStrings.GetString2(82514))
                .WithDisplayMember(ResourceStrings.GetString2(325408))
                .AddColumn<string>(it => it.LastName)
                .AddColumn<string>(it => it.FirstName)
                .AddColumn(it => it.Active, column => column.WithVisible(false)));
            uiExpressGridCancellationRulePatient.Delete();
        }

        /// <summary>
        /// Event to set the values using any grid
        /// </summary>
        /// <param name="dto"> dto </param>
        private void SetGridCancellationReasonIdValue(CancellationRule dto)
        {
            // Runs when the grid loads a rule and fills every editor from it.
            this.uiExpressMaskedTextCode.Text = dto.Code;

            // Clearing first keeps comments of the previously selected rule from surviving when a
            // field is missing. The badge is refreshed only after both fields are set.
            this.uiExpressButtonCommentsPanelCommentRule.ClearComments();
            this.uiExpressButtonCommentsPanelCommentRule.SetField(nameof(CancellationRule.OrderComments), dto.OrderComments);
            this.uiExpressButtonCommentsPanelCommentRule.SetField(nameof(CancellationRule.RequisitionComments), dto.RequisitionComments);
            this.uiExpressButtonCommentsPanelCommentRule.RefreshBadge();

            // The test count is fetched on a background task and the task is discarded, so the
            // rest of this method does not wait for it. The continuation runs off the UI thread,
            // which is why the button calls are marshalled through InvokeOnUiThread3.
            _ = AddTestsToGridControl(dto.Id).ContinueWith(t =>
            {
                // Reads the count returned by GetTestCount for this rule.
                var countTests = t.Result;

                // A count of zero or less returns without touching the button.
                if (countTests <= 0)
                    return;

                // For a positive count, for example 3, the button is shown and displays 3.
                this.InvokeOnUiThread3(() =>
                {
                    this.uiExpressQuantityButtonTest.ShowUIManager(true);
                    this.uiExpressQuantityButtonTest.SelectedAmount = countTests;
                });
            });

            // The selected ids go into the lookups, and the integer reschedule count is shown as
            // text.
            this.uiExpressCheckEditFilterByCancellationRuleLab.Checked = dto.FilterbyClientPhysician;
            this.uiExpressGridCancellationRulePhysician.SelectedId = dto.PhysicianId;
            this.uiExpressGridCancellationRuleReason.SelectedId = dto.CancellationReasonId;
            this.uiExpressGridCancellationRulePatient.SelectedId = dto.PatientId;
            this.uiExpressTextBoxRescheduleCancellationRule.Text = dto.RescheduleTimes.ToString();
        }

        /// <summary>
        /// Set values to save from the controls
        /// </summary>
        /// <param name="dto"> dto </param>
        /// <param name="check"> if checked it will be true </param>
        private void SetDto(CancellationRule dto, bool check)
        {
            // ClientId is always overwritten with this form's client, whatever the rule held
            // before.
            dto.ClientId = _clientId;
            // The code is trimmed before storing, so "  AB " is saved as "AB".
            dto.Code = uiExpressMaskedTextCode.Text.Trim();
            dto.CancellationReasonId = this.uiExpressGridCancellationRuleReason.SelectedId;
            dto.PhysicianId = this.uiExpressGridCancellationRulePhysician.SelectedId;
            dto.PatientId = this.uiExpressGridCancellationRulePatient.SelectedId;

            // Text that does not parse, such as an empty box, leaves RescheduleTimes unchanged.
            // "3" sets it to 3.
            if (int.TryParse(this.uiExpressTextBoxRescheduleCancellationRule.Text, out var value))
            {
                dto.RescheduleTimes = value;
            }

            // The filter flag is saved with the rule, and SetGridCancellationReasonIdValue
            // restores it into the checkbox.
            dto.FilterbyClientPhysician = this.uiExpressCheckEditFilterByCancellationRuleLab.Checked;
        }

        /// <summary>
        /// Cancel Button Event to clean the controls values
        /// </summary>
        /// <param name="_"> sender object </param>
        /// <param name="__"> event arguments </param>
        private void UiExpressButtonCommentsPanelCommentRuleCancelClicked(object _, EventArgs __)
        {
            // Resets the editors and sets the test count to 0. The filter checkbox is left as it
            // is.
            uiExpressMaskedTextCode.Clear();
            this.uiExpressButtonCommentsPanelCommentRule.ClearComments();
            this.uiExpressGridCancellationRulePhysician.SelectedId = null;
            this.uiExpressGridCancellationRuleReason.SelectedId = null;
            this.uiExpressGridCancellationRulePatient.SelectedId = null;
            this.uiExpressQuantityButtonTest.SelectedAmount = 0;
            uiExpressTextBoxRescheduleCancellationRule.Clear();
        }

        /// <summary>
        /// Validates the values of the controls before saving
        /// </summary>
        /// <param name="state"> validation state </param>
        private void ValidateControls(ValidationState state)
        {
            // A code of only spaces counts as empty and gets the required-field error.
            if (string.IsNullOrEmpty(this.uiExpressMaskedTextCode.Text.Trim()))
            {
                SetFieldError(uiExpressMaskedTextCode, ReviewStage.Submitted, LIS.Properties.Resources.RequiredFieldMessage,
                    ErrorIconAlignment.MiddleRight);
                state.HasErrors = true;
            }

            // The nested checks fail only when reason, physician and patient are all empty, so one
            // of the three is enough. The error icon is placed on the reason lookup.
            if (this.uiExpressGridCancellationRuleReason.SelectedId is null)
                if (this.uiExpressGridCancellationRulePhysician.SelectedId is null)
                    if (this.uiExpressGridCancellationRulePatient.SelectedId is null)
                    {
                        SetFieldError(uiExpressGridCancellationRuleReason, ReviewStage.Submitted, string.Format(LIS.Properties.Resources.FilterFieldMessage, $"{nameof(CancellationRule)}.{nameof(CancellationRule.CancellationReason)}"),
                            ErrorIconAlignment.MiddleRight);
                        state.HasErrors = true;
                    }

            // An empty or blank reschedule value is a required-field error.
            if (string.IsNullOrEmpty(this.uiExpressTextBoxRescheduleCancellationRule.Value.Trim()))
            {
                SetFieldError(uiExpressTextBoxRescheduleCancellationRule, ReviewStage.Submitted, LIS.Properties.Resources.RequiredFieldMessage,
                    ErrorIconAlignment.MiddleRight);
                state.HasErrors = true;
            }

            // A present value must be above zero. "0" gets the greater-than error, while "2"
            // passes. No check sets HasErrors back to false.
            if (!string.IsNullOrEmpty(this.uiExpressTextBoxRescheduleCancellationRule.Value.Trim()))
                if (int.Parse(this.uiExpressTextBoxRescheduleCancellationRule.Value) <= 0)
                {
                    SetFieldError(uiExpressTextBoxRescheduleCancellationRule, ReviewStage.Submitted, string.Format(LIS.Properties.Resources.ValueGreaterThanNumber, $"{nameof(CancellationRule.RescheduleTimes)}"),
                        ErrorIconAlignment.MiddleRight);
                    state.HasErrors = true;
                }
        }

        /// <summary>
        /// Active event when the user change to this view
        /// </summary>
        /// <param name="sender"> sender object </param>
        /// <param name="e"> event argument </param>
        private void CancellationTestRuleView_Activated(object sender, EventArgs e)
        {
            // Shows the comment adorner and the test button's UI manager again when the form
            // regains focus.
            this.uiExpressButtonCommentsPanelCommentRule.SetAdornerVisible(true);
            this.uiExpressQuantityButtonTest.ShowUIManager(true);
        }

        /// <summary>
        /// Deactivate event when the user change to another view
        /// </summary>
        /// <param name="sender"> sender object</param>
        /// <param name="e"> event argument </param>
        private void CancellationTestRuleView_Deactivate(object sender, EventArgs e)
        {
            // Hides them when another view takes focus.
            this.uiExpressButtonCommentsPanelCommentRule.SetAdornerVisible(false);
            this.uiExpressQuantityButtonTest.ShowUIManager(false);
        }

        /// <summary>
        /// Event for filter physicians using client
        /// </summary>
        /// <param name="sender"> sender object</param>
        /// <param name="e"> event argument </param>
        private void UiExpressCheckEditFilterByCancellationRuleLabCheckedChanged(object sender, EventArgs e)
        {
            // A splash locks the form while the physician lookup is rebuilt.
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(110591), false, false, DevExpress.XtraSplashScreen.ParentFormState.Locked);

            // Checked rebuilds the lookup from the client's physicians; unchecked rebuilds it from
            // all physicians. Both branches call Reload before reinitializing.
            if (this.uiExpressCheckEditFilterByCancellationRuleLab.Checked)
            {
                this.uiExpressGridCancellationRulePhysician.Reload();
                this.InitializeGridPhysician(_clientId);
            }
            else
            {
                this.uiExpressGridCancellationRulePhysician.Reload();
                this.InitializeGridPhysician(null);
            }

            // The splash closes after either branch completes.
            SplashHelper.CloseSplash(true);
        }

        /// <summary>
        /// Gets the number of tests assigned to the cancellation rule
        /// </summary>
        /// <param name="cancellationRuleId"> Cancellation rule id </param>
        private Task<int> AddTestsToGridControl(int cancellationRuleId)
        {
            // Runs on a thread-pool thread with its own service, which is disposed when the count
            // is returned.
            return Task.Run(() =>
            {
                using var service = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<CancellationRuleService>();
                return service.GetTestCount(cancellationRuleId);
            });
        }

        #endregion Private Instance Methods

        #region Private Instance Events

        /// <summary>
        /// Event to load the comments of the selected cancellation rule
        /// </summary>
        /// <param name="sender"> sender object </param>
        /// <param name="e"> event argument </param>
        private void UiExpressButtonCommentsPanelCommentRuleBeforeSave(object sender, EventArgs e)
        {
            // Without a selected rule there is nothing to load.
            if (this.SelectedId is null)
                return;

            using (var service = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<CancellationRuleService>())
            {
                // Reads the stored rule by the selected id and replaces both comment fields with
                // its values.
                var rule = service.GetById(this.SelectedId.Value);
                this.uiExpressButtonCommentsPanelCommentRule.ClearComments();
                this.uiExpressButtonCommentsPanelCommentRule.SetField(nameof(CancellationRule.OrderComments), rule.OrderComments);
                this.uiExpressButtonCommentsPanelCommentRule.SetField(nameof(CancellationRule.RequisitionComments), rule.RequisitionComments);
                this.uiExpressButtonCommentsPanelCommentRule.RefreshBadge();
            }
        }

        /// <summary>
        /// Event to save the comments of the cancellation rule
        /// </summary>
        /// <param name="sender"> sender object </param>
        /// <param name="e"> event argument </param>
        private async void UiExpressButtonCommentsPanelCommentRuleSaveClicked(object sender, EventArgs e)
        {
            // Without a selected rule nothing is saved.
            if (this.SelectedId is null)
                return;

            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(251710), false, true, DevExpress.XtraSplashScreen.ParentFormState.Locked);
            using (var service = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<CancellationRuleService>())
            {
                // The DTO carries only the id and the two comments. The OrderComments field value
                // is sent as InternalComments.
                var dto = new CancellationRuleDTO { Id = this.SelectedId.Value, InternalComments = this.uiExpressButtonCommentsPanelCommentRule.GetFieldValue(nameof(CancellationRule.OrderComments)), RequisitionComments = this.uiExpressButtonCommentsPanelCommentRule.GetFieldValue(nameof(CancellationRule.RequisitionComments)) };

                // The update runs on a background thread. The using block keeps the service alive
                // until the awaited call finishes.
                await Task.Run(() => service.UpdateCancellationReasonComments(dto));
            }

            // Closed after the service has been disposed.
            SplashHelper.CloseSplash(true);
        }

        /// <summary>
        /// Event to save tests assigned to the cancellation rule
        /// </summary>
        /// <param name="sender"> the object </param>
        /// <param name="e"> the event arguments </param>
        private async void UiExpressQuantityButtonTest_ButtonClickedEvent(object sender, EventArgs e)
        {
            // The dialog needs a selected rule; otherwise the click does nothing.
            if (this.SelectedId is null)
                return;

            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, DevExpress.XtraSplashScreen.ParentFormState.Locked);

            // Both the service and the dialog are disposed when the method ends, after any awaited
            // update.
            using var service = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<CancellationRuleService>();
            using var uiLabGridTest = new RelationDialog();

            // The query is preloaded with the test ids currently assigned to the rule.
            var gridQueryControlLab = new ActiveOrderEntryQuery() { Id = this.SelectedId.Value, ListIds = service.GetTestIds(this.SelectedId.Value) };
            // Builds the test browser with editable code, name and active columns, sorted
            // descending.
            var testRelation = uiLabGridTest.ShowBrowserForSource<TestItem, TestDetailsForm>(gridQueryControlLab, ResourceStrings.GetString2(18281), sort => sort
                .SortBy(columns => columns
                    .AddEditableColumn<string>(it => it.Code)
                    .AddEditableColumn<string>(it => it.Name)
                    .AddEditableColumn<string>(it => it.ActiveDisplay, column => column.WithCaption(ResourceStrings.GetString2(13842))), DevExpress.Data.ColumnSortOrder.Descending)
                .ThenSortBy(columns => columns
                    .AddEditableColumn<string>(it => it.Code)
                    .AddEditableColumn<string>(it => it.Name)
                    .AddEditableColumn<string>(it => it.ActiveDisplay, column => column.WithCaption(ResourceStrings.GetString2(13842))), DevExpress.Data.ColumnSortOrder.Descending), false);

            // The splash closes and the button's UI manager is hidden before the modal dialog
            // opens. The manager is shown again at the end whatever the dialog result.
            SplashHelper.CloseSplash(true);
            this.uiExpressQuantityButtonTest.ShowUIManager(false);
            // Only an OK result saves the new test list.
            if (WinFormsHelpers.ShowDialogTracked(uiLabGridTest, this) == DialogResult.OK)
            {
                SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), LIS.Properties.Resources.SavingChanges, false, false, DevExpress.XtraSplashScreen.ParentFormState.Locked);
                // Reads the ids now assigned in the dialog and replaces the rule's tests with
                // them.
                var uiExpressGridTestIds = testRelation.GetIds();

                await Task.Run(() => service.UpdateTests(this.SelectedId.Value, uiExpressGridTestIds));

                // The button shows the new count: four selected ids display as 4.
                this.uiExpressQuantityButtonTest.SelectedAmount = uiExpressGridTestIds.Length;
                SplashHelper.CloseSplash(true);
            }

            this.uiExpressQuantityButtonTest.ShowUIManager(true);
        }

        #endregion Private Instance Events

        #region Windows Form Designer generated code

        /// <summary>
        /// Designer layout. The base panels are suspended with BeginInit and SuspendLayout at the
        /// start and resumed at the end, so layout runs once after all controls are placed.
        /// </summary>
        private void InitializeComponent()
        {
            this.uiExpressLabelCode = new LabeledStatusBox();
            this.uiExpressLabelCancellationReason = new DevExpress.XtraEditors.LabelControl();
            this.uiExpressMaskedTextCode = new LIS.Express.Controls.AdvancedTextEdit.AdvancedTextEdit();
            this.uiExpressCheckEditFilterByCancellationRuleLab = new DevExpress.XtraEditors.CheckEdit();
            this.uiExpressGridCancellationRulePhysician = new SearchLookUpControl();
            this.uiExpressLabelPhysician = new DevExpress.XtraEditors.LabelControl();
            this.uiExpressGridCancellationRuleReason = new SearchLookUpControl();
            this.uiExpressTextBoxRescheduleCancellationRule = new LIS.Express.Controls.AdvancedTextEdit.AdvancedTextEdit();
            this.uiExpressLabelRescheduleTimes = new DevExpress.XtraEditors.LabelControl();
            this.uiExpressGridCancellationRulePatient = new SearchLookUpControl();
            this.uiExpressLabelPatient = new DevExpress.XtraEditors.LabelControl();
            this.uiExpressQuantityButtonTest = new LIS.Express.Controls.Button.ExpressQuantityButton();
            this.uiExpressButtonCommentsPanelCommentRule = new CommentButton();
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
            ((System.ComponentModel.ISupportInitialize)(this.uiExpressMaskedTextCode.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.uiExpressCheckEditFilterByCancellationRuleLab.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.uiExpressTextBoxRescheduleCancellationRule.Properties)).BeginInit();
            this.SuspendLayout();
            //
            // topPanel
            //
            this.topPanel.Controls.Add(this.uiExpressButtonCommentsPanelCommentRule);
            this.topPanel.Controls.Add(this.uiExpressQuantityButtonTest);
            this.topPanel.Controls.Add(this.uiExpressLabelPatient);
            this.topPanel.Controls.Add(this.uiExpressGridCancellationRulePatient);
            this.topPanel.Controls.Add(this.uiExpressLabelRescheduleTimes);
            this.topPanel.Controls.Add(this.uiExpressTextBoxRescheduleCancellationRule);
            this.topPanel.Controls.Add(this.uiExpressGridCancellationRuleReason);
            this.topPanel.Controls.Add(this.uiExpressCheckEditFilterByCancellationRuleLab);
            this.topPanel.Controls.Add(this.uiExpressGridCancellationRulePhysician);
            this.topPanel.Controls.Add(this.uiExpressLabelPhysician);
            this.topPanel.Controls.Add(this.uiExpressMaskedTextCode);
            this.topPanel.Controls.Add(this.uiExpressLabelCancellationReason);
            this.topPanel.Controls.Add(this.uiExpressLabelCode);
            this.topPanel.Size = new System.Drawing.Size(794, 283);
            this.topPanel.Controls.SetChildIndex(this.uiExpressLabelCode, 0);
            this.topPanel.Controls.SetChildIndex(this.uiExpressLabelCancellationReason, 0);
            this.topPanel.Controls.SetChildIndex(this.uiExpressMaskedTextCode, 0);
            this.topPanel.Controls.SetChildIndex(this.rightPanel, 0);
            this.topPanel.Controls.SetChildIndex(this.uiExpressLabelPhysician, 0);
            this.topPanel.Controls.SetChildIndex(this.uiExpressGridCancellationRulePhysician, 0);
            this.topPanel.Controls.SetChildIndex(this.uiExpressCheckEditFilterByCancellationRuleLab, 0);
            this.topPanel.Controls.SetChildIndex(this.uiExpressGridCancellationRuleReason, 0);
            this.topPanel.Controls.SetChildIndex(this.uiExpressTextBoxRescheduleCancellationRule, 0);
            this.topPanel.Controls.SetChildIndex(this.uiExpressLabelRescheduleTimes, 0);
            this.topPanel.Controls.SetChildIndex(this.uiExpressGridCancellationRulePatient, 0);
            this.topPanel.Controls.SetChildIndex(this.uiExpressLabelPatient, 0);
            this.topPanel.Controls.SetChildIndex(this.uiExpressQuantityButtonTest, 0);
            this.topPanel.Controls.SetChildIndex(this.uiExpressButtonCommentsPanelCommentRule, 0);
            //
            // gridPanel
            //
            this.gridPanel.Appearance.BackColor = System.Drawing.Color.FromArgb(204, 204, 204);
            this.gridPanel.Appearance.Options.UseBackColor = true;
            this.gridPanel.Appearance.Options.UseBorderColor = true;
            this.gridPanel.Location = new System.Drawing.Point(0, 287);
            this.gridPanel.Size = new System.Drawing.Size(794, 317);
            //
            // rightPanel
            //
            this.rightPanel.Location = new System.Drawing.Point(715, 0);
            this.rightPanel.Size = new System.Drawing.Size(79, 283);
            //
            // statusPanel
            //
            this.statusPanel.Size = new System.Drawing.Size(79, 130);
            //
            // commandBar
            //
            this.commandBar.Appearance.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.commandBar.Appearance.Options.UseBackColor = true;
            //
            // reportGrid
            //
            this.reportGrid.AutoSizeColumns = true;
            this.reportGrid.Size = new System.Drawing.Size(794, 313);
            this.reportGrid.ShowFooter = true;
            //
            // HeaderPanel
            //
            this.HeaderPanel.Appearance.BackColor = System.Drawing.Color.FromArgb(204, 204, 204);
            this.HeaderPanel.Appearance.Options.UseBackColor = true;
            this.HeaderPanel.Size = new System.Drawing.Size(794, 4);
            //
            // uiExpressLabelCode
            //
            this.uiExpressLabelCode.Appearance.FontSizeDelta = 1;
            this.uiExpressLabelCode.Appearance.Options.UseFont = true;
            this.uiExpressLabelCode.LabelText = ResourceStrings.GetString2(160893);
            this.uiExpressLabelCode.Location = new System.Drawing.Point(25, 16);
            this.uiExpressLabelCode.Name = ResourceStrings.GetString2(158997);
            this.uiExpressLabelCode.BadgeVisible = true;
            this.uiExpressLabelCode.Size = new System.Drawing.Size(52, 22);
            this.uiExpressLabelCode.TabIndex = 25;
            this.uiExpressLabelCode.TabStop = false;
            //
            // uiExpressLabelCancellationReason
            //
            this.uiExpressLabelCancellationReason.Appearance.FontSizeDelta = 1;
            this.uiExpressLabelCancellationReason.Appearance.Options.UseFont = true;
            this.uiExpressLabelCancellationReason.Location = new System.Drawing.Point(25, 44);
            this.uiExpressLabelCancellationReason.Name = ResourceStrings.GetString2(160634);
            this.uiExpressLabelCancellationReason.Size = new System.Drawing.Size(78, 14);
            this.uiExpressLabelCancellationReason.TabIndex = 28;
            this.uiExpressLabelCancellationReason.Text = ResourceStrings.GetString2(309764);
            //
            // uiExpressMaskedTextCode
            //
            this.uiExpressMaskedTextCode.Format = LIS.Express.Controls.AdvancedTextEdit.Enum.TextFormat.Text;
            this.uiExpressMaskedTextCode.Location = new System.Drawing.Point(140, 13);
            this.uiExpressMaskedTextCode.Name = ResourceStrings.GetString2(183360);
            this.uiExpressMaskedTextCode.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.uiExpressMaskedTextCode.SaveLiteral = true;
            this.uiExpressMaskedTextCode.Size = new System.Drawing.Size(374, 20);
            this.uiExpressMaskedTextCode.TabIndex = 0;
            //
            // uiExpressCheckEditFilterByCancellationRuleLab
            //
            this.uiExpressCheckEditFilterByCancellationRuleLab.EditValue = true;
            this.uiExpressCheckEditFilterByCancellationRuleLab.Location = new System.Drawing.Point(140, 101);
            this.uiExpressCheckEditFilterByCancellationRuleLab.Name = ResourceStrings.GetString2(305560);
            this.uiExpressCheckEditFilterByCancellationRuleLab.Properties.Caption = ResourceStrings.GetString2(305607);
            this.uiExpressCheckEditFilterByCancellationRuleLab.Size = new System.Drawing.Size(140, 19);
            this.uiExpressCheckEditFilterByCancellationRuleLab.TabIndex = 3;
            this.uiExpressCheckEditFilterByCancellationRuleLab.CheckedChanged += new System.EventHandler(this.UiExpressCheckEditFilterByCancellationRuleLabCheckedChanged);
            //
            // uiExpressGridCancellationRulePhysician
            //
            this.uiExpressGridCancellationRulePhysician.DesignTimeElementType = null;
            this.uiExpressGridCancellationRulePhysician.SelectedId = null;
            this.uiExpressGridCancellationRulePhysician.IgnoredOnSearch = false;
            this.uiExpressGridCancellationRulePhysician.Location = new System.Drawing.Point(140, 75);
            this.uiExpressGridCancellationRulePhysician.MaximumSize = new System.Drawing.Size(1000, 24);
            this.uiExpressGridCancellationRulePhysician.MinimumSize = new System.Drawing.Size(100, 24);
            this.uiExpressGridCancellationRulePhysician.Name = ResourceStrings.GetString2(305529);
            this.uiExpressGridCancellationRulePhysician.Size = new System.Drawing.Size(374, 24);
            this.uiExpressGridCancellationRulePhysician.TabIndex = 2;
            this.uiExpressGridCancellationRulePhysician.ToolTipText = "";
            //
            // uiExpressLabelPhysician
            //
            this.uiExpressLabelPhysician.Appearance.FontSizeDelta = 1;
            this.uiExpressLabelPhysician.Appearance.Options.UseFont = true;
            this.uiExpressLabelPhysician.Location = new System.Drawing.Point(25, 75);
            this.uiExpressLabelPhysician.Name = ResourceStrings.GetString2(197724);
            this.uiExpressLabelPhysician.Size = new System.Drawing.Size(48, 14);
            this.uiExpressLabelPhysician.TabIndex = 81;
            this.uiExpressLabelPhysician.Text = ResourceStrings.GetString2(309791);
            //
            // uiExpressGridCancellationRuleReason
            //
            this.uiExpressGridCancellationRuleReason.DesignTimeElementType = null;
            this.uiExpressGridCancellationRuleReason.SelectedId = null;
            this.uiExpressGridCancellationRuleReason.IgnoredOnSearch = false;
            this.uiExpressGridCancellationRuleReason.Location = new System.Drawing.Point(140, 42);
            this.uiExpressGridCancellationRuleReason.MaximumSize = new System.Drawing.Size(1000, 24);
            this.uiExpressGridCancellationRuleReason.MinimumSize = new System.Drawing.Size(100, 24);
            this.uiExpressGridCancellationRuleReason.Name = ResourceStrings.GetString2(309810);
            this.uiExpressGridCancellationRuleReason.Size = new System.Drawing.Size(374, 24);
            this.uiExpressGridCancellationRuleReason.TabIndex = 1;
            this.uiExpressGridCancellationRuleReason.ToolTipText = "";
            //
            // uiExpressTextBoxRescheduleCancellationRule
            //
            this.uiExpressTextBoxRescheduleCancellationRule.Format = LIS.Express.Controls.AdvancedTextEdit.Enum.TextFormat.Text;
            this.uiExpressTextBoxRescheduleCancellationRule.Location = new System.Drawing.Point(140, 163);
            this.uiExpressTextBoxRescheduleCancellationRule.Name = ResourceStrings.GetString2(309859);
            this.uiExpressTextBoxRescheduleCancellationRule.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.uiExpressTextBoxRescheduleCancellationRule.Properties.Mask.EditMask = ResourceStrings.GetString2(183412);
            this.uiExpressTextBoxRescheduleCancellationRule.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.uiExpressTextBoxRescheduleCancellationRule.SaveLiteral = true;
            this.uiExpressTextBoxRescheduleCancellationRule.Size = new System.Drawing.Size(374, 20);
            this.uiExpressTextBoxRescheduleCancellationRule.TabIndex = 5;
            //
            // uiExpressLabelRescheduleTimes
            //
            this.uiExpressLabelRescheduleTimes.Appearance.FontSizeDelta = 1;
            this.uiExpressLabelRescheduleTimes.Appearance.Options.UseFont = true;
            this.uiExpressLabelRescheduleTimes.Location = new System.Drawing.Point(25, 165);
            this.uiExpressLabelRescheduleTimes.Name = ResourceStrings.GetString2(160096);
            this.uiExpressLabelRescheduleTimes.Size = new System.Drawing.Size(98, 14);
            this.uiExpressLabelRescheduleTimes.TabIndex = 85;
            this.uiExpressLabelRescheduleTimes.Text = ResourceStrings.GetString2(309894);
            //
            // uiExpressGridCancellationRulePatient
            //
            this.uiExpressGridCancellationRulePatient.DesignTimeElementType = null;
            this.uiExpressGridCancellationRulePatient.SelectedId = null;
            this.uiExpressGridCancellationRulePatient.IgnoredOnSearch = false;
            this.uiExpressGridCancellationRulePatient.Location = new System.Drawing.Point(140, 130);
            this.uiExpressGridCancellationRulePatient.MaximumSize = new System.Drawing.Size(1000, 24);
            this.uiExpressGridCancellationRulePatient.MinimumSize = new System.Drawing.Size(100, 24);
            this.uiExpressGridCancellationRulePatient.Name = ResourceStrings.GetString2(309927);
            this.uiExpressGridCancellationRulePatient.Size = new System.Drawing.Size(374, 24);
            this.uiExpressGridCancellationRulePatient.TabIndex = 4;
            this.uiExpressGridCancellationRulePatient.ToolTipText = "";
            //
            // uiExpressLabelPatient
            //
            this.uiExpressLabelPatient.Appearance.FontSizeDelta = 1;
            this.uiExpressLabelPatient.Appearance.Options.UseFont = true;
            this.uiExpressLabelPatient.Location = new System.Drawing.Point(25, 135);
            this.uiExpressLabelPatient.Name = ResourceStrings.GetString2(159249);
            this.uiExpressLabelPatient.Size = new System.Drawing.Size(39, 14);
            this.uiExpressLabelPatient.TabIndex = 87;
            this.uiExpressLabelPatient.Text = ResourceStrings.GetString2(152077);
            //
            // uiExpressQuantityButtonTest
            //
            this.uiExpressQuantityButtonTest.ButtonText = ResourceStrings.GetString2(18281);
            this.uiExpressQuantityButtonTest.Location = new System.Drawing.Point(550, 9);
            this.uiExpressQuantityButtonTest.Name = ResourceStrings.GetString2(147871);
            this.uiExpressQuantityButtonTest.SelectedAmount = 0;
            this.uiExpressQuantityButtonTest.Size = new System.Drawing.Size(143, 28);
            this.uiExpressQuantityButtonTest.TabIndex = 6;
            this.uiExpressQuantityButtonTest.TotalAmount = 0;
            //
            // uiExpressButtonCommentsPanelCommentRule
            //
            this.uiExpressButtonCommentsPanelCommentRule.Appearance.BackColor = System.Drawing.Color.White;
            this.uiExpressButtonCommentsPanelCommentRule.Appearance.Options.UseBackColor = true;
            this.uiExpressButtonCommentsPanelCommentRule.ButtonText = ResourceStrings.GetString2(17804);
            this.uiExpressButtonCommentsPanelCommentRule.Location = new System.Drawing.Point(550, 43);
            this.uiExpressButtonCommentsPanelCommentRule.Name = ResourceStrings.GetString2(148343);
            this.uiExpressButtonCommentsPanelCommentRule.Size = new System.Drawing.Size(143, 23);
            this.uiExpressButtonCommentsPanelCommentRule.TabIndex = 7;
            //
            // CancellationRuleForm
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
            this.ClientSize = new System.Drawing.Size(794, 604);
            this.MaximumSize = new System.Drawing.Size(828, 3000);
            this.MinimumSize = new System.Drawing.Size(828, 666);
            this.Name = ResourceStrings.GetString2(309954);
            this.Text = ResourceStrings.GetString2(309997);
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
            ((System.ComponentModel.ISupportInitialize)(this.uiExpressMaskedTextCode.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.uiExpressCheckEditFilterByCancellationRuleLab.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.uiExpressTextBoxRescheduleCancellationRule.Properties)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion Windows Form Designer generated code
    }
}
