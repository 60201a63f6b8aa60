using System;

namespace MIVITIX.Core.DataTransferObjects.Audit
{
    /// <summary>
    /// A patient merge as the audit lists it: the patient kept (Original) and the patient removed (Deleted), who merged
    /// them and when.
    /// </summary>
    public class PatientMergeAuditDTO : LISDTO
    {
        public DateTime DeletedDate { get; set; }
        public string UserName { get; set; }
        public string UserEmployeeName { get; set; }

        public string OriginalPatientCode { get; set; }
        public string OriginalPatientFirstName { get; set; }
        public string OriginalPatientLastName { get; set; }
        public DateTime? OriginalPatientBirthDate { get; set; }
        public string OriginalPatientGender { get; set; }
        public string OriginalPatientSSN { get; set; }
        public string OriginalPatientClientName { get; set; }
        public string OriginalPatientAddress { get; set; }
        public string OriginalPatientAddressLine2 { get; set; }

        public string DeletedPatientCode { get; set; }
        public string DeletedPatientFirstName { get; set; }
        public string DeletedPatientLastName { get; set; }
        public DateTime? DeletedPatientBirthDate { get; set; }
        public string DeletedPatientGender { get; set; }
        public string DeletedPatientSSN { get; set; }
        public string DeletedPatientClientName { get; set; }
        public string DeletedPatientAddress { get; set; }
        public string DeletedPatientAddressLine2 { get; set; }
    }
}
