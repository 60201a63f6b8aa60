/*
 * Holds a patient's identity, birth date and unit/room/bed location, with a display name and a
 * formatted birth date.
 */
using System;

namespace MIVITIX.Core.DataTransferObjects.Reports.Common
{
    public class PatientDTO
    {
        public string Code { get; set; }
        public int PatientId { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public DateTime? BirthDate { get; set; }
        public string Gender { get; set; }
        public string Unit { get; set; }

        public string Room { get; set; }

        public string Bed { get; set; }

        public string FullName
        {
            // "Smith, Ann" form; null names become empty strings.
            get { return $"{LastName}, {FirstName}"; }
        }

        /// <summary>
        /// Empty when BirthDate is null; otherwise the culture's short date.
        /// </summary>
        public string BirthDateFormatted => BirthDate?.ToShortDateString() ?? string.Empty;
    }
}
