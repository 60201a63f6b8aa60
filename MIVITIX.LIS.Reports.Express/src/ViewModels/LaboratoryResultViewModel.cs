/*
 * Gathers what one laboratory result report needs into a single object: client, patient and order
 * details, report metadata, and one sequence per result section across standard, toxicology,
 * microbiology and pathology results. Every member is an auto-property with no initialization or
 * validation, so whatever fills it decides which sections are present, and readers must expect any
 * reference member, including whole sections, to be null.
 */
using System.Collections.Generic;
using MIVITIX.LIS.Reports.Express.ViewModels.Base;
using MIVITIX.LIS.Reports.Express.ViewModels.Microbiology;
using MIVITIX.LIS.Reports.Express.ViewModels.Standard;
using MIVITIX.LIS.Reports.Express.ViewModels.Toxicology;

namespace MIVITIX.LIS.Reports.Express.ViewModels
{
    public class LaboratoryResultViewModel : IOrderInfoComment
    {
        public ClientInfoViewModel Client { get; set; }

        public PatientInfoViewModel Patient { get; set; }

        public OrderInfoViewModel Order { get; set; }

        /// <summary>
        /// ReportType is a bare int, and this class declares no mapping from its values to named
        /// report kinds.
        /// </summary>
        public int ReportType { get; set; }

        public string LabDirector { get; set; }

        public string LaboratoryTechnologistName { get; set; }

        public string AdditionalCopies { get; set; }

        public string ReportComent { get; set; }

        public string CancellationReason { get; set; }

        public bool HaveConfidentialTests { get; set; }

        public string InfoComment { get; set; }

        /// <summary>
        /// NormalResult and AbnormalResult share one element type, as do the three medication lists
        /// below, so the split between them is set entirely by the code that fills this object.
        /// </summary>
        public IEnumerable<StandardResultViewModel> NormalResult { get; set; }

        public IEnumerable<StandardResultViewModel> AbnormalResult { get; set; }

        public IEnumerable<ToxicologyNormalResultViewModel> ToxicologyNormalResult { get; set; }

        public IEnumerable<PreviousPositiveResults> PreviousPositiveResult { get; set; }

        public IEnumerable<RatioResultViewModel> SpecimenValidity { get; set; }

        public IEnumerable<RatioResultViewModel> ImmunoassayScreen { get; set; }

        public IEnumerable<MedicationResultViewModel> ExpectedPositiveResult { get; set; }

        public IEnumerable<MedicationResultViewModel> UnexpectedNegativeResult { get; set; }

        public IEnumerable<MedicationResultViewModel> UnexpectedPositiveResult { get; set; }

        public IEnumerable<OtherMedicationViewModel> OtherMedication { get; set; }

        public IEnumerable<MicrobiologyNormalResultViewModel> MicrobiologyResult { get; set; }

        public IEnumerable<PathologyResultViewModel> PathologyResult { get; set; }
    }
}
