/*
 * Holds a settable list of failed-transmission integer identifiers for the retry case. The list is
 * stored as given and stays null until it is assigned.
 */
namespace App.Billing
{
    internal class FailedTransmissionRetryData : IdentifierDataBase
    {
        private System.Collections.Generic.List<int> failedTransmissionIds;

        public System.Collections.Generic.List<int> FailedTransmissionIds
        {
            get
            {
                return failedTransmissionIds;
            }
            set
            {
                failedTransmissionIds = value;
            }
        }
    }
}
