/*
 * A filter form for the action log. The constructor builds the designer controls, creates the
 * employee service, defines the grid columns, starts the employee list loading, binds the patient
 * lookup and fills the three enum combo boxes. Search turns every filled-in filter into one
 * combined predicate and hands it to the grid controller. Reset clears the filter controls but
 * does not search again, so the grid keeps its last filter until Search is clicked. The Search and
 * Reset buttons reach these methods through click handlers wired in the designer.
 */
using System;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using System.Windows.Forms;

using DevExpress.Data;
using DevExpress.XtraSplashScreen;

using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.LabManagement;
using MIVITIX.Core.BusinessLogic.Utils;
using MIVITIX.Core.Shared.Enums;

using MIVITIX.Core.DataTransferObjects.OrderEntry.Patients;
using MIVITIX.Core.DataTransferObjects.LabManagement.Employees;
using MIVITIX.LIS.Core.Extensions;
using MIVITIX.LIS.Environment;

using MIVITIX.Core.DataTransferObjects.Audit;

using LIS.Express.ViewModels;

namespace App.Billing
{
    [Area(typeof(ReportMenuItem))]
    internal partial class ActionLogForm : ScannerForm
    {
        /// <summary>
        /// Created by ProcessSelection in InitializeGrid. Search pushes its filters to the grid
        /// through this controller.
        /// </summary>
        private EntityGridController<ActionLogDTO, ActionLogGridDTO> gridController;
        /// <summary>
        /// Created in InitializeProvider and read by InitializeForm. The constructor must call
        /// InitializeProvider before InitializeForm, or the employee query would run against a null
        /// field.
        /// </summary>
        private EmployeeService employeeService;

        #region Initialization
        /// <summary>
        /// The order matters: the designer controls must exist before any of the setup methods
        /// below touch them.
        /// </summary>
        public ActionLogForm()
        {
            InitializeComponent();
            InitializeProvider();
            InitializeGrid();
            InitializeForm();
            InitializePatients();
            SetupCboLogType();
            SetupCboLocationType();
            SetupCboActionType();
        }

        private void InitializeProvider()
        {
            var providerService = GlobalConfiguration.Current.Services.Get<IProviderService>();
            this.employeeService = providerService.Create<EmployeeService>();
        }

        /// <summary>
        /// Each LogType value becomes an EnumItem holding the raw enum value and the text from
        /// EnumHelper.ValueToString. Search casts EnumItem.Value back to LogType, so the item type
        /// and the enum must stay in step.
        /// </summary>
        private void SetupCboLogType()
        {
            var values = (from LogType value in Enum.GetValues(typeof(LogType))
                          select new EnumItem(EnumHelper.ValueToString(value, true), value)).ToList();
            cboType.Properties.CharacterCasing = CharacterCasing.Upper;
            cboType.Properties.Items.AddRange(values);
        }

        /// <summary>
        /// Same pattern as SetupCboLogType, for LocationType; Search casts the stored value back to
        /// LocationType.
        /// </summary>
        private void SetupCboLocationType()
        {
            var values = (from LocationType value in Enum.GetValues(typeof(LocationType))
                          select new EnumItem(EnumHelper.ValueToString(value, true), value)).ToList();
            cboLocation.Properties.CharacterCasing = CharacterCasing.Upper;
            cboLocation.Properties.Items.AddRange(values);
        }

        /// <summary>
        /// Same pattern again, for ActionType; Search compares the selected value with the row's
        /// Type column.
        /// </summary>
        private void SetupCboActionType()
        {
            var values = (from ActionType value in Enum.GetValues(typeof(ActionType))
                          select new EnumItem(EnumHelper.ValueToString(value, true), value)).ToList();
            cboAction.Properties.CharacterCasing = CharacterCasing.Upper;
            cboAction.Properties.Items.AddRange(values);
        }

