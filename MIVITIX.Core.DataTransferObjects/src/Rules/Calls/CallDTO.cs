/*
 * Carries one call as a flat record: the contact reached (name, phone and hash), the call rule
 * behind it, the order and patient it concerns, and the ids of the tests involved.
 */
using System;
using System.Collections.Generic;

namespace MIVITIX.Core.DataTransferObjects.Rules.Calls
{
    public class CallDTO : LISDTO
    {
        public string ContactName { get; set; }

        public string ContactPhone { get; set; }

        public string ContactHash { get; set; }

        public int CallRuleId { get; set; }

        public string CallRuleName { get; set; }

        public int OrderId { get; set; }

        public DateTime? CallTime { get; set; }

        public string Comments { get; set; }

        public string PatientClientName { get; set; }

        public string PatientLastName { get; set; }

        public string PatientFirstName { get; set; }

        public DateTime? PatientBirthDate { get; set; }

        public string OrderCode { get; set; }

        public int PatientClientId { get; set; }

        public int PatientId { get; set; }

        /// <summary>
        /// Tests holds test ids rather than test objects. It has no default, so it is null until
        /// something assigns it.
        /// </summary>
        public IEnumerable<int> Tests { get; set; }
    }
}
