/*
 * Backs a billing-order grid form with diagnosis formatting, filter reset, row selection and
 * report printing. ResolveDiagnosisCodes turns a comma-separated code list into "code -
 * description" lines, reading descriptions from the diagnosisDescriptions cache and querying the
 * diagnosis service only for codes the cache lacks, then adding those to the cache.
 * GenerateOrderReport loads orders by id from the order service and shows them in a saved result
 * report dialog. Dispose releases the form's components and the billing order service.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraSplashScreen;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry;
using MIVITIX.Core.DataTransferObjects.Billing.Orders;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.Core.Shared.Extensions;

namespace App.Billing
{
    internal partial class BillingOrderExporter : GridForm
    {        
        /// <summary>
        /// Returns one line per resolved code, or an empty string when the order or its code list
        /// is null or empty.
        /// </summary>
        private string ResolveDiagnosisCodes(BillingOrderSearchDTO order)
        {
            if (order == null || string.IsNullOrEmpty(order.DiagnosisCodes))
            {
                return string.Empty;
            }

            StringBuilder diagnosisFormat = new StringBuilder();
            var codes = order.DiagnosisCodes.Split(new[] { ',' }).ToList<string>();
            var newCodes = new List<string>();
            // Each code is trimmed before lookup, so "A1, B2" finds the keys "A1" and "B2". Cached
            // codes are written right away in input order. The others wait for the single service
            // query below.
            foreach (string code in codes)
            {
                if (!diagnosisDescriptions.ContainsKey(code.Trim()))
                {
                    newCodes.Add(code.Trim());
                    continue;
                }

                diagnosisFormat.AppendLine(code.Trim() + " - " + diagnosisDescriptions[code.Trim()]);
            }

            if (newCodes.Any())
            {
                // Result blocks the calling thread until the query finishes. Only active diagnoses
                // are returned, so a code with no active match is left out of the text.
                var newCodesDictionary = Task.Run(() =>
                {
                    using (MIVITIX.Core.BusinessLogic.Services.Billing.DiagnosisService service = MIVITIX.LIS.Environment.GlobalConfiguration.Current.Services.Get<MIVITIX.Core.BusinessLogic.Interfaces.IProviderService>().Create<MIVITIX.Core.BusinessLogic.Services.Billing.DiagnosisService>())
                    {
                        // The active diagnoses with these codes, one description per code.
                        return service.GetActives().Where(x => newCodes.Contains(x.Code)).ToList()
                            .GroupBy(x => x.Code).ToDictionary(g => g.Key, g => g.First().Name);
                    }
                }).Result;

                // Fetched codes come after all cached ones. For example, with A1 cached and B2
                // not, "B2, A1" gives the A1 line first. Because the dictionary holds each code
                // once, a repeated uncached code is written once.
                foreach (var item in newCodesDictionary)
                {
                    // Adding each fetched code to the cache lets later orders skip the service for
                    // that code.
                    if (!diagnosisDescriptions.ContainsKey(item.Key))
                    {
                        diagnosisDescriptions.Add(item.Key, item.Value);
                    }
                    diagnosisFormat.AppendLine(item.Key + " - " + item.Value);
                }
            }

            return diagnosisFormat.ToString();
        }

        #region Clear Filter
        /// <summary>
        /// Event handler that returns every filter editor, check box and date range to its empty
        /// state and reloads or commits the selection sources.
        /// </summary>
        private void ClearFilters(object sender, EventArgs e)
        {
            this.orderStatusBox.SetEditValue(null);
            this.billingStatusBox.SetEditValue(null);
            this.billingStatusCombo.SetEditValue(null);
            this.resultFlagsBox.SetEditValue(null);

            this.chargeCheck.Checked = false;
            this.filterToggle1.Checked = false;
            this.billingTypeFirstCheck.Checked = false;
            this.billingTypeSecondCheck.Checked = false;
            this.billingTypeThirdCheck.Checked = false;

            this.orderDateEdit.ResetDates();
            this.collectionDateEdit.ResetDates();
            this.providerLookup.ResetDates();

            this.ClientSource.ReloadSelection();
            this.LocationFilter.CommitSelection();
            this.BillingGrid.CommitSelection();
            this.PhysicianSource.ReloadSelection();
            this.DateFilter.ReloadSelection();
            this.billTypeSource.ReloadSelection();
            this.notesFilter.ReloadSelection();
        }
        #endregion

        #region Helper Functions
        /// <summary>
        /// Takes the grid's selected row handles and keeps only rows that exist and are
        /// BillingOrderSearchDTO. The result is built into a list at once.
        /// </summary>
        private IEnumerable<BillingOrderSearchDTO> GetSelectedOrders()
        {
            var view = (ColumnView)this.reportGrid.MainGridView;
            var orders = view.GetSelectedRows().Select(y => view.GetRow(y)).Where(y => y != null).Select(y => y as BillingOrderSearchDTO).Where(y => y != null).ToList();
            return orders;
        }
        #endregion

        #region Print Results
        private void GenerateOrderReport(Dictionary<string, object> printArgs)
        {
            var selectedIds = this.reportGrid.SelectedIds.ToList();
            // With no rows selected, every row id of the grid is reported instead.
            var labOrderIds = selectedIds.Any() ? selectedIds : this.reportGrid.GetFilteredRows<BillingOrderSearchDTO>().Select(x => x.Id).ToList();
            // The locked splash form stays up while orders are queried and the report is built.
            SplashHelper.ShowSplashForm(this.reportGrid.Options, true, true, "Loading Saved Result Reports", null, false, false, ParentFormState.Locked);
            using (OrderService service = MIVITIX.LIS.Environment.GlobalConfiguration.Current.Services.Get<MIVITIX.Core.BusinessLogic.Interfaces.IProviderService>().Create<OrderService>())
            {
                // Ids are fetched in batches of 1000 per query. For example, 2500 ids make
                // three calls of 1000, 1000 and 500.
                List<Order> orders = labOrderIds.Split(1000).SelectMany(x => service.GetAllEntities().Where(o => x.Contains(o.Id))).ToList();
                // Builds the saved result report over the loaded orders. The using block disposes
                // the report once the dialog closes.
                using (ScannerForm report = ReportFactory.Instance.CreateReport<Order>(orders, ReportTypeEnum.SavedResultReport, ReportFormat.Default, null, null, null))
                {
                    report.BringToFront();
                    // The splash is closed before the modal dialog opens, so it does not cover the
                    // report.
                    SplashHelper.CloseSplash(true);
                    WinFormsHelpers.ShowDialogTracked(report, this.reportGrid.Options);
                }
                SplashHelper.CloseSplash(true);
            }
        }
        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Designer components are released only on an explicit Dispose.
                components?.Dispose();
            }
            billingOrderService?.Dispose();
            // Setting the field to null means a second Dispose call skips the service through the
            // null-conditional.
            billingOrderService = null;
            reportGrid.Dispose();
            base.Dispose(disposing);
        }
    }
}