        /// <summary>
        /// Defines six grid columns. Date shows in the "g" format (short date plus short time) and
        /// is sorted descending, so the newest entries come first.
        /// </summary>
        private void InitializeGrid()
        {
            this.gridController = this.actionLogGrid.ProcessSelection<ActionLogDTO, ActionLogGridDTO>(grid => grid
                .AddColumn(p => p.Date, c => c.WithWidth(150).WithDisplayFormat("g").WithSortOrder(ColumnSortOrder.Descending), null, null, null, false, Priority2.None, null, false)
                .AddColumn(p => p.LogType, c => c.WithCaption(ResourceStrings.GetString2(173136)), null, null, null, false, Priority2.None, null, false)
                .AddColumn(p => p.LocationType, c => c.WithCaption("Location"), null, null, null, false, Priority2.None, null, false)
                .AddColumn(p => p.User, c => c.WithCaption(ResourceStrings.GetString2(160123)), null, null, null, false, Priority2.None, null, false)
                .AddColumn(p => p.Type, c => c.WithCaption(ResourceStrings.GetString2(173193)), null, null, null, false, Priority2.None, null, false)
                .AddColumn(p => p.Entity, c => c.WithCaption(ResourceStrings.GetString2(358861)), null, null, null, false, Priority2.None, null, false));
            // Auto refresh is off, so the grid changes only when Search sets a new filter on the
            // controller.
            this.actionLogGrid.IsAutoRefresh = false;
        }

        /// <summary>
        /// Async void: the constructor resumes at the first await, so this method finishes after
        /// the constructor returns. GetAll runs on a worker thread via Task.Run, and the binding
        /// runs when the continuation resumes.
        /// </summary>
        private async void InitializeForm()
        {
            var employees = await Task.Run(() => this.employeeService.GetAll());
            this.cboEmployee.SetFormType(typeof(EmployeeDetailsForm)).BindList<EmployeeDto>(editor => editor
                .SetSource(employees, null, ResourceStrings.GetString2(82514))
                .SetDisplayMember(ResourceStrings.GetString2(205119))
                .SetValueMember(ResourceStrings.GetString2(82514))
                .AddColumn(e => e.Code, null, null, null, null)
                .AddColumn(e => e.LastName, c => c.WithCaption("Last Name"), null, null, null)
                .AddColumn(e => e.FirstName, c => c.WithCaption("First Name"), null, null, null)
                .AddColumn(e => e.Username, null, null, null, null)
                .AddColumn(e => e.ActiveDisplay, c => c.WithCaption("Status"), null, null, null));
            // Delete runs after binding and before LoadAsync fills the lookup.
            this.cboEmployee.Delete();
            await this.cboEmployee.LoadAsync();
        }

        /// <summary>
        /// Binds the patient lookup with no preselected ids. The OrderBy and ThenOrderBy calls list
        /// the same five columns, both descending.
        /// </summary>
        private void InitializePatients()
        {
            this.patientLookup.BindLoader<PatientDTO, PatientModel2, PatientForm>(Enumerable.Empty<int>(), ResourceStrings.GetString2(18050), query => query
                    .OrderBy(columns => columns
                        .AddEditableColumn(p => p.Code, c => c.WithCaption("Lab#"), null, null, null, null, false, Priority2.None, null, null, null, null, false)
                        .AddEditableColumn(p => p.LastName, c => c.WithCaption("Last Name"), null, null, null, null, false, Priority2.None, null, null, null, null, false)
                        .AddEditableColumn(p => p.FirstName, c => c.WithCaption("First Name"), null, null, null, null, false, Priority2.None, null, null, null, null, false)
                        .AddEditableColumn(p => p.DateOfBirth, c => c.WithCaption(ResourceStrings.GetString2(106938)).WithDisplayFormat(ResourceStrings.GetString2(13978)), null, null, null, null, false, Priority2.None, null, null, null, null, false)
                        .AddEditableColumn(p => p.StatusFormatted, c => c.WithCaption("Status"), null, null, null, null, false, Priority2.None, null, null, null, null, false),
                        ColumnSortOrder.Descending)
                    .ThenOrderBy(columns => columns
                        .AddEditableColumn(p => p.Code, c => c.WithCaption("Lab#"), null, null, null, null, false, Priority2.None, null, null, null, null, false)
                        .AddEditableColumn(p => p.LastName, c => c.WithCaption("Last Name"), null, null, null, null, false, Priority2.None, null, null, null, null, false)
                        .AddEditableColumn(p => p.FirstName, c => c.WithCaption("First Name"), null, null, null, null, false, Priority2.None, null, null, null, null, false)
                        .AddEditableColumn(p => p.DateOfBirth, c => c.WithCaption(ResourceStrings.GetString2(106938)).WithDisplayFormat(ResourceStrings.GetString2(13978)), null, null, null, null, false, Priority2.None, null, null, null, null, false)
                        .AddEditableColumn(p => p.StatusFormatted, c => c.WithCaption("Status"), null, null, null, null, false, Priority2.None, null, null, null, null, false),
                        ColumnSortOrder.Descending))
                .InitializeData<PatientDTO, PatientModel2>(grid => grid
                    .AddColumn(p => p.Code, c => c.WithCaption("Lab#"), null, null, null)
                    .AddColumn(p => p.Name, c => c.WithCaption(ResourceStrings.GetString2(160931)), null, null, null));
            // These lines override the designer, which set CheckPanelVisible and WarningVisible to
            // true; the values here are the ones in effect once the form is built.
            this.patientLookup.ToggleCustomization();
            this.patientLookup.CheckPanelVisible = false;
            this.patientLookup.WarningVisible = false;
        }
        #endregion

