/*
 * Carries display data about a locked order: its code, the patient's and client's names and an
 * employee's name, with no behaviour of its own.
 */
using System;

namespace MIVITIX.Core.BusinessLogic.Archive.Helpers.AuxiliarEntities
{
    [Obsolete("This wont be used anymore.", false)]
    public class OrderLockedInformation
    {
        public string OrderCode { get; set; }

        public string PatientFirstName { get; set; }

        public string PatientLastName { get; set; }

        public string ClientName { get; set; }

        public string EmployeeFirstName { get; set; }

        public string EmployeeLastName { get; set; }
    }
}
