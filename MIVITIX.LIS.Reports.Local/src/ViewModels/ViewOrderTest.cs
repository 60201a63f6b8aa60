/*
 * Flattens laboratory order data into one flat row for local report views. Depending on the
 * constructor, the row describes a whole order, one ordered test, or one organism or antibiotic
 * line of a microbiology final result. Each constructor calls a private SetProperties overload,
 * and those overloads chain into each other, so that test, microbiology and antibiotic rows also
 * carry the order-level patient and client fields. Several display members are virtual over
 * internal backing fields, so derived rows can replace how results, flags, units and ranges are
 * shown.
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

namespace MIVITIX.LIS.Reports.Local.ViewModels
{
    /// <summary>
    /// Most setters are private, so a row's values come from the constructor's SetProperties chain;
    /// only Id, OrderId, IsAbnormal, HideComments, worksheet sort and name, and the comment fields
    /// can be changed afterwards.
    /// </summary>
    public class ViewOrderTest
    {
        /// <summary>
        /// Marker compared against a test's MeasuringUnit and ReferenceRange; an exact match is
        /// shown as an empty string instead.
        /// </summary>
        private const string NoResult = "N/A";

        /// <summary>
        /// Leaves every property at its default: null strings, zero ids, false flags.
        /// </summary>
        public ViewOrderTest()
        {
        }

        public ViewOrderTest(M2MOrderTest ot)
        {
            SetProperties(ot);
        }

        /// <summary>
        /// Order-only rows get NotTests = true, because no test, result or microbiology fields are
        /// filled for them.
        /// </summary>
        public ViewOrderTest(Order order)
        {
            SetProperties(order);
            NotTests = true;
        }

        /// <summary>
        /// Sets the fields of this one antibiotic first, then fills the organism, order and test
        /// fields through the organism overload.
        /// </summary>
        public ViewOrderTest(M2MAntibioticM2MOrganismMicrobiologyFinalResult microbiologyFinalResult)
        {
            // The stored text is what MicrobiologyInterpretationTypeShort later cuts to its first
            // character.
            MicrobiologyInterpretationType = microbiologyFinalResult.InterpretationType.ValueToString();
            AntibioticName = microbiologyFinalResult.Antibiotic.Name;
            AntibioticId = microbiologyFinalResult.AntibioticId;
            Mic = microbiologyFinalResult.Mic;
            SetProperties(microbiologyFinalResult.M2MOrganismMicrobiologyFinalResult);
        }

        public ViewOrderTest(M2MOrganismMicrobiologyFinalResult organismMicrobiologyFinalResult)
        {
            SetProperties(organismMicrobiologyFinalResult);
        }

        public int Id { get; set; }

        /// <summary>
        /// The base row always reports true, so ShowResultReleased stays false unless a derived
        /// type overrides Preview.
        /// </summary>
        public virtual bool Preview => true;

        public bool ShowResultReleased => !Preview && Released;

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

        public int OrderId { get; set; }

        public string OrderCode { get; private set; }

        public string CollectedBy { get; private set; }

        public string CollectionSitesDisplayText { get; private set; }

        public DateTime? CollectionDate { get; private set; }

        /// <summary>
        /// Gives an empty string when there is no date, or when the time is exactly 00:00, whatever
        /// the seconds are. A time of 14:05 gives the day, a month abbreviation in the current
        /// culture, a two-digit year and "14:05".
        /// </summary>
        public string CollectionDateFormat
        {
            get
            {
                if (CollectionDate == null)
                {
                    return string.Empty;
                }

                if (CollectionDate.Value.Hour == 0 && CollectionDate.Value.Minute == 0)
                {
                    return string.Empty;
                }

                return CollectionDate.Value.ToString("ddMMMyy HH:mm");
            }
        }

        public DateTime? ReceivedDate { get; private set; }

        public DateTime? Reported { get; private set; }

        public string ReportComment { get; private set; }

        public string AdditionalCopies { get; private set; }

        public OrderStatus StatusValue { get; private set; }

        /// <summary>
        /// Set only by the Order constructor.
        /// </summary>
        public bool NotTests { get; private set; }

        public DateTime OrderDate { get; private set; }

        public string OrderingPhysicians { get; private set; }

        public DateTime? ReleasedDate { get; private set; }

        public string PendingResults { get; private set; }

        public string TestsFirstLevel { get; private set; }

        /// <summary>
        /// Holds the Name of the first cancellation reason on the order, or empty when there are
        /// none.
        /// </summary>
        public string cancellationReason { get; private set; }
        
        public int TestId { get; private set; }

        public string TestCode { get; private set; }

        public string GroupTestName { get; private set; }

        public string ParentTestName { get; private set; }

        public string TestShortName { get; private set; }

        public string Result { get; private set; }

        /// <summary>
        /// Backing value for the virtual Flag; filled from the ordered test's GetFlag.
        /// </summary>
        internal string _Flag { get; set; }


        public virtual string Flag => _Flag;

        public bool IsAbnormal { get; set; }

        public bool HideComments { get; set; }

        public string MicroFlag
        {
            get;
            private set;
        }

        internal string _MeasuringUnit { get; set; }
        public virtual string MeasuringUnit => _MeasuringUnit;

        internal string _ReferenceRange { get; set; }
        public virtual string ReferenceRange => _ReferenceRange;

        public string OrderingPhysician { get; private set; }

        public int? WorkSheetID { get; private set; }

        public int WorkSheetSort { get; set; }

        public string WorkSheetName { get; set; }

        /// <summary>
        /// Protected so derived rows can read the raw status; TestStatusValue turns it into text.
        /// </summary>
        protected TestStatus TestStatus { get; set; }

        public virtual string TestStatusValue => TestStatus.ValueToString();

        public string ResultComment { get; set; }

        public int GroupTestOrder { get; private set; }

        public bool IsMicro { get; private set; }

        public int TestSort { get; private set; }

        public string ResultReportComment { get; set; }

        public string M2MOrganismComment { get; private set; }

        public bool Released { get; private set; }

        public bool PreliminaryReleased { get; private set; }

        /// <summary>
        /// Shortens the flag to one letter and keeps a "***" marker in front. "High" gives "H",
        /// "***H" gives "***H", and "***" alone gives "***". A null or empty Flag is returned
        /// unchanged.
        /// </summary>
        public string FlagShortName
        {
            get { return !string.IsNullOrEmpty(Flag) ? (Flag.Contains("***") ? "***" : string.Empty) + new string(Flag.Replace("***", string.Empty).Take(1).ToArray()) : Flag; }
        }

        internal string _ResultFormatted { get; set; }
        public virtual string ResultFormatted => _ResultFormatted;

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

        /// <summary>
        /// A row counts as critical whenever its result text contains the "***" marker anywhere.
        /// </summary>
        public bool IsCritical
        {
            get { return Result != null && Result.Contains("***"); }
        }

        /// <summary>
        /// Returns the first character of the interpretation text, or empty when none was set; only
        /// the antibiotic constructor sets it.
        /// </summary>
        public string MicrobiologyInterpretationTypeShort
        {
            get => string.IsNullOrEmpty(MicrobiologyInterpretationType) ? string.Empty : MicrobiologyInterpretationType.Substring(0, 1);
        }

        /// <summary>
        /// Reads Organism and MicrobiologyFinalResult without null checks, so both must be loaded.
        /// Only CultureQuantity may be null.
        /// </summary>
        private void SetProperties(M2MOrganismMicrobiologyFinalResult organismMicrobiologyFinalResult)
        {
            OrganismName = organismMicrobiologyFinalResult.Organism.Name;
            OrganismId = organismMicrobiologyFinalResult.OrganismId;
            OrganismComment = organismMicrobiologyFinalResult.Organism.Comments;
            CultureQuantityName = organismMicrobiologyFinalResult.CultureQuantity == null ? string.Empty : organismMicrobiologyFinalResult.CultureQuantity.Name;
            // With no culture quantity, CultureQuantityId stays 0 and CultureQuantityName is
            // empty.
            if (organismMicrobiologyFinalResult.CultureQuantity != null)
            {
                CultureQuantityId = organismMicrobiologyFinalResult.CultureQuantity.Id;
            }

            CommentFinalResult = organismMicrobiologyFinalResult.MicrobiologyFinalResult.Comment;

            // Builds the sensitive, intermediate and resistant antibiotic lists from every
            // antibiotic attached to this organism.
            SetProperties(organismMicrobiologyFinalResult.M2MAntibioticM2MOrganismMicrobiologyFinalResults);

            // Hands the final result's Parent to the matching SetProperties overload, which fills
            // the order and test fields of the row.
            var track = organismMicrobiologyFinalResult.MicrobiologyFinalResult.Parent;
            M2MOrganismComment = organismMicrobiologyFinalResult.Comment;
            SetProperties(track);
        }

        /// <summary>
        /// Appends one "  Name, " entry per antibiotic to the list for its interpretation, starting
        /// from null. NotDone entries are skipped, and any other enum value throws. The lists are
        /// appended to, not reset, so they hold correct values only if this runs once per instance.
        /// </summary>
        private void SetProperties(ICollection<M2MAntibioticM2MOrganismMicrobiologyFinalResult> antibiotics)
        {
            if (antibiotics == null || antibiotics.Count == 0)
            {
                return;
            }

            foreach (var antibiotic in antibiotics)
            {
                var item = $"  {antibiotic.Antibiotic.Name}, ";
                switch (antibiotic.InterpretationType)
                {
                    case MicrobiologyInterpretationTypeEnum.NotDone:
                        break;
                    case MicrobiologyInterpretationTypeEnum.Sensitive:
                        AntibioticSensitive += item;
                        break;
                    case MicrobiologyInterpretationTypeEnum.Intermediate:
                        AntibioticIntermediate += item;
                        break;
                    case MicrobiologyInterpretationTypeEnum.Resistant:
                        AntibioticResistant += item;
                        break;
                    default:
                        throw new ArgumentOutOfRangeException();
                }
            }

            // Cuts the trailing ", " from each list. "  A,   B, " becomes "  A,   B". A list that
            // was never appended to stays null.
            if (AntibioticSensitive != null && AntibioticSensitive.Length > 1)
            {
                AntibioticSensitive = AntibioticSensitive.Substring(0, AntibioticSensitive.Length - 2);
            }
           
            if (AntibioticResistant != null && AntibioticResistant.Length > 1)
            {
                AntibioticResistant = AntibioticResistant.Substring(0, AntibioticResistant.Length - 2);
            }

            if (AntibioticIntermediate != null && AntibioticIntermediate.Length > 1)
            {
                AntibioticIntermediate = AntibioticIntermediate.Substring(0, AntibioticIntermediate.Length - 2);
            }
        }


        /// <summary>
        /// Copies patient, client and order header fields, using the Order extension helpers for
        /// the formatted ones. Order.Patient and Order.AdditionalCopies are used without null
        /// checks.
        /// </summary>
        private void SetProperties(Order order)
        {
            this.PatientId = order.PatientId;
            this.PatientCode = order.PatientCode();
            this.PatientFullName = order.Patient.FullName();
            this.PatientDOB = order.PatientDOB();
            this.UnitName = order.UnitName();
            this.RoomName = order.RoomName();
            this.PatientFullAddress = order.PatientFullAddress();
            this.PatientRoomAndBed = order.PatientRoomAndBed();
            this.PatientPhone = order.PatientPhone();
            this.PatientGender = order.PatientGender;
            this.ClientName = order.ClientName();
            this.ClientCode = order.ClientCode();
            this.ClientPhone = order.ClientPhone();
            this.PatientPrimaryPhysicianName = order.PatientPrimaryPhysicianName();
            this.ClientFax = order.ClientFax();
            this.ClientAddress = order.ClientAddress();
            this.ClientId = order.PatientClientId;
            this.OrderId = order.Id;
            this.OrderCode = order.CodeValue;
            this.OrderDate = order.OrderDate;
            // Uses the internal collector's full name when present, otherwise the external
            // collector text, otherwise empty.
            this.CollectedBy = order.CollectedBy != null ? order.CollectedBy.GetFullName() : !string.IsNullOrEmpty(order.ExternalCollectedBy) ? order.ExternalCollectedBy : string.Empty;
            this.CollectionSitesDisplayText = order.CollectionSitesDisplayText();
            this.CollectionDate = order.CollectionDate;
            this.ReceivedDate = order.ReceivedDate;
            this.Reported = order.Reported;
            this.ReleasedDate = order.ReleasedDate;
            this.ReportComment = order.ReportComment;
            this.StatusValue = order.Status;
            // The Select and ToList turn the collection into a list, which fits the
            // IReadOnlyCollection parameter.
            this.AdditionalCopies = AdditionalCopiesToText(order.AdditionalCopies.Select(x => x).ToList());
            this.OrderingPhysicians = order.OrderingPhysicians();
            // Both summaries are built only from the order's non-cancelled tests.
            this.PendingResults = GetPendingResults(order.NotCancelledTests());
            this.TestsFirstLevel = GetFirstLevel(order.NotCancelledTests());
            cancellationReason = GetCancellationReason(order.CancellationReasons);
        }

        /// <summary>
        /// A null or empty sequence gives an empty string; otherwise only the first reason's Name
        /// is used.
        /// </summary>
        private string GetCancellationReason(IEnumerable<CancellationReason> cancellationReasons)
        {
            if (cancellationReasons != null)
            {
                if (cancellationReasons.Any())
                {
                    return cancellationReasons.First().Name;
                };
            }
            return string.Empty;
        }

        /// <summary>
        /// Order fields are filled first, then the test-specific fields, so a test row also carries
        /// its whole order header. Id becomes the order-test id and OrderId the order id.
        /// </summary>
        private void SetProperties(M2MOrderTest ot)
        {
            SetProperties(ot.Order);
            this.Id = ot.Id;

            this.GroupTestName = ot.Test.TestGroup == null ? string.Empty : ot.Test.TestGroup.Name;
            // Tests without a group get ordinal 99.
            this.GroupTestOrder = ot.Test.TestGroup != null ? ot.Test.TestGroup.OrdinalNumber : 99;
            this.ParentTestName = ot.ParentTest?.Name;
            this.TestShortName = ot.Test.ShortName;
            this.TestId = ot.TestId;
            this.TestCode = ot.Test.Code;
            // Result and the virtual ResultFormatted start with the same formatted text;
            // IsCritical checks Result.
            this._ResultFormatted = this.Result = ot.ResultFormatted();
            this._Flag = ot.GetFlag();
            this.MicroFlag = ot.MicroFlag;
            // The NoResult marker is replaced with an empty string; any other unit or range text,
            // null included, is kept as it is.
            this._MeasuringUnit = ot.MeasuringUnit == NoResult ?  string.Empty : ot.MeasuringUnit;
            this._ReferenceRange = ot.ReferenceRange == NoResult ?  string.Empty : ot.ReferenceRange;
            this.OrderingPhysician = ot.OrderingPhysicianName();
            this.WorkSheetID = ot.Test.WorksheetId;
            this.WorkSheetSort = ot.Test.WorksheetSort;
            this.WorkSheetName = ot.Test.WorksheetName();
            this.Released = ot.Released;
            this.TestStatus = ot.Status;
            // A test counts as microbiology when it is a Sample type test whose result type is not
            // Receivable.
            this.IsMicro = ot.Test.Type == TestType.Sample && ot.Test.ResultType != TestTestResultType.Receivable;
            this.TestSort = ot.Test.Sort;
            // Sources stays null when the link collection is null, and becomes empty when it is
            // present but empty.
            if (ot.M2MSourceM2MOrderTests != null)
            {
                this.Sources = SourcesToText(ot.M2MSourceM2MOrderTests);
            }

            if (ot.MicrobiologyPreliminaryResult != null)
            {
                this.PreliminaryResultComment = ot.MicrobiologyPreliminaryResult.Comment;
                // Hasfindings is true whenever the findings collection exists, even if it holds no
                // items.
                this.Hasfindings = ot.MicrobiologyPreliminaryResult.M2MFindingMicrobiologyPreliminaryResults != null;
            }

            if (ot.MicrobiologyFinalResult != null)
            {
                this.FinalResultComment = ot.MicrobiologyFinalResult.Comment;
            }
        }

        private string AntibiogramToText(string antibiogramComment)
        {
            var lines = antibiogramComment.Split(new[] { "\\t" }, StringSplitOptions.None);

            for (var index = 0; index < lines.Length; index++)
            {
                var toEven = lines[index].Split('\t');
                var evenString = toEven.Aggregate(string.Empty, (current, s) => current + s + new string(' ', 15 - s.Length % 15));
                lines[index] = evenString.TrimEnd();
            }

            return string.Join("\n", lines);
        }

        /// <summary>
        /// Writes one line per copy as "ShortName: destination, attention". The destination is put
        /// into the string through its own string form, and ", attention" is left out when
        /// Attention is empty. Example: two copies give "A: x, y\nB: z" after the last newline is
        /// removed.
        /// </summary>
        private string AdditionalCopiesToText(IReadOnlyCollection<AdditionalCopy> additionalCopies)
        {
            if (additionalCopies == null || additionalCopies.Count == 0)
            {
                return string.Empty;
            }

            string additionalCopiesText = "";
            foreach (var item in additionalCopies)
            {
                var dest = item.Destination;
                var attention = string.IsNullOrEmpty(item.Attention) ? string.Empty : ", " + item.Attention;
                additionalCopiesText += $"{item.Destination.ShortName}: {dest}{attention}\n";
            }

            // Removes only the single trailing newline added by the last copy.
            if (additionalCopiesText.Length > 1)
            {
                additionalCopiesText = additionalCopiesText.Substring(0, additionalCopiesText.Length - 1);
            }

            return additionalCopiesText;
        }

        /// <summary>
        /// Joins the ShortName of each linked source with ";" and drops the final separator.
        /// Sources "U" and "B" give "U;B"; null or empty input gives an empty string.
        /// </summary>
        private string SourcesToText(ICollection<M2MSourceM2MOrderTest> m2MSourceM2MOrderTests)
        {
            if (m2MSourceM2MOrderTests == null || m2MSourceM2MOrderTests.Count == 0)
            {
                return string.Empty;
            }

            var additionalCopiesText = m2MSourceM2MOrderTests.Aggregate("", (current, item) => current + $"{item.Source.ShortName};");
            if (additionalCopiesText.Length > 1)
            {
                additionalCopiesText = additionalCopiesText.Substring(0, additionalCopiesText.Length - 1);
            }

            return additionalCopiesText;
        }

        /// <summary>
        /// Lists active tests that are neither packages nor group tests and have no result yet, one
        /// per line. ShortName is used, or Name when ShortName is empty. Null or empty input gives
        /// an empty string.
        /// </summary>
        public string GetPendingResults(IEnumerable<M2MOrderTest> tests)
        {
            if (tests != null)
            {
                if (tests.Any())
                {
                    return string.Join("\n", tests.Where(x => x.Active && x.Test.Type != TestType.Package && x.Test.Type != TestType.GroupTest && !x.HasResult()).Select(ot => string.IsNullOrEmpty(ot.Test.ShortName) ? ot.Test.Name : ot.Test.ShortName));
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// Lists the active tests at Level 0, one per line, with the same ShortName-or-Name rule as
        /// GetPendingResults. Null or empty input gives an empty string.
        /// </summary>
        public string GetFirstLevel(IEnumerable<M2MOrderTest> tests)
        {
            if (tests != null)
            {
                if (tests.Any())
                {
                    return string.Join("\n", tests.Where(x => x.Active && x.Level == 0 ).Select(ot => string.IsNullOrEmpty(ot.Test.ShortName) ? ot.Test.Name : ot.Test.ShortName));
                }
            }
            return string.Empty;

        }
    }
}
