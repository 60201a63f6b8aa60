/*
 * Carries a test's report value, cut-off and three kinds of comment for an order, all as strings,
 * and implements IOrderCode.
 */
using System;

namespace MIVITIX.Core.BusinessLogic.Archive.ViewModels
{
	[Obsolete("This wont be used anymore.")]
    public class RatioResultViewModel : IOrderCode
	{
		public int OrderId { get; set; }
		public string TestShortName { get; set; }
		public string ReportAs { get; set; }
		public string CutOff { get; set; }
		public string ResultReportComment { get; set; }
		public string ResultComment { get; set; }
		public string ClinicalRangeComment { get; set; }
	}
}
