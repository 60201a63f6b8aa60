/*
 * Holds a settable list of integer identifiers for failed transmissions. The list is stored as
 * given and stays null until it is assigned.
 */
namespace App.Billing
{
    internal class FailedTransmissionData : IdentifierDataBase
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
