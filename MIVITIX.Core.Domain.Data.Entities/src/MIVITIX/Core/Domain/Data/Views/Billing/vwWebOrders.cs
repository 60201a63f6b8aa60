/*
 * Row shape for web order lists. It holds the order code, dates, bill-to and status, patient and
 * client details, unit and tests, plus flags for missing orders, online acknowledgement, critical
 * results, web access and signature.
 */
using MIVITIX.Core.Domain.Data.Entities;
using System;
using MIVITIX.Core.Shared.Enums;

namespace MIVITIX.Core.Domain.Data.Views.Billing
{
    public class vwWebOrders : LISEntity
    {
        public string OrderCode { get; set; }
        public DateTime OrderDate { get; set; }
        public DateTime? OrderCollectionDate { get; set; }

        public BillingType OrderBillTo { get; set; }
        public OrderStatus OrderStatus { get; set; }

        public int PatientId { get; set; }
        public string PatientLastName { get; set; }
        public string PatientMiddleName { get; set; }
        public string PatientFirstName { get; set; }
        public string PatientAddress { get; set; }
        public string PatientGender { get; set; }
        public DateTime? PatientDoB { get; set; }

        public string Bed { get; set; }
        public string Room { get; set; }

        public int ClientId { get; set; }
        public string Client { get; set; }

        public int? UnitId { get; set; }
        public string Unit { get; set; }

        public string TestNames { get; set; }

        public bool IsMissing { get; set; }
        /// <summary>
        /// The nullable time and the user text form a pair that nothing here keeps in step.
        /// </summary>
        public DateTime? OnlineAckDateTime { get; set; }
        public string OnlineAckUser { get; set; }
        /// <summary>
        /// Three independent critical flags, one per result kind; any combination is possible, and
        /// each defaults to false.
        /// </summary>
        public bool CriticalNormalResult { get; set; }
        public bool CriticalToxicologyResult { get; set; }
        public bool CriticalMicrobiologyResult { get; set; }

        public bool WebAccess { get; set; }

        public bool HasSignature { get; set; }
    }
}
