/*
 * Carries one patient per pick-list row, joining the patient's names, birth date and gender with
 * client, city and state names and a blocked flag, with no logic of its own.
 */
namespace MIVITIX.Core.DataTransferObjects.OrderEntry.Patients
{
    using global::System;

    /// <summary>
    /// Compact patient row for pick lists.
    /// </summary>
    public class PatientPickerDTO : LISDTO
    {
        public string Code { get; set; }

        public string PatientLastName { get; set; }

        public string PatientFirstName { get; set; }

        public string PatientMiddleName { get; set; }

        public DateTime? PatientDob { get; set; }

        public string Gender { get; set; }

        public int ClientId { get; set; }

        public string ClientName { get; set; }

        /// <summary>
        /// Nullable, so a row may have no city or state id.
        /// </summary>
        public int? CityId { get; set; }

        public string CityName { get; set; }

        public int? StateId { get; set; }

        public string StateName { get; set; }

        public bool Blocked { get; set; }
    }
}
