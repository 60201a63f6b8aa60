using System.Linq;
using MIVITIX.Core.DataTransferObjects.Billing;
using MIVITIX.Core.Domain.Data.Views.Billing;

namespace App.Billing
{
    internal partial class TransactionActions
    {
        /// <summary>
        /// Holds the active remark codes for the remark code lookup; the lookup lists them by
        /// code and description and returns the code.
        /// </summary>
        private sealed class RemarkCodeClosure
        {
            public IQueryable<RemarkCodeDTO> RemarkCodes;

            internal void SortRemarkCodes(LookupEditor<RemarkCodeDTO> editor)
            {
                editor.SetSource(RemarkCodes, null, ResourceStrings.GetString2(82514))
                    .SetDisplayMember(ResourceStrings.GetString2(160893))
                    .SetValueMember(ResourceStrings.GetString2(82514))
                    .AddColumn<string>(c => c.Code, null, null, null, null)
                    .AddColumn<string>(c => c.Description, null, null, null, null);
            }
        }

        /// <summary>
        /// Holds the active adjustment codes for the adjustment code lookup, listed the same way.
        /// </summary>
        private sealed class AdjustmentCodeClosure
        {
            public IQueryable<AdjusmentCodeDTO> AdjustmentCodes;

            internal void SortAdjustmentCodes(LookupEditor<AdjusmentCodeDTO> editor)
            {
                editor.SetSource(AdjustmentCodes, null, ResourceStrings.GetString2(82514))
                    .SetDisplayMember(ResourceStrings.GetString2(160893))
                    .SetValueMember(ResourceStrings.GetString2(82514))
                    .AddColumn<string>(c => c.Code, null, null, null, null)
                    .AddColumn<string>(c => c.Description, null, null, null, null);
            }
        }

        private sealed partial class DelegateCache
        {
            /// <summary>
            /// The on-hold query is already filtered when the grid is loaded, so nothing is added.
            /// </summary>
            internal IQueryable<vwTransactions> PassThroughTransactions(IQueryable<vwTransactions> query)
            {
                return query;
            }
        }
    }
}
