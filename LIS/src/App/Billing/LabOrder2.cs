/*
 * Holds one lab order as plain settable fields and builds display text from them: a run-suffixed
 * code, the patient name, test and result names, and instrument file names. Equality and hashing
 * use only the Id it inherits. Clone makes a new order with a chosen subset of the fields and a
 * fresh set of result objects.
 */
using System;
using System.IO;
using System.Linq;

namespace App.Billing
{
    /// <summary>
    /// Every property below reads or writes its backing field unchanged. Nothing is checked on set,
    /// and the empty constructor leaves every collection null.
    /// </summary>
    class LabOrder2 : MIVITIX.Core.Domain.Data.Entities.LISEntity
    {
        int index;
        string code;
        string client;
        string lastName;
        string firstName;
        System.DateTime? birthdate;
        int patientId;
        string patientCode;
        MIVITIX.Core.Shared.Enums.OrderStatus status;
        int runNumber;
        /// <summary>
        /// Being a set, medication ids added twice are stored once.
        /// </summary>
        System.Collections.Generic.HashSet<int> medicationIds;
        string reportComment;
        System.DateTime orderDate;
        string unit;
        /// <summary>
        /// Results, MainTests and InstrumentFiles must be set before HasFlaggedResult,
        /// ResultShortNames, MainTestNames or InstrumentFileNames are read. Those members enumerate
        /// them directly, and Any, Select and string.Join throw on a null sequence.
        /// </summary>
        System.Collections.Generic.IEnumerable<TestResult2> results;
        System.Collections.Generic.IEnumerable<string> mainTests;
        System.Collections.Generic.IEnumerable<string> instrumentFiles;
        System.Collections.Generic.ICollection<UserNote> internalComments;
        System.DateTime orderCollectionDate;
        SelectionMode2 testRunType;

        public LabOrder2()
        { }

        public int Index
        {
            get { return index; }
            set { index = value; }
        }

        public string Code
        {
            get { return code; }
            set { code = value; }
        }

        public string Client
        {
            get { return client; }
            set { client = value; }
        }

        public string LastName
        {
            get { return lastName; }
            set { lastName = value; }
        }

        public string FirstName
        {
            get { return firstName; }
            set { firstName = value; }
        }

        public System.DateTime? Birthdate
        {
            get { return birthdate; }
            set { birthdate = value; }
        }

        public int PatientId
        {
            get { return patientId; }
            set { patientId = value; }
        }

        public string PatientCode
        {
            get { return patientCode; }
            set { patientCode = value; }
        }

        public MIVITIX.Core.Shared.Enums.OrderStatus Status
        {
            get { return status; }
            set { status = value; }
        }

        public int RunNumber
        {
            get { return runNumber; }
            set { runNumber = value; }
        }

        public System.Collections.Generic.HashSet<int> MedicationIds
        {
            get { return medicationIds; }
            set { medicationIds = value; }
        }

        public string ReportComment
        {
            get { return reportComment; }
            set { reportComment = value; }
        }

        public System.DateTime OrderDate
        {
            get { return orderDate; }
            set { orderDate = value; }
        }

        public string Unit
        {
            get { return unit; }
            set { unit = value; }
        }

        public System.Collections.Generic.IEnumerable<TestResult2> Results
        {
            get { return results; }
            set { results = value; }
        }

        public System.Collections.Generic.IEnumerable<string> MainTests
        {
            get { return mainTests; }
            set { mainTests = value; }
        }

        public System.Collections.Generic.IEnumerable<string> InstrumentFiles
        {
            get { return instrumentFiles; }
            set { instrumentFiles = value; }
        }

        public System.Collections.Generic.ICollection<UserNote> InternalComments
        {
            get { return internalComments; }
            set { internalComments = value; }
        }

        public System.DateTime OrderCollectionDate
        {
            get { return orderCollectionDate; }
            set { orderCollectionDate = value; }
        }

        public SelectionMode2 TestRunType
        {
            get { return testRunType; }
            set { testRunType = value; }
        }

        public string DisplayCode
        {
            // The run number is appended with no separator. Code "AB12" with RunNumber 3 gives
            // "AB123", and a null Code gives just "3".
            get => Code + RunNumber.ToString();
        }

        public string FullName
        {
            // A null name joins as an empty string, so an order with only LastName "Smith" yields
            // " Smith" with a leading space.
            get => FirstName + " " + LastName;
        }

        public string MainTestNames
        {
            // Tests are separated by single spaces, so {"CBC","TSH"} gives "CBC TSH". An empty
            // sequence gives "".
            get => string.Join(" ", MainTests);
        }

        public bool HasFlaggedResult
        {
            // True as soon as one result reports HasChanges. An empty Results gives false.
            get => Results.Any(result => result.HasChanges);
        }
        public string LastInstrumentFileName
        {
            get
            {
                // The null-conditional covers a null list, and LastOrDefault covers an empty one.
                // Both give an empty string, while "/runs/x/a.csv" as the last entry gives
                // "a.csv".
                var path = InstrumentFiles?.LastOrDefault();
                return path != null ? Path.GetFileName(path) : string.Empty;
            }
        }

        public string InstrumentFileNames
        {
            // Unlike LastInstrumentFileName, there is no null guard here. Each path is cut to its
            // file name, and the names are joined with spaces.
            get => string.Join(" ", InstrumentFiles.Select(Path.GetFileName));
        }
        public string ResultShortNames
        {
            // One result short name per line, in the order Results yields them.
            get => string.Join(Environment.NewLine, Results.Select(result => result.ShortName));
        }
        public override bool Equals(object obj)
        {
            // The as cast yields null for null or a different type. The lifted comparison of a
            // null int? with an int is then false, so only another LabOrder2 with the same Id is
            // equal.
            var other = obj as LabOrder2;
            int? otherId = other?.Id;
            int id = Id;
            return otherId == id;
        }

        public override int GetHashCode()
        {
            // The hash is taken from Id alone, matching Equals. Changing Id while the order sits
            // in a hash-based collection leaves it under the old hash.
            return Id.GetHashCode();
        }

        public LabOrder2 Clone()
        {
            // The InstrumentFiles and MainTests sequences are shared with the source, not copied.
            // PatientId, MedicationIds, InternalComments, OrderCollectionDate and TestRunType are
            // not assigned, so the clone keeps their defaults.
            var clone = new LabOrder2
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
                Index = Index
            };
            // Select is deferred, so new TestResult2 objects are built from the source Results
            // each time clone.Results is enumerated. Reference-typed values such as MedicationIds
            // and the clinical range collections are assigned, not copied.
            clone.Results = Results.Select(result => new TestResult2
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
                SourceMarkedForReRun = result.SourceMarkedForReRun,
                MarkedForReRun = result.MarkedForReRun,
                Updated = result.Updated,
                TestGroupSort = result.TestGroupSort,
                TestSort = result.TestSort,
                RatioFormula = result.RatioFormula,
                MedicationIds = result.MedicationIds,
                OrderMedicationIds = result.OrderMedicationIds,
                SpecificCutOffClinicalRanges = result.SpecificCutOffClinicalRanges,
                AlphaClinicalRanges = result.AlphaClinicalRanges
            });

            clone.Results.ToList().ForEach(copy => copy.ApplyClinicalRange());

            return clone;
        }
    }
}
