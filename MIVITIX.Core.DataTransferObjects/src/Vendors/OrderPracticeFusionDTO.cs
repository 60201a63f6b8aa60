/*
 * Practice Fusion order row for display, with the last-sent time and transmission status stored
 * directly and local-time, room-bed and test-list strings computed on each read.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Tests;
using MIVITIX.Core.Shared.Enums;

namespace MIVITIX.Core.DataTransferObjects.Vendors
{
    public class OrderPracticeFusionDTO : LISDTO
    {
        public string Code { get; set; }
        public DateTime? CollectionDate { get; set; }
        public DateTime? ReceivedDate { get; set; }
        public int PatientId { get; set; }
        public string LastName { get; set; }
        public string FirstName { get; set; }
        public DateTime? BirthDate { get; set; }
        public string Client { get; set; }
        public string Unit { get; set; }
        public string Room { get; set; }
        public string Bed { get; set; }
        /// <summary>
        /// No constructor sets Tests, so it is null on a new object and DisplayTest throws until it
        /// is assigned.
        /// </summary>
        public IEnumerable<TestBasicDTO> Tests { get; set; }
        public OrderStatus Status { get; set; }
        public List<int> Documents { get; set; }
        public List<int> Cases { get; set; }
        public DateTime? LastSentToPracticeFusion { get; set; }
        public string TransmissionStatus { get; set; }

        public DateTime? LastSentToPracticeFusionInLocalTime
        {
            get
            {
                // Null stays null; otherwise converted with ToLocalTime, which treats an
                // Unspecified-kind date as UTC.
                return LastSentToPracticeFusion == null ? LastSentToPracticeFusion : LastSentToPracticeFusion.GetValueOrDefault().ToLocalTime();
            }
        }

        public string RoomBed
        {
            get
            {
                if (string.IsNullOrEmpty(Room) && string.IsNullOrEmpty(Bed))
                {
                    return string.Empty;
                }

                // Either side may be empty, so Room null with Bed "B" gives "-B"; only both empty
                // gives an empty string.
                return Room + "-" + Bed;
            }
        }

        public string DisplayTest
        {
            get { return string.Join("; ", Tests.Select(x => x.ShortName).OrderBy(x => x)); }
        }
    }
}
