/*
 * Holds a settable list of integer order identifiers whose missing information was updated. The
 * list is stored as given and stays null until it is assigned.
 */
namespace App.Billing
{
    internal class MissingInfoUpdatedOrderData : IdentifierDataBase
    {
        private System.Collections.Generic.List<int> ordersWithMissingInfoUpdatedIds;

        public System.Collections.Generic.List<int> OrdersWithMissingInfoUpdatedIds
        {
            get
            {
                return ordersWithMissingInfoUpdatedIds;
            }
            set
            {
                ordersWithMissingInfoUpdatedIds = value;
            }
        }
    }
}
