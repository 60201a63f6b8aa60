/*
 * Models the PV1 segment as a Segment subclass whose properties each carry HL7Property, some with
 * a MemberName or Format that differs from the property itself. The constructor creates only the
 * assigned location and the attending doctor list, so every other reference-typed property starts
 * null.
 */
using System;
using System.Collections.Generic;
using MIVITIX.LIS.HL7.Attributes;
using MIVITIX.LIS.HL7.Models.Types;

namespace MIVITIX.LIS.HL7.Models.Segments
{
    public class PV1 : Segment
    {
        public PV1()
        {
            AssignedPatientLocation = new PersonLocation();
            // The list starts empty, so callers can add names without creating it first.
            AttendingDoctors = new List<ExtendedPersonName>();
        }

        /// <summary>
        /// Nullable, so an absent set ID stays null rather than becoming zero.
        /// </summary>
        [HL7Property(MemberName = "SetIDPatientVisit")]
        public int? Id { get; set; }
        
        [HL7Property]
        public CodeIdentifier PatientClass { get; set; }

        [HL7Property]
        public PersonLocation AssignedPatientLocation { get; set; }
        
        [HL7Property]
        public CodeIdentifier AdmissionType { get; set; }

        [HL7Property]
        public CX PreadmitNumber { get; set; }
              
        [HL7Property]
        public PersonLocation PriorPatientLocation { get; set; }

        [HL7Property(MemberName = "GetAttendingDoctor")]
        public IList<ExtendedPersonName> AttendingDoctors { get; set; }


        [HL7Property]
        public CodeIdentifier HospitalService{ get; set; }

                       
        [HL7Property]
        public PersonLocation TemporaryLocation { get; set; }

        [HL7Property]
        public CodeIdentifier PreadmitTestIndicator { get; set; }

        [HL7Property]
        public CodeIdentifier ReadmissionIndicator { get; set; }
        

        [HL7Property]
        public CodeIdentifier AdmitSource { get; set; }

        [HL7Property]
        public CodeIdentifier VIPIndicator { get; set; }

        [HL7Property]
        public CodeIdentifier PatientType { get; set; }

        [HL7Property]
        public CX VisitNumber { get; set; }

        /// <summary>
        /// The Format is a .NET custom pattern of year, month, day, a literal T, 24-hour time with
        /// seconds, then a signed hours:minutes offset.
        /// </summary>
        [HL7Property(Format = "yyyyMMddTHHmmsszzz")]
        public DateTime? AdmitDateTime { get; set; }

        [HL7Property(Format = "yyyyMMddTHHmmsszzz")]
        public DateTime? DischargeDateTime { get; set; }

       
        [HL7Property]
        public UserDefinedCode VisitIndicator { get; set; }

        
    }
}
