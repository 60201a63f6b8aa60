/*
 * Holds one order as shown in call results: patient identity, status, dates, report comment, the
 * result rows and the main test names.
 */
using MIVITIX.Core.Shared.Enums;
using System;
using System.Collections.Generic;

namespace MIVITIX.Core.DataTransferObjects.Rules.Calls.Results
{
    public class CallOrderDTO : LISDTO
    {
        public int Index { get; set; }

        public string Code { get; set; }

        public string Client { get; set; }

        public string LastName { get; set; }

        public string FirstName { get; set; }

        public DateTime? Birthdate { get; set; }

        public int PatientId { get; set; }

        public string PatientCode { get; set; }

        public OrderStatus Status { get; set; }

        public string ReportComment { get; set; }

        public DateTime OrderDate { get; set; }

        public IEnumerable<CallOrderResultDTO> Results { get; set; }

        public IEnumerable<string> MainTests { get; set; }

        public DateTime OrderCollectionDate { get; set; }

        /// <summary>
        /// Equality depends on Id alone, so two instances with the same Id are equal whatever their
        /// other fields hold. This lets Distinct or a HashSet collapse duplicate orders gathered
        /// from several results.
        /// </summary>
        public override bool Equals(object obj)
        {
            var other = obj as CallOrderDTO;
            return other?.Id == Id;
        }

        /// <summary>
        /// Hashes the same Id that Equals compares, so objects that are equal land in the same hash
        /// bucket.
        /// </summary>
        public override int GetHashCode()
        {
            return Id.GetHashCode();
        }

        // Read by the desktop screens (010); nothing in this model fills them yet.
        public bool Expired { get; set; }
        public int OrderId { get; set; }
    }
}
