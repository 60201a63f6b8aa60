/*
 * Compares invoices only by identity: equal ids give 0, and any two different ids give -1
 * whichever argument is x.
 */
using MIVITIX.Core.Domain.Data.Entities.Archive;
using System.Collections.Generic;

namespace MIVITIX.LIS.Reports.Express.DataExpress.Billing
{
    public class InvoiceComparer : IComparer<InvoiceBase>
    {
        public InvoiceComparer()
        {
        }

        public int Compare(InvoiceBase x, InvoiceBase y)
        {
            if (x.Id != y.Id)
            {
                return -1;
            }

            return 0;
        }
    }
}
