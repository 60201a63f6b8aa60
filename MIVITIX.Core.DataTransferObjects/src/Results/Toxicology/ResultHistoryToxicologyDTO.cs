/*
 * Extends result history rows with toxicology values: result text, report-as, cutoff, flag, units,
 * reference range and verification value.
 */
using MIVITIX.Core.Shared.Enums;

namespace MIVITIX.Core.DataTransferObjects.Results.Toxicology
{
	public class ResultHistoryToxicologyDTO : ResultHistoryDTO
	{
		public ResultType ResultType { get; set; }
		public string Result { get; set; }
		public string ReportAs { get; set; }
		public string CutOff { get; set; }
		public string Flag { get; set; }

		public string Units { get; set; }
		public string ReferenceRange { get; set; }
		public string ToxicologyVerificationValue { get; set; }
	}
}
