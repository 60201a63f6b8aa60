/*
 * Shows a searchable list of result history rows, filtered by a date range and by two checkable
 * selectors: one lists patients and one lists tests. The constructor builds the layout, binds each
 * selector to its loader, and then binds the history loader. That loader binds OrderDate to the
 * date range editors, and binds PatientId and TestId to the selectors' checked ids. Toolbar state
 * changes and the history editor's validating step both call RefreshGrids, which commits the
 * pending selections. The overloaded constructor preselects ids and a date window, and OnLoad then
 * runs the first search.
 */
using DevExpress.Data;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Grid;
using LIS.Express.ViewModels.Results.History;
using LIS.Utils.DateTimes;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Patients;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Tests;
using MIVITIX.Core.DataTransferObjects.Results;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Linq.Expressions;

namespace App.Billing
{
    internal partial class OrderEntryForm : EntityEditForm
    {
        protected const string
            BarItemChanges = "barItemChanges",
            BarItemEdit = "barItemEdit",
            BarItemRemove = "barItemRemove";

        /// <summary>
        /// Created in the designer part and placed in PanelContainer. Going by the bindings below,
        /// TestGrid lists patients and feeds PatientId, while PatientGrid lists tests and feeds
        /// TestId.
        /// </summary>
        protected PanelControl PanelContainer;
        protected RelationSelector PatientGrid;
        protected DateRangeSelector DateFilter2;
        protected RelationSelector TestGrid;

        public OrderEntryForm()
        {
            InitializeComponent();

            // In the form designer the method stops here, so no resource lookups, event wiring or
            // data binding run there.
            if (LicenseManager.UsageMode == LicenseUsageMode.Designtime)
                return;

            DateFilter2.Caption = ResourceStrings.GetString2(6917);
            // The toolbar's new state is discarded. RefreshGrids receives the toolbar as sender
            // and empty event args, which is the same call the history editor's validating handler
            // makes.
            toolbar.StateChanged += (sender, state) => RefreshGrids(sender, EventArgs.Empty);
            InitGrids();
        }

        public OrderEntryForm(int resultId, IEnumerable<int> testIds, TimeSpan inPast)
            : this()
        {
            // These lines run after the parameterless constructor has bound both selectors.
            // resultId is preselected in TestGrid, the patient selector, and testIds in
            // PatientGrid, the test selector.
            TestGrid.SyncSelection(new[] { resultId });
            PatientGrid.SyncSelection(testIds);

            // Example: with inPast of 7 days, the window runs from midnight seven days ago to
            // 23:59 today. A zero span limits the window to today.
            DateFilter2.StartDate = DateTime.Today - inPast;
            DateFilter2.EndDate = DateTime.Today + TimeSpan.FromHours(23) + TimeSpan.FromMinutes(59);
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            if (LicenseManager.UsageMode == LicenseUsageMode.Designtime)
                return;

            // The search runs here, after base.OnLoad, rather than in the constructor. It
            // therefore picks up any selections and dates the overloaded constructor set.
            toolbar.EnableSearch(true);
            toolbar.ClickSearch();
        }

        private void InitGrids()
        {
            // Both selectors are bound before ConfigureResultHistory, which passes their
            // CheckedIds to its BindEach calls.
            InitHistoryGridTests();
            InitGridPatient();
            ConfigureResultHistory();
        }

        private void InitGridPatient()
        {
            // The selector starts with no preselected ids. Rows are ordered descending by the
            // AddPatientColumns set, and the same set is reused as the secondary ordering.
            var selector = TestGrid.BindLoader<PatientDTO, PatientModel2, PatientForm>(
                Enumerable.Empty<int>(),
                ResourceStrings.GetString2(18050),
                query => query
                    .OrderBy(AddPatientColumns, ColumnSortOrder.Descending)
                    .ThenOrderBy(AddPatientColumns, ColumnSortOrder.Descending));

            selector.InitializeData<PatientDTO, PatientModel2>(binder => binder
                .AddColumn<string>(patient => patient.Code, column => column.WithCaption(ResourceStrings.GetString2(160893)), null, null, null)
                .AddColumn<string>(patient => patient.Name, column => column.WithCaption(ResourceStrings.GetString2(160931)), null, null, null));

            // These values replace the designer's settings and hide the warning and check panel
            // that the designer switched on.
            TestGrid.ToggleCustomization();
            TestGrid.Enabled = true;
            TestGrid.WarningVisible = false;
            TestGrid.CheckPanelVisible = false;
        }

        /// <summary>
        /// Column set shared by both ordering passes in InitGridPatient: code, last name, first
        /// name, date of birth shown as day.month.year, and status.
        /// </summary>
        private static void AddPatientColumns(GridColumnConfigurator<PatientModel2> columns)
        {
            columns
                .AddEditableColumn<string>(patient => patient.Code, column => column.WithCaption(ResourceStrings.GetString2(160893)),
                    null, null, null, null, false, Priority2.None, null, null, null, null, false)
                .AddEditableColumn<string>(patient => patient.LastName, column => column.WithCaption(ResourceStrings.GetString2(151852)),
                    null, null, null, null, false, Priority2.None, null, null, null, null, false)
                .AddEditableColumn<string>(patient => patient.FirstName, column => column.WithCaption(ResourceStrings.GetString2(151808)),
                    null, null, null, null, false, Priority2.None, null, null, null, null, false)
                .AddEditableColumn<DateTime?>(patient => patient.DateOfBirth, column => column.WithCaption(ResourceStrings.GetString2(106938)).WithDisplayFormat("dd.MM.yyyy"),
                    null, null, null, null, false, Priority2.None, null, null, null, null, false)
                .AddEditableColumn<string>(patient => patient.StatusFormatted, column => column.WithCaption(ResourceStrings.GetString2(13842)),
                    null, null, null, null, false, Priority2.None, null, null, null, null, false);
        }

