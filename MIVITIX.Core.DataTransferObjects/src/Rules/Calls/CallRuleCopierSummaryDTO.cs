/*
 * Reports the outcome of copying call rules for one client as three lists of rule ids: those
 * copied, those updated and those already present.
 */
using System.Collections.Generic;

namespace MIVITIX.Core.DataTransferObjects.Rules.Calls
{
    public class CallRuleCopierSummaryDTO : LISDTO
    {
        public int ClientId { get; set; }

        public string ClientName { get; set; }

        public IList<int> CopiedRules { get; set; }

        public IList<int> UpdatedRules { get; set; }

        public IList<int> AlreadyExists { get; set; }
    }
}