        #region Button Actions
        private void Search()
        {
            // The splash locks the parent form while the filter is applied. CloseSplash in the
            // finally block below closes it even when applying the filter throws.
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(158729), false, false, ParentFormState.Locked);

            // The seed predicate is always true. Each filled-in filter below is ANDed onto it, so
            // with no filters set every row matches. Example: with a log type chosen and a start
            // date set, the result is true AND LogType == chosen AND Date >= StartDate.
            Expression<Func<ActionLogDTO, bool>> predicate = row => true;

            // An empty combo (SelectedIndex -1) has a null SelectedItem, so its condition is
            // skipped. The lambda captures this local, so the chosen value is fixed when Search
            // runs.
            var selectedLogType = this.cboType.SelectedItem as EnumItem;
            if (selectedLogType != null)
            {
                predicate = ExpressionCombiner.And(predicate, row => row.LogType == (LogType)selectedLogType.Value);
            }

            var selectedLocationType = this.cboLocation.SelectedItem as EnumItem;
            if (selectedLocationType != null)
            {
                predicate = ExpressionCombiner.And(predicate, row => row.LocationType == (LocationType)selectedLocationType.Value);
            }

            var selectedActionType = this.cboAction.SelectedItem as EnumItem;
            if (selectedActionType != null)
            {
                predicate = ExpressionCombiner.And(predicate, row => row.Type == (ActionType)selectedActionType.Value);
            }

            if (this.cboEmployee.SelectedId.HasValue)
            {
                // Unlike the enum filters, this lambda and those below read control properties
                // (SelectedId, Text, CheckedIds, StartDate, EndDate) each time the expression is
                // evaluated, not when Search builds it.
                predicate = ExpressionCombiner.And(predicate, row => row.EmployeeId == this.cboEmployee.SelectedId);
            }

            if (!string.IsNullOrEmpty(this.txtUser.Text))
            {
                // The designer sets upper-case character casing on txtUser, and the comparison is
                // exact equality. A stored user name matches only if it equals the upper-cased
                // text.
                predicate = ExpressionCombiner.And(predicate, row => row.LisOnlineUserName == this.txtUser.Text);
            }

            if (this.patientLookup.CheckedIds.Any())
            {
                // Applied only when at least one patient is checked. Otherwise no patient
                // condition is added and all patients pass.
                predicate = ExpressionCombiner.And(predicate, row => this.patientLookup.CheckedIds.Contains(row.PatientId));
            }

            if (this.period.StartDate.HasValue)
            {
                // Both date bounds are inclusive, and either one can be set without the other.
                predicate = ExpressionCombiner.And(predicate, row => row.Date >= this.period.StartDate);
            }

            if (this.period.EndDate.HasValue)
            {
                predicate = ExpressionCombiner.And(predicate, row => row.Date <= this.period.EndDate);
            }

            try
            {
                // The whole combined predicate goes in as a single filter, and the selection is
                // cleared afterwards.
                this.gridController.SetFilter(new[] { predicate });
                this.gridController.ClearSelection3();
            }
            finally
            {
                SplashHelper.CloseSplash(true);
            }
        }
        #endregion

        /// <summary>
        /// Setting SelectedIndex to -1 empties each combo, so Search skips those filters. The
        /// employee, patient and period controls are reset through their own methods.
        /// </summary>
        private void Reset()
        {
            this.cboType.SelectedIndex = -1;
            this.cboLocation.SelectedIndex = -1;
            this.cboAction.SelectedIndex = -1;
            this.cboEmployee.CancelEdit();
            this.patientLookup.CommitSelection();
            this.period.ResetDates();
            this.txtUser.Clear();
        }

        private void Search_Click(object sender, EventArgs e)
        {
            Search();
        }

        private void Reset_Click(object sender, EventArgs e)
        {
            this.Reset();
        }
    }
}
