/*
 * Order as autovalidation sees it: Client and Patient ints, physician ids, status, and its results
 * in Tests, which derived orders override.
 */
using System.Collections.Generic;
using MIVITIX.Core.Shared.Enums;

namespace MIVITIX.Core.DataTransferObjects.Rules.Autovalidations
{
    public class OrderAutovalidationDTO : LISDTO
    {
        public int Client { get; set; }
        public int Patient { get; set; }
        public List<int> Physicians { get; set; }
        public OrderStatus Status { get; set; }
        public virtual List<ResultAutovalidationDTO> Tests { get; set; }
    }
}
