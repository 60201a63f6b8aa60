/*
 * Holds one antibiotic's line in a sensitivity table: id, MIC, interpretation, name and comment.
 * It is filled either from a final-result entity or from a preview configuration entry. It also
 * provides a one-character form of the interpretation.
 */
using MIVITIX.Core.Domain.Data.Entities.Results.Microbiology.Antibiotics;
using MIVITIX.LIS.Reports.Express.ReportConfig.Preview;
namespace MIVITIX.LIS.Reports.Express.ViewModels.Microbiology
{
	public class MIcrobiologySensitivityViewModel
	{
		#region Variables

		private int antibioticId;
		private string mic;
		private string microbiologyInterpretationType;
		private string antibioticName;
		private string comment;

		#endregion

		#region Properties

		public int AntibioticId
		{
			get => antibioticId;
			set => antibioticId = value;
		}
		public string Mic
		{
			get => mic;
			set => mic = value;
		}
		public string MicrobiologyInterpretationType
		{
			get => microbiologyInterpretationType;
			set => microbiologyInterpretationType = value;
		}
		public string AntibioticName
		{
			get => antibioticName;
			set => antibioticName = value;
		}
		public string Comment
		{
			get => comment;
			set => comment = value;
		}

		/// <summary>
		/// Returns the first character of the interpretation, for example "XYZ" gives "X". A null
		/// or empty interpretation gives an empty string, so Substring is never called on it.
		/// </summary>
		public string MicrobiologyInterpretationTypeShort
		{
			get
			{
				if (string.IsNullOrEmpty(MicrobiologyInterpretationType))
				{
					return string.Empty;
				}

				return MicrobiologyInterpretationType.Substring(0, 1);
			}
		}

		#endregion

		#region Constructors

		/// <summary>
		/// The interpretation is the enum name in upper case, so the short form is always an
		/// upper-case letter here. The name comes from the antibiotic's ShortName.
		/// </summary>
		public MIcrobiologySensitivityViewModel(M2MAntibioticM2MOrganismMicrobiologyFinalResult t)
		{
			AntibioticId = t.AntibioticId;
			Mic = t.Mic;
			MicrobiologyInterpretationType = t.InterpretationType.ToString().ToUpper();
			AntibioticName = t.Antibiotic.ShortName;
			Comment = t.Comment;
		}

		/// <summary>
		/// The preview interpretation string is copied unchanged, so its short form keeps whatever
		/// case the configuration supplied.
		/// </summary>
		public MIcrobiologySensitivityViewModel(MicrobiologyPreviewResultConfig.Organim.Antibiotic t)
		{
			AntibioticId = t.Id;
			Mic = t.Mic;
			MicrobiologyInterpretationType = t.MicrobiologyInterpretationType;
			AntibioticName = t.Name;
			Comment = t.Comment;
		}

		#endregion
	}
}
