/*
 * Describes a patient's per-diem charge with a patient id, names, a birth date as text, a day
 * count and a decimal price, on top of the base entity.
 */
using MIVITIX.Core.Domain.Data.Entities;
using System;

namespace MIVITIX.Core.BusinessLogic.Archive.ViewModels
{
	[Obsolete("This wont be used anymore.")]
    public class PerDiemViewModel : LISEntity
    {
        public int PatientId { get; set; }
        public string PatientName { get; set; }
        public string PatientFirstName { get; set; }
        public string PatientLastName { get; set; }
        public string PatientDOB { get; set; }
        public int TotalDays { get; set; }
        public decimal Price { get; set; }
    }
}
