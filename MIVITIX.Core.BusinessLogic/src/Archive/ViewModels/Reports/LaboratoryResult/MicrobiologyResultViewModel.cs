/*
 * A flat record for one row of a microbiology laboratory result report. It holds order, client,
 * patient, specimen, test, organism and antibiotic details together so a report can bind to a
 * single row type. It is marked obsolete, so the compiler warns wherever it is used. Logic lives
 * only in the constructor and in MicrobiologyInterpretationTypeShort. Every other member is a
 * plain auto-property that callers fill after construction. Date fields such as
 * CollectionDateFormat are strings, so any formatting happens before they are set.
 */
using System;

namespace MIVITIX.Core.BusinessLogic.Archive.ViewModels.Reports.LaboratoryResult
{
    [Obsolete("This wont be used anymore.")]
    public class MicrobiologyResultViewModel
    {
        /// <summary>
        /// Sets three starting values. Callers can still overwrite each of them through its setter
        /// after construction.
        /// </summary>
        public MicrobiologyResultViewModel()
        {
            IsMicro = true;
            LaboratoryResultType = 2;
            // FinalResultComment starts as an empty string rather than null, so string operations
            // on it do not throw before it is assigned. Every other string property starts as
            // null.
            FinalResultComment = "";
        }

        public bool IsMicro { get; set; }
        public int LaboratoryResultType { get; set; }
        public int OrderId { get; set; }
        public string StatusCategoryOrder { get; set; }
        public string StatusValue { get; set; }
        public string CancellationReason { get; set; }
        public int ClientId { get; set; }
        public string ClientName { get; set; }
        public string ClientCode { get; set; }
        public string PatientPrimaryPhysicianName { get; set; }
        public string ClientAddress { get; set; }
        public string ClientPhone { get; set; }
        public string ClientFax { get; set; }
        public string PatientFullName { get; set; }
        public string PatientCode { get; set; }
        public string PatientDOBFormat { get; set; }
        public string PatientGender { get; set; }
        public string UnitName { get; set; }
        public string RoomName { get; set; }
        public string PatientPhone { get; set; }
        public string PatientFullAddress { get; set; }
        public string OrderCode { get; set; }
        public string CollectionDateFormat { get; set; }
        public string ReceivedDateFormat { get; set; }
        public string ReleasedDateFormat { get; set; }
        public string CollectedBy { get; set; }
        public string CollectionSitesDisplayText { get; set; }
        public string SpecimenTypes { get; set; }
        public string OrderingPhysician { get; set; }
        public string cancellationReason { get; set; }
        public string LaboratoryDirector { get; set; }
        public string Instrument { get; set; }
        public string AdditionalCopies { get; set; }
        public string ReportComment { get; set; }
        /// <summary>
        /// Typed as int, so ordering rows by TestId or TestSort compares numbers: 10 comes after 9.
        /// </summary>
        public int TestId { get; set; }
        public int TestSort { get; set; }
        public string TestShortName { get; set; }
        public string TestStatusValue { get; set; }
        public string ResultReportComment { get; set; }
        public string PreliminaryResultComment { get; set; }
        public string FinalResultComment { get; set; }
        public string Sources { get; set; }
        public string MicroCollectionSitesDisplayText { get; set; }
        public string CollectionDateLongFormat { get; set; }
        public string LineComment { get; set; }
        public int FindingId { get; set; }
        public string FindingName { get; set; }
        public int OrganismId { get; set; }
        public string CultureQuantityName { get; set; }
        public string OrganismName { get; set; }
        public string OrganismComment { get; set; }
        public string M2MOrganismComment { get; set; }
        public int AntibioticId { get; set; }
        public string Mic { get; set; }
        public string MicrobiologyInterpretationType { get; set; }
        /// <summary>
        /// A derived, read-only value: the first character of MicrobiologyInterpretationType, or an
        /// empty string when that is null or empty. For example, "Xyz" yields "X". It has no
        /// setter, so it is recomputed on every read and follows later changes to
        /// MicrobiologyInterpretationType.
        /// </summary>
        public string MicrobiologyInterpretationTypeShort
        {
            get
            {
                // This check must come first. Substring(0, 1) throws ArgumentOutOfRangeException
                // on an empty string and NullReferenceException on null.
                if (string.IsNullOrEmpty(MicrobiologyInterpretationType))
                    return string.Empty;
                else
                    return MicrobiologyInterpretationType.Substring(0, 1);
            }
        }
        public string AntibioticName { get; set; }
        public string Flag { get; set; }
        public string GroupTestName { get; set; }
        public string ParentTestName { get; set; }
        public string ResultComment { get; set; }
        public string ClinicalRangeComment { get; set; }
        public string ResultFormatted { get; set; }
        public string MeasuringUnit { get; set; }
        public string ReferenceRange { get; set; }
        /// <summary>
        /// Nullable, unlike the int properties around it, so a row can carry no value at all
        /// instead of 0.
        /// </summary>
        public int? amountOfPhysicians { get; set; }
        /// <summary>
        /// Held as a string, whereas NormalResultViewModel keeps OrderPhysicianIndex as an int, so
        /// moving the value between the two types needs parsing or formatting.
        /// </summary>
        public string orderPhisicianIndex { get; set; }
        public int GroupTestOrder { get; set; }
        public bool AbnormalGroup { get; set; }
        public bool IsAbnormalResult { get; set; }
        public bool TestCancelled { get; set; }
        public string ReportAs { get; set; }
        public int ReportType { get; set; }
        public string ToxicologyVerificationValue { get; set; }
        /// <summary>
        /// The result slots are numbered 1 to 4, as are the PreviousCollectionDate slots. This
        /// matches the slot layout of PreviousResultViewModel, so values copy across slot by slot.
        /// </summary>
        public string PreviousResult1 { get; set; }
        public string PreviousResult2 { get; set; }
        public string PreviousResult3 { get; set; }
        public string PreviousResult4 { get; set; }

        /// <summary>
        /// The collection dates are strings, not DateTime. A value is shown exactly as set, and it
        /// cannot be compared or sorted as a date without parsing.
        /// </summary>
        public string PreviousCollectionDate1 { get; set; }

        public string PreviousCollectionDate2 { get; set; }

        public string PreviousCollectionDate3 { get; set; }

        public string PreviousCollectionDate4 { get; set; }

        public string MedicationReportComment { get; set; }

        public bool IsPanel { get; set; }

        public bool ReleasedValue { get; set; }

        public string MedicationCode { get; set; }

        public string MedicationName { get; set; }

        public string DetectionWindow { get; set; }

        public string LaboratoryTechnologistName { get; set; }

        public string CutOff { get; set; }
    }
}
