/*
 * Flattens a StandingOrder entity into plain number and string properties for a report. The
 * constructor copies each value once, mostly through extension methods on StandingOrder, so later
 * reads do not go back to the entity. The diagnosis collection is joined into a single string. The
 * date of birth is kept as a private nullable date and formatted each time it is read.
 */
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
using MIVITIX.Core.Domain.Data.Extensions;
using System;
using System.Collections.Generic;
using System.Linq;

namespace MIVITIX.LIS.Reports.Local.Builders
{
    public class StandingOrderViewModel
    {
        /// <summary>
        /// Kept as a date rather than a string so PatientDobFormatted can apply the current
        /// culture's short date pattern when it is read.
        /// </summary>
        private DateTime? patientDob;

        public StandingOrderViewModel(StandingOrder so)
        {
            Id = so.Id;
            ClientId = so.ClientId();
            ClientCode = so.ClientCode();
            ClientName = so.ClientName();
            ClientAddress = so.ClientAddress();
            PatientId = so.PatientId;
            PatientCode = so.PatientCode();
            PatientLastName = so.PatientLastName;
            PatientFirstName = so.PatientFirstName;
            PatientFullName = so.PatientFullName();
            PatientGender = so.PatientGender;
            PatientPrimaryPhysician = so.PhysicianFullName();
            // Stored in the field instead of a property; only PatientDobFormatted exposes it.
            patientDob = so.PatientDOB();
            UnitName = so.UnitName();
            PatientRoomAndBed = so.PatientRoomAndBed();
            TestName = so.TestName();
            // A null or empty diagnosis collection becomes an empty string here.
            Diagnosis = GetDiagnosis(so.Diagnostics);
            SchedulerDisplayFrecuency = so.SchedulerDisplayFrecuency();
            SchedulerStartDate = so.SchedulerStartDate();
            SchedulerEndDate = so.SchedulerEndDate();
            SchedulerFrecuencyType = so.SchedulerFrecuencyType();
            CptCodes = GetCptCodes(so.Test);
        }

        /// <summary>
        /// Appends each code followed by " / " and then trims the trailing separator; for codes A1
        /// and B2 the text builds as "A1 / B2 / " and is returned as "A1 / B2".
        /// </summary>
        private string GetDiagnosis(ICollection<MIVITIX.Core.Domain.Data.Entities.Archive.Diagnosis> diag)
        {
            if (diag == null || diag.Count == 0)
            {
                return "";
            }

            var dx = diag.Aggregate("", (current, d) => current + (d.Code + " / "));
            // A non-empty collection makes dx at least three characters long, so the
            // three-character cut cannot go below zero.
            if (dx.Length > 1)
            {
                dx = dx.Substring(0, dx.Length - 3);
            }

            return dx;
        }

        private string GetCptCodes(Test cpt)
        {
            return string.Empty;
        }

        public int Id { get; set; }

        #region Billing

        public int ClientId { get; set; }

        public string ClientCode { get; set; }

        public string ClientName { get; set; }

        public string ClientAddress { get; set; }

        #endregion

        #region Patient

        public int PatientId { get; set; }

        public string PatientCode { get; set; }

        public string PatientFullName { get; set; }

        public string PatientLastName { get; set; }

        public string PatientFirstName { get; set; }

        /// <summary>
        /// A missing date gives an empty string instead of null.
        /// </summary>
        public string PatientDobFormatted => patientDob?.ToString("d") ?? string.Empty;

        public string PatientGender { get; set; }

        public string PatientPrimaryPhysician { get; set; }

        public string UnitName { get; set; }

        public string PatientRoomAndBed { get; set; }

        #endregion

        #region Standing Order

        public string TestName { get; set; }

        public string Diagnosis { get; set; }

        public string CptCodes { get; set; }

        public string SchedulerDisplayFrecuency { get; set; }

        public string SchedulerStartDate { get; set; }

        public string SchedulerEndDate { get; set; }

        public string SchedulerFrecuencyType { get; set; }

        #endregion
    }
}
