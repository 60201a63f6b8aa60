/*
 * Holds five separate collections of Destination entries and a header string, each exposed through
 * a plain get/set property. The constructor gives every collection its own empty list, so callers
 * can add to them straight away. The getters hand out those same live collections, so changes made
 * through them change this object.
 */
using DevExpress.XtraEditors;
using MIVITIX.Core.Domain.Data.Entities;
using MIVITIX.Core.Domain.Data.Entities.Transmissions;
using System.Collections.Generic;
using System.Linq;

namespace App.Billing
{
    internal class EmailDestinations : LISEntity
    {
        private ICollection<Destination> statEmail;
        private ICollection<Destination> timeTestEmail;
        private ICollection<Destination> standingOrderEmail;
        private ICollection<Destination> collectedRequisitionEmail;
        private ICollection<Destination> contactPortalEmail;
        private string header;

        /// <summary>
        /// Each call to ToList builds a new List, so the five collections never share one instance,
        /// and adding to one leaves the others empty.
        /// </summary>
        public EmailDestinations()
        {
            StatEmail = Enumerable.Empty<Destination>().ToList();
            TimeTestEmail = Enumerable.Empty<Destination>().ToList();
            StandingOrderEmail = Enumerable.Empty<Destination>().ToList();
            CollectedRequisitionEmail = Enumerable.Empty<Destination>().ToList();
            ContactPortalEmail = Enumerable.Empty<Destination>().ToList();
            Header = string.Empty;
        }

        /// <summary>
        /// The setters accept any ICollection, including null or a read-only one, and it replaces
        /// the constructor's list; whether Add works then depends on what was assigned.
        /// </summary>
        public ICollection<Destination> StatEmail
        {
            get { return statEmail; }
            set { statEmail = value; }
        }

        public ICollection<Destination> TimeTestEmail
        {
            get { return timeTestEmail; }
            set { timeTestEmail = value; }
        }

        public ICollection<Destination> StandingOrderEmail
        {
            get { return standingOrderEmail; }
            set { standingOrderEmail = value; }
        }

        public ICollection<Destination> CollectedRequisitionEmail
        {
            get { return collectedRequisitionEmail; }
            set { collectedRequisitionEmail = value; }
        }

        public ICollection<Destination> ContactPortalEmail
        {
            get { return contactPortalEmail; }
            set { contactPortalEmail = value; }
        }

        public string Header
        {
            get { return header; }
            set { header = value; }
        }
    }
}
