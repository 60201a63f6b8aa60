/*
 * Carries an order's collection date, injury date and attorney id; each one is nullable, so an
 * absent value stays null.
 */
using System;

namespace MIVITIX.Core.DataTransferObjects.Billing.Reports.MissingInformation
{
    public class OrderMissingInformationDTO: LISDTO
    {
        public DateTime? CollectionDate { get; set; }

        public DateTime? InjuryDate { get; set; }

        public int? AttorneyId { get; set; }
    }
}
