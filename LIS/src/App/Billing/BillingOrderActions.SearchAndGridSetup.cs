/*
 * Sets up the billing order search screen. InitializeSearch fills the lookup grids and status
 * lists and labels the three date filters. ApplyDateConfigurations then tunes those filters one
 * field at a time. InitializeGrid binds a virtual data source of billing order search rows to a
 * filter and wires the print, selection, indicator, search and reset events. The data source asks
 * for filter values through OnFilterFieldValueNeeded, which answers from columnGetters, and
 * BuildDiagnosisDescriptions keeps fetched diagnosis descriptions in columnTitles so they can be
 * reused.
 */
using DevExpress.XtraGrid.Views.Grid;
using LIS.Express.Core.ExpressGridEditEntity.DataSources;
using LIS.Express.Forms.Orders;
using LIS.Properties;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.Billing;
using MIVITIX.Core.BusinessLogic.Services.Billing.Payers;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry.Clients;
using MIVITIX.Core.DataTransferObjects.Billing.Orders;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Environment;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading.Tasks;

namespace App.Billing
{
    /// <summary>
    /// BillingOrderActions class
    /// </summary>
    internal partial class BillingOrderActions : GridEditForm
    {
        #region Initialization

        /// <summary>
        /// The two parameters preselect the order and billing status lists, while the test type
        /// list always starts at All.
        /// </summary>
        private void InitializeSearch(OrderStatus orderStatus = OrderStatus.All, BillingStatus billingStatus = BillingStatus.All)
        {
            LoadClientGrid();
            LoadPhysicianGrid();
            LoadUnitGrid();
            LoadTestGrid();
            LoadPatientGrid();
            LoadBillTypeGrid();
            LoadPayerGrid();
            RegisterColumnGetters();
            LoadOrderStatuses(orderStatus);
            LoadBillingStatuses(billingStatus);
            LoadResultFlags();
            LoadTestTypes(TestType.All);

            // Update Field Captions
            SearchTextFilter.Caption = Resources.OrderDate;
            // These captions match ApplyDateConfigurations: SearchTextFilter holds order date,
            // StatusFilter collection date and DateRangeFilter received date.
            StatusFilter.Caption = Resources.CollectionDate;
            DateRangeFilter.Caption = Resources.ReceivedDate;
        }

        private void ApplyDateConfigurations(DateTimeArgs args)
        { 
            // A null argument leaves all three filters as they are, and each null configuration
            // below skips only its own field.
            if (args == null)
                return;

            // Update Configuration For Field Order Date
            if (args.OrderDateConfiguration != null)
                SearchTextFilter.Configure(args.OrderDateConfiguration);

            // Update Configuration For Field Collection Date
            if (args.CollectionDateConfiguration != null)
                StatusFilter.Configure(args.CollectionDateConfiguration);

            // Update Configuration For Field Received Date
            if (args.ReceivedDateConfiguration != null)
                DateRangeFilter.Configure(args.ReceivedDateConfiguration);
        }

        private void InitializeGrid(Expression<Func<BillingOrderSearchDTO, bool>> filter = null)
        {
            var dataSource = new VirtualGridDataSource<BillingOrderSearchDTO>(billingOrderSearchServices, null);

            // Filter values are pulled on demand, so a column offers values only if columnGetters
            // has an entry for its field name.
            dataSource.FilterFieldRequested += OnFilterFieldValueNeeded;

            // Fill Grid With The Billing Order Search DTO
            // FilterBuilder registers the search criteria and the base filter, then binds the grid
            // to the data source with its columns and toolbar, newest orders first.
            var gridFilter = new GridFilter<BillingOrderSearchDTO>(this, searchButton, resetButton);
            new FilterBuilder { Owner = this, BaseFilter = filter, Builder = dataSource }.BuildFilter(gridFilter);
            // Reset runs after the filter is built, so the search starts from its initial criteria
            // before it is stored in orderSearchSource.
            gridFilter.Reset();
            orderSearchSource = gridFilter;

            gridEditor.OnPrintClick(PrintOrderReports);

            // Row Selected
            gridEditor.RowSelected += (sender, e) => ValidateResults();

            // Grid View
            gridEditor.CustomDrawRowIndicator += OnRowIndicatorCustomDraw;

            // Show Auto Filter On Grid
            gridEditor.ShowAutoFilterRow = true;

            // The search and reset requests are routed to OnOpenFullScreenClick and ClearFilters.
            SearchRequested += OnOpenFullScreenClick;

            ResetRequested += ClearFilters;
        }
        #endregion

        #region Event Handlers

        private void OnRowIndicatorCustomDraw(object sender, RowIndicatorCustomDrawEventArgs e)
        {
            // Only indicator cells of real data rows get an image, because grid views use negative
            // handles for special rows.
            if (!e.Info.IsRowIndicator)
                return;

            if (e.RowHandle < 0)
                return;

            // With a virtual source the row may not be loaded yet, so the image index is applied
            // in the callback once the row's data is available.
            if (sender is GridView view)
                view.EnsureRowLoaded(e.RowHandle, row => ApplyImageIndex(e, row));
        }

