/*
 * Sets up the requisition grid on the billing form: one method takes a column builder for extended
 * requisition records and adds thirteen text columns. Each column is bound by lambda to one record
 * property and paired with a delegate from DelegateCache.Default.
 */
using MIVITIX.Core.DataTransferObjects.OrderEntry.Requisitions;

namespace App.Billing
{
    internal partial class OrderBillingForm : ScannerForm
    {
        /// <summary>
        /// The caller supplies the builder and this method only appends columns to it. Calling it
        /// twice on the same builder repeats all thirteen calls.
        /// </summary>
        private void AddRequisitionColumns(GridColumnBuilder5<RequisitionViewExtendedDTO> columns)
        {
            // All calls pass the same nulls, false flags and Priority2.None. Apart from the
            // property and the delegate, the only difference is that the PatientLastName column
            // passes GetPatientBillingInfo as the ninth argument, where every other column passes
            // null.
            columns
                .AddTextColumn(r => r.Code, DelegateCache.Default.ApplyNoteText, null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn(r => r.BillTo, DelegateCache.Default.ApplyBillingTypeText, null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn(r => r.BillType, DelegateCache.Default.ClearText, null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn(r => r.Payer, DelegateCache.Default.ApplyReferenceText, null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn(r => r.PatientLastName, DelegateCache.Default.ApplyStatusLabel, null, null, null, null, false, Priority2.None, GetPatientBillingInfo, false)
                .AddTextColumn(r => r.PatientFirstName, DelegateCache.Default.ApplyProviderText, null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn(r => r.Client, DelegateCache.Default.ApplyDepartmentText, null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn(r => r.Room, DelegateCache.Default.ApplyLocationText, null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn(r => r.TestNames, DelegateCache.Default.ApplyOrderText, null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn(r => r.RequisitionPhysicians, DelegateCache.Default.ApplySpecimenText, null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn(r => r.CollectionDate, DelegateCache.Default.ApplyCollectionDate, null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn(r => r.Status, DelegateCache.Default.ApplyRequisitionStatus, null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn(r => r.PatientCode, DelegateCache.Default.ApplyFilteredText, null, null, null, null, false, Priority2.None, null, false);
        }
    }
}
