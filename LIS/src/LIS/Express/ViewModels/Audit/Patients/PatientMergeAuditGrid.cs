/*
 * Row data for a patient merge audit grid, adding the deletion date, code, names, birth date and
 * client to the LISDTO base.
 */
using System;
using MIVITIX.Core.DataTransferObjects;

namespace LIS.Express.ViewModels.Audit.Patients
{
    public class PatientMergeAuditGrid : LISDTO
    {
        public PatientMergeAuditGrid() : base()
        {
        }

        public DateTime DeletedDate { get; set; }

        public string Code { get; set; }

        public string FirstName { get; set; }

        public string LastName { get; set; }

        /// <summary>
        /// Nullable, unlike DeletedDate, so a row may carry no birth date.
        /// </summary>
        public DateTime? BirthDate { get; set; }

        public string Client { get; set; }
    }
}
