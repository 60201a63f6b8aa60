/*
 * Holds one requisition search result row with patient, client, location, tests, status, billing
 * and collector fields, and derives display strings from them. CollectedByFullName picks the
 * external collector name when there is one, RoomBed joins room and bed, DisplayTest lists tests
 * at Level 0 and CancellationReasonDisplay lists reason names.
 */
using MIVITIX.Core.DataTransferObjects.OrderEntry.Tests;
using MIVITIX.Core.Shared.Enums;
using System;
using System.Collections.Generic;
using System.Linq;

namespace MIVITIX.Core.DataTransferObjects.OrderEntry.Requisitions
{
    public class RequisitionSearchDTO : LISDTO
    {
        public string Code { get; set; }

        public string Priority { get; set; }

        public DateTime? CollectionDate { get; set; }

        public string LastName { get; set; }

        public string FirstName { get; set; }

        public DateTime? BirthDate { get; set; }

        public string Client { get; set; }

        public int PatientId { get; set; }

        public string Unit { get; set; }

        public string Room { get; set; }

        public string Bed { get; set; }

        public IEnumerable<RequisitionTestSearchDTO> Tests { get; set; }

        public RequisitionStatus Status { get; set; }

        public OrderRequisitionStatus RequisitionStatusJob { get; set; }

        public string CollectedByFirstName { get; set; }

        public string CollectedByLastName { get; set; }

        public string ExternalCollectedBy { get; set; }
        public BillingType BillingInfoType { get; set; }

        public IEnumerable<CancellationReasonDTO> CancellationReasons { get; set; }

        public string CollectedByFullName
        {
            get
            {
                if (!string.IsNullOrEmpty(ExternalCollectedBy))
                {
                    return ExternalCollectedBy;
                }
                return CollectedByFirstName + " " + CollectedByLastName;
            }
        }

        /// <summary>
        /// Empty only when both parts are empty; room "12" with no bed gives "12-", and bed "B"
        /// with no room gives "-B".
        /// </summary>
        public string RoomBed => string.IsNullOrEmpty(Room) && string.IsNullOrEmpty(Bed) ? string.Empty : Room + "-" + Bed;

        /// <summary>
        /// Keeps only tests whose Level is 0 and joins their short names with "; ".
        /// </summary>
        public string DisplayTest => string.Join("; ", this.Tests.Where(x => x.Level == 0).Select(x => x.ShortName));

        /// <summary>
        /// A null CancellationReasons list gives an empty string instead of an error.
        /// </summary>
        public string CancellationReasonDisplay => string.Join("; ",  CancellationReasons?.Select(x => x.Name) ?? Enumerable.Empty<string>());
    }
}
