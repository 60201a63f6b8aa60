/*
 * Collects everything a toxicology report shows: client, patient and order details, a report type
 * number, the lab director and technologist names, additional copies and a report comment. Its
 * result sections hold plain results, previous positive results, specimen validity and immunoassay
 * screen ratios, medication comparisons split into expected positive, unexpected negative and
 * unexpected positive, and other medications.
 */
using System.Collections.Generic;
using MIVITIX.LIS.Reports.Express.ViewModels.Base;

namespace MIVITIX.LIS.Reports.Express.ViewModels.Toxicology
{
    public class ToxicologyResultViewModel
    {
        public ClientInfoViewModel Client { get; set; }
        public PatientInfoViewModel Patient { get; set; }
        public OrderInfoViewModel Order { get; set; }
        public int ReportType { get; set; }
        public string LabDirector { get; set; }
        public string LaboratoryTechnologistName { get; set; }
        public string AdditionalCopies { get; set; }
        public string ReportComent { get; set; }

        public IEnumerable<ToxicologyNormalResultViewModel> Results { get; set; }
        public IEnumerable<PreviousPositiveResults> PreviousPositiveResults { get; set; }
        public IEnumerable<RatioResultViewModel> SpecimenValidity { get; set; }
        public IEnumerable<RatioResultViewModel> ImmunoassayScreen { get; set; }
        public IEnumerable<MedicationResultViewModel> ExpectedPositiveResult { get; set; }
        public IEnumerable<MedicationResultViewModel> UnexpectedNegativeResult { get; set; }
        public IEnumerable<MedicationResultViewModel> UnexpectedPositiveResult { get; set; }
        public IEnumerable<OtherMedicationViewModel> OtherMedication { get; set; }
        
    }
}
