/*
 * Creates an invoice line from a billed entity. A new InvoiceData is taken from the repository and
 * inserted, then filled with the shared pricing fields and the order id. The billable's type then
 * selects which type-specific reference is copied, so a line carries the id for its own kind of
 * billable item.
 */
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Domain.Data.Entities.Archive;
using MIVITIX.Core.Shared.Enums;

namespace MIVITIX.Core.BusinessLogic.Archive.Helpers
{
    [System.Obsolete("This wont be used anymore.", false)]
    public static class InvoiceDataHelper
    {
        public static InvoiceData CreateInvoiceData(this IRepository<InvoiceData> repository, BilledEntity billedEntity, int orderId)
        {
            var invoiceData = repository.New();

            // Insert runs before any field is set; the assignments below change the same instance
            // that was inserted and that is returned.
            repository.Insert(invoiceData);

            invoiceData.CptCodeId = billedEntity.CptCodeId;
            invoiceData.IsNativePrice = billedEntity.IsNativePrice;
            invoiceData.OrderId = orderId;
            invoiceData.PlaceOfService = billedEntity.PlaceOfService;
            invoiceData.Price = billedEntity.Price;
            invoiceData.SinglePrice = billedEntity.SinglePrice;
            invoiceData.UnitCount = billedEntity.UnitCount;

            // Each case also checks the runtime type. If that type does not match BillableType, or
            // BillableType has no case here, none of the type-specific ids are set. A null
            // BillableEntity throws here.
            switch (billedEntity.BillableEntity.BillableType)
            {
                case BillableType.Additional:
                    if (billedEntity.BillableEntity is BillableM2MOrderAdditionaFee billableM2MOrderAdditionaFee)
                    {
                        invoiceData.AditionalFeeId = billableM2MOrderAdditionaFee.AditionalFeeId;
                    }
                    break;
                case BillableType.Test:
                    if (billedEntity.BillableEntity is BillableM2MOrderTest billableM2MOrderTest)
                    {
                        invoiceData.TestId = billableM2MOrderTest.TestId;
                    }
                    break;
                case BillableType.TravelFee:
                    if (billedEntity.BillableEntity is BillableM2MOrderTravelFee billableM2MOrderTravelFee)
                    {
                        invoiceData.TravelFeeId = billableM2MOrderTravelFee.TravelFeeId;
                    }
                    break;
                // The procedure, organism and sensitivity cases all write OtherTestId, each from
                // its own test id.
                case BillableType.Procedure:
                    if (billedEntity.BillableEntity is BillableM2MOrderProcedure billableM2MOrderProcedure)
                    {
                        invoiceData.ProcedureId = billableM2MOrderProcedure.ProcedureId;
                        invoiceData.OtherTestId = billableM2MOrderProcedure.ProcedureTestId;
                    }
                    break;
                // The organism and sensitivity cases also copy Number.
                case BillableType.Organism:
                    if (billedEntity.BillableEntity is BillableM2MOrderOrganism billableM2MOrderOrganism)
                    {
                        invoiceData.OrganismId = billableM2MOrderOrganism.OrganismId;
                        invoiceData.OtherTestId = billableM2MOrderOrganism.OrganismTestId;
                        invoiceData.Number = billableM2MOrderOrganism.Number;
                    }
                    break;
                case BillableType.Sensitivity:
                    if (billedEntity.BillableEntity is BillableM2MOrderSensitivity billableM2MOrderSensitivity)
                    {
                        invoiceData.SensitivityOrganismId = billableM2MOrderSensitivity.SensitivityOrganismId;
                        invoiceData.OtherTestId = billableM2MOrderSensitivity.OrganismTestId;
                        invoiceData.Number = billableM2MOrderSensitivity.Number;
                    }
                    break;
            }

            return invoiceData;
        }
    }
}
