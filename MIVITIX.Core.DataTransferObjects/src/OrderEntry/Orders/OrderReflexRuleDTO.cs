/*
 * Carries a client id, medication and physician id lists, and a list of result reflex rule DTOs,
 * with no logic of its own.
 */
using System.Collections.Generic;
using MIVITIX.Core.DataTransferObjects.Results;

namespace MIVITIX.Core.DataTransferObjects.OrderEntry.Orders
{
    public class OrderReflexRuleDTO : LISDTO
    {
        #region Properties

        public int ClientId { get; set; }
        public List<int> Medications { get; set; }
        public List<ResultReflexRuleDTO> Results { get; set; }
        public List<int> Physicians { get; set; }

        #endregion
    }
}
