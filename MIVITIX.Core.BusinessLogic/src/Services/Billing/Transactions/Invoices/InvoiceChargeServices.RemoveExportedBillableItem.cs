/*
 * Deletes the exported HL7 FT1 billable item rows tied to one charge, matching on the charge's
 * order plus the id its concrete charge type carries, through the _context field shared across the
 * partial class.
 */
using System;
using MIVITIX.Core.BusinessLogic.Interfaces.Services.Billing.Transactions.Invoices;
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Domain.Data.Entities.Archive;
using MIVITIX.Core.Domain.Data.Entities.Billing.Charges;

namespace MIVITIX.Core.BusinessLogic.Services.Billing.Transactions.Invoices;

public partial class InvoiceChargeServices : IChargeServices, IDisposable
{
    private void RemoveExportedBillableItem(Charge charge)
    {
        // Cases are tested top to bottom and the first match wins; a charge of a type not listed
        // matches no case, so nothing is deleted.
        switch (charge)
        {
            case TravelFeeCharge travelFeeCharge:
                // Both ids must match, so items for the same travel fee on other orders are kept.
                _context.Delete<HL7FT1BilleableItem>(x => x.OrderId == charge.OrderId &&
                                                     x.TravelFeeId == travelFeeCharge.TravelFeeId);
                break;
            case AdditionalFeeCharge additionalFeeCharge:
                _context.Delete<HL7FT1BilleableItem>(x => x.OrderId == charge.OrderId &&
                                                     x.AdditionalFeeId == additionalFeeCharge.AdditionalFeeId);
                break;
            case OrganismCharge organismCharge:
                _context.Delete<HL7FT1BilleableItem>(x => x.OrderId == charge.OrderId &&
                                                     x.OrganismId == organismCharge.OrganismId);
                break;
            case ProcedureCharge procedureCharge:
                _context.Delete<HL7FT1BilleableItem>(x => x.OrderId == charge.OrderId &&
                                                     x.ProcedureId == procedureCharge.ProcedureId);
                break;
            case TestCharge testCharge:
                // Same pattern as the cases above, keyed on the test id.
                _context.Delete<HL7FT1BilleableItem>(x => x.OrderId == charge.OrderId && x.TestId == testCharge.TestId);
                break;
        }
    }
}
