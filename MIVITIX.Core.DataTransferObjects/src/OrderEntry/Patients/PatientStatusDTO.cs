/*
 * Carries a patient's code, names, optional birth date and blocked flag, with no behaviour of its
 * own.
 */
namespace MIVITIX.Core.DataTransferObjects.OrderEntry.Patients
{
    using global::System;
    using MIVITIX.Core.Shared.Enums;

    /// <summary>
    /// Minimal patient record with the results-block flag.
    /// </summary>
    public class PatientStatusDTO : LISDTO
    {
        public string Code { get; set; }

        public string FirstName { get; set; }

        public string LastName { get; set; }

        public DateTime? BirthDate { get; set; }

        public bool Blocked { get; set; }
    }
}
