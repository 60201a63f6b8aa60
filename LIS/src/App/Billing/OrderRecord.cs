/*
 * Represents one order as display-ready data: client, patient and date fields are held as strings,
 * and the order keeps a list of narrative test reports. The test list is the only state with
 * behaviour. AddTests and ClearTests change it and then rebuild the cached testNames string, and
 * TestNames rebuilds that string on read whenever it is null or empty. FullName and FullCode are
 * worked out on each read from the name, prefix and code fields, joined with separators taken from
 * ResourceStrings. Every other member is a plain get/set property with no validation.
 */
namespace App.Billing {
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Collections;
    using System.Collections.Generic;
    using System.ComponentModel.DataAnnotations;
    using System.Linq;
    using System.Windows.Forms;
    using ava = CsvHelper.Configuration.Attributes;
    using lo = MIVITIX.Core.BusinessLogic;
    using mk = MIVITIX.Core.Domain.Data;
    using mqs = MIVITIX.Core.Domain.Data.Entities;
    using nm = MIVITIX.Core.Shared;
    using MIVITIX.Core.Shared.Enums;
    
    
    /// <summary>
    /// Inherits from the LISEntity base in the aliased entities namespace; nothing declared here
    /// saves or validates its own values.
    /// </summary>
    internal class OrderRecord : mqs.LISEntity {
        
        /// <summary>
        /// Cache behind TestNames. It is null until the first read or the first change to the list,
        /// and only OnTestsChanged writes it.
        /// </summary>
        private string testNames;
        
        private string code;
        
        private string clientCode;
        
        private string clientName;
        
        private string clientAddress;
        
        private string clientPhone;
        
        private string lastName;
        
        private string firstName;
        
        private string birthdate;
        
        private string patientCode;
        
        private OrderStatus status;
        
        private bool hasChange;
        
        /// <summary>
        /// The constructor does not create this set, so MedicationIds reads as null until a set is
        /// assigned; callers must check before adding ids.
        /// </summary>
        private System.Collections.Generic.HashSet<int> medicationIds;
        
        private string reportComment;
        
        private string orderDate;
        
        private string orderCollectionDate;
        
        private string unit;
        
        /// <summary>
        /// Starts at 0, so records that are never given a sort number all share that value.
        /// </summary>
        private int sortNumber = 0;
        
        /// <summary>
        /// Typed date of birth, kept apart from the string Birthdate property; this class never
        /// keeps the two in step.
        /// </summary>
        private System.Nullable<System.DateTime> patientDOB = null;
        
        private string patientPhone;
        
        private string lastInstrumentFileFilename;
        
        private string prefixes;
        
        private string rootTestDisplay;
        
        private readonly System.Collections.Generic.List<NarrativeTestReport> tests = new System.Collections.Generic.List<NarrativeTestReport>();
        
        public OrderRecord() {
        }
        
        /// <summary>
        /// The main search list will display the code, but WILL NOT use the code value for logic.  ID from the order Id.  This will have to get cross-walked.
        /// </summary>
        public string Code {
            // Plain storage with no trimming or checks; FullCode puts this value after any
            // prefixes.
            get {
                return this.code;
            }
            set {
                this.code = value;
            }
        }
        
        public string ClientCode {
            get {
                return this.clientCode;
            }
            set {
                this.clientCode = value;
            }
        }
        
        public string ClientName {
            get {
                return this.clientName;
            }
            set {
                this.clientName = value;
            }
        }
        
        public string ClientAddress {
            get {
                return this.clientAddress;
            }
            set {
                this.clientAddress = value;
            }
        }
        
        public string ClientPhone {
            get {
                return this.clientPhone;
            }
            set {
                this.clientPhone = value;
            }
        }
        
        public string LastName {
            get {
                return this.lastName;
            }
            set {
                this.lastName = value;
            }
        }
        
        public string FirstName {
            get {
                return this.firstName;
            }
            set {
                this.firstName = value;
            }
        }
        
        public string Birthdate {
            get {
                return this.birthdate;
            }
            set {
                this.birthdate = value;
            }
        }
        
        public string PatientCode {
            get {
                return this.patientCode;
            }
            set {
                this.patientCode = value;
            }
        }
        
        /// <summary>
        /// Order status enum
        /// </summary>
        public OrderStatus Status {
            get {
                return this.status;
            }
            set {
                this.status = value;
            }
        }
        
        /// <summary>
        /// Order has changed
        /// </summary>
        public bool HasChange {
            get {
                return this.hasChange;
            }
            set {
                this.hasChange = value;
            }
        }
        
        /// <summary>
        /// Medication Ids
        /// </summary>
        public System.Collections.Generic.HashSet<int> MedicationIds {
            get {
                return this.medicationIds;
            }
            set {
                this.medicationIds = value;
            }
        }
        
        /// <summary>
        /// Report comment concatination
        /// </summary>
        public string ReportComment {
            get {
                return this.reportComment;
            }
            set {
                this.reportComment = value;
            }
        }
        
