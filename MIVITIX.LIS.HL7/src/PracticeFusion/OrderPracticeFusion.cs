/*
 * Holds the header fields, patient details, attending provider and order list for one HL7 message,
 * using NHapi v2.3 datatypes for names, addresses and providers. The constructor fills the
 * required pieces, then sets the message type and version from the string table through their
 * length-checked setters. Every other field is set later through plain properties. Dispose walks
 * the order list and disposes each order, then empties and drops both lists, so orders and
 * comments cannot be read from the object after it runs.
 */
namespace MIVITIX.LIS.HL7.PracticeFusion
{
    using NHapi.Model.V23.Datatype;
    using System;
    using System.Collections.Generic;

    public class OrderPracticeFusion : IDisposable
    {
        private string messageControlID;
        private string messageType;
        private string hl7Version;
        private string receivingApp;
        private DateTime messageDateTime;
        private ProcessingID processingID;
        /// <summary>
        /// Nullable, unlike processingID. The constructor does not set it, so it stays null until
        /// assigned.
        /// </summary>
        private ProcessingModeID? processingModeID;
        /// <summary>
        /// The patient fields from here to commentsAboutPatient, apart from patientName, are not
        /// set by the constructor and stay null until assigned.
        /// </summary>
        private string externalPatientID;
        private XPN patientName;
        private Gender? patientGender;
        private DateTime? dobPatient;
        private XAD patientAddress;
        private string patientPhoneNumber;
        private string patientRace;
        private XCN attendingProvider;
        private List<OrderWithResults> orderResults;
        private List<string> commentsAboutPatient;

        /// <summary>
        /// Stores the lists and NHapi objects by reference, so later changes made through the
        /// caller's references show up here. MessageType and HL7Version are assigned last through
        /// their setters, so a string table entry longer than 7 or 60 characters makes construction
        /// throw ArgumentOutOfRangeException.
        /// </summary>
        public OrderPracticeFusion(string receivingFacility, DateTime messageDateTime, string messageControlID, ProcessingID processingId, XPN patientName, List<OrderWithResults> results)
        {
            this.ReceivingFacility = receivingFacility;
            this.MessageDateTime = messageDateTime;
            this.MessageControlID = messageControlID;
            this.ProcessingID = processingId;
            this.PatientName = patientName;
            this.OrderResults = results;
            MessageType = Bindings.StringTable.ReadString(451);
            HL7Version = Bindings.StringTable.ReadString(466);
        }

        /// <summary>
        /// Reads and writes the receivingApp field, which no other member touches.
        /// </summary>
        public string ReceivingFacility
        {
            get
            {
                return this.receivingApp;
            }

            set
            {
                this.receivingApp = value;
            }
        }

        public DateTime MessageDateTime
        {
            get
            {
                return this.messageDateTime;
            }

            set
            {
                this.messageDateTime = value;
            }
        }

        public string MessageType
        {
            get
            {
                return this.messageType;
            }

            set
            {
                // A 7-character type is stored, while an 8-character one throws and leaves the
                // previous value in place. A null value fails at the Length call before the
                // comparison runs.
                if (value.Length > 7)
                {
                    throw new ArgumentOutOfRangeException(Bindings.StringTable.ReadString(369));
                }
                else
                {
                    this.messageType = value;
                }
            }
        }

        public string MessageControlID
        {
            get
            {
                // Only an exact empty string triggers the fallback, so a null ID passes this
                // comparison and is returned as null. The fallback is the current time formatted
                // with a string table pattern. It is built on every read and never stored, so two
                // reads can return different IDs.
                if (this.messageControlID != "")
                {
                    return (this.messageControlID);
                }
                else
                {
                    return DateTime.Now.ToString(Bindings.StringTable.ReadString(416));
                }
            }

            set
            {
                this.messageControlID = value;
            }
        }

        public ProcessingID ProcessingID
        {
            get
            {
                return this.processingID;
            }

            set
            {
                this.processingID = value;
            }
        }

        public ProcessingModeID? ProcessingModeID
        {
            get
            {
                return this.processingModeID;
            }

            set
            {
                this.processingModeID = value;
            }
        }

        public string HL7Version
        {
            get
            {
                return this.hl7Version;
            }

            set
            {
                // The limit here is 60 characters rather than the 7 used by MessageType, with the
                // same throw-and-keep-old-value behaviour.
                if (value.Length > 60)
                {
                    throw new ArgumentOutOfRangeException(Bindings.StringTable.ReadString(369));
                }
                else
                {
                    this.hl7Version = value;
                }
            }
        }

        public string ExternalPatientID
        {
            get
            {
                return this.externalPatientID;
            }

            set
            {
                this.externalPatientID = value;
            }
        }

        public XPN PatientName
        {
            get
            {
                return this.patientName;
            }

            set
            {
                this.patientName = value;
            }
        }

        public Gender? PatientGender
        {
            get
            {
                return this.patientGender;
            }

            set
            {
                this.patientGender = value;
            }
        }

        public DateTime? DOBPatient
        {
            get
            {
                return this.dobPatient;
            }

            set
            {
                this.dobPatient = value;
            }
        }

        public XAD PatientAddress
        {
            get
            {
                return this.patientAddress;
            }

            set
            {
                this.patientAddress = value;
            }
        }

        public string PatientPhoneNumber
        {
            get
            {
                return this.patientPhoneNumber;
            }

            set
            {
                this.patientPhoneNumber = value;
            }
        }

        public string PatientRace
        {
            get
            {
                return this.patientRace;
            }

            set
            {
                this.patientRace = value;
            }
        }

        public XCN AttendingProvider
        {
            get
            {
                return this.attendingProvider;
            }

            set
            {
                this.attendingProvider = value;
            }
        }

        public List<OrderWithResults> OrderResults
        {
            get
            {
                return this.orderResults;
            }

            set
            {
                this.orderResults = value;
            }
        }

        public List<string> CommentsAboutPatient
        {
            get
            {
                return this.commentsAboutPatient;
            }

            set
            {
                this.commentsAboutPatient = value;
            }
        }

        /// <summary>
        /// Each order is disposed before the list is cleared. Both properties are then set to null,
        /// so a second call finds nothing to do and returns quietly.
        /// </summary>
        public void Dispose()
        {
            if (this.OrderResults != null)
            {
                foreach (var t in this.OrderResults)
                {
                    t.Dispose();
                }

                // The list cleared here is the same object passed to the constructor or to the
                // setter, so any other holder of that reference sees it empty too.
                this.OrderResults.Clear();
                this.OrderResults = null;
            }

            if (this.CommentsAboutPatient != null)
            {
                this.CommentsAboutPatient.Clear();
                this.CommentsAboutPatient = null;
            }
        }
    }
}
