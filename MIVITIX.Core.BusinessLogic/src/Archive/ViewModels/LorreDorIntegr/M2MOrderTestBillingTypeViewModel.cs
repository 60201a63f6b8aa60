/*
 * Flat record pairing a test and its order with a reference lab name and the billing type set for
 * that test.
 */
#region

using System;
using MIVITIX.Core.Shared.Enums.ReferenceLab;

#endregion

namespace MIVITIX.Core.BusinessLogic.Archive.ViewModels.LorreDorIntegr
{
    [Obsolete("This wont be used anymore.")]
    public class M2MOrderTestBillingTypeViewModel
    {
        public string Test { get; set; }
        public string ReferenceLab { get; set; }
        public TestBillingType BillingType { get; set; }
        public int TestId { get; set; }
        public int OrderId { get; set; }
    }
}
