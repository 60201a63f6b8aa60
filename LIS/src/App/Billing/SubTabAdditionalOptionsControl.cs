/*
 * Collects an order requisition's additional options (life stages, medications with a confirm
 * flag, employer, attorney, accident state and date, work and auto checks, a non-lab employee, and
 * either a requisition type or a claim case) and converts them to and from a
 * SubTabAdditionalOptionsVM. Callers set the parent form, bind a view model and set claim mode
 * before awaiting LoadAllAsync, which binds every lookup source and then copies the bound view
 * model into the controls. BuildViewModel reads the controls back into a new view model, and
 * ClearForm resets them. The claim-mode flag decides whether the requisition type or the claim
 * case is read and reset. Toggling a medication's confirm cell raises events carrying that
 * medication's confirmatory test ids.
 */
#region Namespaces

using DevExpress.Data;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using LIS.Express.Controls.AdvancedTextEdit.Enum;
using LIS.Express.Controls.OrderRequisitionAdditionalOptions.ViewModels;
using LIS.Express.ViewModels;
using MIVITIX.Core.DataTransferObjects;
using MIVITIX.Core.DataTransferObjects.Billing;
using MIVITIX.Core.DataTransferObjects.Common.ResponsibleParties.Attorneys;
using MIVITIX.Core.DataTransferObjects.LabManagement.Employers;
using MIVITIX.Core.DataTransferObjects.Locations;
using MIVITIX.LIS.Environment;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;

#endregion Namespaces

namespace App.Billing
{
    /// <summary>
    /// Usercontrol used in order requisition form for the additional options.
    /// </summary>
    internal class SubTabAdditionalOptionsControl : LIS.Express.Controls.ExpressControlBase
    {
        #region Events

        /// <summary>
        /// Raised when a medication's confirm cell becomes true and the medication has at least one
        /// confirmatory test id; passes those ids and the medication's Id.
        /// </summary>
        public event Action<IEnumerable<int>, int> ConfirmatoryTestsSelected;

        /// <summary>
        /// Raised with a medication's confirmatory test ids when its confirm cell becomes false,
        /// and also for each loaded medication record that has any such ids.
        /// </summary>
        public event Action<IEnumerable<int>> ConfirmatoryTestsCleared;

        #endregion Events

        #region Members

        /// <summary>
        /// Set by BindViewModel and read when the lookups are configured and the controls are
        /// filled; ClearForm sets it to null, so a later load preselects nothing.
        /// </summary>
        private SubTabAdditionalOptionsVM _additionalOptions;
        /// <summary>
        /// When true, the requisition type is read and reset and the claim-case widgets are hidden
        /// on load; when false, the claim case text is read and cleared instead.
        /// </summary>
        private bool _isClaimMode = false;
        /// <summary>
        /// Holds the last id passed to SetMedicationsFilter.
        /// </summary>
        private int selectedTransactionId;
        /// <summary>
        /// Passed to SetOwnerForm on the life stage and medication panels during LoadAllAsync, so
        /// it must be set before that call.
        /// </summary>
        private System.Windows.Forms.Form _targetParentForm;

        private System.ComponentModel.IContainer components;
        private RelationSelector _lifeStages;
        private SearchLookUpControl _employers;
        private SearchLookUpControl _attorney;
        private LabeledStatusBox _employersLabel;
        private LabeledStatusBox _attorneyLabel;
        private EmployeeSelectorControl _nonLabEmployee;
        private LookupPanel _medications;
        private LabeledStatusBox _accidentDateLabel;
        private DevExpress.XtraEditors.CheckEdit _isRelatedWork;
        private DevExpress.XtraEditors.CheckEdit _uan;
        private DateTimeSelector _accidentDate;
        private SearchLookUpControl _requisitionTypeId;
        private LabeledStatusBox _requisitionTypeLabel;
        private LIS.Express.Controls.AdvancedTextEdit.AdvancedTextEdit _claimcase;
        private LabeledStatusBox _claimCaseLabel;
        private DevExpress.XtraEditors.SimpleButton _claimCaseInfoButton;
        private SearchLookUpControl _accidentStateId;
        private LabeledStatusBox _accidentStateLabel;

        #endregion Members

        #region Constructor

        /// <summary>
        /// Initializes the <see cref="SubTabAdditionalOptionsControl"/> class.
        /// Set all default values.
        /// </summary>
        public SubTabAdditionalOptionsControl()
        {
            // Must run before ConfigureElements, because the defaults below use the child controls
            // that are created here.
            this.InitializeComponent();
            this.ConfigureElements();
        }

        #endregion Constructor

        #region Methods

        /// <summary>
        /// Configure the elements.
        /// </summary>
        private void ConfigureElements()
        {
            this.ConfigureDefaultValues();
        }

        /// <summary>
        /// Configure the required default values.
        /// </summary>
        private void ConfigureDefaultValues()
        {
            // The next lines override the designer settings, which turn on the life stage warning
            // and check panel and the medication required mark and check panel.
            this._isClaimMode = false;
            // The requisition type label and lookup start hidden; SetRequisitionTypeVisible is the
            // only member that changes this.
            this.SetRequisitionTypeVisible(false);
            this._lifeStages.WarningVisible = false;
            this._lifeStages.CheckPanelVisible = false;
            this._medications.ShowRequiredMark = false;
            this._medications.ShowCheckPanel = false;
        }