        private void InitHistoryGridTests()
        {
            // The primary ordering ends on StatusFormatted and the secondary ordering on
            // ActiveDisplay. The ActiveDisplay column has filtering and auto filter switched off,
            // and both orderings reuse the status caption.
            PatientGrid.BindLoader<TestWithoutRelationsDTO, TestSummary, TestDetailsForm>(
                    Enumerable.Empty<int>(),
                    ResourceStrings.GetString2(18281),
                    query => query
                        .OrderBy(columns => columns
                            .AddEditableColumn<string>(test => test.Code, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                            .AddEditableColumn<string>(test => test.Name, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                            .AddEditableColumn<string>(test => test.StatusFormatted, column => column.WithCaption(ResourceStrings.GetString2(13842)).FitToBestWidth(),
                                null, null, null, null, false, Priority2.None, null, null, null, null, false),
                            ColumnSortOrder.Descending)
                        .ThenOrderBy(columns => columns
                            .AddEditableColumn<string>(test => test.Code, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                            .AddEditableColumn<string>(test => test.Name, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                            .AddEditableColumn<string>(test => test.ActiveDisplay, column => column.WithCaption(ResourceStrings.GetString2(13842)).WithAllowFilter(false).WithAutoFilter(false).FitToBestWidth(),
                                null, null, null, null, false, Priority2.None, null, null, null, null, false),
                            ColumnSortOrder.Descending))
                .InitializeData<TestWithoutRelationsDTO, TestSummary>(binder => binder
                    .AddColumn<string>(test => test.Code, null, null, null, null)
                    .AddColumn<string>(test => test.Name, null, null, null, null));

            // As with TestGrid, these values replace the designer's settings for warning and check
            // panel visibility.
            PatientGrid.ToggleCustomization();
            PatientGrid.Enabled = true;
            PatientGrid.WarningVisible = false;
            PatientGrid.CheckPanelVisible = false;
        }

        /// <summary>
        /// This runs both on toolbar status changes and as the history editor's validating handler.
        /// The chosen date range is kept when the selections are committed, so the refreshed query
        /// combines the new selections with the requested dates.
        /// </summary>
        protected virtual void RefreshGrids(object sender, EventArgs e)
        {
            TestGrid.CommitSelection();
            PatientGrid.CommitSelection();
        }

        /// <summary>
        /// The predicate goes to PatientGrid, which holds the test rows, so callers can narrow the
        /// test selector by any condition on TestWithoutRelationsDTO.
        /// </summary>
        public void FilterTests(Expression<Func<TestWithoutRelationsDTO, bool>> filter)
        {
            PatientGrid.RemoveFiltered<TestWithoutRelationsDTO, TestSummary>(filter);
        }

        protected virtual void ConfigureResultHistory()
        {
            // AddValidating hooks RefreshGrids in, so the selections are committed when the editor
            // validates. BindRange maps a missing OrderDate, and an empty start or end editor, to
            // DateTimeSqlRange.MinValue. The two BindEach calls tie PatientId to TestGrid and
            // TestId to PatientGrid.
            this.LoadEntities<ResultHistoryDTO, ResultHistoryDetails, ResultHistoryGrid>(editor => editor
                .AddValidating(RefreshGrids, true)
                .BindRange<DateTime, DateTimeSelector>(
                    details => details.OrderDate ?? DateTimeSqlRange.MinValue,
                    DateFilter2.StartEditor,
                    DateFilter2.EndEditor,
                    selector => selector.Value ?? DateTimeSqlRange.MinValue,
                    "",
                    "")
                .BindEach<int, RelationSelector>(details => details.PatientId, TestGrid, selector => selector.CheckedIds)
                .BindEach<int, RelationSelector>(details => details.TestId, PatientGrid, selector => selector.CheckedIds)
                .AddGridLoaded(controller => controller
                    .AddColumn<string>(row => row.OrderCode, column => column.WithCaption(ResourceStrings.GetString2(6824)),
                        null, null, null, false, Priority2.None, null, false)
                    .AddColumn<DateTime?>(row => row.OrderDate, column => column.WithCaption(ResourceStrings.GetString2(6917)),
                        null, null, null, false, Priority2.None, null, false)
                    .AddColumn<string>(row => row.LastName, column => column.WithCaption(ResourceStrings.GetString2(151852)),
                        null, null, null, false, Priority2.None, null, false)
                    .AddColumn<string>(row => row.FirstName, column => column.WithCaption(ResourceStrings.GetString2(151808)),
                        null, null, null, false, Priority2.None, null, false)),
                null, false, true);

            // The footer stays hidden, and the find panel is shown in the grid's toolbar for
            // free-text search over the loaded history rows.
            grid.ShowFooter = false;
            grid.GridView.ShowFindPanel();
            grid.GridView.OptionsFind.FindPanelLocation = GridFindPanelLocation.Toolbar;
        }
    }
}
