/*
 * A flat carrier for one patient bill row, with no logic: patient and client ids, bill date,
 * billed flag, creation date, patient name and birthdate, and the client's per rate.
 */
namespace MIVITIX.Core.DataTransferObjects.Billing
{
    using global::System;

    public class PatientBillDTO : LISDTO
    {
        public int PatientId { get; set; }

        public int ClientId { get; set; }

        public DateTime Date { get; set; }

        public bool Billed { get; set; }

        public DateTime CreationDate { get; set; }

        public string PatientFirstName { get; set; }

        public string PatientLastName { get; set; }

        public DateTime? PatientDob { get; set; }

        public float ClientPerRate { get; set; }
    }
}