        /// <summary>
        /// Configures the life stages.
        /// </summary>
        private void ConfigureElementDetails()
        {
            // Once the life stage selector is ready, it is not bound again; a repeated
            // LoadAllAsync still syncs its selection through LoadControlValues.
            if (this._lifeStages.IsReady)
            {
                return;
            }

            List<int> lifeStageIds;
            // If there is no view model or it has no life stages, the selector is bound with an
            // empty id list, so nothing is preselected.
            if (this._additionalOptions != null && this._additionalOptions.LifeStages != null)
            {
                lifeStageIds = this._additionalOptions.LifeStages.ToList();
            }
            else
            {
                lifeStageIds = new List<int>();
            }

            // Binds the selector with two column setups, both sorted descending on the same
            // columns; only the first puts a default filter on the status column. The selector
            // itself shows only Code and Name.
            this._lifeStages.BindLoader<LifeStageDTO, LifeStageGlassDTO, BillingLifeStageForm>(lifeStageIds, ResourceStrings.GetString2(17985), query => query
                    .OrderBy(config => config
                        .AddEditableColumn(x => x.Code)
                        .AddEditableColumn(x => x.Name)
                        .AddEditableColumn(x => x.StatusFormatted, column => column.WithCaption(ResourceStrings.GetString2(13842)).WithDefaultFilter(ResourceStrings.GetString2(323052))), ColumnSortOrder.Descending)
                    .ThenOrderBy(config => config
                        .AddEditableColumn(x => x.Code)
                        .AddEditableColumn(x => x.Name)
                        .AddEditableColumn(x => x.StatusFormatted, column => column.WithCaption(ResourceStrings.GetString2(13842))), ColumnSortOrder.Descending))
                .InitializeData<LifeStageDTO, LifeStageGlassDTO>(binder => binder
                    .AddColumn(x => x.Code)
                    .AddColumn(x => x.Name));

            this._lifeStages.ToggleCustomization();
            this._lifeStages.SetOwnerForm(this._targetParentForm);
        }

        /// <summary>
        /// Configure Element Details for Medications.
        /// </summary>
        private void ConfigureElementDetailsForMedications()
        {
            ActiveMedicationLoader loader = new ActiveMedicationLoader();
            // The loader's ids come from the bound medications, or from an empty list when there
            // is no view model or no medication list.
            if (this._additionalOptions == null || this._additionalOptions.Medications == null)
            {
                loader.ListIds = new List<int>();
            }
            else
            {
                loader.ListIds = this._additionalOptions.Medications.Select(x => x.Id).ToList();
            }

            this._medications.SetStandalone(true);
            // Medications_RecordsLoaded raises ConfirmatoryTestsCleared for the loaded records
            // that carry confirmatory tests.
            this._medications.RecordsLoaded += this.Medications_RecordsLoaded;

            // The Confirm column is the only displaying column, and its value changes are routed
            // to Medications_CellValueChanged, which raises the confirmatory test events.
            this._medications.SetSource<SubTabAdditionalOptionsMedicationVM, MedicationEditForm>(loader, ResourceStrings.GetString2(17459), query => query
                    .SortBy(config => config
                        .DisableMasterViewMode()
                        .AddEditableColumn(x => x.Patients, column => column.WithVisible(false))
                        .AddEditableColumn(x => x.Code)
                        .AddEditableColumn(x => x.Name)
                        .AddEditableColumn(x => x.ActiveDisplay, column => column.WithCaption(ResourceStrings.GetString2(13842))), ColumnSortOrder.Descending)
                    .ThenSortBy(config => config
                        .DisableMasterViewMode()
                        .AddEditableColumn(x => x.Patients, column => column.WithVisible(false))
                        .AddEditableColumn(x => x.Code)
                        .AddEditableColumn(x => x.Name)
                        .AddEditableColumn(x => x.ActiveDisplay, column => column.WithCaption(ResourceStrings.GetString2(13842))), ColumnSortOrder.Descending))
                .Configure<SubTabAdditionalOptionsMedicationVM>(grid => grid
                    .DisableMasterViewMode()
                    .AddColumn(x => x.Code)
                    .AddColumn(x => x.Name)
                    .AddDisplayingColumn(x => x.Confirm, column => column
                        .WithCaption(ResourceStrings.GetString2(413319))
                        .WithToolTip(ResourceStrings.GetString2(413334))
                        .AddRepositoryItem((CommentFlags)33, editor => { }), null, this.Medications_CellValueChanged, null, null));

            this._medications.RefreshLayout();
            this._medications.SetOwnerForm(this._targetParentForm);
        }

