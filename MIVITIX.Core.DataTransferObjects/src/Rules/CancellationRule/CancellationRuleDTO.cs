/*
 * Presents a cancellation rule with the patient, reason and comments it applies to and the tests
 * it covers, plus a ready-made text list of those tests.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace MIVITIX.Core.DataTransferObjects.Rules.CancellationRule
{
    public class CancellationRuleDTO : LISDTO
    {
        public CancellationRuleDTO()
        {
            Tests = new List<CancellationRuleTestDTO>();
        }

        public string Code { get; set; }

        public string CancellationReasonName { get; set; }

        public string PatientFirstName { get; set; }

        public string PatientLastName { get; set; }

        public DateTime? PatientBirthDate { get; set; }

        public string InternalComments { get; set; }

        public string RequisitionComments { get; set; }

        public int RescheduleTimes { get; set; }

        public IEnumerable<CancellationRuleTestDTO> Tests { get; set; }

        /// <summary>
        /// Joins test names with "; ", so tests named A and B give "A; B". The constructor's empty
        /// list gives an empty string, while a null Tests makes Select throw.
        /// </summary>
        public string TestFormatted { get { return string.Join("; ", Tests.Select(t => t.Name)); } }
    }
}
