/*
 * Holds one lab order's patient, status and run data together with its results, instrument files
 * and internal comments, and derives display strings from them. Several computed properties join
 * or pick from these collections, using separator strings looked up through ResourceStrings.
 * Equality and hashing rest only on Id, so orders can be keyed by id in hash-based collections.
 * CopyOrder builds a new order with freshly built LabResult objects, then calls ApplyAlphaResult
 * on each copied result.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MIVITIX.Core.Domain.Data.Entities;
using MIVITIX.Core.Shared.Enums;

namespace App.Billing
{
    internal class LabOrder : MIVITIX.Core.Domain.Data.Entities.LISEntity
    {
        private int _index;
        private string _code;
        private string _client;
        private string _lastName;
        private string _firstName;
        private System.Nullable<System.DateTime> _birthdate;
        private int _patientId;
        private string _patientCode;
        private MIVITIX.Core.Shared.Enums.OrderStatus _status;
        private int _runNumber;
        /// <summary>
        /// A HashSet, so adding an id that is already present leaves the set unchanged.
        /// </summary>
        private System.Collections.Generic.HashSet<int> _medicationIds;
        private string _reportComment;
        private System.DateTime _orderDate;
        private string _unit;
        /// <summary>
        /// Typed as IEnumerable, so a lazy query assigned here is re-run by every member that
        /// enumerates Results; CopyOrder stores a materialized List instead.
        /// </summary>
        private System.Collections.Generic.IEnumerable<LabResult> _results;
        private System.Collections.Generic.IEnumerable<string> _mainTests;
        private System.Collections.Generic.IEnumerable<string> _instrumentFiles;
        private System.Collections.Generic.ICollection<InternalComment2> _internalComments;
        private System.DateTime _orderCollectionDate;

        public LabOrder()
        {

        }

        public int Index { get { return _index; } set { _index = value; } }
        public string Code { get { return _code; } set { _code = value; } }
        public string Client { get { return _client; } set { _client = value; } }
        public string LastName { get { return _lastName; } set { _lastName = value; } }
        public string FirstName { get { return _firstName; } set { _firstName = value; } }
        public System.Nullable<System.DateTime> Birthdate { get { return _birthdate; } set { _birthdate = value; } }
        public int PatientId { get { return _patientId; } set { _patientId = value; } }
        public string PatientCode { get { return _patientCode; } set { _patientCode = value; } }
        public MIVITIX.Core.Shared.Enums.OrderStatus Status { get { return _status; } set { _status = value; } }
        public int RunNumber { get { return _runNumber; } set { _runNumber = value; } }
        public System.Collections.Generic.HashSet<int> MedicationIds { get { return _medicationIds; } set { _medicationIds = value; } }
        public string ReportComment { get { return _reportComment; } set { _reportComment = value; } }
        public System.DateTime OrderDate { get { return _orderDate; } set { _orderDate = value; } }
        public string Unit { get { return _unit; } set { _unit = value; } }
        public System.Collections.Generic.IEnumerable<LabResult> Results { get { return _results; } set { _results = value; } }
        /// <summary>
        /// Name of all main tests in order
        /// </summary>
        public System.Collections.Generic.IEnumerable<string> MainTests { get { return _mainTests; } set { _mainTests = value; } }
        public System.Collections.Generic.IEnumerable<string> InstrumentFiles { get { return _instrumentFiles; } set { _instrumentFiles = value; } }
        public System.Collections.Generic.ICollection<InternalComment2> InternalComments { get { return _internalComments; } set { _internalComments = value; } }
        public System.DateTime OrderCollectionDate { get { return _orderCollectionDate; } set { _orderCollectionDate = value; } }
        /// <summary>
        /// String concatenation treats a null name part as empty, so a missing first name still
        /// yields the separator followed by the last name.
        /// </summary>
        public string FullName => FirstName + ResourceStrings.GetString2(6227) + LastName;
        /// <summary>
        /// string.Join returns an empty string when there are no tests and throws if MainTests
        /// itself is null.
        /// </summary>
        public string MainTestsText => string.Join(ResourceStrings.GetString2(6230), MainTests);
        /// <summary>
        /// Any returns false for an empty Results and stops at the first result whose HasChanges is
        /// true; a null Results throws.
        /// </summary>
        public bool HasReRunResults => Results.Any(result => result.HasChanges);
        public string LastInstrumentFileName
        {
            get
            {
                // The null-conditional returns null for a null InstrumentFiles as well as for an
                // empty sequence, so both cases fall through to string.Empty.
                string lastFile = InstrumentFiles?.LastOrDefault();
                if (lastFile != null)
                {
                    // Strips the directory part, so a stored path such as data/run2.csv becomes
                    // run2.csv.
                    return System.IO.Path.GetFileName(lastFile);
                }
                return string.Empty;
            }
        }

        /// <summary>
        /// Unlike LastInstrumentFileName there is no null guard, so InstrumentFiles must be
        /// non-null here; it uses the same separator key as MainTestsText.
        /// </summary>
        public string InstrumentFileNames => string.Join(ResourceStrings.GetString2(6230), InstrumentFiles.Select(System.IO.Path.GetFileName));
        /// <summary>
        /// Uses a different separator key from the two joins above; a null ShortName joins as an
        /// empty entry.
        /// </summary>
        public string ResultShortNames => string.Join(ResourceStrings.GetString2(6235), Results.Select(result => result.ShortName));

        public override bool Equals(object obj)
        {
            // Any argument that is not a LabOrder, including null, gives a null id for the
            // comparison, so equality depends on Id alone and ignores every other property.
            var otherId = obj is LabOrder other ? other.Id : (int?)null;
            return otherId == Id;
        }

        /// <summary>
        /// Hashes the same Id that Equals compares, which keeps the two consistent for dictionaries
        /// and hash sets.
        /// </summary>
        public override int GetHashCode() => Id.GetHashCode();

        /// <summary>
        /// Copies the listed values into a new order, but InstrumentFiles and MainTests are
        /// assigned by reference, so the copy shares those sequences with this order. Members left
        /// out of the initializer, such as PatientId, MedicationIds, InternalComments and
        /// OrderCollectionDate, keep their default values in the copy. Results must be non-null, or
        /// Select throws.
        /// </summary>
        public LabOrder CopyOrder()
        {
            // Each LabResult is rebuilt property by property, and ToList materializes them once,
            // so the copy holds a fixed list of new results rather than a query that would build
            // new objects on every enumeration.
            var clone = new LabOrder
            {
                Id = Id,
                Code = Code,
                Client = Client,
                Unit = Unit,
                PatientCode = PatientCode,
                FirstName = FirstName,
                LastName = LastName,
                Birthdate = Birthdate,
                ReportComment = ReportComment,
                OrderDate = OrderDate,
                Status = Status,
                InstrumentFiles = InstrumentFiles,
                RunNumber = RunNumber,
                MainTests = MainTests,
                Index = Index,
                Results = Results.Select(result => new LabResult
                {
                    Id = result.Id,
                    TestId = result.TestId,
                    OrderCode = result.OrderCode,
                    PatientId = result.PatientId,
                    Code = result.Code,
                    Name = result.Name,
                    ShortName = result.ShortName,
                    ResultScale = result.ResultScale,
                    WorksheetId = result.WorksheetId,
                    MeasuringUnit = result.MeasuringUnit,
                    Comment = result.Comment,
                    ClinicalRangeComment = result.ClinicalRangeComment,
                    Type = result.Type,
                    ResultType = result.ResultType,
                    ReferenceRange = result.ReferenceRange,
                    Result = result.Result,
                    Level = result.Level,
                    RunNumber = result.RunNumber,
                    ValidRunId = result.ValidRunId,
                    WasMarkedForReRun = result.WasMarkedForReRun,
                    MarkedForReRun = result.MarkedForReRun,
                    Updated = result.Updated,
                    TestGroupSort = result.TestGroupSort,
                    TestSort = result.TestSort,
                    RatioFormula = result.RatioFormula,
                    MedicationIds = result.MedicationIds,
                    OrderMedicationIds = result.OrderMedicationIds,
                    AlphaClinicalRanges = result.AlphaClinicalRanges
                }).ToList()
            };
            // ToList is used only to reach ForEach; it lists the same elements stored in
            // clone.Results, and ApplyAlphaResult is called once on each of them after all of its
            // copied properties are set.
            clone.Results.ToList().ForEach(result => result.ApplyAlphaResult());
            return clone;
        }
    }
}