        /// <summary>
        /// Configure Element Details for Employers.
        /// </summary>
        private async Task ConfigureElementDetailsForEmployersAsync()
        {
            // The service query runs through Task.Run, and the await resumes before the lookup is
            // bound, so the binding calls below run in the awaiting context.
            IQueryable<EmployerOrderRequisitionDTO> employers = await Task.Run(() => GlobalConfiguration.Current.Services.Get<MIVITIX.Core.BusinessLogic.Interfaces.IProviderService>().Create<MIVITIX.Core.BusinessLogic.Services.LabManagement.EmployerService>().GetAllEmployersForOrderRequisition());

            // Rows are keyed by the value member, which is the key that LoadControlValues and
            // BuildViewModel use through SelectedId.
            this._employers.SetFormType(typeof(EmployerEditForm))
                .BindList<EmployerOrderRequisitionDTO>(editor => editor
                    .SetSource(employers, null, ResourceStrings.GetString2(82514))
                    .SetDisplayMember(ResourceStrings.GetString2(413377))
                    .SetValueMember(ResourceStrings.GetString2(82514))
                    .AddColumn(x => x.Code)
                    .AddColumn(x => x.LongName)
                    .AddColumn(x => x.ActiveDisplay, column => column.WithCaption(ResourceStrings.GetString2(13842))));

            this._employers.Delete();
            // The lookup is loaded after its source is bound; LoadAllAsync waits for this before
            // it assigns SelectedId.
            await this._employers.LoadAsync();
        }

        /// <summary>
        /// Configure Element Details for States.
        /// </summary>
        private async Task ConfigureElementDetailsForStatesAsync()
        {
            // Loads the state list the same way as the employers; the lookup's second button is
            // removed and no edit form type is set.
            IQueryable<StateDTO> states = await Task.Run(() => GlobalConfiguration.Current.Services.Get<MIVITIX.Core.BusinessLogic.Interfaces.IProviderService>().Create<MIVITIX.Core.BusinessLogic.Services.Locations.StateService>().GetAll());

            this._accidentStateId.RemoveSecondButton()
                .BindList<StateDTO>(editor => editor
                    .SetSource(states, null, ResourceStrings.GetString2(82514))
                    .SetDisplayMember(ResourceStrings.GetString2(160931))
                    .SetValueMember(ResourceStrings.GetString2(82514))
                    .AddColumn(x => x.USPCode)
                    .AddColumn(x => x.Name, column => column.WithCaption(ResourceStrings.GetString2(285700)))
                    .AddColumn(x => x.Country)
                    .AddColumn(x => x.ActiveDisplay, column => column.WithCaption(ResourceStrings.GetString2(13842))));

            this._accidentStateId.Delete();
            await this._accidentStateId.LoadAsync();
        }

        /// <summary>
        /// Configure Element Details for Attorneys.
        /// </summary>
        private async Task ConfigureElementDetailsForAttorneysAsync()
        {
            // Attorneys follow the same pattern: query off the UI thread, bind the columns with an
            // id value member, then load.
            IQueryable<AttorneyOrderRequisitionDTO> attorneys = await Task.Run(() => GlobalConfiguration.Current.Services.Get<MIVITIX.Core.BusinessLogic.Interfaces.IProviderService>().Create<MIVITIX.Core.BusinessLogic.Services.Common.ResponsibleParties.AttorneyService>().GetAllAttorneysForOrderRequisition());

            this._attorney.SetFormType(typeof(IPartyFilter))
                .BindList<AttorneyOrderRequisitionDTO>(editor => editor
                    .SetSource(attorneys, null, ResourceStrings.GetString2(82514))
                    .SetDisplayMember(ResourceStrings.GetString2(325408))
                    .SetValueMember(ResourceStrings.GetString2(82514))
                    .AddColumn(x => x.Code)
                    .AddColumn(x => x.LastName)
                    .AddColumn(x => x.FirstName)
                    .AddColumn(x => x.ActiveDisplay, column => column.WithCaption(ResourceStrings.GetString2(13842))));

            this._attorney.Delete();
            await this._attorney.LoadAsync();
        }

        /// <summary>
        /// Loads the values of the additional options into the controls.
        /// </summary>
        private void LoadControlValues()
        {
            // Without a bound view model, no control is touched, and each keeps its current state.
            if (this._additionalOptions == null)
            {
                return;
            }

            if (this._additionalOptions.LifeStages != null)
            {
                this._lifeStages.SyncSelection(this._additionalOptions.LifeStages);
            }

            if (this._additionalOptions.Medications != null)
            {
                this._medications.SelectedRecords = this._additionalOptions.Medications;
            }

            // An id of 0 means no value, so the lookup keeps its current selection; for example,
            // EmployerId 0 leaves SelectedId at the designer default of null on a fresh control.
            if (this._additionalOptions.EmployerId != 0)
            {
                this._employers.SelectedId = this._additionalOptions.EmployerId;
            }

            if (this._additionalOptions.AccidentStateId != 0)
            {
                this._accidentStateId.SelectedId = this._additionalOptions.AccidentStateId;
            }

            if (this._additionalOptions.AttorneyId != 0)
            {
                this._attorney.SelectedId = this._additionalOptions.AttorneyId;
            }

            // The requisition type is nullable and is copied whenever it has a value, even though
            // BuildViewModel reads it back only in claim mode.
            if (this._additionalOptions.RequisitionTypeId.HasValue)
            {
                this._requisitionTypeId.SelectedId = this._additionalOptions.RequisitionTypeId;
            }

            // The employee selection is always set, even when EmployeeId is zero, so the non-lab
            // name and flag are restored as they are.
            this._nonLabEmployee.SetSelection(new EmployeeRecord()
            {
                EmployeeId = this._additionalOptions.EmployeeId,
                NonLabEmployee = this._additionalOptions.NonLabEmployee,
                NonLabEmployeeName = this._additionalOptions.NonLabEmployeeName
            });

            this._isRelatedWork.Checked = this._additionalOptions.RelatedEmployment;
            this._uan.Checked = this._additionalOptions.RelatedAuto;
            this._accidentDate.Value = this._additionalOptions.AccidentDate;
            // Restores the medication panel's select-all box from the stored flag.
            this._medications.selectAllCheck.Checked = this._additionalOptions.AllMedicationsTestsChecked;
            this._claimcase.Text = this._additionalOptions.ClaimCase;
        }

