namespace MIVITIX.Core.DataTransferObjects.OrderEntry.Patients
{
    using global::System;

    /// <summary>
    /// Patient row for billing updates by date; All and Total are carried as set by the caller.
    /// </summary>
    public class PatientBillingUpdateByDateDTO : LISDTO
    {
        public string Code { get; set; }

        public string LastName { get; set; }

        public string FirstName { get; set; }

        public string FullName { get; set; }

        public DateTime? BirthDate { get; set; }

        /// <summary>
        /// Carried as set; this class gives it no further meaning.
        /// </summary>
        public bool All { get; set; }

        public int Total { get; set; }

        public string InsuranceName { get; set; }

        // Read by the desktop screens (010); nothing in this model fills them yet.
        public decimal TotalDays { get; set; }
    }
}
