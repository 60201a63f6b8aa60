/*
 * Billing record for an employee tied to a client, with a display name built from first and last
 * name.
 */
using MIVITIX.Core.DataTransferObjects;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Clients;

namespace App.Billing
{
    internal class EmployeeClient : LISDTO
    {
        public string FirstName { get; set; }
        public string LastName { get; set; }

        public string FullName
        {
            get
            {
                // The separator comes from ResourceStrings, and a null name part adds nothing.
                return FirstName + ResourceStrings.GetString2(6227) + LastName;
            }
        }
    }
}
