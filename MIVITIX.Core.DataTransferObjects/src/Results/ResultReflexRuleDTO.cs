/*
 * Bundles one test result with its reflex context: result text, special result, flag and alpha
 * code, cancellation, its reflex parent, owner, level and depth, and the matched reflex rules.
 */
using MIVITIX.Core.DataTransferObjects.Results.Microbiology;
using MIVITIX.Core.DataTransferObjects.Rules.ReflexRules;
using MIVITIX.Core.Shared.Enums;
using System;
using System.Collections.Generic;

namespace MIVITIX.Core.DataTransferObjects.Results
{
    public class ResultReflexRuleDTO : LISDTO
    {
		public string AlphaResultCode { get; set; }
		public bool Cancelled { get; set; }
		public DateTime? EnteredDate { get; set; }
		public string Flag { get; set; }
		public int Level { get; set; }
		public MicrobiologyResultReflexRuleDTO MicrobiologyFinalResult { get; set; }
		public int? ReflexParentId { get; set; }
		public int? ReflexRuleOwnerId { get; set; }
		public string Result { get; set; }
		public string SpecialResult { get; set; }
		public ResultType ResultType { get; set; }
		public TestType Type { get; set; }
		public int TestId { get; set; }
		public int? ReflexDepth { get; set; }
		/// <summary>
		/// Not initialized here, so it stays null until a caller assigns a list.
		/// </summary>
		public List<ReflexRuleMatchDTO> ReflexRules { get; set; }
	}
}
