/*
 * Holds a progress step's percentage, caption and description for reporting export status.
 */
namespace MIVITIX.LIS.Reports.Express
{
	public class BlankRequisitionProgress
	{
		public int ProgressPercentage { get; set; }
		public string Caption { get; set; }
		public string Description { get; set; }
	}
}
