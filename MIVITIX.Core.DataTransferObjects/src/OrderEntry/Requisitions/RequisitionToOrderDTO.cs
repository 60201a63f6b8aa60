/*
 * Holds one row of a requisition-to-order list: requisition header, patient and client identity,
 * location, test names as plain strings, status and billing values, collector names, three
 * separate order entry alert texts, ABN values and flags. It has only auto-properties, so every
 * value, flags included, is set by the code that builds it.
 */
using System;
using System.Collections.Generic;
using MIVITIX.Core.Shared.Enums;

namespace MIVITIX.Core.DataTransferObjects.OrderEntry.Requisitions
{
    public class RequisitionToOrderDTO : LISDTO
    {
        public string Code { get; set; }

        public string Priority { get; set; }

        public DateTime? CollectionDate { get; set; }

        public string LastName { get; set; }

        public string FirstName { get; set; }

        public string PatientCode { get; set; }

        public DateTime? BirthDate { get; set; }

        public string Client { get; set; }

        public string Unit { get; set; }

        public string Room { get; set; }

        public string Bed { get; set; }

        /// <summary>
        /// Test names only, unlike the other requisition DTOs, which carry test objects or Ids.
        /// </summary>
        public IEnumerable<string> Tests { get; set; }

        public bool HasUnansweredAoes { get; set; }

        public RequisitionStatus Status { get; set; }

        public OrderRequisitionStatus RequisitionStatusJob { get; set; }
        
        public string CollectedByFirstName { get; set; }
        
        public string CollectedByLastName { get; set; }

        public BillingType BillingInfoType { get; set; }

        public int? RelatedEntryId { get; set; }

        public int PatientId { get; set; }

        public string OrderEntryAlert { get; set; }
        
        public string PatientOrderEntryAlert { get; set; }
        
        public string ClientOrderEntryAlert { get; set; }

        public ABNStatus ABNStatus { get; set; }
        
        public bool HasABN { get; set; }
        
        public bool InactiveTests { get; set; }
    }
}
