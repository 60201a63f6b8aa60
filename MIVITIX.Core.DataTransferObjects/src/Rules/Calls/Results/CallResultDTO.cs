/*
 * Records a call made under a call rule for an order: who was contacted and how, when, comments,
 * the patient and client details, and the tests the call covered. DisplayTests turns those tests
 * into one line, and CallTestDTO describes each test with both an enum and a string form of its
 * type.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MIVITIX.Core.Shared.Enums;

namespace MIVITIX.Core.DataTransferObjects.Rules.Calls.Results
{
    public class CallResultDTO : LISDTO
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
        public virtual ICollection<CallTestDTO> ResultsToCall { get; set; }

        public string DisplayTests
        {
            get
            {
                // Each test contributes its ShortName, or its Name when the short name is null or
                // empty, joined by "; ". For example, short names "GLU" and "" with name Potassium
                // give "GLU; Potassium". A null or empty collection gives an empty string.
                if (ResultsToCall != null && ResultsToCall.Any())
                    return string.Join("; ", ResultsToCall.Select(m => string.IsNullOrEmpty(m.ShortName) ? m.Name : m.ShortName));

                return string.Empty;
            }
        }
    }

    public class CallTestDTO : LISDTO
    {
        public string ShortName { get; set; }
        public int Level { get; set; }
        public string Name { get; set; }
        public string Code { get; set; }
        /// <summary>
        /// TypeEnum has the TestType info as an enum
        /// </summary>
        public TestType TypeEnum { get; set; }
        public TestStatus TestStatus { get; set; }
        /// <summary>
        /// Type is a String, in case you dont need an enum
        /// </summary>
        public string Type { get; set; }
    }
}
