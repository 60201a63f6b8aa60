/*
 * Holds the TAT violation history records produced by the violation check. Despite the Ids suffix,
 * the list carries full result objects, not integers. It stays null until it is assigned.
 */
namespace App.Billing
{
    internal class TatViolationData : IdentifierDataBase
    {
        private System.Collections.Generic.List<MIVITIX.Core.DataTransferObjects.Results.ResultTATViolationHistoryDTO> ordersWithTATViolationIds;

        public System.Collections.Generic.List<MIVITIX.Core.DataTransferObjects.Results.ResultTATViolationHistoryDTO> OrdersWithTATViolationIds
        {
            get
            {
                return ordersWithTATViolationIds;
            }
            set
            {
                ordersWithTATViolationIds = value;
            }
        }
    }
}
