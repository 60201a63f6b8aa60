/*
 * Gathers the client, patient, order and test values used to fill a pathology template as flat
 * settable properties, mostly strings, with list properties for multi-valued items. Nothing is
 * computed here, and every list starts null until a caller assigns it.
 */
using System;
using System.Collections.Generic;

namespace MIVITIX.Core.BusinessLogic.Archive.ViewModels.Pathology
{
    [Obsolete("This wont be used anymore.")]
    public class PathologyTemplateFieldViewModel
    {
        public string ClientCode { get; set; }
        public string ClientName { get; set; }
        public string ClientAddress { get; set; }

        public string PatientCode { get; set; }
        public string PatientName { get; set; }
        public string PatientAddress { get; set; }
        public string PatientPhone { get; set; }
        public string PatientAge { get; set; }
        public string PatientGender { get; set; }
        public string PatientRoomAndBed { get; set; }
        public string PatientBed { get; set; }
        public string PatientUnit { get; set; }
        /// <summary>
        /// Nullable so a missing birth date stays null instead of a default date.
        /// </summary>
        public DateTime? PatientBirthDate { get; set; }

        /// <summary>
        /// Unlike the collection and received times, this is not nullable, so an unset order time
        /// reads as DateTime.MinValue.
        /// </summary>
        public DateTime OrderDateTime { get; set; }
        public DateTime? CollectionDateTime { get; set; }
        public DateTime? ReceivedDateTime { get; set; }
        public string OrderingPhysician { get; set; }
        public string Tests { get; set; }
        public string OrderPriority { get; set; }
        public string ReportComments { get; set; }
        public string OrderDiagnoses { get; set; }
        /// <summary>
        /// Each fee is a pair of strings; which item holds which value is decided by the code that
        /// fills the list.
        /// </summary>
        public List<Tuple<string, string>> AddtionalFees { get; set; }

        public List<string> SpecimenCollected { get; set; }
        public List<string> CollectionSites { get; set; }
        public List<string> LifeStages { get; set; }

        public IList<string> Medications { get; set; }
        /// <summary>
        /// Diagnoses are string pairs like the fees, exposed as an IList rather than a List.
        /// </summary>
        public IList<Tuple<string, string>> Diagnoses { get; set; }
        public string Status { get; set; }
        public string TestName { get; set; }
        public string TestCode { get; set; }
        public string CaseID { get; set; }
    }
}
