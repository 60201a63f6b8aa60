/*
 * Holds a settable list of integer pending-call identifiers. The list is stored as given and stays
 * null until it is assigned.
 */
namespace App.Billing
{
    internal class PendingCallData : IdentifierDataBase
    {
        private System.Collections.Generic.List<int> pendingCallIds;

        public System.Collections.Generic.List<int> PendingCallIds
        {
            get
            {
                return pendingCallIds;
            }
            set
            {
                pendingCallIds = value;
            }
        }
    }
}
