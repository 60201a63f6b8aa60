/*
 * Flattens an order, one of its tests, or a microbiology organism or antibiotic result into a
 * single row of display strings for report views. Each constructor feeds a chain of fill methods:
 * antibiotic and organism results fill their own fields and then call FillbyOrderTest for the
 * parent order test. FillbyOrderTest in turn starts with FillByOrder for patient, client and order
 * data. Collections such as sources, antibiotic interpretations, additional copies and pending
 * tests are joined into delimited strings. Flag, unit, range, formatted result, preview and status
 * are virtual over internal backing values, so a subclass can mask them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MIVITIX.Core.BusinessLogic.Utils;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
using MIVITIX.Core.Domain.Data.Entities.Results.Microbiology.Antibiotics;
using MIVITIX.Core.Domain.Data.Entities.Results.Microbiology.Organisms;
using MIVITIX.Core.Domain.Data.Entities.Results.Microbiology.Sources;
using MIVITIX.Core.Domain.Data.Entities.Transmissions.AdditionalCopies;
using MIVITIX.Core.Domain.Data.Extensions;
using MIVITIX.Core.Shared.Enums;

namespace MIVITIX.Core.BusinessLogic.Archive.ViewModels
{
    /// <summary>
    /// Most properties have private setters and are assigned only by the fill methods during
    /// construction; the parameterless constructor leaves every property at its default.
    /// </summary>
    [Obsolete("This wont be used anymore.", false)]
    public class ViewOrderTest
    {
        public int Id { get; set; }

        // Determines if we are in preview mode (Patient viewer)
        public virtual bool Preview
        {
            get
            {
                return true;
            }
        }
        // Determines if the release date and result should be shown (Released and not preview)
        public bool ShowResultReleased
        {
            // For a plain ViewOrderTest, Preview is true, so this is false; it can only become
            // true in a subclass that returns false for Preview, such as ViewOrderTestReleased.
            get
            {
                return !Preview && Released;
            }
        }

        // Patient Elements
        public int PatientId { get; private set; }
        public string PatientCode { get; private set; }
        public string PatientFullName { get; private set; }
        public DateTime? PatientDOB { get; private set; }
        public string UnitName { get; private set; }
        public string RoomName { get; private set; }
        public string PatientFullAddress { get; private set; }
        public string PatientRoomAndBed { get; private set; }
        public string PatientPhone { get; private set; }
        public string PatientGender { get; private set; }
        public string ClientName { get; private set; }
        public string ClientCode { get; private set; }
        public string ClientPhone { get; private set; }
        public string PatientPrimaryPhysicianName { get; private set; }
        public string ClientFax { get; private set; }
        public string ClientAddress { get; private set; }
        public int ClientId { get; private set; }

        // Order Elements
        private const string NACptCode = "N/A";
        public int OrderId { get; set; }
        public string OrderCode { get; private set; }
        public string CollectedBy { get; private set; }
        public string CollectionSitesDisplayText { get; private set; }
        public DateTime? CollectionDate { get; private set; }
        public string CollectionDateFormat
        {
            get
            {
                if (!CollectionDate.HasValue) return string.Empty;
                // A collection time of exactly midnight (hour and minute both zero) is treated as
                // a date with no recorded time and gives an empty string, while a time of 00:30
                // formats as the date followed by 12:30 AM.
                if (CollectionDate.Value.Hour == 0)
                        if (CollectionDate.Value.Minute == 0)
                            return string.Empty;

                return CollectionDate.Value.ToString("MM/dd/yyyy hh:mm tt");
            }
        }
        public DateTime? ReceivedDate { get; private set; }
        public DateTime? Reported { get; private set; }
        public string ReportComment { get; private set; }
        public string AdditionalCopies { get; private set; }
        public OrderStatus StatusValue { get; private set; }
        /// <summary>
        /// Set true only by the Order constructor, marking a row that carries order data but no
        /// test fields.
        /// </summary>
        public bool NotTests { get; private set; }
        public DateTime OrderDate { get; private set; }
        public string OrderingPhysicians { get; private set; }
        public DateTime? ReleasedDate { get; private set; }
        public string PendingResults { get; private set; }
        public string TestsFirstLevel { get; private set; }
        public string cancellationReason { get; private set; }

        // Test Elements
        public int TestId { get; private set; }
        public string TestCode { get; private set; }
        public string GroupTestName { get; private set; }
        public string ParentTestName { get; private set; }
        public string TestShortName { get; private set; }
        public string Result { get; private set; }
        /// <summary>
        /// _Flag, _MeasuringUnit and _ReferenceRange hold the stored values; the public virtual
        /// wrappers return them unchanged here and are overridden to blank them for pending tests.
        /// </summary>
        internal string _Flag { get; set; }
        public virtual string Flag { get { return _Flag; } }
        public bool IsAbnormal { get; set; }
        public bool HideComments { get; set; }
        public string MicroFlag { get; private set; }
        internal string _MeasuringUnit { get; set; }
        public virtual string MeasuringUnit { get { return _MeasuringUnit; } }
        internal string _ReferenceRange { get; set; }
        public virtual string ReferenceRange { get { return _ReferenceRange; } }
        public string OrderingPhysician { get; private set; }
        public int? WorkSheetID { get; private set; }
        public int WorkSheetSort { get; set; }
        public string WorkSheetName { get; set; }
        /// <summary>
        /// Raw status of the order test; it is protected so subclasses can substitute Pending in
        /// TestStatusValue.
        /// </summary>
        protected TestStatus TestStatus { get; set; }
        // Based in test status but canbe overrided (Pending if test not completed and preview mode)
        public virtual string TestStatusValue { get { return EnumHelper.ValueToString(TestStatus); } }
        public string ResultComment { get; set; }
        public int GroupTestOrder { get; private set; }
        public bool IsMicro { get; private set; }
        public int TestSort { get; private set; }
        public string ResultReportComment { get; set; }
        public string M2MOrganismComment { get; private set; }
        public bool Released { get; private set; }
        public bool PreliminaryReleased { get; private set; }
        public string FlagShortName
        {
            get
            {
                if (!string.IsNullOrEmpty(Flag))
                {
                    // Critical flags get a "C" prefix before the first letter of the rest of the
                    // flag, e.g. "CRITICAL HIGH" becomes "CH", while "High" becomes "H"; the check
                    // is case-sensitive.
                    var rest = Flag.Replace("CRITICAL", string.Empty).Trim();
                    return Flag.Contains("CRITICAL") ? "C" + (rest.Length > 0 ? rest : Flag).Substring(0, 1) : Flag.Substring(0,1);
                }
                return Flag;
            }
        }

        // Only when filled using OrderTest
        internal string _ResultFormatted { get; set; }
        // Presenter to ChangeStatus from database to Pending
        public virtual string ResultFormatted { get { return _ResultFormatted ; } }

        //Microbiology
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

        public bool IsCritical
        {
            // Checks the result text and the flag for the uppercase word "CRITICAL".
            get { return (Result != null && Result.Contains("CRITICAL")) || (Flag != null && Flag.Contains("CRITICAL")); }
        }

        /// <summary>
        /// First character of the interpretation type text, or empty when none is set.
        /// </summary>
        public string MicrobiologyInterpretationTypeShort
        {
            get
            {
                if (string.IsNullOrEmpty(MicrobiologyInterpretationType)) return string.Empty;
                return MicrobiologyInterpretationType.Substring(0, 1);
            }
        }

        public ViewOrderTest() { }

        public ViewOrderTest(M2MOrderTest ot)
        {
            FillbyOrderTest(ot);
        }

        /// <summary>
        /// Order-only row: fills patient, client and order fields and leaves all test and
        /// microbiology fields at their defaults.
        /// </summary>
        public ViewOrderTest(Order order)
        {
            FillByOrder(order);
            NotTests = true;
        }

        /// <summary>
        /// Fills this antibiotic's interpretation, name and MIC, then the organism result it
        /// belongs to, which also builds the lists of every antibiotic under that organism and
        /// fills the parent order test.
        /// </summary>
        public ViewOrderTest(M2MAntibioticM2MOrganismMicrobiologyFinalResult microbiologyFinalResult)
        {
            MicrobiologyInterpretationType = EnumHelper.ValueToString(microbiologyFinalResult.InterpretationType);
            AntibioticName = microbiologyFinalResult.Antibiotic.Name;
            AntibioticId = microbiologyFinalResult.AntibioticId;
            Mic = microbiologyFinalResult.Mic;

            FillByOrganismMicrobiology(microbiologyFinalResult.M2MOrganismMicrobiologyFinalResult);
        }

        public ViewOrderTest(M2MOrganismMicrobiologyFinalResult organismMicrobiologyFinalResult)
        {
            FillByOrganismMicrobiology(organismMicrobiologyFinalResult);
        }

        /// <summary>
        /// Reads organism and culture quantity data, builds the antibiotic interpretation lists,
        /// then fills order-test and order fields from the final result's parent order test;
        /// CultureQuantityId stays 0 when no culture quantity is set.
        /// </summary>
        private void FillByOrganismMicrobiology(M2MOrganismMicrobiologyFinalResult organismMicrobiologyFinalResult)
        {
            OrganismName = organismMicrobiologyFinalResult.Organism.Name;
            OrganismId = organismMicrobiologyFinalResult.OrganismId;
            OrganismComment = organismMicrobiologyFinalResult.Organism.Comments;
            CultureQuantityName = organismMicrobiologyFinalResult.CultureQuantity != null
                ? organismMicrobiologyFinalResult.CultureQuantity.Name
                : string.Empty;
            if (organismMicrobiologyFinalResult.CultureQuantity != null)
                CultureQuantityId = organismMicrobiologyFinalResult.CultureQuantity.Id;
            CommentFinalResult = organismMicrobiologyFinalResult.MicrobiologyFinalResult.Comment;
            FillAntibioticInterpretation(organismMicrobiologyFinalResult.M2MAntibioticM2MOrganismMicrobiologyFinalResults);
            var ot = organismMicrobiologyFinalResult.MicrobiologyFinalResult.Parent;
            M2MOrganismComment = organismMicrobiologyFinalResult.Comment;
            FillbyOrderTest(ot);
        }

        /// <summary>
        /// Sorts each antibiotic name into the sensitive, intermediate or resistant list as "Name,
        /// " and then cuts the last two characters; None entries are dropped and any other enum
        /// value throws ArgumentOutOfRangeException. The lists start null, and += on null yields
        /// just the appended text, so a category with no entries stays null. Example: sensitive
        /// entries Amp and Gent build "Amp, Gent, ", which becomes "Amp, Gent".
        /// </summary>
        private void FillAntibioticInterpretation(ICollection<M2MAntibioticM2MOrganismMicrobiologyFinalResult> microbiologyFinalResult)
        {
            if (microbiologyFinalResult == null || microbiologyFinalResult.Count == 0)
                return;

            foreach (M2MAntibioticM2MOrganismMicrobiologyFinalResult item in microbiologyFinalResult)
            {
                var antibioticentry = string.Format("{0}, ", item.Antibiotic.Name);
                switch (item.InterpretationType)
                {
                    case MicrobiologyInterpretationTypeEnum.None:
                        break;
                    case MicrobiologyInterpretationTypeEnum.Sensitive:
                        AntibioticSensitive += antibioticentry;
                        break;
                    case MicrobiologyInterpretationTypeEnum.intermediate:
                        AntibioticIntermediate += antibioticentry;
                        break;
                    case MicrobiologyInterpretationTypeEnum.Resistant:
                        AntibioticResistant += antibioticentry;
                        break;
                    default:
                        throw new ArgumentOutOfRangeException();
                }
            }
            if (AntibioticSensitive != null && AntibioticSensitive.Length > 1)
                AntibioticSensitive = AntibioticSensitive.Substring(0, AntibioticSensitive.Length - 2);
            if (AntibioticResistant != null && AntibioticResistant.Length > 1)
                AntibioticResistant = AntibioticResistant.Substring(0, AntibioticResistant.Length - 2);
            if (AntibioticIntermediate != null && AntibioticIntermediate.Length > 1)
                AntibioticIntermediate = AntibioticIntermediate.Substring(0, AntibioticIntermediate.Length - 2);
        }

        /// <summary>
        /// Copies patient, client and order values, mostly through Order extension methods, and
        /// derives the joined pending-test, first-level-test, additional-copy and cancellation
        /// strings.
        /// </summary>
        private void FillByOrder(Order order)
        {
            PatientId = order.PatientId;
            PatientCode = order.PatientCode();
            PatientFullName = order.Patient.FullName();
            PatientDOB = order.PatientDOB();
            UnitName = order.UnitName();
            RoomName = order.RoomName();
            PatientFullAddress = order.PatientFullAddress();
            PatientRoomAndBed = order.PatientRoomAndBed();
            PatientPhone = order.PatientPhone();
            PatientGender = order.PatientGender;
            ClientName = order.ClientName();
            ClientCode = order.ClientCode();
            ClientPhone = order.ClientPhone();
            PatientPrimaryPhysicianName = order.PatientPrimaryPhysicianName();
            ClientFax = order.ClientFax();
            ClientAddress = order.ClientAddress();
            ClientId = order.PatientClientId;
            OrderId = order.Id;
            OrderCode = order.CodeValue;
            OrderDate = order.OrderDate;
            // Collector precedence: the linked collector's full name, else the free-text external
            // collector, else empty.
            CollectedBy = order.CollectedBy != null ? order.CollectedBy.GetFullName() :
                !string.IsNullOrEmpty(order.ExternalCollectedBy) ? order.ExternalCollectedBy : string.Empty;
            CollectionSitesDisplayText = order.CollectionSitesDisplayText();
            CollectionDate = order.CollectionDate;
            ReceivedDate = order.ReceivedDate;
            Reported = order.Reported;
            ReleasedDate = order.ReleasedDate;
            ReportComment = order.ReportComment;
            StatusValue = order.Status;
            // Select(p => p).ToList() copies the collection into a List, which can be passed as
            // the IReadOnlyCollection that GetAdditionalCopies expects.
            AdditionalCopies = GetAdditionalCopies(order.AdditionalCopies.Select(p => p).ToList());
            OrderingPhysicians = order.OrderingPhysicians();
            // Both summaries see only the order's not-cancelled tests.
            PendingResults = GetPendingResults(order.NotCancelledTests());
            TestsFirstLevel = GetFirstLevel(order.NotCancelledTests());
            cancellationReason = GetCancellationReason(order.CancellationReasons);
        }

        /// <summary>
        /// Takes only the first reason's name; null or empty input gives an empty string.
        /// </summary>
        private string GetCancellationReason(IEnumerable<CancellationReason> cr)
        {
            if (cr != null && cr.Any())
                return cr.First().Name;

            return string.Empty;
        }
        /// <summary>
        /// Fills order data first, then test, result and microbiology fields from the order test.
        /// With no test group, the group name is empty and GroupTestOrder falls back to 99.
        /// </summary>
        private void FillbyOrderTest(M2MOrderTest ot)
        {
            FillByOrder(ot.Order);
            Id = ot.Id;
            GroupTestName = ot.Test.TestGroup != null ? ot.Test.TestGroup.Name : string.Empty;
            GroupTestOrder = ot.Test.TestGroup != null ? ot.Test.TestGroup.OrdinalNumber : 99;
            ParentTestName = ot.ParentTest.Name;
            TestShortName = ot.Test.ShortName;
            TestId = ot.TestId;
            TestCode = ot.Test.Code;
            // Result and the backing _ResultFormatted receive the same text, so Result stays
            // available even where a subclass masks ResultFormatted.
            _ResultFormatted = Result = ot.ResultFormatted();
            _Flag = ot.GetFlag();
            MicroFlag = ot.MicroFlag;
            // A stored "N/A" unit or range is shown as empty.
            _MeasuringUnit = ot.MeasuringUnit == NACptCode ? string.Empty : ot.MeasuringUnit;
            _ReferenceRange = ot.ReferenceRange == NACptCode ? string.Empty : ot.ReferenceRange;
            OrderingPhysician = ot.OrderingPhysicianName();
            WorkSheetID= ot.Test.WorksheetId;
            WorkSheetSort = ot.Test.WorksheetSort;
            WorkSheetName = ot.Test.WorksheetName();
            Released = ot.Released;
            TestStatus = ot.Status;
            // True only for microbiology tests whose result type is not Organism.
            IsMicro = ( ot.Test.Type == TestType.Microbiology && ot.Test.ResultType != ResultType.Organism);
            TestSort = ot.Test.Sort;
            // Sources stays null when the source collection is null and becomes empty when the
            // collection has no items.
            if (ot.M2MSourceM2MOrderTests != null )
                Sources = GetSources(ot.M2MSourceM2MOrderTests);
            if (ot.MicrobiologyPreliminaryResult != null)
            {
                PreliminaryResultComment = ot.MicrobiologyPreliminaryResult.Comment;
                // Hasfindings is true whenever the preliminary result's findings collection is
                // non-null.
                Hasfindings = ot.MicrobiologyPreliminaryResult.M2MFindingMicrobiologyPreliminaryResults != null;
            }
            if (ot.MicrobiologyFinalResult != null)
                FinalResultComment = ot.MicrobiologyFinalResult.Comment;
        }

        private string ReplaceTabs(string cad)
        {
            string[] split = cad.Split(new string[] { "\n" }, StringSplitOptions.None);

            for (int i = 0; i < split.Length; i++)
            {
                var txt = split[i].Split('\t').Aggregate(string.Empty, (current, val) => current + (val + new string(' ', 15 - (val.Length % 15))));

                split[i] = txt.TrimEnd(Array.Empty<char>());
            }

            return string.Join("\r\n", split);

        }

        /// <summary>
        /// Formats each copy as "ShortName [destination] Attention:text; ", where the destination
        /// appears in its own string form and the attention part is omitted when blank. It then
        /// drops the final "; ", so two copies give "A [..] Attention:Lab; B [..]".
        /// </summary>
        private string GetAdditionalCopies(IReadOnlyCollection<AdditionalCopy> aditionalCopies)
        {
            if (aditionalCopies == null || aditionalCopies.Count == 0)
                return string.Empty;
            string returnValue = "";
            foreach (AdditionalCopy item in aditionalCopies)
            {
                var destinationType = item.Destination;
                string attention = string.IsNullOrEmpty(item.Attention)
                    ? string.Empty
                    : " Attention:" + item.Attention;
                returnValue += String.Format("{0} [{1}]{2}; ", item.Destination.ShortName,
    destinationType, attention);
            }
            if (returnValue.Length > 1)
                returnValue = returnValue.Substring(0, returnValue.Length - 2);
            return returnValue;
        }


        /// <summary>
        /// Joins each source's short name with "; " and drops the trailing separator; for example,
        /// Blood and Urine build "Blood; Urine; ", which becomes "Blood; Urine".
        /// </summary>
        private string GetSources(ICollection<M2MSourceM2MOrderTest> sourceM2MOrderTests)
        {
            if (sourceM2MOrderTests == null || sourceM2MOrderTests.Count == 0)
                return string.Empty;
            string returnValue = sourceM2MOrderTests.Aggregate("", (current, source) => current + (source.Source.ShortName + "; "));
            if (returnValue.Length > 1)
                returnValue = returnValue.Substring(0, returnValue.Length - 2);
            return returnValue;
        }


        /// <summary>
        /// Lists active tests that have no result, skipping test groups and antibiotics. Each is
        /// named by its short name, or by its full name when the short name is empty, and the names
        /// are joined by "; ". Null or empty input gives an empty string.
        /// </summary>
        public string GetPendingResults(IEnumerable<M2MOrderTest> tests)
        {
            if (tests != null && tests.Any())
                return string.Join("; ", tests.Where(t => t.Active && t.Test.Type != TestType.TestGroup
                                 && t.Test.Type != TestType.Antibiotic && !t.HasResult()).Select(m => !string.IsNullOrEmpty(m.Test.ShortName) ? m.Test.ShortName : m.Test.Name));
            return string.Empty;
        }

        /// <summary>
        /// Names the active tests at level 0, with the same short-name fallback and separator as
        /// GetPendingResults.
        /// </summary>
        public string GetFirstLevel(IEnumerable<M2MOrderTest> tests)
        {
            if (tests != null && tests.Any())
                return string.Join("; ", tests.Where(t => t.Active && t.Level == 0).Select(m => !string.IsNullOrEmpty(m.Test.ShortName) ? m.Test.ShortName : m.Test.Name));

            return string.Empty;
        }

    }
}
