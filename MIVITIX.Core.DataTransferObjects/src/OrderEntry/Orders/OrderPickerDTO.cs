/*
 * Row shape for choosing an order, with order, patient, client and location fields plus three
 * read-only display strings rebuilt from the stored values on each read. Tests and tags are each
 * joined into one text, and the collector name prefers the external name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Tests;
using MIVITIX.Core.Shared.Enums;

namespace MIVITIX.Core.DataTransferObjects.OrderEntry.Orders
{
    public class OrderPickerDTO : LISDTO
    {
        #region Properties

        public string Code { get; set; }
        public BillingType BillTo { get; set; }
        public OrderStatus Status { get; set; }
        public BillingStatus BillingStatus { get; set; }

        public IEnumerable<TestBasicDTO> Tests { get; set; }

        /// <summary>
        /// Joins test short names with "; ", so tests named X and Y give "X; Y".
        /// </summary>
        public string TestsDisplay => string.Join("; ", this.Tests.Select(x => x.ShortName));

        public IEnumerable<TagDTO> Tags { get; set; }

        public string TagDisplay
        {
            get
            {
                // An empty tag sequence gives an empty string.
                if (!Tags.Any())
                    return string.Empty;
                else
                    return string.Join("; ", this.Tags.Select(x => x.Name));
            }
        }

        public string CollectedByFirstName { get; set; }
        public string CollectedByLastName { get; set; }

        public string ExternalCollectedBy { get; set; }

        public string CollectedByFullName
        {
            get
            {
                // A non-empty external name wins; otherwise first and last names are joined by one
                // space, so "X" and "Y" give "X Y", and two null names give a single space.
                if (!string.IsNullOrEmpty(ExternalCollectedBy))
                    return ExternalCollectedBy;
                else
                    return CollectedByFirstName + " " + CollectedByLastName;
            }
        }

        public int PatientId { get; set; }
        public string PatientLastName { get; set; }
        public string PatientFirstName { get; set; }
        public DateTime? PatientDob { get; set; }

        public int ClientId { get; set; }
        public string ClientName { get; set; }

        public string Unit { get; set; }

        public string Room { get; set; }

        public OrderRequisitionStatus OrderStatusJob { get; set; }

        #endregion
    }
}
