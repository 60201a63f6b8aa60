/*
 * Counts an order's invoice data rows when the object is constructed. A row marked as rebilling
 * counts toward PendingToRebill whatever its status, and any other Pending row counts toward
 * Pending. Missing or empty invoice data leaves both counts at zero, and the Has properties test
 * each count for being above zero.
 */
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Shared.Enums;
using System;


namespace MIVITIX.Core.BusinessLogic.Archive.Helpers.AuxiliarEntities
{
    [Obsolete("This wont be used anymore.")]
    public class PendingChargesInfo
    {
        public PendingChargesInfo(Order order) => Initialize(order);

        private void Initialize(Order order)
        {
            var invoiceDatas = order.InvoiceDatas;
            if (invoiceDatas is null || invoiceDatas.Count == 0) return;

            foreach (var invoiceData in invoiceDatas)
            {
                if (invoiceData.IsRebilling) PendingToRebill++;
                else if (invoiceData.Status == BillChargeStatus.Pending) Pending++;
            }
        }

        public int Pending { get; set; }

        public int PendingToRebill { get; set; }

        public bool HasPendingToRebill => PendingToRebill > 0;

        public bool HasPending => Pending > 0;
    }
}