        /// <summary>
        /// Data source FilterFieldRequested event handler.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="FilterFieldEventArgs"/> instance containing the event data.</param>
        private void OnFilterFieldValueNeeded(object sender, FilterFieldEventArgs e)
        {
            // Unknown field names leave e.Values unchanged.
            if (columnGetters.ContainsKey(e.FieldName))
                e.Values = columnGetters[e.FieldName]();
        }

        /// <summary>
        /// ClientServices provider's fucntion.
        /// </summary>
        /// <returns></returns>
        private object[] GetClientLookup()
        {
            using var clientServices = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<ClientServices>();
            // Returns client names sorted and with duplicates kept, with no leading null entry,
            // unlike the bill type and payer lookups.
            return clientServices.GetAll().Select(o => o.Name).OrderBy(o => o).ToList().Cast<object>().ToArray();
        }

        /// <summary>
        /// BillType Provider.
        /// </summary>
        /// <returns></returns>
        private object[] GetBillTypeLookup()
        {
            using var billTypeServices = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<BillTypeService>();
            // The null placed first gives the array an empty first item ahead of the sorted names,
            // for example null, "A", "B".
            var prams = new List<object> { null };
            prams.AddRange(billTypeServices.GetAll().Select(o => o.Name).OrderBy(o => o).ToList().Cast<object>());
            return prams.ToArray();
        }

        /// <summary>
        /// PayerService provider.
        /// </summary>
        /// <returns></returns>
        private object[] GetPayerLookup()
        {
            using var payerServices = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<PayerService>();
            var prams = new List<object> { null };
            prams.AddRange(payerServices.GetAll().Select(o => o.Name).OrderBy(o => o).ToList().Cast<object>());
            return prams.ToArray();
        }

        /// <summary>
        /// Get Diagnosis Code With Description.
        /// </summary>
        /// <param name="searchDTO"></param>
        /// <returns></returns>
        private string BuildDiagnosisDescriptions(BillingOrderSearchDTO searchDTO)
        {
            // A null DTO or empty code string yields an empty string without touching the service.
            if (searchDTO == null || string.IsNullOrEmpty(searchDTO.DiagnosisCodes))
                return string.Empty;

            StringBuilder diagnosisCodes = new StringBuilder();
            // Codes are comma separated and trimmed before lookup, so "A1, B2" gives "A1" and
            // "B2".
            List<string> listDiagnosisCodes = searchDTO.DiagnosisCodes.Split(',').ToList();

            List<string> codesWithoutDescription = new List<string>();
            foreach (var code in listDiagnosisCodes)
            {
                // Codes already in columnTitles are written at once as "code: description" lines,
                // and the rest are collected for one service lookup.
                if (!columnTitles.ContainsKey(code.Trim()))
                {
                    codesWithoutDescription.Add(code.Trim());
                    continue;
                }

                diagnosisCodes.AppendLine($"{code.Trim()}: {columnTitles[code.Trim()]}");
            }

            if (codesWithoutDescription.Any())
            {
                // Result blocks the calling thread until the lookup finishes, and GetAll loads
                // every diagnosis before filtering in memory.
                var diagnosisResults = Task.Run<Dictionary<string, string>>(async () =>
                {
                    using var icdDiagnosisCodesServices = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<DiagnosisService>();

                    // Grouping by code keeps the first description when the service returns a code
                    // more than once, and codes it does not return are left out of the output.
                    var diagnosisResult = await Task.Run(() => icdDiagnosisCodesServices.GetAll().Where(o => codesWithoutDescription.Contains(o.Code)).ToList().GroupBy(o => o.Code).ToDictionary(o => o.Key, o => o.First().Description));

                    return diagnosisResult.ToDictionary(o => o.Key, o => o.Value);

                }).Result;

                foreach (var item in diagnosisResults)
                {
                    // Fetched codes are added to the cache only once, so the next call finds them
                    // without a lookup.
                    if (!columnTitles.ContainsKey(item.Key))
                    {
                        columnTitles.Add(item.Key, item.Value);
                    }

                    diagnosisCodes.AppendLine($"{item.Key}: {item.Value}");
                }
            }

            // Cached codes appear before newly fetched ones, so the line order can differ from the
            // input order.
            return diagnosisCodes.ToString();
        }

        private string NormalizeText(string number)
        {
            // Each run of ten digits is split 3-3-4, so "5551234567" becomes "555-123-4567" and
            // "12345678901" becomes "123-456-78901", while null or empty input gives an empty
            // string.
            return !string.IsNullOrEmpty(number) ? Regex.Replace(number, @"(\d{3})(\d{3})(\d{4})", "$1-$2-$3") : string.Empty;
        }
        #endregion
    }
}
