/*
 * Gathers an order's billing status and type, its dates, and the patient's details. It also holds
 * the client's identity with address and contacts, and two lists: cases holding billing, and
 * billable charges.
 */
using System;
using System.Collections.Generic;
using MIVITIX.Core.DataTransferObjects.Billing.Charges;
using MIVITIX.Core.DataTransferObjects.Common.Cases;
using MIVITIX.Core.Shared.Enums;

namespace MIVITIX.Core.DataTransferObjects.Billing.Orders
{
    public class OrderDftRejectionDTO : LISDTO
    {
        public string Code { get; set; }
        public BillingStatus BillingStatus { get; set; }

        public BillingType BillingType { get; set; }

        public string ClientCode { get; set; }

        public string ClientName { get; set; }

        public DateTime OrderDate { get; set; }

        public DateTime? CollectionDate { get; set; }

        public string PatientCode { get; set; }

        public DateTime? PatientBirthDate { get; set; }

        public string PatientPhone { get; set; }

        public string PatientRoom { get; set; }

        public string PatientFirstName { get; set; }
        public string PatientLastName { get; set; }
        /// <summary>
        /// "Last, First" is built on each read; with both names null it is just ", ".
        /// </summary>
        public string PatientFullName { get { return this.PatientLastName + ", " + this.PatientFirstName; } }
        
        // client info and address
        public string ClientAddress { get; set; }

        public string ClientCityName { get; set; }

        public string ClientState { get; set; }

        public string ClientZipCode { get; set; }

        public string ClientPhone { get; set; }

        public string ClientFax { get; set; }

        public string ClientEmail { get; set; }


        /// <summary>
        /// No constructor creates these lists, so they stay null until assigned, and readers must
        /// check for that.
        /// </summary>
        public List<CaseDTO> CasesHoldingBilling { get; set; }

        public List<ChargeDTO> BillableItems { get; set; }
    }
}
