/*
 * Wraps a per diem invoice. Its price is the total of every charge across its patient per diems,
 * and Amount equals that price.
 */
using MIVITIX.Core.Domain.Data.Entities.Archive;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Patients;
using System;
using System.Linq;

namespace MIVITIX.Core.BusinessLogic.Archive.Invoice
{
    [Obsolete("This wont be used anymore.")]
    public class InvoicePerDiemBusinessObject : InvoiceBusinessObject
    {
        private InvoicePerDiem _perdiem;

        public InvoicePerDiemBusinessObject(InvoicePerDiem perdiem)
            : base(perdiem)
        {
            _perdiem = perdiem;
        }

        public override decimal Price
        {
            get
            {
                if (_perdiem.PatientPerDiems == null) return 0;
                // A missing per diem or charge collection counts as 0; per diems with charges 10
                // and 15 plus one with none give 25.
                return _perdiem.PatientPerDiems.Sum(t => {
                    if (t.Charges == null) return 0;
                    return t.Charges.Sum(c => c.Price);
                    });
            }
        }
        public override decimal Amount => Price;

        public override int GetInnerDetailsCount()
        {
            // Counts the invoice's orders, not its patient per diems.
            return _perdiem.Orders.Count;
        }
    }
}
