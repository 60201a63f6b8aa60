/*
 * Holds a settable list of integer control identifiers whose QC lot has expired. The list is
 * stored as given and stays null until it is assigned.
 */
namespace App.Billing
{
    internal class ExpiredQcLotData : IdentifierDataBase
    {
        private System.Collections.Generic.List<int> controlWithExpiredQCLotIds;

        public System.Collections.Generic.List<int> ControlWithExpiredQCLotIds
        {
            get
            {
                return controlWithExpiredQCLotIds;
            }
            set
            {
                controlWithExpiredQCLotIds = value;
            }
        }
    }
}
