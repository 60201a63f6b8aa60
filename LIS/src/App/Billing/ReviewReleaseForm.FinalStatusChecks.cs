using MIVITIX.Core.DataTransferObjects.Results.Inquiry;
using MIVITIX.Core.Shared.Enums;

namespace App.Billing
{
    internal partial class ReviewReleaseForm
    {
        /// <summary>
        /// A result still pending: its status is Pending.
        /// </summary>
        private bool IsPendingTest(OrderResultDTO result)
        {
            return result.Status == TestStatus.Pending;
        }

        private sealed partial class DelegateCache
        {
            /// <summary>
            /// True for a microbiology result whose status is Final.
            /// </summary>
            internal bool IsMicroStatusFinal(OrderMicrobiologyResultDTO result)
            {
                return result.Status == TestStatus.Final;
            }

            /// <summary>
            /// True for a result whose status is Final.
            /// </summary>
            internal bool IsResultStatusFinal(OrderResultDTO result)
            {
                return result.Status == TestStatus.Final;
            }
        }
    }
}
