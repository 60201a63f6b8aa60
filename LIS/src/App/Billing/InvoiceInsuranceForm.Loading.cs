/*
 * Loads invoice insurance rows for a set of ids and adds billing, physician, hold-billing,
 * canceled-test and charge details to them. GetInsurancesAsync starts five queries at once and
 * then joins their results onto each distinct row. printPharmacyBills does nothing while IsLoading
 * is set; otherwise it shows a locked splash screen, matches charges to the grid's invoices and
 * passes them to LoadCharges.
 */
using DevExpress.XtraSplashScreen;
using LIS.Express.Forms.Billing.Transactions.Insurances.Utils;
using MIVITIX.Core.DataTransferObjects.Billing.BillingInformations;
using MIVITIX.Core.DataTransferObjects.Billing.Orders;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Orders;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Physicians;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace App.Billing
{
    internal partial class InvoiceInsuranceForm : ScannerForm
    {
        #region --- Asynchronous Methods ---

        private async Task<IList<InvoiceInsuranceDTO>> GetInsurancesAsync(IList<int> ids)
        {
            // All five tasks start before any await, so the queries run at the same time instead
            // of one after another.
            Task<IList<InvoiceInsuranceDTO>> Rows = QueryInsurancesAsync(ids);
            Task<IList<BasicBillingInfoDTO>> PatientsBilling = QueryBillingInfoAsync(ids);
            Task<IList<OrderingPhysicianDTO>> OrderingPhysicians = QueryPhysiciansAsync(ids);
            Task<IList<CaseOrderDTO>> Cases = LoadCaseOrdersAsync(ids);
            var cancelTests = QueryCanceledTestsAsync(ids);

            IList<InvoiceInsuranceDTO> _rows = await Rows;
            // Duplicate rows are removed with the custom comparer before enrichment, so each
            // distinct row is filled in once.
            _rows = _rows.Distinct(new InvoiceInsuranceDTOEqualityComparer()).ToList();
            IList<BasicBillingInfoDTO> _PatientsBilling = await PatientsBilling;
            IList<OrderingPhysicianDTO> _OrderingPhysicians = await OrderingPhysicians;
            IList<CaseOrderDTO> _CaseOrders = await Cases;
            IList<OrderCanceledTestDTO> _CanceTests = await cancelTests;
            foreach (InvoiceInsuranceDTO _context in _rows)
            {

                // This draws on all loaded case orders regardless of the row, so every row gets
                // the same list; for example, held cases 5 and 9 give "5\r\n9", and none gives an
                // empty string.
                _context.CasesWithHoldBilling = _CaseOrders.Any(x => x.HoldBilling == true)
                     ? String.Join("\r\n", _CaseOrders.Where(x => x.HoldBilling == true).Select(x => x.Id.ToString()))
                     : String.Empty;

                // Billing stays null when no billing record has the row's patient id.
                _context.Billing = _PatientsBilling.FirstOrDefault(x => x.Id == _context.PatientID);
                List<OrderingPhysicianDTO> orderingPhysicians = new List<OrderingPhysicianDTO>{};
                // Every physician whose id matches is kept, so the list may be empty or hold
                // several entries.
                orderingPhysicians.AddRange(_OrderingPhysicians.Where(x => x.Id == _context.OrderingPhysicianId));
                _context.OrderingPhysicians = orderingPhysicians;
                _context.CanceledTests = _CanceTests.Where(x => x.OrderId == _context.OrderId).ToList();
            }
            return _rows;
        }

        private async void printPharmacyBills()
        {
            if (IsLoading)
            {
                return;
            }
            SplashHelper.ShowSplashForm(this, true, true, "Loading data", null, false, false, ParentFormState.Locked);
            List<int> _rows = invoiceInsurances.GetRowIds().ToList();
            // Charges for all grid rows load in one call and are then split per invoice by BillId.
            IList<ChargeInsuranceDTO> _charges = await LoadChargesAsync(_rows, false);
            List<InvoiceInsuranceDTO> invoices = invoiceInsurances.GetRows().ToList();
            foreach (InvoiceInsuranceDTO _context in invoices)
            {
                var _list = _charges.Where(x => x.BillId == _context.Id).ToList();
                _context.Charges = _list;
            }
            LoadCharges(invoices);
            SplashHelper.CloseSplash(true);
        }
        #endregion


    }
}
