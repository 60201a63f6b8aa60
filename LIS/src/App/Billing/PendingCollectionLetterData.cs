/*
 * Holds a settable list of integer identifiers for pending collection letters. The list is stored
 * as given and stays null until it is assigned.
 */
namespace App.Billing
{
    internal class PendingCollectionLetterData : IdentifierDataBase
    {
        private System.Collections.Generic.List<int> pendingCollectionLetterIds;

        public System.Collections.Generic.List<int> PendingCollectionLetterIds
        {
            get
            {
                return pendingCollectionLetterIds;
            }
            set
            {
                pendingCollectionLetterIds = value;
            }
        }
    }
}
