/*
 * Test line with code, type, bill status, level, price and optional parent and ordering physician
 * ids. Invoice preview equality compares tests only by the Id inherited from LISDTO.
 */
using MIVITIX.Core.DataTransferObjects;
using MIVITIX.Core.DataTransferObjects.Billing.Enums;
using MIVITIX.Core.Shared.Enums;
using System;

namespace LIS.Express.Controls.ExpressOrderRequisitionInvoicePreview.ViewModels
{
    public class TestViewModel : LISDTO
    {
        public TestViewModel() {}

        public string Code { get; set; }
        public TestType TestType { get; set; }
        public Nullable<int> ParentId { get; set; }
        public ChargeBillStatus BillStatus { get; set; }
        public int Level { get; set; }
        public decimal Price { get; set; }
        public Nullable<int> OrderingPhysicianId { get; set; }
    }
}
