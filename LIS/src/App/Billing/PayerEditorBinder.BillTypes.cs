using System;
using System.Linq;
using MIVITIX.Core.DataTransferObjects.Billing;
using MIVITIX.Core.Domain.Data.Entities.Billing;

namespace App.Billing
{
    internal partial class PayerEditorBinder
    {
        /// <summary>
        /// Feeds the bill type lookup: every stored bill type, shown through the given projection.
        /// </summary>
        private sealed class BillTypeGridQuery
        {
            public Func<IQueryable<BillingBillType>, IQueryable<BillTypeDTO>> billTypeProjection;

            internal void BuildBillTypeGrid(LookUpGridBinder<BillingBillType, BillTypeDTO> binder)
            {
                binder.LoadData(billTypeProjection);
            }
        }
    }
}