        /// <summary>
        /// Order Date (Date Entered)
        /// </summary>
        public string OrderDate {
            // Kept as text, so no date parsing or format check happens here.
            get {
                return this.orderDate;
            }
            set {
                this.orderDate = value;
            }
        }
        
        /// <summary>
        /// Order collection date
        /// </summary>
        public string OrderCollectionDate {
            get {
                return this.orderCollectionDate;
            }
            set {
                this.orderCollectionDate = value;
            }
        }
        
        /// <summary>
        /// The unit of measure
        /// </summary>
        public string Unit {
            get {
                return this.unit;
            }
            set {
                this.unit = value;
            }
        }
        
        /// <summary>
        /// Sort number
        /// </summary>
        public int SortNumber {
            get {
                return this.sortNumber;
            }
            set {
                this.sortNumber = value;
            }
        }
        
        /// <summary>
        /// Patient Date of Birth
        /// </summary>
        public System.Nullable<System.DateTime> PatientDOB {
            get {
                return this.patientDOB;
            }
            set {
                this.patientDOB = value;
            }
        }
        
        public string PatientPhone {
            get {
                return this.patientPhone;
            }
            set {
                this.patientPhone = value;
            }
        }
        
        /// <summary>
        /// The most recently imported machine result file
        /// </summary>
        public string LastInstrumentFileFilename {
            get {
                return this.lastInstrumentFileFilename;
            }
            set {
                this.lastInstrumentFileFilename = value;
            }
        }
        
        public string Prefixes {
            get {
                return this.prefixes;
            }
            set {
                this.prefixes = value;
            }
        }
        
        /// <summary>
        /// The full name
        /// </summary>
        public string FullName {
            get {
                // Always puts the resource separator between the parts, even when a name is
                // missing. A null part joins as an empty string, so a record with only LastName
                // still ends with the separator.
                return ((this.LastName + ResourceStrings.GetString2(6584)) 
                            + this.FirstName);
            }
        }
        
        /// <summary>
        /// Display for solo panel information
        /// </summary>
        public string RootTestDisplay {
            get {
                return this.rootTestDisplay;
            }
            set {
                this.rootTestDisplay = value;
            }
        }
        
        /// <summary>
        /// The medications on the order
        /// </summary>
        public System.Collections.Generic.IEnumerable<NarrativeTestReport> Tests {
            // Returns the live list typed as IEnumerable, so a reader holding it sees later
            // AddTests or ClearTests calls without reading the property again.
            get {
                return this.tests;
            }
        }
        
        /// <summary>
        /// Medications display
        /// </summary>
        public string TestNames {
            get {
                // Rebuilds on demand when nothing is cached. With no tests the join gives an empty
                // string, so the rebuild runs again on each read until a test is added.
                if (string.IsNullOrEmpty(this.testNames)) {
                    this.OnTestsChanged();
                }
                return this.testNames;
            }
        }
        
        /// <summary>
        /// Called when [medications changed].
        /// </summary>
        private void OnTestsChanged() {
            // Joins one label per test in list order, using ShortName when it has text and Name
            // otherwise. For a test with ShortName "CBC" followed by one with an empty ShortName
            // and Name "Glucose", the result is "CBC", then the separator, then "Glucose".
            this.testNames = string.Join(ResourceStrings.GetString2(6230), this.Tests.Select(test => !string.IsNullOrEmpty(test.ShortName) ? test.ShortName : test.Name));
        }
        
        /// <summary>
        /// Adds the medication information.
        /// </summary>
        /// <param name="medications">The medications.</param>
        public void AddTests(System.Collections.Generic.List<NarrativeTestReport> medications) {
            // Appends in the given order without removing duplicates, so adding the same report
            // twice lists its name twice. A null argument makes AddRange throw before the cache is
            // touched.
            this.tests.AddRange(medications);
            this.OnTestsChanged();
        }

        public void ClearTests() {
            // Empties the list and rebuilds the cached names string.
            tests.Clear();
            this.OnTestsChanged();
        }
        
        /// <summary>
        /// Returns the medication with the specified Id
        /// </summary>
        /// <param name = "targetId">The id.</param>
        /// <returns></returns>
        public NarrativeTestReport FindTestById(int targetId) {
            // Linear scan that returns the first test whose Id equals targetId, or the default
            // value when none matches, so callers must handle a missing result. When ids repeat,
            // only the earliest added test is found.
            return this.tests.FirstOrDefault(test => (test.Id == targetId));
        }
        
        public string FullCode {
            get {
                // The prefix separator is added only when Prefixes has text. Prefixes "AB" with
                // Code "123" gives "AB", the separator, then "123"; null Prefixes give just "123".
                return this.Prefixes 
                            + (string.IsNullOrEmpty(this.Prefixes) ? string.Empty : ResourceStrings.GetString2(6576)) 
                            + this.Code;
            }
        }
    }
}
