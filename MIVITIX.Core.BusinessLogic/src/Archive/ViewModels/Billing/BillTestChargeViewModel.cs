/*
 * Pairs a test with its billing charge status; the class is marked obsolete, so any remaining use
 * raises a compiler warning.
 */
using System;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
using MIVITIX.Core.Shared.Enums;

namespace MIVITIX.Core.BusinessLogic.Archive.ViewModels.Billing
{
    [Obsolete("This wont be used anymore.")]
    public  class BillTestChargeViewModel
    {
        public Test Test { get; set; }
        public BillChargeStatus Status { get; set; }
    }
}
