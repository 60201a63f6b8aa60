/*
 * Sets up the text columns of a grid builder for BillingOrderSearchDTO rows, pairing each chosen
 * DTO property with a member of the shared Selectors.Instance. The one method chains its calls
 * fluently, so they run in the order written.
 */
using MIVITIX.Core.DataTransferObjects.Billing.Orders;

namespace App.Billing
{
    internal partial class BillingOrdersForm : ScannerForm
    {
        /// <summary>
        /// The caller owns the builder and passes it in; this method only adds columns to it and
        /// returns nothing, so any further setup or building of the grid happens after this call.
        /// </summary>
        private void ApplySearchFilters(GridColumnBuilder5<BillingOrderSearchDTO> builder)
        {
            // Each call passes the same defaults: null for the four arguments after the selector,
            // then false and Priority2.None, and false last. Only the ninth argument varies
            // between columns.
            builder.AddTextColumn(x => x.Id, Selectors.Instance.ApplyLimit, null, null, null, null, false, Priority2.None, null, false)
                   .AddTextColumn(x => x.OrderCode, Selectors.Instance.ApplyNote, null, null, null, null, false, Priority2.None, null, false)
                   .AddTextColumn(x => x.OrderBillTo, Selectors.Instance.ApplyBillingType, null, null, null, null, false, Priority2.None, null, false)
                   .AddTextColumn(x => x.BillType, Selectors.Instance.ApplyOrderNumber, null, null, null, null, false, Priority2.None, null, false)
                   .AddTextColumn(x => x.Payer, Selectors.Instance.ApplyPayerName, null, null, null, null, false, Priority2.None, null, false)
                   .AddTextColumn(x => x.PatientLastName, Selectors.Instance.ApplyInvoiceNumber, null, null, null, null, false, Priority2.None, GetPayerName, false)
                   .AddTextColumn(x => x.PatientFirstName, Selectors.Instance.ApplyReferenceNumber, null, null, null, null, false, Priority2.None, GetPayerName, false)
                   .AddTextColumn(x => x.Client, Selectors.Instance.ApplyAccountNumber, null, null, null, null, false, Priority2.None, null, false)
                   .AddTextColumn(x => x.Unit, Selectors.Instance.ApplyDescription, null, null, null, null, false, Priority2.None, null, false)
                   .AddTextColumn(x => x.TestNames, Selectors.Instance.ApplyPatientName, null, null, null, null, false, Priority2.None, null, false)
                   .AddTextColumn(x => x.OrderingPhysicians, Selectors.Instance.ApplyProviderName, null, null, null, null, false, Priority2.None, null, false)
                   .AddTextColumn(x => x.OrderCollectionDate, Selectors.Instance.ApplyOrderDate, null, null, null, null, false, Priority2.None, null, false)
                   .AddTextColumn(x => x.OrderStatus, Selectors.Instance.ApplyOrderStatus, null, null, null, null, false, Priority2.None, null, false)
                   .AddTextColumn(x => x.OrderBillingStatus, Selectors.Instance.ApplyBillingStatus, null, null, null, null, false, Priority2.None, null, false)
                   .AddTextColumn(x => x.PatientCode, Selectors.Instance.ApplyCodeFilter, null, null, null, null, false, Priority2.None, null, false)
                   .AddTextColumn(x => x.InsuranceId, Selectors.Instance.ApplyMrnFilter, null, null, null, null, false, Priority2.None, null, false)
                   .AddTextColumn(x => x.InsuranceId2, Selectors.Instance.ApplyPhoneFilter, null, null, null, null, false, Priority2.None, null, false)
                   .AddTextColumn(x => x.InsuranceId3, Selectors.Instance.ApplySearchText, null, null, null, null, false, Priority2.None, null, false)
                   ;
        }
    }
}
