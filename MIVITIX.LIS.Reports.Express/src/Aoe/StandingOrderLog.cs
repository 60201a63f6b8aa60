/*
 * Flattens a StandingOrder into one log row of client, patient, test and schedule fields, copying
 * every value in the constructor so later reads don't touch the source entity. Most values come
 * from extension methods on the order. The unit name and diagnosis list are resolved here. The
 * birth date is held as a nullable DateTime and formatted only when PatientDobText is read.
 */
using MIVITIX.Core.Domain.Data.Entities.Archive;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Domain.Data.Extensions;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Aoe
{
    internal class StandingOrderLog
    {
        /// <summary>
        /// Nullable, so a missing birth date shows as an empty string through PatientDobText rather
        /// than a default date.
        /// </summary>
        private DateTime? _patientDob;

        public StandingOrderLog(StandingOrder standingOrder)
        {
            Id = standingOrder.Id;
            ClientId = standingOrder.ClientId();
            ClientCode = standingOrder.ClientCode();
            ClientName = standingOrder.ClientName();
            ClientAddress = standingOrder.ClientAddress();

            PatientId = standingOrder.PatientId;
            PatientCode = standingOrder.PatientCode();
            PatientLastName = standingOrder.PatientLastName;
            PatientFirstName = standingOrder.PatientFirstName;
            PatientFullName = standingOrder.PatientFullName();
            _patientDob = standingOrder.PatientDOB();
            PatientGender = standingOrder.PatientGender;
            PatientPrimaryPhysician = standingOrder.PhysicianFullName();
            // A null PatientUnit gives an empty string instead of throwing, so UnitName is never
            // null here.
            UnitName = standingOrder.PatientUnit?.Name ?? string.Empty;
            PatientRoomAndBed = standingOrder.PatientRoomAndBed();

            TestName = standingOrder.TestName();
            Diagnosis = GetDiagnosis(standingOrder.Diagnostics);
            SchedulerDisplayFrecuency = standingOrder.SchedulerDisplayFrecuency();
            SchedulerStartDate = standingOrder.SchedulerStartDate();
            SchedulerEndDate = standingOrder.SchedulerEndDate();
            SchedulerFrecuencyType = standingOrder.SchedulerFrecuencyType();
        }

        public int Id { get; set; }
        public int ClientId { get; set; }
        public string ClientCode { get; set; }
        public string ClientName { get; set; }
        public string ClientAddress { get; set; }

        public int PatientId { get; set; }
        public string PatientCode { get; set; }
        public string PatientFullName { get; set; }
        public string PatientLastName { get; set; }
        public string PatientFirstName { get; set; }
        /// <summary>
        /// Formats on each read. The '/' in the pattern becomes the current culture's date
        /// separator, and a null birth date gives an empty string.
        /// </summary>
        public string PatientDobText => _patientDob?.ToString("MM/dd/yyyy") ?? string.Empty;
        public string PatientGender { get; set; }
        public string PatientPrimaryPhysician { get; set; }
        public string UnitName { get; set; }
        public string PatientRoomAndBed { get; set; }

        public string TestName { get; set; }
        public string Diagnosis { get; set; }
        public string CptCodes { get; set; }
        public string SchedulerDisplayFrecuency { get; set; }
        public string SchedulerStartDate { get; set; }
        public string SchedulerEndDate { get; set; }
        public string SchedulerFrecuencyType { get; set; }

        /// <summary>
        /// Returns the codes joined by ', ', or an empty string for a null or empty collection.
        /// </summary>
        private string GetDiagnosis(ICollection<Diagnosis> diagnosisCollection)
        {
            if (diagnosisCollection == null || diagnosisCollection.Count == 0)
            {
                return "";
            }

            // Each code is followed by ', ', so codes A1 and B2 build "A1, B2, ". A null Code adds
            // only the separator.
            string diagnosis = diagnosisCollection.Aggregate("", (current, diag) => current + diag.Code + ", ");

            // A non-empty collection always leaves a trailing ', ', so the last two characters are
            // cut. "A1, B2, " becomes "A1, B2", and a lone null code's ", " becomes empty.
            if (diagnosis.Length > 1)
            {
                diagnosis = diagnosis.Substring(0, diagnosis.Length - 2);
            }

            return diagnosis;
        }

        private string GetCptCodes(ICollection<CptCode> cptCodeCollection)
        {
            if (cptCodeCollection == null || cptCodeCollection.Count == 0)
            {
                return "";
            }

            string codes = cptCodeCollection.Aggregate("", (current, code) => current + code.Code + ", ");

            if (codes.Length > 1)
            {
                codes = codes.Substring(0, codes.Length - 2);
            }

            return codes;
        }
    }
}
