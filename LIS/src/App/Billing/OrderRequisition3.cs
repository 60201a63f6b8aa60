/*
 * Flattened billing view of one order requisition, covering patient, location, tests, status,
 * collector, fees, tags and employee clients. Computed properties turn the nested collections and
 * name parts into single display strings. Each list is joined with the same ResourceStrings
 * separator, 6230, so all columns read alike. Collector and room/bed values are built from pieces,
 * with fallbacks for missing parts.
 */
using MIVITIX.Core.DataTransferObjects;
using MIVITIX.Core.DataTransferObjects.OrderEntry;
using MIVITIX.Core.Shared.Enums;
using System;
using System.Collections.Generic;
using System.Linq;

namespace App.Billing
{
    internal class OrderRequisition3 : LISDTO
    {
        public string Code { get; set; }
        public string Priority { get; set; }
        public DateTime? CollectionDate { get; set; }
        public string LastName { get; set; }
        public string FirstName { get; set; }
        public DateTime? BirthDate { get; set; }
        public string Client { get; set; }
        public string Unit { get; set; }
        public string Room { get; set; }
        public string Bed { get; set; }
        public IEnumerable<TestItem> Tests { get; set; }
        public RequisitionStatus Status { get; set; }
        public OrderRequisitionStatus RequisitionStatusJob { get; set; }
        public IEnumerable<CancellationReasonDTO> CancellationReasons { get; set; }
        public IEnumerable<TagDTO> Tags { get; set; }
        public string CollectedByFirstName { get; set; }
        public string CollectedByLastName { get; set; }
        public string ExternalCollectedBy { get; set; }
        public BillingType BillingInfoType { get; set; }
        public IEnumerable<AdditionalFee2> AdditionalFees { get; set; }
        public IEnumerable<EmployeeClient> EmployeeClients { get; set; }

        /// <summary>
        /// An external collector name takes priority. Otherwise the internal collector's first and
        /// last names are joined with the 6227 separator.
        /// </summary>
        public string CollectedBy
        {
            get
            {
                if (!string.IsNullOrEmpty(ExternalCollectedBy))
                    return ExternalCollectedBy;

                // If both name parts are null, the result is only the separator.
                return CollectedByFirstName + ResourceStrings.GetString2(6227) + CollectedByLastName;
            }
        }

        public string RoomBed
        {
            get
            {
                // Returns empty only when both are empty. If only Room is "12", the result is "12"
                // plus the separator with nothing after it.
                if (string.IsNullOrEmpty(Room) && string.IsNullOrEmpty(Bed))
                    return string.Empty;

                return Room + ResourceStrings.GetString2(6576) + Bed;
            }
        }

        /// <summary>
        /// Only tests with Level 0 are listed, so tests at any other level are left out.
        /// </summary>
        public string TestNames => string.Join(ResourceStrings.GetString2(6230), Tests.Where(test => test.Level == 0).Select(test => test.ShortName));

        public string EmployeeClientNames
        {
            get
            {
                // A null collection returns an empty string. An empty collection also gives an
                // empty string, because Join gets no items.
                if (EmployeeClients == null)
                    return string.Empty;

                return string.Join(ResourceStrings.GetString2(6230), EmployeeClients.Select(employeeClient => employeeClient.FullName));
            }
        }

        public string AdditionalFeeNames
        {
            get
            {
                // A null fee list is replaced by an empty sequence, so Join returns an empty
                // string instead of failing.
                return string.Join(ResourceStrings.GetString2(6230), AdditionalFees?.Select(fee => fee.Name) ?? Enumerable.Empty<string>());
            }
        }

        public string CancellationReasonNames
        {
            get
            {
                // Handles null the same way as the fee list, joining reason names or returning an
                // empty string.
                return string.Join(ResourceStrings.GetString2(6230), CancellationReasons?.Select(reason => reason.Name) ?? Enumerable.Empty<string>());
            }
        }

        public string TagNames
        {
            get
            {
                // If there are no tags, this returns the empty string directly.
                if (!Tags.Any())
                    return string.Empty;

                return string.Join(ResourceStrings.GetString2(6230), Tags.Select(tag => tag.Name));
            }
        }
    }
}
