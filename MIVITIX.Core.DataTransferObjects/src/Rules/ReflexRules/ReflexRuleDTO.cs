/*
 * Stores a reflex rule in editable form: code, name, type, cascade, the triggering test, and an
 * optional match value, flag and end-after count. Related tests, medications, clients and match
 * entries are kept as id lists. The exception is microbiology matches, which carry full records.
 */
using MIVITIX.Core.Shared.Attributes;
using MIVITIX.Core.Shared.Enums;
using System.Collections.Generic;

namespace MIVITIX.Core.DataTransferObjects.Rules.ReflexRules
{
    [EntityNameAttribute(Many = "Reflex Rules", One = "Reflex Rule")]
    public class ReflexRuleDTO : LISDTO
    {
        public string Code { get; set; }
        public string Name { get; set; }
        public ReflexRuleType Type { get; set; }
        public bool Cascade { get; set; }
        public int? EndAfter { get; set; }
        public double? MatchValue { get; set; }
        public int? Flag { get; set; }
        public int TestId { get; set; }
        public IList<int> Tests { get; set; }
        public IList<int> Medications { get; set; }
        public IList<int> Clients { get; set; }
        public IList<int> AlphaMatches { get; set; }
        public IList<ReflexMicrobiologyMatchDTO> MicrobiologyMatches { get; set; }
        public IList<int> MicrobiologyAlphaMatches { get; set; }
        public IList<int> ToxicologyClinicalRanges { get; set; }
    }
}
