/*
 * Carries one order's report data for billing: client, patient, order timing, ordering physician,
 * and one test with its status, all as flat settable properties. Every list property starts out as
 * an empty list from the constructor, so readers can enumerate them without null checks unless a
 * caller assigns null. TestStatusText is computed on each read from the TestStatus enum value, so
 * it always follows the current status.
 */
using MIVITIX.Core.BusinessLogic.Utils;
using MIVITIX.Core.DataTransferObjects;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.Core.Shared.Extensions;
using System;
using System.Collections.Generic;

namespace App.Billing
{
    internal class OrderReport : LISDTO
    {
        /// <summary>
        /// Creates the six lists here so a newly built report has empty collections rather than
        /// null ones; diagnoses are typed models, while the other five lists hold plain strings.
        /// </summary>
        public OrderReport()
        {
            Diagnoses = new List<DiagnosisControlModel>();
            Medications = new List<string>();
            AddtionalFees = new List<string>();
            SpecimenCollected = new List<string>();
            CollectionSites = new List<string>();
            LifeStages = new List<string>();
        }

        public string Code { get; set; }

        public int OrderId { get; set; }

        public int ClientId { get; set; }

        public string ClientCode { get; set; }

        public string ClientName { get; set; }

        public string ClientAddress { get; set; }

        public string PatientCode { get; set; }

        public string PatientName { get; set; }

        public DateTime? PatientBirthDate { get; set; }

        public string PatientPhone { get; set; }

        public string PatientAge { get; set; }

        public string PatientGender { get; set; }

        public string PatientRoomAndBed { get; set; }

        public string PatientUnit { get; set; }

        public DateTime OrderDateTime { get; set; }

        public DateTime? CollectionDateTime { get; set; }

        public DateTime? ReceivedDateTime { get; set; }

        public string OrderPriority { get; set; }

        public string ReportComments { get; set; }

        public List<DiagnosisControlModel> Diagnoses { get; set; }

        public List<string> Medications { get; set; }

        public List<string> AddtionalFees { get; set; }

        public List<string> SpecimenCollected { get; set; }

        public List<string> CollectionSites { get; set; }

        public List<string> LifeStages { get; set; }

        public TestStatus TestStatus { get; set; }

        /// <summary>
        /// Not stored: a change to TestStatus changes this text on the next read.
        /// </summary>
        public string TestStatusText => EnumHelper.ValueToString<TestStatus>(TestStatus, true);

        public string TestCode { get; set; }

        public string TestName { get; set; }

        public int TestId { get; set; }

        public int M2MOrderTestId { get; set; }

        public string OrderingPhysician { get; set; }

        public int PatientId { get; set; }

        public string CaseId { get; set; }

        public bool IsAddendum { get; set; }
    }
}