        /// <summary>
        /// Shows or hides the requisition type.
        /// </summary>
        /// <param name="visible">if set to <c>true</c> the requisition type is visible.</param>
        private void SetRequisitionTypeVisible(bool visible)
        {
            this._requisitionTypeLabel.Visible = visible;
            this._requisitionTypeId.Visible = visible;
            // The requisition type lookup shares its position with the claim case box (665,278),
            // and its label shares the claim case label's spot, so the lookup is brought to the
            // front to cover the claim case.
            this._requisitionTypeId.BringToFront();
        }

        #endregion Methods

        #region Interface: IDisposable

        /// <summary>
        /// Releases all resources used by this <see cref="SubTabAdditionalOptionsControl" />.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Designer components are disposed only on an explicit dispose, not from a finalizer;
            // the base class then releases the rest.
            if (disposing)
            {
                if (this.components != null)
                {
                    this.components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #endregion Interface: IDisposable

        #region Public Methods

        /// <summary>
        /// Sets the parent form.
        /// </summary>
        /// <param name="target">The target.</param>
        public void SetParentForm(Form target)
        {
            // Only stored here; it takes effect when LoadAllAsync passes it to the panels as their
            // owner form.
            this._targetParentForm = target;
        }

        /// <summary>
        /// Sets the additional options value.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <returns></returns>
        public SubTabAdditionalOptionsControl BindViewModel(SubTabAdditionalOptionsVM value)
        {
            // Only the reference is stored, and the values reach the controls when LoadAllAsync
            // calls LoadControlValues; returning this allows a chained call.
            this._additionalOptions = value;
            return this;
        }

        /// <summary>
        /// Sets the medications filter.
        /// </summary>
        /// <param name="wellnessId">The identifier.</param>
        public void SetMedicationsFilter(int wellnessId)
        {
            this.selectedTransactionId = wellnessId;
            // The id is handed to the medication panel as its search target, together with a
            // resource-string key.
            this._medications.SetSearchTarget(this.selectedTransactionId, ResourceStrings.GetString2(18050));
        }

        /// <summary>
        /// Clears the custom controls.
        /// </summary>
        public void ClearForm()
        {
            // Dropping the view model means a later LoadAllAsync seeds nothing until BindViewModel
            // is called again.
            this._additionalOptions = null;
            this._nonLabEmployee.ClearSelection();
            this._lifeStages.CommitSelection();
            this._medications.ReloadSelection();
            this._attorney.CancelEdit();
            this._employers.CancelEdit();
            this._accidentStateId.CancelEdit();
            // The check boxes and the accident date are reset on every call; an empty date is
            // accepted because AllowEmptyDate is set in the designer.
            this._uan.Checked = false;
            this._isRelatedWork.Checked = false;
            this._accidentDate.SetValue(null);

            // The requisition type is reset only in claim mode, and the claim case only outside
            // it, which matches the field that BuildViewModel reads in each mode.
            if (this._isClaimMode)
            {
                this._requisitionTypeId.CancelEdit();
            }

            if (!this._isClaimMode)
            {
                this._claimcase.Clear();
            }
        }

        /// <summary>
        /// Gets the control values.
        /// </summary>
        /// <returns></returns>
        public SubTabAdditionalOptionsVM BuildViewModel()
        {
            // Each call builds a fresh view model, so fields that are not set below keep the view
            // model's own defaults.
            SubTabAdditionalOptionsVM additionalOptions = new SubTabAdditionalOptionsVM();
            // Holds the non-lab employee selector's record; its id, flag and name fill the
            // employee fields.
            EmployeeRecord lifeStage = this._nonLabEmployee.GetSelection();
            additionalOptions.LifeStages = this._lifeStages.CheckedIds;

            // A null SelectedId leaves the target id at its default, which is the inverse of
            // LoadControlValues treating 0 as no value.
            if (this._employers.SelectedId != null)
            {
                additionalOptions.EmployerId = this._employers.SelectedId;
            }

            if (this._attorney.SelectedId != null)
            {
                additionalOptions.AttorneyId = this._attorney.SelectedId;
            }

            // EmployeeId is copied only when it is positive, but the non-lab flag and name are
            // copied either way.
            if (lifeStage.EmployeeId > 0)
            {
                additionalOptions.EmployeeId = lifeStage.EmployeeId;
            }

            additionalOptions.NonLabEmployee = lifeStage.NonLabEmployee;
            additionalOptions.NonLabEmployeeName = lifeStage.NonLabEmployeeName;
            additionalOptions.RelatedEmployment = this._isRelatedWork.Checked;
            additionalOptions.RelatedAuto = this._uan.Checked;
            additionalOptions.AccidentDate = this._accidentDate.Value;

            if (this._accidentStateId.SelectedId != null)
            {
                additionalOptions.AccidentStateId = this._accidentStateId.SelectedId;
            }

            additionalOptions.AllMedicationsTestsChecked = this._medications.selectAllCheck.Checked;

            // Cast is deferred, so the records are converted only when Medications is enumerated;
            // a selected record of another type then throws InvalidCastException.
            IEnumerable<SubTabAdditionalOptionsMedicationVM> medications = this._medications.SelectedRecords.Cast<SubTabAdditionalOptionsMedicationVM>();
            if (medications != null)
            {
                additionalOptions.Medications = medications;
            }

            // In claim mode only the requisition type is read; outside it only the claim case text
            // is read, so each result carries exactly one of the two.
            if (this._isClaimMode)
            {
                if (this._requisitionTypeId.SelectedId != null)
                {
                    additionalOptions.RequisitionTypeId = this._requisitionTypeId.SelectedId;
                }
            }

            if (!this._isClaimMode)
            {
                additionalOptions.ClaimCase = this._claimcase.Text;
            }

            return additionalOptions;
        }

        /// <summary>
        /// Sets the claim mode.
        /// </summary>
        public void SetClaimMode(bool isClaimMode)
        {
            // Must be set before LoadAllAsync to hide the claim-case widgets, and before ClearForm
            // and BuildViewModel, which branch on it.
            this._isClaimMode = isClaimMode;
        }

        /// <summary>
        /// Configure the elements of the current control.
        /// </summary>
        /// <returns></returns>
        public async Task LoadAllAsync()
        {
            // The life stage and medication panels are configured synchronously, then employers,
            // attorneys and states are loaded one after another, each waiting for its query.
            this.ConfigureElementDetails();
            this.ConfigureElementDetailsForMedications();
            await this.ConfigureElementDetailsForEmployersAsync();
            await this.ConfigureElementDetailsForAttorneysAsync();
            await this.ConfigureElementDetailsForStatesAsync();

            // In claim mode the claim case label, box and info button are hidden, which leaves the
            // requisition type as the field at that spot.
            if (this._isClaimMode)
            {
                this._claimCaseLabel.Visible = false;
                this._claimcase.Visible = false;
                this._claimCaseInfoButton.Visible = false;
            }

            // Turns on the medication selection column, using a resource-string caption.
            this._medications.ConfigureSelection(true, ResourceStrings.GetString2(413319));
            // Clears the date first, so it stays empty unless LoadControlValues finds a view model
            // and copies its accident date.
            this._accidentDate.SetValue(null);
            // Runs after all the sources are bound, so the assigned SelectedId values can match
            // the loaded rows.
            this.LoadControlValues();
            // The employee selector is loaded last, after its selection has been set from the view
            // model.
            await this._nonLabEmployee.LoadAsync();
        }

        #endregion Public Methods

        #region EventMethods

        /// <summary>
        /// Handles the loaded records of the medications control.
        /// </summary>
        /// <param name="records">The loaded records.</param>
        private void Medications_RecordsLoaded(IEnumerable<LISDTO> records)
        {
            // Each record is treated as a medication view model; a record with no confirmatory
            // test ids or an empty list raises nothing.
            foreach (LISDTO record in records)
            {
                SubTabAdditionalOptionsMedicationVM medication = record as SubTabAdditionalOptionsMedicationVM;

                if (medication.ConfirmatoryTestsIds != null)
                {
                    if (medication.ConfirmatoryTestsIds.Count() > 0)
                    {
                        ConfirmatoryTestsCleared?.Invoke(medication.ConfirmatoryTestsIds);
                    }
                }
            }
        }

        /// <summary>
        /// Handles the CellValueChanged event of the medications grid.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs" /> instance containing the event data.</param>
        private void Medications_CellValueChanged(object sender, CellValueChangedEventArgs e)
        {
            // The row is read before the change is forwarded to the panel, so the handler acts on
            // the row that was edited.
            SubTabAdditionalOptionsMedicationVM medication = ((GridView)sender).GetRow(e.RowHandle) as SubTabAdditionalOptionsMedicationVM;

            // The panel's own change handling runs first, and the confirmatory test events follow
            // it.
            this._medications.OnCellValueChanged(sender, e);

            // The new value is cast to bool; for example, checking a medication with Id 12 and
            // tests {4,9} raises ConfirmatoryTestsSelected({4,9}, 12), and unchecking it raises
            // ConfirmatoryTestsCleared({4,9}).
            if ((bool)e.Value == true)
            {
                if (medication.ConfirmatoryTestsIds != null)
                {
                    if (medication.ConfirmatoryTestsIds.Count() > 0)
                    {
                        ConfirmatoryTestsSelected?.Invoke(medication.ConfirmatoryTestsIds, medication.Id);
                    }
                }
            }

            if ((bool)e.Value == false)
            {
                if (medication.ConfirmatoryTestsIds != null)
                {
                    if (medication.ConfirmatoryTestsIds.Count() > 0)
                    {
                        ConfirmatoryTestsCleared?.Invoke(medication.ConfirmatoryTestsIds);
                    }
                }
            }
        }

        #endregion EventMethods

        #region Component Designer generated code

        /// <summary>
        /// Designer layout: the requisition type and claim case fields share one position, the
        /// claim case box is upper-case with a regex mask and 25 characters at most, and the life
        /// stage selector is limited to 5000 selections.
        /// </summary>
        private void InitializeComponent()
        {
            this._lifeStages = new RelationSelector();
            this._employers = new SearchLookUpControl();
            this._attorney = new SearchLookUpControl();
            this._employersLabel = new LabeledStatusBox();
            this._attorneyLabel = new LabeledStatusBox();
            this._nonLabEmployee = new EmployeeSelectorControl();
            this._medications = new LookupPanel();
            this._accidentDateLabel = new LabeledStatusBox();
            this._isRelatedWork = new DevExpress.XtraEditors.CheckEdit();
            this._uan = new DevExpress.XtraEditors.CheckEdit();
            this._accidentDate = new DateTimeSelector();
            this._requisitionTypeId = new SearchLookUpControl();
            this._requisitionTypeLabel = new LabeledStatusBox();
            this._claimcase = new LIS.Express.Controls.AdvancedTextEdit.AdvancedTextEdit();
            this._claimCaseLabel = new LabeledStatusBox();
            this._claimCaseInfoButton = new DevExpress.XtraEditors.SimpleButton();
            this._accidentStateId = new SearchLookUpControl();
            this._accidentStateLabel = new LabeledStatusBox();
            ((System.ComponentModel.ISupportInitialize)(this._isRelatedWork.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._uan.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._claimcase.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // _lifeStages
            // 
            this._lifeStages.CheckText = ResourceStrings.GetString2(17985);
            this._lifeStages.IsChecked = false;
            this._lifeStages.IgnoredOnSearch = true;
            this._lifeStages.Location = new System.Drawing.Point(9, 15);
            this._lifeStages.Margin = new System.Windows.Forms.Padding(0);
            this._lifeStages.Name = ResourceStrings.GetString2(372685);
            this._lifeStages.SelectionLimit = 5000;
            this._lifeStages.CheckPanelVisible = true;
            this._lifeStages.ShowLoadingForm = true;
            this._lifeStages.WarningVisible = true;
            this._lifeStages.Size = new System.Drawing.Size(316, 226);
            this._lifeStages.TabIndex = 0;
            this._lifeStages.UseSelectable = false;
            // 
            // _employers
            // 
            this._employers.DesignTimeElementType = null;
            this._employers.SelectedId = null;
            this._employers.IgnoredOnSearch = false;
            this._employers.Location = new System.Drawing.Point(664, 34);
            this._employers.MaximumSize = new System.Drawing.Size(1000, 24);
            this._employers.MinimumSize = new System.Drawing.Size(100, 24);
            this._employers.Name = ResourceStrings.GetString2(372716);
            this._employers.Size = new System.Drawing.Size(316, 24);
            this._employers.TabIndex = 2;
            this._employers.ToolTipText = "";
            // 
            // _attorney
            // 
            this._attorney.DesignTimeElementType = null;
            this._attorney.SelectedId = null;
            this._attorney.IgnoredOnSearch = false;
            this._attorney.Location = new System.Drawing.Point(664, 96);
            this._attorney.MaximumSize = new System.Drawing.Size(1000, 24);
            this._attorney.MinimumSize = new System.Drawing.Size(100, 24);
            this._attorney.Name = ResourceStrings.GetString2(372747);
            this._attorney.Size = new System.Drawing.Size(316, 24);
            this._attorney.TabIndex = 3;
            this._attorney.ToolTipText = "";
            // 
            // _employersLabel
            // 
            this._employersLabel.LabelText = ResourceStrings.GetString2(372778);
            this._employersLabel.Location = new System.Drawing.Point(664, 17);
            this._employersLabel.Name = ResourceStrings.GetString2(372795);
            this._employersLabel.BadgeVisible = false;
            this._employersLabel.ShowLabelToolTips = true;
            this._employersLabel.Size = new System.Drawing.Size(74, 18);
            this._employersLabel.TabIndex = 5;
            this._employersLabel.TabStop = false;
            this._employersLabel.LabelToolTip = "";
            this._employersLabel.LabelUseMnemonic = false;
            // 
            // _attorneyLabel
            // 
            this._attorneyLabel.LabelText = ResourceStrings.GetString2(270032);
            this._attorneyLabel.Location = new System.Drawing.Point(664, 76);
            this._attorneyLabel.Name = ResourceStrings.GetString2(372822);
            this._attorneyLabel.BadgeVisible = false;
            this._attorneyLabel.ShowLabelToolTips = true;
            this._attorneyLabel.Size = new System.Drawing.Size(74, 18);
            this._attorneyLabel.TabIndex = 6;
            this._attorneyLabel.TabStop = false;
            this._attorneyLabel.LabelToolTip = "";
            this._attorneyLabel.LabelUseMnemonic = false;
            // 
            // _nonLabEmployee
            // 
            this._nonLabEmployee.Location = new System.Drawing.Point(9, 259);
            this._nonLabEmployee.Name = ResourceStrings.GetString2(372849);
            this._nonLabEmployee.Size = new System.Drawing.Size(316, 84);
            this._nonLabEmployee.TabIndex = 5;
            // 
            // _medications
            // 
            this._medications.CaptionText = ResourceStrings.GetString2(17459);
            this._medications.SelectAll = false;
            this._medications.IgnoredOnSearch = true;
            this._medications.Location = new System.Drawing.Point(335, 15);
            this._medications.Margin = new System.Windows.Forms.Padding(0);
            this._medications.Name = ResourceStrings.GetString2(372886);
            this._medications.ShowCheckPanel = true;
            this._medications.ShowSelectColumn = true;
            this._medications.ShowRequiredMark = true;
            this._medications.Size = new System.Drawing.Size(316, 226);
            this._medications.TabIndex = 1;
            this._medications.ExcludeInactive = false;
            this._medications.UseSelectable = false;
            // 
            // _accidentDateLabel
            // 
            this._accidentDateLabel.LabelText = ResourceStrings.GetString2(372919);
            this._accidentDateLabel.Location = new System.Drawing.Point(666, 138);
            this._accidentDateLabel.Name = ResourceStrings.GetString2(372964);
            this._accidentDateLabel.BadgeVisible = false;
            this._accidentDateLabel.ShowLabelToolTips = true;
            this._accidentDateLabel.Size = new System.Drawing.Size(138, 18);
            this._accidentDateLabel.TabIndex = 11;
            this._accidentDateLabel.TabStop = false;
            this._accidentDateLabel.LabelToolTip = "";
            this._accidentDateLabel.LabelUseMnemonic = false;
            // 
            // _isRelatedWork
            // 
            this._isRelatedWork.Location = new System.Drawing.Point(834, 159);
            this._isRelatedWork.Name = ResourceStrings.GetString2(372999);
            this._isRelatedWork.Properties.Caption = ResourceStrings.GetString2(373032);
            this._isRelatedWork.Size = new System.Drawing.Size(146, 19);
            this._isRelatedWork.TabIndex = 7;
            // 
            // _uan
            // 
            this._uan.Location = new System.Drawing.Point(834, 184);
            this._uan.Name = ResourceStrings.GetString2(368402);
            this._uan.Properties.Caption = ResourceStrings.GetString2(373075);
            this._uan.Size = new System.Drawing.Size(146, 19);
            this._uan.TabIndex = 8;
            // 
            // _accidentDate
            // 
            this._accidentDate.AllowEmptyDate = true;
            this._accidentDate.LastHourOfDay = false;
            this._accidentDate.Location = new System.Drawing.Point(665, 158);
            this._accidentDate.MaxDate = new System.DateTime(9999, 12, 31, 23, 59, 59, 999);
            this._accidentDate.MinDate = new System.DateTime(0);
            this._accidentDate.Name = ResourceStrings.GetString2(373106);
            this._accidentDate.TimeVisible = false;
            this._accidentDate.Size = new System.Drawing.Size(163, 22);
            this._accidentDate.TabIndex = 6;
            this._accidentDate.Tag = ResourceStrings.GetString2(152820);
            // 
            // _requisitionTypeId
            // 
            this._requisitionTypeId.DesignTimeElementType = null;
            this._requisitionTypeId.SelectedId = null;
            this._requisitionTypeId.IgnoredOnSearch = false;
            this._requisitionTypeId.Location = new System.Drawing.Point(665, 278);
            this._requisitionTypeId.MaximumSize = new System.Drawing.Size(1000, 24);
            this._requisitionTypeId.MinimumSize = new System.Drawing.Size(100, 24);
            this._requisitionTypeId.Name = ResourceStrings.GetString2(373133);
            this._requisitionTypeId.Size = new System.Drawing.Size(316, 24);
            this._requisitionTypeId.TabIndex = 4;
            this._requisitionTypeId.ToolTipText = "";
            // 
            // _requisitionTypeLabel
            // 
            this._requisitionTypeLabel.LabelText = ResourceStrings.GetString2(373178);
            this._requisitionTypeLabel.Location = new System.Drawing.Point(666, 259);
            this._requisitionTypeLabel.Name = ResourceStrings.GetString2(373211);
            this._requisitionTypeLabel.BadgeVisible = false;
            this._requisitionTypeLabel.ShowLabelToolTips = true;
            this._requisitionTypeLabel.Size = new System.Drawing.Size(110, 18);
            this._requisitionTypeLabel.TabIndex = 17;
            this._requisitionTypeLabel.TabStop = false;
            this._requisitionTypeLabel.LabelToolTip = "";
            this._requisitionTypeLabel.LabelUseMnemonic = false;
            // 
            // _claimcase
            // 
            this._claimcase.Format = TextFormat.Text;
            this._claimcase.Location = new System.Drawing.Point(665, 278);
            this._claimcase.Name = ResourceStrings.GetString2(373248);
            this._claimcase.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this._claimcase.Properties.Mask.EditMask = ResourceStrings.GetString2(373273);
            this._claimcase.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
            this._claimcase.Properties.MaxLength = 25;
            this._claimcase.SaveLiteral = true;
            this._claimcase.Size = new System.Drawing.Size(314, 20);
            this._claimcase.TabIndex = 18;
            // 
            // _claimCaseLabel
            // 
            this._claimCaseLabel.LabelText = ResourceStrings.GetString2(373292);
            this._claimCaseLabel.Location = new System.Drawing.Point(666, 259);
            this._claimCaseLabel.Name = ResourceStrings.GetString2(373315);
            this._claimCaseLabel.BadgeVisible = false;
            this._claimCaseLabel.ShowLabelToolTips = true;
            this._claimCaseLabel.Size = new System.Drawing.Size(93, 18);
            this._claimCaseLabel.TabIndex = 19;
            this._claimCaseLabel.TabStop = false;
            this._claimCaseLabel.LabelToolTip = "";
            this._claimCaseLabel.LabelUseMnemonic = false;
            // 
            // _claimCaseInfoButton
            // 
            this._claimCaseInfoButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this._claimCaseInfoButton.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.Default;
            this._claimCaseInfoButton.ImageOptions.Image = LIS.Properties.Resources.info_icon_16;
            this._claimCaseInfoButton.ImageOptions.Location = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this._claimCaseInfoButton.Location = new System.Drawing.Point(765, 257);
            this._claimCaseInfoButton.Name = ResourceStrings.GetString2(373340);
            this._claimCaseInfoButton.Size = new System.Drawing.Size(20, 20);
            this._claimCaseInfoButton.TabIndex = 93;
            this._claimCaseInfoButton.ToolTip = ResourceStrings.GetString2(373379);
            // 
            // _accidentStateId
            // 
            this._accidentStateId.DesignTimeElementType = null;
            this._accidentStateId.SelectedId = null;
            this._accidentStateId.IgnoredOnSearch = false;
            this._accidentStateId.Location = new System.Drawing.Point(665, 218);
            this._accidentStateId.MaximumSize = new System.Drawing.Size(1000, 24);
            this._accidentStateId.MinimumSize = new System.Drawing.Size(100, 24);
            this._accidentStateId.Name = ResourceStrings.GetString2(285677);
            this._accidentStateId.Size = new System.Drawing.Size(313, 24);
            this._accidentStateId.TabIndex = 94;
            this._accidentStateId.ToolTipText = "";
            // 
            // _accidentStateLabel
            // 
            this._accidentStateLabel.LabelText = ResourceStrings.GetString2(373585);
            this._accidentStateLabel.Location = new System.Drawing.Point(665, 198);
            this._accidentStateLabel.Name = ResourceStrings.GetString2(158997);
            this._accidentStateLabel.BadgeVisible = false;
            this._accidentStateLabel.ShowLabelToolTips = true;
            this._accidentStateLabel.Size = new System.Drawing.Size(110, 18);
            this._accidentStateLabel.TabIndex = 95;
            this._accidentStateLabel.TabStop = false;
            this._accidentStateLabel.LabelToolTip = "";
            this._accidentStateLabel.LabelUseMnemonic = false;
            // 
            // SubTabAdditionalOptionsControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._accidentStateLabel);
            this.Controls.Add(this._accidentStateId);
            this.Controls.Add(this._claimCaseInfoButton);
            this.Controls.Add(this._claimCaseLabel);
            this.Controls.Add(this._claimcase);
            this.Controls.Add(this._requisitionTypeId);
            this.Controls.Add(this._requisitionTypeLabel);
            this.Controls.Add(this._employers);
            this.Controls.Add(this._attorney);
            this.Controls.Add(this._isRelatedWork);
            this.Controls.Add(this._accidentDate);
            this.Controls.Add(this._uan);
            this.Controls.Add(this._accidentDateLabel);
            this.Controls.Add(this._medications);
            this.Controls.Add(this._nonLabEmployee);
            this.Controls.Add(this._attorneyLabel);
            this.Controls.Add(this._employersLabel);
            this.Controls.Add(this._lifeStages);
            this.Name = ResourceStrings.GetString2(373614);
            this.Size = new System.Drawing.Size(990, 383);
            ((System.ComponentModel.ISupportInitialize)(this._isRelatedWork.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._uan.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._claimcase.Properties)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion Component Designer generated code
    }
}
