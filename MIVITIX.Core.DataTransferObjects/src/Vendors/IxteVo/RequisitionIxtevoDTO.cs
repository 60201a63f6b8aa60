/*
 * Carries one requisition's code, priority, collection date, billing type, client and patient ids,
 * with lists of tests, AOE answers and comments and an alert text.
 */
using MIVITIX.Core.DataTransferObjects.OrderEntry.AOEs;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Tests;
using MIVITIX.Core.Shared.Enums;
using System;
using System.Collections.Generic;

namespace MIVITIX.Core.DataTransferObjects.Vendors.IxteVo
{
    /// <summary>
    /// Requisition built from IxteVo input; physicians and medications are given as id lists.
    /// </summary>
    public class RequisitionIxtevoDTO : LISDTO
    {
        public string CodeValue { get; set; }
        public string Priority { get; set; }
        /// <summary>
        /// Non-nullable, so if never set it reads DateTime.MinValue.
        /// </summary>
        public DateTime CollectionDate { get; set; }
        public BillingType BillingInfoType { get; set; }
        public int ClientId { get; set; }
        public int PatientId { get; set; }

        /// <summary>
        /// None of the lists are initialised here, so each stays null until assigned.
        /// </summary>
        public List<RequisitionTestDTO> Tests { get; set; }
        public List<RequisitionsAnswerDTO> AOEs { get; set; }
        public List<int> Physicians { get; set; }
        public List<int> Medications { get; set; }
        public List<string> Comments { get; set; }
        public string OrderEntryAlert { get; set; }
    }
}
