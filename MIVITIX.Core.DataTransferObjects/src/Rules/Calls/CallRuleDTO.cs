/*
 * Describes a call rule: when a call should be made, for which result conditions, whom to call,
 * and for which patients, tests and units. Result conditions are grouped by field prefix: Normal,
 * Micro, Toxicology and Pathology. Related records are kept as id lists. The exceptions are
 * contacts and physicians, which carry link DTOs with an ordering position.
 */
using MIVITIX.Core.Domain.Data.ComplexTypes;
using MIVITIX.Core.Shared.Enums;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace MIVITIX.Core.DataTransferObjects.Rules.Calls
{
    public class CallRuleDTO : LISDTO
    {
        /// <summary>
        /// Every list property starts empty rather than null, so callers and serializers can add to
        /// or enumerate them at once. A setter can still replace a list with null.
        /// </summary>
        public CallRuleDTO()
        {
            Organisms = new List<int>();
            Contacts = new List<CallRuleContactDTO>();
            Physicians = new List<CallRulePhysicianDTO>();
            RulePhysicians = new List<int>();
            Patients = new List<int>();
            Tests = new List<int>();
            Units = new List<int>();
        }

        /// <summary>
        /// MaxLength is a DataAnnotations limit that validation checks, not something the property
        /// enforces itself. The same applies to the other MaxLength values here.
        /// </summary>
        [MaxLength(21)]
        public string Code { get; set; }

        public DateTime CreationDate { get; set; }

        [MaxLength(50)]
        public string Name { get; set; }

        public int? ClientId { get; set; }

        public int? CallRuleParentId { get; set; }

        public int? SchedulerId { get; set; }

        public TimeRange CallHours { get; set; }

        public string Comments { get; set; }

        public OrderPriority Priority { get; set; }

        public TestType TestType { get; set; }

        public ResultType ResultType { get; set; }

        public ComparisonOperator NormalResultExpression { get; set; }

        [MaxLength(250)]
        public string NormalResultValue { get; set; }

        public ResultFlagNumeric NormalResultFlags { get; set; }

        [MaxLength(250)]
        public string NormalAlphaResultValue { get; set; }

        public ResultFlagAlpha NormalAlphaFlag { get; set; }

        public List<int> Organisms { get; set; }

        public ResultFlagMicro MicroFlag { get; set; }

        [MaxLength(250)]
        public string MicroAlphaResultValue { get; set; }

        public ResultFlagAlpha AlphaMicroFlag { get; set; }

        public ComparisonOperator ToxicologyResultExpression { get; set; }

        public string ToxicologyCalculatedConcentration { get; set; }

        public string ToxicologyResult { get; set; }

        public ToxicologyRxVerification ToxicologyRxVerification { get; set; }

        public SpecificCutOffFlag ToxicologySpecificCutOffFlag { get; set; }

        public string PathologyResult { get; set; }

        public List<CallRuleContactDTO> Contacts { get; set; }

        public List<CallRulePhysicianDTO> Physicians { get; set; }

        public List<int> Patients { get; set; }

        /// <summary>
        /// RulePhysicians holds bare physician ids, while Physicians holds ordered link records,
        /// and the two exist side by side.
        /// </summary>
        public List<int> RulePhysicians { get; set; }

        public List<int> Tests { get; set; }

        public List<int> Units { get; set; }
    }
}
