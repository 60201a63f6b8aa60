/*
 * Collects the inputs for a cumulative results report and builds it. The constructor sets up three
 * lookups. The patient selector's selection changes reload and narrow the test lookup through
 * CummulativeReportHelper.GetTestIds. A second lookup is fed with clients, and the radio group
 * enables it only for its "Selected" choice. Print calls ValidateInputs, which returns true while
 * a required selection is missing; otherwise GenerateReport reads the report settings, queries
 * rows for the chosen patients, tests and dates, merges its parameters with any set through
 * SetExtraParameters, and shows the report.
 */
using DevExpress.Data;
using DevExpress.XtraSplashScreen;
using MIVITIX.Core.BusinessLogic.Archive.ViewModels.Reports;
using MIVITIX.Core.DataTransferObjects;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Patients;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Environment;
using MIVITIX.LIS.Reports.Express.DataExpress;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace App.Billing
{
    internal partial class CumulativeReportForm : ScannerForm
    {
        /// <summary>
        /// Key fragments that GenerateReport prefixes with "@" to name the data provider parameters
        /// for the pending-result setting and the previous-result column count.
        /// </summary>
        private const string CDataProviderKeyPendingResult = "pendingResult";
        private const string CDataProviderKeyQuantityColumns = "quantityColumns";

        /// <summary>
        /// Extra data provider parameters from SetExtraParameters; while it is null, GenerateReport
        /// adds nothing beyond its own entries.
        /// </summary>
        private Dictionary<string, object> reportParams;

        #region Public Properties

        /// <summary>
        /// Passed unchanged, together with ReportFormat, to ReportFactory.CreateReport; this form
        /// never sets either itself.
        /// </summary>
        public ReportTypeEnum CurrentReportType { get; set; }

        public ReportFormat ReportFormat { get; set; }

        #endregion

        #region Constructor

        public CumulativeReportForm()
        {
            InitializeComponent();

            InitializePatientFilter();

            InitializeTestFilter();

            InitializeOrderFilter();

            // The Initialize methods leave both lookups enabled, so disabling them afterwards
            // keeps tests locked until a patient selection yields tests, and keeps the second
            // lookup locked until "Selected" is chosen.
            testLookup.Enabled = false;
            secondaryTestLookup.Enabled = false;

            DateRangeFilter.Caption = "Result date";
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Keeps the caller's dictionary by reference and reads it only when GenerateReport runs,
        /// so the caller's later changes still apply, and a second call replaces the first.
        /// </summary>
        public void SetExtraParameters(Dictionary<string, object> parameters)
        {
            reportParams = parameters;
        }

        #endregion

        #region Protected Methods

        /// <summary>
        /// Returns false when nothing is missing and true otherwise, after flagging each missing
        /// field; OnButtonPrintClick stops on true. Inputs are complete when at least one patient
        /// is checked and at least one test is selected, and, only for radio index 2 ("Selected"),
        /// when at least one item is selected in the second lookup.
        /// </summary>
        protected virtual bool ValidateInputs()
        {
            if (patientLookup.CheckedIds.Any())
            {
                if (testLookup.SelectedIdsView.Any())
                {
                    if (rgvIncluirResultadosExcluyentes.SelectedIndex != 2 || secondaryTestLookup.SelectedIdsView.Any())
                    {
                        ClearFieldError(secondaryTestLookup);
                        ClearFieldError(testLookup);
                        ClearFieldError(patientLookup);

                        // Every required selection is present, so earlier error marks are cleared
                        // and no error is reported.
                        return false;
                    }
                }
            }

            // Reached only when something is missing. Each field is marked or cleared on its own,
            // so with no patients and no tests both fields show errors at once.
            if (!patientLookup.CheckedIds.Any())
            {
                SetFieldError(patientLookup, ReviewStage.Submitted, LIS.Properties.Resources.RequiredFieldMessage, ErrorIconAlignment.MiddleRight);
            }
            else
            {
                ClearFieldError(patientLookup);
            }

            if (!testLookup.SelectedIdsView.Any())
            {
                SetFieldError(testLookup, ReviewStage.Submitted, LIS.Properties.Resources.RequiredFieldMessage, ErrorIconAlignment.MiddleRight);
            }
            else
            {
                ClearFieldError(testLookup);
            }

            // The second lookup is required only for index 2; with "All" or "None" its error is
            // cleared even when it is empty.
            if (rgvIncluirResultadosExcluyentes.SelectedIndex == 2 && !secondaryTestLookup.SelectedIdsView.Any())
            {
                SetFieldError(secondaryTestLookup, ReviewStage.Submitted, LIS.Properties.Resources.RequiredFieldMessage, ErrorIconAlignment.MiddleRight);
            }
            else
            {
                ClearFieldError(secondaryTestLookup);
            }

            return true;
        }

        /// <summary>
        /// Method for generate the cummulative report.
        /// </summary>
        protected void GenerateReport()
        {
            //Show the SplashScreen.
            SplashHelper.ShowSplashForm(this, true, true, "Please wait", "Generating report...", false, false, ParentFormState.Locked);

            // Both settings are read once here, so the query and the data provider parameters see
            // the same values.
            var settings = SettingsStore.GetReportSetting();

            var cumulativeIncludePending = settings.CumulativeIncludePending;

            var cumulativeQuantityPreviousResult = settings.CumulativeQuantityPreviousResult;

            // The query finishes before the parameters are built, and the splash stays up
            // meanwhile.
            var cummulativeData = GetQueryCummulativeData(cumulativeIncludePending);

            var resultDateFrom = DateRangeFilter.StartDate;
            var resultDateTo = DateRangeFilter.EndDate;

            var dataProviderParameters = new Dictionary<string, object>();

            // A date is added only when it is set, so an open end of the range leaves its
            // parameter absent rather than null.
            if (resultDateFrom != null)
            {
                dataProviderParameters.Add("@ResultDateFrom", resultDateFrom);
            }

            if (resultDateTo != null)
            {
                dataProviderParameters.Add("@ResultDateTo", resultDateTo);
            }

            // Yields the keys "@pendingResult" and "@quantityColumns".
            dataProviderParameters.Add($"@{CDataProviderKeyPendingResult}", cumulativeIncludePending);
            dataProviderParameters.Add($"@{CDataProviderKeyQuantityColumns}", cumulativeQuantityPreviousResult);

            // Extra entries are added after the built-in ones; Dictionary.Add throws
            // ArgumentException if one repeats a key already present, such as "@ResultDateFrom".
            if (reportParams != null)
            {
                foreach (var dataProviderItem in reportParams)
                {
                    dataProviderParameters.Add(dataProviderItem.Key, dataProviderItem.Value);
                }
            }

            using (var dataSource = ReportFactory.Instance.CreateReport<CummulativeDataViewModel>(cummulativeData, CurrentReportType, ReportFormat, null, null, dataProviderParameters))
            {
                //Close the wait form.
                SplashHelper.CloseSplash(true);

                // The splash is closed before the dialog is shown, and the using block disposes
                // the report only after ShowDialogTracked returns.
                WinFormsHelpers.ShowDialogTracked(dataSource, this);
            }
        }

        /// <summary>
        /// Create cummulative search data source.
        /// </summary>
        /// <param name="pendingResult">Handle the include pending result of cummulative settings parameter.</param>
        /// <returns>A collection of cummulative data.</returns>
        private IEnumerable<CummulativeDataViewModel> GetQueryCummulativeData(bool pendingResult)
        {
            // Every control value is read here on the UI thread, before Task.Run, because the
            // background query must not touch controls.
            var dateFrom = DateRangeFilter.StartDate;
            var dateTo = DateRangeFilter.EndDate;
            var testIds = testLookup.SelectedIdsView.ToList();
            var patientIds = patientLookup.CheckedIds.ToList();
            // Index 2 is "Selected" in the radio group; for "All" (0) or "None" (1), no secondary
            // ids are passed.
            IEnumerable<int> secondaryTestIds = rgvIncluirResultadosExcluyentes.SelectedIndex != 2
                ? Enumerable.Empty<int>()
                : secondaryTestLookup.SelectedIdsView.ToList();
            // True only for "All". "None" and "Selected" both pass false and differ only in
            // secondaryTestIds: empty versus the selected ids.
            var includeType = rgvIncluirResultadosExcluyentes.SelectedIndex == 0;

            // Runs on a pool thread with a newly created SQL provider, while .Result blocks the
            // caller until it finishes; a failure surfaces as an AggregateException.
            var cummulativeData = Task.Run(() => CummulativeReportHelper.GetQuery(
                dateFrom,
                dateTo,
                patientIds,
                GlobalConfiguration.Current.Services.Get<ISqlProviderService>().Create(),
                secondaryTestIds,
                testIds,
                includeType,
                pendingResult)).Result;
            return cummulativeData;
        }

        #endregion

        #region Private Methods

        private void OnButtonPrintClick(object sender, EventArgs e)
        {
            //Check if exist pending error.
            if (ValidateInputs())
            {
                return;
            }

            GenerateReport();
        }

        private void OnRadioGroupIncluirResultClick(object sender, EventArgs e)
        {
            // The second lookup is usable only for "Selected", and its required-field error is
            // dropped because ValidateInputs demands it only for that choice.
            secondaryTestLookup.Enabled = (rgvIncluirResultadosExcluyentes.SelectedIndex == 2);
            ClearFieldError(secondaryTestLookup);
        }

        /// <summary>
        /// Reloads the test lookup with the tests found for the selected patients.
        /// </summary>
        /// <param name="sender">Object instance.</param>
        /// <param name="e">CollectionChangedEventArgs instance.</param>
        [System.Diagnostics.CodeAnalysis.SuppressMessage(
            "Major Code Smell",
            "S3168:\"async\" methods should not return \"void\"",
            Justification = "This is the correct signature for this async method.")]
        private async void OnPatientSelectionChanged(object sender, CollectionChangedEventArgs e)
        {
            // The test selection is reloaded before the new patient ids are read, so it is reset
            // even when no patients remain.
            testLookup.ReloadSelection();

            var patientIds = patientLookup.CheckedIds.ToArray();

            // With no patients checked, the test lookup is disabled and keeps its previous filter.
            if (!patientIds.Any())
            {
                testLookup.Enabled = false;
                return;
            }

            // ConfigureAwait(true) resumes on the UI thread, so the lookup can be updated after
            // the await.
            var testIds = (await Task.Run(() =>
            {
                return CummulativeReportHelper.GetTestIds(patientIds,
                    GlobalConfiguration.Current.Services.Get<ISqlProviderService>().Create());
            }).ConfigureAwait(true)).ToList();

            var countTestIds = testIds.Any();
            // Tests stay locked when the patients have none. Otherwise the lookup shows only the
            // returned ids; for example, ids {4, 9} hide every other test.
            testLookup.Enabled = countTestIds;

            if (!countTestIds)
            {
                return;
            }

            testLookup.FilterItems<TestItem, TestDetailsForm>(item => testIds.Contains(item.Id));
        }

        /// <summary>
        /// Binds the test lookup to an ActiveOrderEntryQuery with an empty id list and Code and
        /// Name columns; its sort setup takes columns from AddTestColumns.
        /// </summary>
        private void InitializeTestFilter()
        {
            var query = new ActiveOrderEntryQuery { ListIds = new List<int>() };

            testLookup.SetSource<TestItem, TestDetailsForm>(query, Labels.Test, sort => sort
                    .SortBy(AddTestColumns, ColumnSortOrder.Descending)
                    .ThenSortBy(AddTestColumns, ColumnSortOrder.Descending))
                .Configure<TestItem>(grid => grid
                    .AddColumn(item => item.Code)
                    .AddColumn(item => item.Name));

            testLookup.RefreshLayout();
            testLookup.Enabled = true;
            testLookup.ShowRequiredMark = false;
            testLookup.ShowCheckPanel = false;
        }

        /// <summary>
        /// Binds the patient selector to PatientDTO rows shown as PatientModel2, with no preset
        /// ids. It hides the warning and check panel and subscribes OnPatientSelectionChanged, so
        /// each change narrows the test lookup.
        /// </summary>
        private void InitializePatientFilter()
        {
            patientLookup.BindLoader<PatientDTO, PatientModel2, PatientForm>(Enumerable.Empty<int>(), "Patients", sort => sort
                    .OrderBy(AddPatientColumns, ColumnSortOrder.Descending)
                    .ThenOrderBy(AddPatientColumns, ColumnSortOrder.Descending))
                .InitializeData<PatientDTO, PatientModel2>(grid => grid
                    .AddColumn(item => item.Code, column => column.WithCaption(nameof(PatientModel2.Code)))
                    .AddColumn(item => item.Name, column => column.WithCaption(nameof(PatientModel2.Name))));

            patientLookup.ToggleCustomization();
            patientLookup.Enabled = true;
            patientLookup.WarningVisible = false;
            patientLookup.CheckPanelVisible = false;

            patientLookup.SelectionChanged += OnPatientSelectionChanged;
        }

        /// <summary>
        /// Binds secondaryTestLookup to ClientSummary rows through a ClientRelation with an empty
        /// id list, using the same layout steps as the test lookup.
        /// </summary>
        private void InitializeOrderFilter()
        {
            var relation = new ClientRelation { ListIds = new List<int>() };

            secondaryTestLookup.SetSource<ClientSummary, ClientEditForm>(relation, "Clients", sort => sort
                    .SortBy(AddClientColumns, ColumnSortOrder.Descending)
                    .ThenSortBy(AddClientColumns, ColumnSortOrder.Descending))
                .Configure<ClientSummary>(grid => grid
                    .AddColumn(item => item.Code)
                    .AddColumn(item => item.Name));

            secondaryTestLookup.RefreshLayout();
            secondaryTestLookup.Enabled = true;
            secondaryTestLookup.ShowRequiredMark = false;
            secondaryTestLookup.ShowCheckPanel = false;
        }

        /// <summary>
        /// Column set used in the test lookup's sort setup; the status column is captioned with the
        /// name StatusFormatted.
        /// </summary>
        private static void AddTestColumns(GridColumnConfigurator<TestItem> columns)
        {
            columns
                .AddEditableColumn(item => item.Code)
                .AddEditableColumn(item => item.Name)
                .AddEditableColumn(item => item.ActiveDisplay, column => column.WithCaption(nameof(LISDTO.StatusFormatted)));
        }

        /// <summary>
        /// Patient columns, with date of birth shown in the short date format "d".
        /// </summary>
        private static void AddPatientColumns(GridColumnConfigurator<PatientModel2> columns)
        {
            columns
                .AddEditableColumn(item => item.Code, column => column.WithCaption(nameof(PatientModel2.Code)))
                .AddEditableColumn(item => item.LastName, column => column.WithCaption(nameof(PatientModel2.LastName)))
                .AddEditableColumn(item => item.FirstName, column => column.WithCaption(nameof(PatientModel2.FirstName)))
                .AddEditableColumn(item => item.DateOfBirth, column => column.WithCaption(nameof(PatientModel2.DateOfBirth)).WithDisplayFormat("d"))
                .AddEditableColumn(item => item.StatusFormatted, column => column.WithCaption(nameof(LISDTO.StatusFormatted)));
        }

        /// <summary>
        /// Client columns; only the status column is fitted to its content width.
        /// </summary>
        private static void AddClientColumns(GridColumnConfigurator<ClientSummary> columns)
        {
            columns
                .AddEditableColumn(item => item.Code)
                .AddEditableColumn(item => item.Name)
                .AddEditableColumn(item => item.ActiveDisplay, column => column.WithCaption(nameof(LISDTO.StatusFormatted)).FitToBestWidth());
        }

        #endregion
    }
}
