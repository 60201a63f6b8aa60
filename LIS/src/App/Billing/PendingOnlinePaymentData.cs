/*
 * Holds a settable list of integer identifiers for pending online payments. The list is stored as
 * given and stays null until it is assigned.
 */
namespace App.Billing
{
    internal class PendingOnlinePaymentData : IdentifierDataBase
    {
        private System.Collections.Generic.List<int> pendingOnlinePaymentIds;

        public System.Collections.Generic.List<int> PendingOnlinePaymentIds
        {
            get
            {
                return pendingOnlinePaymentIds;
            }
            set
            {
                pendingOnlinePaymentIds = value;
            }
        }
    }
}
