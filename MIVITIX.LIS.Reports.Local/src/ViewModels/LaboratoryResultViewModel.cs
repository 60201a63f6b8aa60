/*
 * Flattens laboratory order data into one row object for local report rendering: each constructor
 * takes an order test, an order, a microbiology finding or final result, or a toxicology context,
 * and copies what that report row needs. Order header data flows through
 * EstablishOrderInformationValues or its fuller variant, and test data through
 * SetResultValuesForPreliminary, which SetResultValues extends with result, flag, unit, range,
 * worksheet and microbiology detail. Constructors that set ReportType do so before those helpers
 * run, because the helper picks TestType from it. Display getters then mask values according to
 * the Hide, Released, Canceled and TestCancelled state captured at construction, while the Real*
 * getters return the unmasked values.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MIVITIX.Core.BusinessLogic.Enums;
using MIVITIX.Core.BusinessLogic.Utils;
using MIVITIX.Core.Domain.Data.Entities.Common;
using MIVITIX.Core.Domain.Data.Entities.Common.Medications;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Specimens;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
using MIVITIX.Core.Domain.Data.Entities.Results.Microbiology;
using MIVITIX.Core.Domain.Data.Entities.Results.Microbiology.Antibiotics;
using MIVITIX.Core.Domain.Data.Entities.Results.Microbiology.CollectionSites;
using MIVITIX.Core.Domain.Data.Entities.Results.Microbiology.Findings;
using MIVITIX.Core.Domain.Data.Entities.Results.Microbiology.Organisms;
using MIVITIX.Core.Domain.Data.Entities.Results.Microbiology.Sources;
using MIVITIX.Core.Domain.Data.Entities.Results.Tests;
using MIVITIX.Core.Domain.Data.Entities.Transmissions.AdditionalCopies;
using MIVITIX.Core.Domain.Data.Extensions;
using MIVITIX.Core.Shared.Enums;

namespace MIVITIX.LIS.Reports.Local.ViewModels
{
    public class LaboratoryResultViewModel
    {
        #region Variables

        /// <summary>
        /// Flag tokens that mark a result as abnormal; FindFlagInSpecialFlags compares each
        /// space-separated part of the flag against these exactly.
        /// </summary>
        private readonly string[] _critical = new[] {"H", "L", "HH", "LL"};
        /// <summary>
        /// Placeholder text that SetResultValues treats as missing, so a unit or reference range of
        /// "N/A" is stored as an empty string.
        /// </summary>
        private const string EmptyEntry = "N/A";

        /// <summary>
        /// Set by ApplyHiddenFlag; when true, ResultFormatted shows the preliminary status text and
        /// Flag, MeasuringUnit and ReferenceRange return empty.
        /// </summary>
        internal bool Hide;
        /// <summary>
        /// Raw backing values for ToxicologyVerificationValue, ReportAs and CutOff; the public
        /// getters mask them, and ResultFormatted reads reportAsRaw directly for organism results.
        /// </summary>
        internal string toxicologyVerificationRaw;
        internal string reportAsRaw;
        internal string cutOffRaw;

        #endregion Variables

        #region Constructors

        /// <summary>
        /// Leaves every property at its default value.
        /// </summary>
        public LaboratoryResultViewModel() { }

        /// <summary>
        /// Fills test result data first and then the basic order header (client, patient, order
        /// code, status).
        /// </summary>
        public LaboratoryResultViewModel(M2MOrderTest ot, Order order)
        {
            SetResultValues(ot);
            EstablishOrderInformationValues(order);
        }

        public LaboratoryResultViewModel(M2MOrderTest ot)
        {
            SetResultValues(ot);
        }
        /// <summary>
        /// Builds a preliminary microbiology finding row: only the preliminary test fields are set,
        /// so Result, Flag, unit and range stay unset.
        /// </summary>
        public LaboratoryResultViewModel(M2MOrderTest ot, M2MFindingMicrobiologyPreliminaryResult f)
        {
            SetResultValuesForPreliminary(ot);

            FindingName = f.GetFindingName();
            FindingId = f.FindingId;

            CultureQuantityName = f.GetCultureQuantityName();
            // CultureQuantityId keeps its default of 0 when the finding has no culture quantity.
            if (f.CultureQuantityId != null)
                CultureQuantityId = f.CultureQuantityId.Value;

            Hasfindings = true;
        }

        /// <summary>
        /// ReportType must be assigned before SetResultValuesForPreliminary, which reads it to
        /// decide whether TestType becomes TestGroup.
        /// </summary>
        public LaboratoryResultViewModel(M2MOrderTest ot, ReportToxicologyResultType reporttype, int line)
        {
            ReportType = (int)reporttype;
            SetResultValuesForPreliminary(ot);
            LineComment = line;
            EstablishOrderInformationValues(ot.Order);
        }

        /// <summary>
        /// Order-level row with no test data; NotTests makes LaboratoryResultType return Undefined.
        /// </summary>
        public LaboratoryResultViewModel(Order order, string labdirector = null)
        {
            EstablishFullOrderInformationValues(order, labdirector);
            NotTests = true;
        }

        /// <summary>
        /// One row per antibiotic susceptibility on an organism: antibiotic fields come from this
        /// entry, and organism, comment and test data come from the owning organism result.
        /// </summary>
        public LaboratoryResultViewModel(M2MAntibioticM2MOrganismMicrobiologyFinalResult microbiologyFinalResult)
        {
            MicrobiologyInterpretationType = EnumHelper.ValueToString(microbiologyFinalResult.InterpretationType, true);
            AntibioticName = microbiologyFinalResult.Antibiotic.Name; 
            AntibioticId = microbiologyFinalResult.AntibioticId;
            Mic = microbiologyFinalResult.Mic;
            FillFromM2MOrganismMicrobiologyFinalResultEntity(microbiologyFinalResult.M2MOrganismMicrobiologyFinalResult);

        }

        /// <summary>
        /// When microFinal is given, its comment and parent test are used instead of those reached
        /// through the organism result.
        /// </summary>
        public LaboratoryResultViewModel(M2MOrganismMicrobiologyFinalResult organismMicrobiologyFinalResult, MicrobiologyFinalResult microFinal = null)
        {
            FillFromM2MOrganismMicrobiologyFinalResultEntity(organismMicrobiologyFinalResult, microFinal);

        }

        /// <summary>
        /// Toxicology row constructor; ReportAs and CutOff set here replace the value
        /// SetResultValuesForPreliminary assigned, and for confirmed report types on single or
        /// calculated tests they are replaced again by the formatted result and the reference
        /// range.
        /// </summary>
        public LaboratoryResultViewModel(M2MOrderTest ot, ReportToxicologyResultType reporttype = ReportToxicologyResultType.Undefined ,Medication m = null, Order order = null)
        {
            ReportType = (int)reporttype;
            SetResultValuesForPreliminary(ot);
            DetectionWindow = ot.Test.DetectionWindow;
            // Specimen names are joined with ", "; a null specimen collection gives an empty
            // string.
            SpecimenTypes = ot.Order.Specimens != null ? String.Join(", ", ot.Order.Specimens.Select(s => s.Name())) : String.Empty;
            Instrument = ot.ValidRun != null && ot.ValidRun.Instrument != null ? ot.ValidRun.Instrument.Methodology : String.Empty;
            // Text-result tests take their verification value from the flag, all others from the
            // toxicology verification.
            ToxicologyVerificationValue = ot.Test.ResultType == ResultType.Text ? ot.GetFlag() : ot.GetToxicologyVerification();
            ReportAs = ot.GetReportAs();
            CutOff = ot.GetCutoff();
            Result = ot.ResultFormatted();

            // Example: a ScreenConfirmed report on a SingleTest shows its formatted result under
            // ReportAs and its reference range under CutOff.
            if (reporttype == ReportToxicologyResultType.ScreenConfirmed || reporttype == ReportToxicologyResultType.Confirmed)
                if (ot.Test.Type == TestType.SingleTest || ot.Test.Type == TestType.Calculated)
                {
                    ReportAs = Result;
                    CutOff = ot.ReferenceRange;
                }
            if(order != null)
                 EstablishOrderInformationValues(order);

            // Without a medication, the medication fields stay at their defaults.
            if (m == null)
                return;
            MedicationCode = m.Code;
            MedicationName = m.Name;
            MedicationID = m.Id;
            MedicationReportComment = m.ReportComment;
        }
        #endregion Constructors
        #region Properties

        public int Id { get; set; }
        public int PatientId { get; private set; }
        public string PatientCode { get; private set; }
        public string PatientFullName { get; private set; }
        private DateTime? _PatientDOB { get; set; }
        /// <summary>
        /// Formats the private date of birth as month/day/year, or empty when it is null.
        /// </summary>
        public string PatientDOBFormat
        {
            get { return _PatientDOB != null ? _PatientDOB.Value.ToString("MM/dd/yyyy") : string.Empty; }
        }

        public String UnitName { get; private set; }
        public String RoomName { get; private set; }
        public string PatientFullAddress { get; private set; }
        public string PatientRoomAndBed { get; private set; }
        /// <summary>
        /// Empty when no patient phone was captured, which happens unless the full order
        /// information path ran; otherwise the masking helper formats it.
        /// </summary>
        public string PatientPhone { get { return string.IsNullOrEmpty(_PatientPhone) ? String.Empty : StringHelpers.MaskedPhoneOrFax(_PatientPhone); } }

        public string PatientGender { get; private set; }

        public string ClientName { get; private set; }
        public string ClientCode { get; private set; }
        private string _ClientPhone { get; set; }

        public string ClientPhone { get { return string.IsNullOrEmpty(_ClientPhone) ? String.Empty : StringHelpers.MaskedPhoneOrFax(_ClientPhone); } }

        public string PatientPrimaryPhysicianName { get; private set; }

        private string _ClientFax { get; set; }
        public string ClientFax { get { return string.IsNullOrEmpty(_ClientFax) ? String.Empty : StringHelpers.MaskedPhoneOrFax(_ClientFax) ; } }
        public string ClientAddress { get; private set; }
        public int ClientId { get; private set; }

        public int OrderId { get; set; }
        public string OrderCode { get; private set; }

        public string CollectedBy { get; private set; }
        public string CollectionSitesDisplayText { get; private set; }

        public DateTime? CollectionDate { get; set; }
        /// <summary>
        /// Date-only month/day/year text, or empty when there is no collection date.
        /// </summary>
        public string CollectionDateFormat { get { return CollectionDate != null ? CollectionDate.Value.ToString("MM/dd/yyyy") : string.Empty; } }
        public string CollectionDateLongFormat
        {
            get
            {
                if (CollectionDate == null)
                    return string.Empty;
                // Returns empty when the time is exactly midnight to the minute, so a date stored
                // without a time shows no long form; 08:30 gives "MM/dd/yyyy 08:30:00".
                return CollectionDate.Value.Hour != 0 || CollectionDate.Value.Minute != 0
                    ? CollectionDate.Value.ToString("MM/dd/yyyy HH:mm:ss")
                    : String.Empty;
            }
        }

        private DateTime? _ReceivedDate { get; set; }
        public string ReceivedDateFormat { get { return _ReceivedDate != null ? _ReceivedDate.Value.ToString("MM/dd/yyyy") : string.Empty; } }

        private DateTime? _Reported { get; set; }
        public string ReportedFormat { get { return _Reported != null ? _Reported.Value.ToString("MM/dd/yyyy") : string.Empty; } }
        public string ReportComment { get; private set; }
        public string AdditionalCopies { get; private set; }
        public OrderStatus Status { get; private set; }
        public string StatusValue { get; private set; }
        /// <summary>
        /// Set only by the order-information constructor.
        /// </summary>
        public bool NotTests { get; private set; }
        public DateTime OrderDate { get; private set; }
        private DateTime? _ReleasedDate { get; set; }
        public string ReleasedDateFormat { get { return _ReleasedDate != null ? _ReleasedDate.Value.ToString("MM/dd/yyyy") : string.Empty; } }

        public string PendingResults { get; private set; }
        public string TestsFirstLevel { get; private set; }
        public string cancellationReason { get; private set; }
        public int TestId { get; private set; }
        public string TestCode { get; private set; }
        public string GroupTestName { get; private set; }
        public string ParentTestName { get; private set; }
        public string TestShortName { get; private set; }
        public string Result { get; private set; }
        public string PreviousResult1 { get; set; }
        public string PreviousResult2 { get; set; }
        public string PreviousResult3 { get; set; }
        public string PreviousResult4 { get; set; }
        public string PreviousCollectionDate1 { get; set; }
        public string PreviousCollectionDate2 { get; set; }
        public string PreviousCollectionDate3 { get; set; }
        public string PreviousCollectionDate4 { get; set; }
        /// <summary>
        /// Set by SetResultValues when any flag token is one of the abnormal codes; the setter is
        /// public so callers can override it.
        /// </summary>
        public bool IsAbnormalResult { get; set; }
        public bool AbnormalGroup { get; set; }
        public bool HideComments { get; set; }
        public string MicroFlag { get; private set; }
        public string OrderingPhysician { get; private set; }
        public int? WorkSheetID { get; private set; }
        public int WorkSheetSort { get; set; }
        public string WorkSheetName { get; set; }
        protected TestStatus TestStatus { get; set; }
        /// <summary>
        /// Holds the line number passed to the toxicology constructor that takes a line argument.
        /// </summary>
        public int LineComment { get; set; }


        public string ResultComment { get; set; }
        /// <summary>
        /// Taken from the test group's ordinal, or 99 when the test has no group.
        /// </summary>
        public int GroupTestOrder { get; private set; }
        /// <summary>
        /// Holds 1 for tests with a microbiology result type, otherwise the integer value of the
        /// test type.
        /// </summary>
        public int IsMicro { get; private set; }
        public int TestSort { get; private set; }
        public string ResultReportComment { get; set; }
        public string M2MOrganismComment { get; private set; }
        public bool Released { get; private set; }
        /// <summary>
        /// Virtual so a derived row can report released state differently from the stored flag.
        /// </summary>
        public virtual bool ReleasedValue { get { return Released; } }
        public bool PreliminaryReleased { get; private set; }
        /// <summary>
        /// Builds a short flag from the first character of Flag, prefixed with "A" when Flag
        /// contains an "A" anywhere; for example "HA" gives "AH". Null or empty Flag is returned as
        /// is.
        /// </summary>
        public string FlagShortName { get { return !String.IsNullOrEmpty(Flag) ? (Flag.Contains("A")
                    ? "A"
                    : string.Empty) + Flag.Substring(0, 1) : Flag; } }
        public ResultType ResultType { get; set; }
        public TestType TestType { get; set; }
        public bool IsPanel { get; set; }
        internal bool Canceled { get; set; }
        public bool TestCancelled { get; set; }
        public string StatusCategoryOrder { get; set; }
        public string MicrobiologyInterpretationType { get; private set; }
        public string AntibioticName { get; private set; }
        public int AntibioticId { get; private set; }
        public string Mic { get; private set; }
        public string OrganismName { get; private set; }
        public int OrganismId { get; private set; }
        public string OrganismComment { get; private set; }
        public string CultureQuantityName { get; private set; }
        public int CultureQuantityId { get; private set; }
        public string CommentFinalResult { get; private set; }
        public string Sources { get; private set; }
        public string AntibioticSensitive { get; private set; }
        public string AntibioticResistant { get; private set; }
        public string AntibioticIntermediate { get; private set; }
        public string PreliminaryResultComment { get; private set; }
        public string FinalResultComment { get; private set; }
        public bool Hasfindings { get; private set; }
        public string FindingName { get; private set; }
        public int FindingId { get; private set; }
        public string MicroCollectionSitesDisplayText { get; private set; }
        public string ClinicalRangeComment { get; set; }
        /// <summary>
        /// Set by FormattedPhysiciansNames to the physician count; stays null until the full order
        /// information path runs.
        /// </summary>
        public int? amountOfPhysicians { get; set; }
        /// <summary>
        /// Bracketed 1-based position of the test's physician within the order's physicians, for
        /// example "[2]".
        /// </summary>
        public string orderPhisicianIndex { get; set; }
        #endregion Properties


        #region Calculated Properties

        /// <summary>
        /// True when the result text contains a capital H anywhere; it checks Result itself, not
        /// the flag list in _critical.
        /// </summary>
        public bool IsCritical
        {
            get
            {
                return Result != null && Result.Contains("H");
            }
        }

        public string MicrobiologyInterpretationTypeShort
        {
            get
            {
                // First character of the interpretation text, or empty when there is none.
                return string.IsNullOrEmpty(MicrobiologyInterpretationType) ? string.Empty : MicrobiologyInterpretationType.Substring(0, 1);
            }
        }

        public int LaboratoryResultType
        {
            get
            {
                // Microbiology is the fallback for any test type not matched by the switch.
                ReportLaboratoryResultTypeEnum result = ReportLaboratoryResultTypeEnum.Microbiology;
                switch (TestType)
                {
                    case TestType.Microbiology:
                        // A microbiology test whose result type is not microbiology is reported as
                        // a numeric row.
                        result = ResultType == ResultType.Microbiology
                            ? ReportLaboratoryResultTypeEnum.Microbiology
                            : ReportLaboratoryResultTypeEnum.Numeric;
                        break;
                    case TestType.TestGroup:
                    case TestType.Toxicology:
                        result = ReportLaboratoryResultTypeEnum.TestGroup;
                        break;
                }

                // Order-information rows override any test-based choice.
                if (NotTests) //ORDER INFORMATION REPORT
                    result = ReportLaboratoryResultTypeEnum.Undefined;

                return (int)result;
            }
        }

        #endregion Calculated Properties


        #region Private Methods


        /// <summary>
        /// Copies organism, culture quantity and comment data, builds the per-interpretation
        /// antibiotic lists, and finally fills test fields from the parent order test.
        /// </summary>
        private void FillFromM2MOrganismMicrobiologyFinalResultEntity(M2MOrganismMicrobiologyFinalResult microbiologyFinalResult, MicrobiologyFinalResult microFinal = null)
        {
            OrganismName = microbiologyFinalResult.Organism.Name;
            OrganismId = microbiologyFinalResult.OrganismId;
            OrganismComment = microbiologyFinalResult.Organism.Comments;

            // A missing culture quantity gives an empty name and leaves CultureQuantityId at 0.
            CultureQuantityName = microbiologyFinalResult.CultureQuantity == null ? String.Empty : microbiologyFinalResult.CultureQuantity.Name;
            if (microbiologyFinalResult.CultureQuantity != null) CultureQuantityId = microbiologyFinalResult.CultureQuantity.Id;

            CommentFinalResult = microFinal != null ? microFinal.Comment : microbiologyFinalResult.MicrobiologyFinalResult.Comment;
            AntibioticSpecificComments(microbiologyFinalResult.M2MAntibioticM2MOrganismMicrobiologyFinalResults);
            M2MOrganismComment = microbiologyFinalResult.Comment;

            // The parent order test comes from the same source as the comment, so both describe
            // one final result.
            var ot = microFinal != null ? microFinal.Parent : microbiologyFinalResult.MicrobiologyFinalResult.Parent;

            SetResultValues(ot);
        }

        /// <summary>
        /// Appends "Name:  " for each antibiotic to the list matching its interpretation, then
        /// drops the last two characters; two susceptible antibiotics "X" and "Y" give "X:  Y:".
        /// Undefined interpretations are skipped and any other value throws.
        /// </summary>
        private void AntibioticSpecificComments(ICollection<M2MAntibioticM2MOrganismMicrobiologyFinalResult> antibiotica)
        {
            // With no antibiotics the three lists stay null.
            if(antibiotica == null || antibiotica.Count == 0)
                return;
            foreach (var antibioticm2morg in antibiotica)
            {
                // A missing antibiotic contributes just ":  ".
                var msg = String.Format("{0}:  ", antibioticm2morg.Antibiotic?.Name);
                switch (antibioticm2morg.InterpretationType)
                {
                    case MicrobiologyInterpretationTypeEnum.Susceptible:
                        AntibioticSensitive += msg;
                        break;
                    case MicrobiologyInterpretationTypeEnum.Intermediate:
                        AntibioticIntermediate += msg;
                        break;
                    case MicrobiologyInterpretationTypeEnum.Resistant:
                        AntibioticResistant += msg;
                        break;
                    case MicrobiologyInterpretationTypeEnum.Undefined:
                        break;
                    default:
                        throw new ArgumentOutOfRangeException();
                }
            }
            // The Length check keeps Substring from failing on a value shorter than two
            // characters.
            if(AntibioticSensitive != null && AntibioticSensitive.Length > 1) AntibioticSensitive = AntibioticSensitive.Substring(0, AntibioticSensitive.Length - 2);
            if(AntibioticResistant != null && AntibioticResistant.Length > 1) AntibioticResistant = AntibioticResistant.Substring(0, AntibioticResistant.Length - 2);
            if(AntibioticIntermediate != null && AntibioticIntermediate.Length > 1) AntibioticIntermediate = AntibioticIntermediate.Substring(0, AntibioticIntermediate.Length - 2);
        }

        /// <summary>
        /// Basic order header copied by several constructors; the status text is the upper-cased
        /// enum name and StatusCategoryOrder is its category label.
        /// </summary>
        private void EstablishOrderInformationValues(Order order)
        {
            ClientName = order.ClientName();
            ClientCode = order.ClientCode();
            PatientCode = order.PatientCode();
            _ClientPhone = order.ClientPhone();
            _ClientFax = order.ClientFax();
            ClientAddress = order.ClientAddress();
            PatientFullName = order.Patient.FullName();
            _PatientDOB = order.PatientDOB();
            PatientId = order.PatientId;
            OrderId = order.Id;
            OrderCode = order.CodeValue;
            OrderDate = order.OrderDate;
            StatusValue = order.Status.ToString().ToUpper();
            this.StatusCategoryOrder = GetOrderCategoryStatus(order.Status);
        }

        /// <summary>
        /// Header plus patient location, collection, dates, copies, physicians, first-level tests,
        /// cancellation reason, technologist and director for the order-information report.
        /// </summary>
        private void EstablishFullOrderInformationValues(Order order, string labdirector = null)
        {
            EstablishOrderInformationValues(order);
            UnitName = order.UnitName();
            RoomName = order.RoomName();
            PatientFullAddress = order.PatientFullAddress();
            PatientRoomAndBed = order.PatientRoomAndBed();
            _PatientPhone = order.PatientPhone();
            PatientGender = order.PatientGender;
            PatientPrimaryPhysicianName = order.PatientPrimaryPhysicianName();
            ClientId = order.PatientClientId;
            // A recorded collector's full name wins; otherwise the external collector text, or
            // empty when neither exists.
            CollectedBy = order.CollectedBy != null ? order.CollectedBy.GetFullName() : (!string.IsNullOrEmpty(order.ExternalCollectedBy) ? order.ExternalCollectedBy : string.Empty);
            CollectionSitesDisplayText = order.CollectionSitesDisplayText();
            CollectionDate = order.CollectionDate;
            _ReceivedDate = order.ReceivedDate;
            _Reported = order.Reported;
            _ReleasedDate = order.ReleasedDate;
            ReportComment = order.ReportComment;
            // Copies the additional copies into a list so FormatAdditionalCopies can read its
            // count.
            AdditionalCopies = FormatAdditionalCopies(order.AdditionalCopies.Select(ac => ac).ToList());

            OrderingPhysician = FormattedPhysiciansNames(order.Physicians);
            TestsFirstLevel = GetFirstLevel(order.Tests);
            cancellationReason = CancellationReasonName(order.CancellationReasons);
            // The first test with a releasing user supplies the technologist name and, when
            // directors are computed, the location whose directors are listed.
            var t = order.Tests.FirstOrDefault(m => m.ReleasedBy != null);
            LaboratoryTechnologistName = t?.ReleasedBy != null ? t.ReleasedBy.GetFullNamePrint() : string.Empty;

            // Only an empty string triggers computing directors; a null argument, the default,
            // stores null, and any other text is used as given.
            if (labdirector == string.Empty)
            {
                var directorPhysicians = t?.ReleasedBy?.Location?.LabDirectorPhysicians != null ? string.Join(", ", t.ReleasedBy.Location.LabDirectorPhysicians.Select(m => m.FullNamePrint())) : string.Empty;

                var directors = t?.ReleasedBy?.Location?.LabDirectors != null ? string.Join(", ", t.ReleasedBy.Location.LabDirectors.Select(m => m.GetFullNamePrint())) : string.Empty;
                // Physician directors come first; a ", " is added only when the non-physician list
                // has names, so "P1" and "D1" give "P1, D1".
                this.LaboratoryDirector = directorPhysicians + (directors.Length > 0 ? ", " : string.Empty) + directors;
                return;
            }

            this.LaboratoryDirector = labdirector;
        }

        /// <summary>
        /// Returns one physician's plain name, or numbers each one as "[n.-Name" joined by ", ", so
        /// two physicians A and B give "[1.-A, [2.-B".
        /// </summary>
        private string FormattedPhysiciansNames(IEnumerable<Physician> objeto)
        {
            if (objeto is null)
                return String.Empty;
            var physicianArray = objeto.ToArray();
            var amount = physicianArray.Count();
            // Records the count even for an empty list, which then yields an empty string.
            this.amountOfPhysicians = amount;
            if (this.amountOfPhysicians == 1)
                return physicianArray[0].FullName();

            var index = 0;
            var temp = physicianArray.Aggregate("", (current, m) => current + $"[{++index}.-{m.FullName()}, ");
            // Removes the trailing ", " added after the last physician.
            if(temp.Length > 1) temp = temp.Substring(0, temp.Length - 2);
            return temp;
        }

        /// <summary>
        /// Only the first cancellation reason is shown.
        /// </summary>
        private string CancellationReasonName(IEnumerable<CancellationReason> reasons)
        {
            if (reasons != null && reasons.Any())
                return reasons.First().Name;
            return string.Empty;
        }

        /// <summary>
        /// Copies test identity, type, grouping, sorting and release state; it ends by deciding
        /// Hide, which depends on Canceled being set just before.
        /// </summary>
        private void SetResultValuesForPreliminary(M2MOrderTest ot)
        {
            Id = ot.Id;
            OrderId = ot.OrderId;
            // Confirmed and ScreenConfirmed toxicology reports force TestType to TestGroup; any
            // other ReportType keeps the test's own type.
            switch (ReportType)
            {
                case (int) ReportToxicologyResultType.ScreenConfirmed:
                case (int) ReportToxicologyResultType.Confirmed:
                    TestType = TestType.TestGroup;
                    break;
                default:
                    TestType = ot.Test.Type;
                    break;
            }
            // Panels use their own short name as the parent name; other tests use the parent
            // test's name or empty.
            IsPanel = ot.Test.Type == TestType.SingleTestPanel || ot.Test.Type == TestType.ToxiPanel;
            TestCancelled = ot.Cancelled;
            GroupTestName = ot.Test.TestGroupName();
            GroupTestOrder = ot.Test.TestGroup != null ? ot.Test.TestGroup.OrdinalNumber : 99;
            ParentTestName = IsPanel ? ot.Test.ShortName : (ot.ParentTest == null ? string.Empty : ot.ParentTest.Name);
            TestShortName = ot.Test.ShortName;
            TestId = ot.TestId;
            TestCode = ot.Test.Code;
            IsMicro = ot.Test.ResultType == ResultType.Microbiology ? 1 : (int) ot.Test.Type;
            Released = ot.Released;
            TestSort = ot.Test.Sort;
            ResultType = ot.Test.ResultType;
            ReportAs = ot.GetReportAs();
            TestStatus = ot.Status;

            // Canceled reflects the whole order, while TestCancelled reflects this test only.
            Canceled = ot.Order.Status == OrderStatus.Cancelled;
            ApplyHiddenFlag(ot);
        }

        /// <summary>
        /// Single and calculated tests with no result stay hidden even when released; any other
        /// test is hidden when unreleased or its order is cancelled.
        /// </summary>
        internal virtual void ApplyHiddenFlag(M2MOrderTest ot)
        {
            if (string.IsNullOrEmpty(ot.GetResult()) && (ot.Test.Type == TestType.SingleTest || ot.Test.Type == TestType.Calculated))
                Hide = true;
            else
                Hide = !ot.Released || Canceled;
        }

        /// <summary>
        /// Runs the preliminary copy first so Hide, TestType and release state exist before result,
        /// flag, unit and range are stored.
        /// </summary>
        private void SetResultValues(M2MOrderTest ot)
        {
            SetResultValuesForPreliminary(ot);
            // The same formatted text backs both Result and the masked ResultFormatted getter.
            _ResultFormatted = Result = ot.ResultFormatted();
            _Flag = ot.GetFlag();
            IsAbnormalResult = FindFlagInSpecialFlags(_Flag);
            MicroFlag = ot.MicroFlag;
            // Null or "N/A" units become empty; the reference range is also trimmed.
            _MeasuringUnit = ot.MeasuringUnit != null && ot.MeasuringUnit != EmptyEntry ? ot.MeasuringUnit : string.Empty;
            _ReferenceRange = ot.ReferenceRange == null || ot.ReferenceRange == EmptyEntry ? string.Empty : ot.ReferenceRange.Trim();
            WorkSheetID = ot.Test.WorksheetId;
            WorkSheetSort = ot.Test.WorksheetSort;
            WorkSheetName = ot.Test.WorksheetName();

            if (ot.M2MSourceM2MOrderTests != null)
                Sources = FormatSource(ot.M2MSourceM2MOrderTests);
            if (ot.MicrobiologyPreliminaryResult != null)
            {
                PreliminaryResultComment = ot.MicrobiologyPreliminaryResult.Comment;
                // True whenever the findings collection exists, even if it is empty.
                Hasfindings = ot.MicrobiologyPreliminaryResult.M2MFindingMicrobiologyPreliminaryResults != null;
            }
            if (ot.MicrobiologyFinalResult != null)
            {
                FinalResultComment = ot.MicrobiologyFinalResult.Comment;
            }
            // Collection sites and report comments are copied only for microbiology tests.
            if (TestType == TestType.Microbiology)
                MicroCollectionSitesDisplayText = FormatMicroSite(ot.CollectionSites);

            if (TestType == TestType.Microbiology)
                ResultReportComment = ot.Test.ResultReportComments;
            // IndexOf returns -1 when the test's physician is not in the order's list, so the
            // label becomes "[0]"; the +1 makes it match the 1-based numbering of
            // FormattedPhysiciansNames.
            var index = ot.Order.Physicians.ToList().IndexOf(ot.Physician) + 1;
            orderPhisicianIndex = "[" + index.ToString() + "]";


        }

        /// <summary>
        /// Groups NoResult and PartialResult as Pending, Cancelled as Canceled, Released and
        /// Reported as Release, and every other status as Others.
        /// </summary>
        private string GetOrderCategoryStatus(OrderStatus status)
        {
            OrderCategoryStatus categoryStatus = OrderCategoryStatus.Others;
            switch (status)
            {
                case OrderStatus.NoResult:
                case OrderStatus.PartialResult:
                    categoryStatus = OrderCategoryStatus.Pending;
                    break;
                case OrderStatus.Cancelled:
                    categoryStatus = OrderCategoryStatus.Canceled;
                    break;
                case OrderStatus.Released:
                case OrderStatus.Reported:
                    categoryStatus = OrderCategoryStatus.Release;
                    break;
            }
            return EnumHelper.ValueToString(categoryStatus, true);
        }

        private bool FindFlagInSpecialFlags(string flag)
        {
            // Example: "HH A" splits into "HH" and "A", and "HH" matches, so the result counts as
            // abnormal; a null flag gives false.
            return flag != null && flag.Split(' ').Any(s => _critical.Contains(s));
        }

        /// <summary>
        /// Pads each tab-separated piece of every line with spaces up to the next multiple of 15,
        /// then trims trailing spaces; "abc" gets 12 spaces, and a 15-character piece gets a full
        /// 15 more.
        /// </summary>
        private string ReplaceLastTabsPerNewLineWithSpaces(string text)
        {
            var lineas = text.Split(new[] {"\n"}, StringSplitOptions.None);
            for (var i = 0; i < lineas.Length; i++)
            {
                var palabras = lineas[i].Split('\t');
                var temp = string.Empty;
                var paddedLine = palabras.Aggregate(temp, (current, s) => current + (s + new String(' ', (15 - s.Length % 15))));
                lineas[i] = paddedLine.TrimEnd();
            }
            return string.Join("\n", lineas);
        }

        /// <summary>
        /// Formats each copy as "Name (value)" joined by ", ", or empty when there are none.
        /// </summary>
        private string FormatAdditionalCopies(IReadOnlyCollection<AdditionalCopy> copies)
        {
            if (copies == null || copies.Count == 0) return string.Empty;

            var copiesFormated = "";
            foreach (var destination in copies)
            {
                var value = destination.GetDestinationValue();
                copiesFormated += destination.GetDestinationName() + " (" + value + ")" + ", ";
            }
            if (copiesFormated.Length > 1) copiesFormated = copiesFormated.Substring(0, copiesFormated.Length - 2);

            return copiesFormated;
        }

        /// <summary>
        /// Joins the short names of the test's sources with ", ".
        /// </summary>
        private string FormatSource(ICollection<M2MSourceM2MOrderTest> sources)
        {
            if (sources == null || sources.Count == 0) return string.Empty;

            var srcFormated = sources.Aggregate("", (current, source) => current + (source.Source.ShortName + ", "));
            if(srcFormated.Length > 1) srcFormated = srcFormated.Substring(0, srcFormated.Length - 2);
            return srcFormated;
        }

        /// <summary>
        /// Joins collection site names with ", ", or empty when there are none.
        /// </summary>
        private string FormatMicroSite(ICollection<MicrobiologyOrderCollectionSite> sites)
        {
            if (sites == null || sites.Count == 0) return "";

            var srcFormated = sites.Aggregate("", (current, site) => current + (site.CollectionSite.Name + ", "));
            if(srcFormated.Length > 1) srcFormated = srcFormated.Substring(0, srcFormated.Length - 2);
            return srcFormated;
        }
        /// <summary>
        /// Lists active tests that have no result, excluding both panel types, by short name or
        /// full name when the short name is empty.
        /// </summary>
        public string GetPendingResults(IEnumerable<M2MOrderTest> tests)
        {
            if (tests != null && tests.Any())
                return String.Join(", ", tests.Where(
                        m => m.Active && m.Test.Type != TestType.SingleTestPanel && m.Test.Type != TestType.ToxiPanel && !m.HasResult())
                    .Select(m => String.IsNullOrEmpty(m.Test.ShortName) ? m.Test.Name : m.Test.ShortName));
            return String.Empty;
        }

        /// <summary>
        /// Lists active top-level tests (Level 0) by short name, or full name when the short name
        /// is empty.
        /// </summary>
        public string GetFirstLevel(IEnumerable<M2MOrderTest> tests)
        {
            if (tests == null || !tests.Any())
                return String.Empty;
            return String.Join(", ", tests.Where(m => m.Active && m.Level == 0)
                .Select(m => String.IsNullOrEmpty(m.Test.ShortName) ? m.Test.Name : m.Test.ShortName));
        }
        #endregion Private Methods

        #region Calculated Properties

        /// <summary>
        /// Unreleased tests always show Preliminary; unlike TestStatusValue this does not check for
        /// cancellation.
        /// </summary>
        public string TestStatusFormatted => EnumHelper.ValueToString(Released ? TestStatus : TestStatus.Preliminary, true);

        public virtual string TestStatusValue
        {
            get
            {
                // A cancelled test shows the cancelled status text before release state is
                // considered.
                if (TestCancelled)
                    return EnumHelper.ValueToString(OrderStatus.Cancelled, true);

                return EnumHelper.ValueToString(Released ? TestStatus : TestStatus.Preliminary, true);
            }
        }

        private string _ResultFormatted { get; set; }

        public string ResultFormatted
        {
            get
            {
                // Precedence is cancelled test, then hidden, then the value; organism results show
                // the raw report-as text instead of the formatted result.
                if (TestCancelled)
                    return EnumHelper.ValueToString(OrderStatus.Cancelled, true);

                if (Hide)
                    return EnumHelper.ValueToString(TestStatus.Preliminary, true);

                return this.ResultType == ResultType.Organism ? this.reportAsRaw : this._ResultFormatted;
            }
        }

        private string _Flag { get; set; }

        /// <summary>
        /// Masked when hidden or cancelled; RealFlag returns the stored flag regardless.
        /// </summary>
        public string Flag
        {
            get
            {
                if (!Hide && !TestCancelled)
                    return _Flag;

                return string.Empty;
            }
        }

        public string RealFlag => _Flag;

        private string _MeasuringUnit { get; set; }

        /// <summary>
        /// Masked like Flag; RealMeasuringUnit bypasses the mask.
        /// </summary>
        public string MeasuringUnit
        {
            get
            {
                if (!Hide && !TestCancelled)
                    return _MeasuringUnit;

                return string.Empty;
            }
        }

        public string RealMeasuringUnit => _MeasuringUnit;

        private string _ReferenceRange { get; set; }

        /// <summary>
        /// Masked like Flag; RealReferenceRange bypasses the mask.
        /// </summary>
        public string ReferenceRange
        {
            get
            {
                if (!Hide && !TestCancelled)
                    return _ReferenceRange;

                return string.Empty;
            }
        }

        public string RealReferenceRange => _ReferenceRange;

        #endregion Calculated Properties
        ///USED FOR TOXICOLOGY *******************************************
        ///USED FOR TOXICOLOGY *******************************************
        ///USED FOR TOXICOLOGY *******************************************
        ///USED FOR TOXICOLOGY *******************************************
        ///USED FOR TOXICOLOGY *******************************************
        ///USED FOR TOXICOLOGY *******************************************
        #region Properties for toxicology

        public int ReportType { get; set; }
        public int MedicationID { get; set; }
        public string MedicationCode { get; set; }
        public string MedicationName { get; set; }
        public string DetectionWindow { get; set; }
        public string LaboratoryTechnologistName { get; set; }
        public string LaboratoryDirector { get; set; }
        public string SpecimenTypes { get; set; }
        public string Instrument { get; set; }
        public string MedicationReportComment { get; set; }
        private string _PatientPhone { get; set; }
        /// <summary>
        /// Shows nothing until the test is released, and nothing for cancelled orders.
        /// </summary>
        public virtual string ToxicologyVerificationValue
        {
            get
            {
                return !Released || Canceled ? string.Empty : toxicologyVerificationRaw;
            }
            set { toxicologyVerificationRaw = value; }
        }
        public virtual string ReportAs
        {
            get
            {
                // Cancelled orders show nothing, cancelled tests show the cancelled status, and
                // unreleased tests or an empty raw value show Preliminary; only then is the raw
                // text returned.
                return Canceled ? string.Empty : (TestCancelled ? EnumHelper.ValueToString(OrderStatus.Cancelled) : (!this.Released || string.IsNullOrEmpty(this.reportAsRaw) ? EnumHelper.ValueToString(TestStatus.Preliminary, true) : this.reportAsRaw));
            }
            set { reportAsRaw = value; }
        }
        public virtual string CutOff
        {
            get
            {
                // Shown only for released tests on orders that are not cancelled.
                return (!Released || Canceled ? string.Empty : cutOffRaw);
            }
            set { cutOffRaw = value; }
        }
        #endregion
    }
}
