using System;

namespace MIVITIX.LIS.Billing.HL7.Model
{
    /// <summary>
    /// A diagnosis code of the order or the patient; Type is the coding method (the ICD version).
    /// </summary>
    public class DiagnosisModel
    {
        /// <summary>
        /// The set ID of the DG1 segment, written by the exporter.
        /// </summary>
        public int Index { get; set; }

        public string Code { get; set; }

        public string Name { get; set; }

        public string Description { get; set; }

        public string AlternateName { get; set; }

        public string Type { get; set; }

        public DateTime Datetime { get; set; }
    }
}
