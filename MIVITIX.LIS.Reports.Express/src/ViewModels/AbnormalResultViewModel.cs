using MIVITIX.LIS.Reports.Express.ViewModels.Abnormal;
using MIVITIX.LIS.Reports.Express.ViewModels.Base;
using MIVITIX.LIS.Reports.Express.ViewModels.Toxicology;
using System.Collections.Generic;

namespace MIVITIX.LIS.Reports.Express.ViewModels
{
    /// <summary>
    /// Represents all the information for the Abnormal Summary Report per patient.
    /// </summary>
    public class AbnormalResultViewModel
    {
        /// <summary>
        /// Gets or sets the <see cref="ClientInfoViewModel"/> of the patient.
        /// </summary>
        public ClientInfoViewModel Client { get; set; }

        /// <summary>
        /// Gets or sets the <see cref="PatientInfoViewModel"/> of the patient.
        /// </summary>
        public PatientInfoViewModel Patient { get; set; }

        /// <summary>
        /// Gets or sets the <see cref="OrderInfoViewModel"/> of the patient.
        /// </summary>
        public OrderInfoViewModel Order { get; set; }

        /// <summary>
        /// Gets or sets a <see cref="AbnormalTestViewModel"/> with all the abnormal tests for a patient.
        /// </summary>
        public IEnumerable<AbnormalTestViewModel> tests { get; set; }

        /// <summary>
        /// Gets or sets a <see cref="MedicationResultViewModel"/> with all the medications for the patient with a positive result.
        /// </summary>
        public IEnumerable<MedicationResultViewModel> ExpectedPositiveResult { get; set; }

        /// <summary>
        /// Gets or sets a <see cref="MedicationResultViewModel"/> with all the medications for the patient with a negative result.
        /// </summary>
        public IEnumerable<MedicationResultViewModel> UnexpectedNegativeResult { get; set; }

        /// <summary>
        /// Gets or sets a <see cref="MedicationResultViewModel"/> with all the medications for the patient with a positive result.
        /// </summary>
        public IEnumerable<MedicationResultViewModel> UnexpectedPositiveResult { get; set; }

        /// <summary>
        /// Gets or sets whether the patient contains a confidential test.
        /// </summary>
        public bool HaveConfidentialTests { get; set; }

        /// <summary>
        /// Gets the information to be shown associated with the HIPAA comment rule suppression
        /// </summary>
        public string InfoComment { get; internal set; }
    }
}
