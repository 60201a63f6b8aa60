/*
 * Holds a settable list of integer order identifiers with pending billing. The list is stored as
 * given and stays null until it is assigned.
 */
namespace App.Billing
{
    internal class PendingBillingOrderData : IdentifierDataBase
    {
        private System.Collections.Generic.List<int> orderWithPendingBillingIds;

        public System.Collections.Generic.List<int> OrderWithPendingBillingIds
        {
            get
            {
                return orderWithPendingBillingIds;
            }
            set
            {
                orderWithPendingBillingIds = value;
            }
        }
    }
}
