/*
 * Supplies a row for a requisition picker with patient, client, location, tests, tags and
 * collector, plus three display strings computed from those properties. TestsDisplay and
 * TagDisplay join test short names or tag names with "; ", and CollectedByFullName prefers an
 * external collector name over the internal first and last name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Tests;
using MIVITIX.Core.Shared.Enums;

namespace MIVITIX.Core.DataTransferObjects.OrderEntry.Requisitions
{
    public class RequisitionPickerDTO : LISDTO
    {
        public string Code { get; set; }

        public DateTime CollectionTime { get; set; }

        public int PatientId { get; set; }

        public string PatientLastName { get; set; }

        public string PatientFirstName { get; set; }

        public DateTime? PatientDob { get; set; }

        public int ClientId { get; set; }

        public string ClientName { get; set; }

        public string Unit { get; set; }

        public string Room { get; set; }

        public IEnumerable<TestBasicDTO> Tests { get; set; }

        /// <summary>
        /// With tests whose short names are A and B this yields "A; B"; Tests must be set before
        /// this is read.
        /// </summary>
        public string TestsDisplay => string.Join("; ", this.Tests.Select(x => x.ShortName));

        public IEnumerable<TagDTO> Tags { get; set; }

        /// <summary>
        /// Gives an empty string when there are no tags.
        /// </summary>
        public string TagDisplay => this.Tags.Any() ? 
            string.Join("; ", this.Tags.Select(x => x.Name)) : string.Empty ;

        public string CollectedByFirstName { get; set; }

        public string CollectedByLastName { get; set; }

        public string ExternalCollectedBy { get; set; }

        public string CollectedByFullName
        {
            get
            {
                if (!string.IsNullOrEmpty(ExternalCollectedBy))
                {
                    return ExternalCollectedBy;
                }
                // Reached when ExternalCollectedBy is null or empty; with both name parts null the
                // result is a single space.
                return CollectedByFirstName + " " + CollectedByLastName;
            }
        }

        public RequisitionStatus Status { get; set; }

        // Read by the desktop screens (010); nothing in this model fills them yet.
        public bool IsRequisition { get; set; }
    }
}
