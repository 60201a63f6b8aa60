/*
 * Holds one patient merge audit row: the deletion time, the patient's name and a birth date that
 * may be absent.
 */
using MIVITIX.Core.DataTransferObjects;
using System;

namespace LIS.Express.ViewModels.Audit.Patients
{
    public class PatientMergeAuditDetails : LISDTO
    {
        public DateTime DeletedDate { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public DateTime? BirthDate { get; set; }
    }
}
