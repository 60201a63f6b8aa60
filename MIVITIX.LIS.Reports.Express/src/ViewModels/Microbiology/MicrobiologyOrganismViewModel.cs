/*
 * Builds one organism's printable result, with its name, culture quantity, comments and the
 * antibiotic sensitivities to show. Data comes from either a final-result entity or a preview
 * configuration. Each constructor maps fields and then filters the antibiotics before wrapping
 * them in MIcrobiologySensitivityViewModel. HaveSensitivity is derived from that filtered list.
 * The file also declares ReportModel, which groups client, patient, order and normal-result data.
 */
using System.Collections.Generic;
using System.Linq;
using MIVITIX.Core.Domain.Data.Entities.Results.Microbiology;
using MIVITIX.Core.Domain.Data.Entities.Results.Microbiology.Organisms;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Reports.Express.ReportConfig.Preview;
namespace MIVITIX.LIS.Reports.Express.ViewModels.Microbiology
{
	/// <summary>
	/// Has no parameterless constructor, so an instance always comes from one of the two source
	/// shapes below.
	/// </summary>
	public class MicrobiologyOrganismViewModel : Aoe.IOrganismInfo
	{
		#region Variables

		private int organismId;
		private string organismName;
		private string cultureQuantityName;
		private string organismComment;
		private string m2mOrganismComment;
		private bool haveSensitivity;
		private int cultureQuantityId;
		private IList<MIcrobiologySensitivityViewModel> sensitivity;

		#endregion

		#region Properties

		public int OrganismId
		{
			get => organismId;
			set => organismId = value;
		}

		public string OrganismName
		{
			get => organismName;
			set => organismName = value;
		}

		public string CultureQuantityName
		{
			get => cultureQuantityName;
			set => cultureQuantityName = value;
		}

		public string OrganismComment
		{
			get => organismComment;
			set => organismComment = value;
		}

		public string M2MOrganismComment
		{
			get => m2mOrganismComment;
			set => m2mOrganismComment = value;
		}

		public bool HaveSensitivity
		{
			get => haveSensitivity;
			set => haveSensitivity = value;
		}

		public int CultureQuantityId
		{
			get => cultureQuantityId;
			set => cultureQuantityId = value;
		}

		public IList<MIcrobiologySensitivityViewModel> Sensitivity
		{
			get => sensitivity;
			set => sensitivity = value;
		}

		#endregion

		#region Constructors

		/// <summary>
		/// Reads organism.Organism and the antibiotic collection directly, so the entity must
		/// arrive with those loaded.
		/// </summary>
		public MicrobiologyOrganismViewModel(M2MOrganismMicrobiologyFinalResult organism)
		{
			OrganismName = organism.Organism.Name;
			OrganismId = organism.OrganismId;
			OrganismComment = organism.Organism.Comments;
			// When there is no culture quantity, the name becomes an empty string and
			// CultureQuantityId keeps its default of 0.
			CultureQuantityName = organism.CultureQuantity != null ? organism.CultureQuantity.Name : string.Empty;
			if (organism.CultureQuantity != null)
			{
				CultureQuantityId = organism.CultureQuantity.Id;
			}

			// Drops antibiotic results whose interpretation is NotReport. For example, three
			// results with one NotReport leave a two-item list, and HaveSensitivity becomes true.
			// If all three were NotReport, the list would be empty and the flag false.
			Sensitivity = organism.M2MAntibioticM2MOrganismMicrobiologyFinalResults
			                      .Where(result =>
				                             result.InterpretationType !=
				                             MicrobiologyInterpretationTypeEnum.NotReport)
			                      .Select(result =>
				                              new MIcrobiologySensitivityViewModel(result))
			                      .ToList();
			// Computed once at construction. Assigning Sensitivity later does not update this
			// flag.
			HaveSensitivity = Sensitivity.Any();
			M2MOrganismComment = organism.Comment;
		}

		/// <summary>
		/// The preview path copies the name and id fields as given, with no null fallback for the
		/// culture quantity name.
		/// </summary>
		public MicrobiologyOrganismViewModel(MicrobiologyPreviewResultConfig.Organim organism)
		{
			OrganismName = organism.OrganismName;
			OrganismId = organism.OrganismId;
			OrganismComment = organism.OrganismComment;
			M2MOrganismComment = organism.M2MOrganismComment;
			CultureQuantityName = organism.CultureQuantityName;
			CultureQuantityId = organism.CultureQuantityId;
			// A preview antibiotic is shown only when its interpretation string is non-empty. This
			// is the preview counterpart of the NotReport filter above.
			Sensitivity = organism.Antibiotics.Where(antibiotic =>
				                                         !string.IsNullOrEmpty(
					                                         antibiotic.MicrobiologyInterpretationType))
			                      .Select(antibiotic =>
				                              new MIcrobiologySensitivityViewModel(antibiotic))
			                      .ToList();
			// Computed once here, just like in the entity constructor.
			HaveSensitivity = Sensitivity.Any();
		}

		#endregion
	}
}

namespace Aoe
{
	/// <summary>
	/// Internal container for one report's client, patient, order and sequence of normal results.
	/// Every member stays null until assigned.
	/// </summary>
	internal class ReportModel
	{
		private MIVITIX.LIS.Reports.Express.ViewModels.Base.ClientInfoViewModel client;
		private MIVITIX.LIS.Reports.Express.ViewModels.Base.PatientInfoViewModel patient;
		private MIVITIX.LIS.Reports.Express.ViewModels.Base.OrderInfoViewModel order;
		private IEnumerable<MIVITIX.LIS.Reports.Express.ViewModels.Microbiology.MicrobiologyNormalResultViewModel> result;

		public MIVITIX.LIS.Reports.Express.ViewModels.Base.ClientInfoViewModel Client
		{
			get => client;
			set => client = value;
		}

		public MIVITIX.LIS.Reports.Express.ViewModels.Base.PatientInfoViewModel Patient
		{
			get => patient;
			set => patient = value;
		}

		public MIVITIX.LIS.Reports.Express.ViewModels.Base.OrderInfoViewModel Order
		{
			get => order;
			set => order = value;
		}

		public IEnumerable<MIVITIX.LIS.Reports.Express.ViewModels.Microbiology.MicrobiologyNormalResultViewModel>
			Result
		{
			get => result;
			set => result = value;
		}
	}
}
