/*
 * Holds one order's reporting data as typed values: dates as DateTime, prefixes, tests, instrument
 * files and medications as lists, and the patient room as a Room object. Every member is a plain
 * get/set property with no logic, validation or defaults, so the lists and nullable dates stay
 * null until a caller assigns them. Unlike OrderRecord, nothing here is formatted into text or
 * cached, so any display string must be built by whoever reads these values.
 */
namespace App.Billing {
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Collections;
    using System.Collections.Generic;
    using MIVITIX.Core.Domain.Data.Entities.Common.Medications;
    using MIVITIX.Core.Shared.Enums;
    using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Clients;
    using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
    using MIVITIX.Core.Domain.Data.Entities.Vendors.Instruments;
    
    
    /// <summary>
    /// Combined order testing data for order reporting
    /// </summary>
    internal class OrderReport2 {
        
        /// <summary>
        /// Starts at 0 until set, so zero cannot be told apart from an id that was never assigned.
        /// </summary>
        private int id;
        
        /// <summary>
        /// No list is created here. Medications is null unless assigned, and the property returns
        /// the same list object the caller stored.
        /// </summary>
        private IList<Medication> medications;
        
        /// <summary>
        /// Display-only code held apart from Id, so changing it does not affect the integer
        /// identity.
        /// </summary>
        private string codeValue;
        
        private string clientCode;
        
        private string clientName;
        
        private string clientAddress;
        
        private string clientPhone;
        
        private string patientLastName;
        
        private string patientFirstName;
        
        /// <summary>
        /// Nullable, so a missing birth date is stored as null rather than as a placeholder date.
        /// </summary>
        private Nullable<DateTime> birthDate;
        
        private string patientCode;
        
        private string patientPhone;
        
        private OrderStatus statusValue;
        
        private string reportComment;
        
        /// <summary>
        /// Stores whatever Room reference is assigned, without checking it.
        /// </summary>
        private Room patientRoom;
        
        /// <summary>
        /// Non-nullable, so an OrderDate that is never set reads as DateTime.MinValue; only the
        /// collection date can be null.
        /// </summary>
        private DateTime orderDate;
        
        private Nullable<DateTime> orderCollectionDate;
        
        /// <summary>
        /// Prefixes are kept as separate entries; this class never joins them into a single string.
        /// </summary>
        private IList<string> prefixes;
        
        /// <summary>
        /// Order-test links are stored as given and stay null until assigned, so readers must check
        /// before looping over them.
        /// </summary>
        private IList<M2MOrderTest> tests;
        
        /// <summary>
        /// Instrument-file links, also null until assigned; this class does not pick out a most
        /// recent file.
        /// </summary>
        private IList<M2MOrderInstrumentFile> instrumentFiles;
        
        private string rootTestDisplay;
        
        public OrderReport2() {
        }
        
        /// <summary>
        /// The Code value is Order Test id
        /// </summary>
        public int Id {
            get {
                return this.id;
            }
            set {
                this.id = value;
            }
        }
        
        /// <summary>
        /// Medications if applicable
        /// </summary>
        public IList<Medication> Medications {
            get {
                return this.medications;
            }
            set {
                this.medications = value;
            }
        }
        
        /// <summary>
        /// The main search list will display the code, but WILL NOT use the code value for logic. ID from the order Id. This will have to get cross-walked.
        /// </summary>
        public string CodeValue {
            get {
                return this.codeValue;
            }
            set {
                this.codeValue = value;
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
        
        public string PatientLastName {
            get {
                return this.patientLastName;
            }
            set {
                this.patientLastName = value;
            }
        }

        public string PatientFirstName {
            get {
                return this.patientFirstName;
            }
            set {
                this.patientFirstName = value;
            }
        }

        public Nullable<DateTime> BirthDate {
            get {
                return this.birthDate;
            }
            set {
                this.birthDate = value;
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

        public string PatientPhone {
            get {
                return this.patientPhone;
            }
            set {
                this.patientPhone = value;
            }
        }
        
        /// <summary>
        /// Order status enum
        /// </summary>
        public OrderStatus StatusValue {
            // Stored as given; changing the status here sets off nothing else.
            get {
                return this.statusValue;
            }
            set {
                this.statusValue = value;
            }
        }
        
        /// <summary>
        /// Report comment concatination
        /// </summary>
        public string ReportComment {
            // Holds one ready-made string; this class does no joining of comments itself.
            get {
                return this.reportComment;
            }
            set {
                this.reportComment = value;
            }
        }

        public Room PatientRoom {
            get {
                return this.patientRoom;
            }
            set {
                this.patientRoom = value;
            }
        }
        
        /// <summary>
        /// Order Date (Date Entered)
        /// </summary>
        public DateTime OrderDate {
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
        public Nullable<DateTime> OrderCollectionDate {
            get {
                return this.orderCollectionDate;
            }
            set {
                this.orderCollectionDate = value;
            }
        }
        
        public IList<string> Prefixes {
            get {
                return this.prefixes;
            }
            set {
                this.prefixes = value;
            }
        }

        public IList<M2MOrderTest> Tests {
            get {
                return this.tests;
            }
            set {
                this.tests = value;
            }
        }

        public IList<M2MOrderInstrumentFile> InstrumentFiles {
            get {
                return this.instrumentFiles;
            }
            set {
                this.instrumentFiles = value;
            }
        }
        
        /// <summary>
        /// Display for solo panel information
        /// </summary>
        public string RootTestDisplay {
            // Free text set by the caller; nothing here derives it from Tests.
            get {
                return this.rootTestDisplay;
            }
            set {
                this.rootTestDisplay = value;
            }
        }
    }
}
