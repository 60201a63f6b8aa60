/*
 * Records a procedure against one order test, with an optional employee, action date and comment,
 * plus invoice and billing-level state through the bill-marking interface.
 */
using System;

using MIVITIX.Core.Domain.Data.Entities.LabManagement.Employees;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
using MIVITIX.Core.Domain.Data.Interfaces;
using MIVITIX.Core.Shared.Enums;

namespace MIVITIX.Core.Domain.Data.Entities.Results.Microbiology.Procedures
{
    public class M2MProcedureM2MOrderTest : LISEntity, IBillMarked
    {
        /// <summary>
        /// BillingLevel is set to NonBillable here rather than left to the enum default;
        /// IncludedInInvoice starts false.
        /// </summary>
        public M2MProcedureM2MOrderTest()
        {
            BillingLevel = BillChargeStatus.NonBillable;
        }

        public int ProcedureId { get; set; }
        public virtual Procedure Procedure { get; set; }

        public int M2MOrderTestId { get; set; }
        public virtual M2MOrderTest M2MOrderTest { get; set; }

        public int? EmployeeId { get; set; }
        public virtual Employee Employee { get; set; }

        public string Comment { get; set; }

        public DateTime? ActionDate { get; set; }

        public bool IncludedInInvoice { get; set; }
        public BillChargeStatus BillingLevel { get; set; }
    }
}
