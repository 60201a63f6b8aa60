/*
 * Holds one finding row of a preliminary result: its id, its name and an optional culture quantity
 * name. It is built either from an entity or from a preview configuration source.
 */
using MIVITIX.Core.Domain.Data.Entities.Results.Microbiology.Findings;
using MIVITIX.LIS.Reports.Express.ReportConfig.Preview;
namespace MIVITIX.LIS.Reports.Express.ViewModels.Microbiology
{
	public class MicrobiologySourceViewModel
	{
		#region Variables

		private int findingId;
		private string findingName;
		private string cultureQuantityName;

		#endregion

		#region Properties

		public int FindingId
		{
			get => findingId;
			set => findingId = value;
		}
		public string FindingName
		{
			get => findingName;
			set => findingName = value;
		}
		public string CultureQuantityName
		{
			get => cultureQuantityName;
			set => cultureQuantityName = value;
		}

		#endregion

		#region Constructors

		/// <summary>
		/// Uses the finding's and quantity's short names. A missing culture quantity leaves
		/// CultureQuantityName null, not an empty string.
		/// </summary>
		public MicrobiologySourceViewModel(M2MFindingMicrobiologyPreliminaryResult f)
		{
			FindingId = f.FindingId;
			FindingName = f.Finding.ShortName;
			CultureQuantityName = f.CultureQuantity?.ShortName;
		}

		/// <summary>
		/// Copies the preview values as given, so any null from the configuration passes straight
		/// through.
		/// </summary>
		public MicrobiologySourceViewModel(MicrobiologyPreviewResultConfig.Source f)
		{
			FindingId = f.FindingId;
			FindingName = f.FindingName;
			CultureQuantityName = f.CultureQuantityName;
		}

		#endregion
	}
}
