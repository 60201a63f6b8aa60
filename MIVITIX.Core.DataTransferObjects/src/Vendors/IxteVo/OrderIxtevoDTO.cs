/*
 * IxteVo order row for display: patient, client, location and test data, plus values computed on
 * each read. LastSentToIxtevo and TransmissionStatus each sort TransmissionMessages and take the
 * newest entry, and the local-time property builds on the first, so all three need that list
 * non-null.
 */
using MIVITIX.Core.DataTransferObjects.OrderEntry.Tests;
using MIVITIX.Core.Shared.Enums;
using System;
using System.Collections.Generic;
using System.Linq;

namespace MIVITIX.Core.DataTransferObjects.Vendors.IxteVo
{
    /// <summary>
    /// IxteVo order row; the last-sent time and status are derived from TransmissionMessages
    /// instead of being stored.
    /// </summary>
    public class OrderIxteVoDTO : LISDTO
    {
        public const string FinalOnly = "FINAL ONLY";
        public const string RealTime = "REAL TIME";

        /// <summary>
        /// Starts both lists empty so the computed getters work on a fresh object; assigning null
        /// later makes them throw ArgumentNullException from LINQ.
        /// </summary>
        public OrderIxteVoDTO()
        {
            Tests = new List<TestBasicDTO>();
            TransmissionMessages = new List<LpPublisherMessageLastUpdateDTO>();
        }

        public string Code { get; set; }
        public DateTime? CollectionDate { get; set; }
        public DateTime? ReceivedDate { get; set; }
        public int PatientId { get; set; }
        public string LastName { get; set; }
        public string FirstName { get; set; }
        public DateTime? BirthDate { get; set; }
        public string Client { get; set; }
        public int ClientId { get; set; }
        public string Unit { get; set; }
        public string Room { get; set; }
        public string Bed { get; set; }
        public string SendWhen { get; set; }
        public IEnumerable<TestBasicDTO> Tests { get; set; }
        public OrderStatus Status { get; set; }
        public List<int> Documents { get; set; }
        public List<int> Cases { get; set; }
        public List<LpPublisherMessageLastUpdateDTO> TransmissionMessages { get; set; }

        public DateTime? LastSentToIxtevo
        {
            get
            {
                // Nullable dates sort with null lowest, so descending puts null timestamps last;
                // for times 10:00, null and 12:00 the 12:00 message wins. An empty list gives
                // null.
                var lastSent = TransmissionMessages.OrderByDescending(m => m.LastUpdateDatetime).FirstOrDefault();
                return lastSent == null ? null : lastSent.LastUpdateDatetime;
            }
        }

        public string TransmissionStatus
        {
            get
            {
                // Repeats the sort from LastSentToIxtevo, so the status comes from the same
                // newest message.
                var lastSent = TransmissionMessages.OrderByDescending(m => m.LastUpdateDatetime).FirstOrDefault();
                // If every timestamp is null the stable sort keeps list order, so this returns the
                // first message's status while LastSentToIxtevo returns null.
                return lastSent == null ? null : lastSent.Status;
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

                // Only both empty gives empty; otherwise either side may be blank, so Room "12"
                // with no Bed gives "12-".
                return Room + "-" + Bed;
            }
        }

        public DateTime? LastSentToIxteVoInLocalTime
        {
            get
            {
                return LastSentToIxtevo == null ? LastSentToIxtevo : LastSentToIxtevo.GetValueOrDefault().ToLocalTime();
            }
        }

        public string DisplayTest
        {
            // Names are sorted with the default string comparer before joining, so "TSH" and "CBC"
            // give "CBC; TSH"; no tests give an empty string.
            get { return string.Join("; ", Tests.Select(x => x.ShortName).OrderBy(x => x)); }
        }
    }
}
