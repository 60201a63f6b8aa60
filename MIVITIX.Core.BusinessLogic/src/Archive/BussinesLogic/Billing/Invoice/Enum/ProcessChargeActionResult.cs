/*
 * Four outcomes a charge-processing step can report: inserted, updated, deleted or none.
 */
using System;

namespace MIVITIX.Core.BusinessLogic.Archive.BussinesLogic.Billing.Invoice.Enum
{
    [Obsolete("This wont be used anymore.", false)]
    enum ProcessChargeActionResult
    {
        Inserted,
        Updated,
        Deleted,
        None
    }
}
