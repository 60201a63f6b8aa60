using System;

namespace MIVITIX.Core.DataTransferObjects.Audit
{
    /// <summary>
    /// A patient as the audit lists it.
    /// </summary>
    public class PatientAuditDTO : LISDTO
    {
        public string Code { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public DateTime? BirthDate { get; set; }
    }
}
