/*
 * Holds one test's microbiology result selections in a single mutable object: sources, procedures,
 * collection sites, preliminary findings and final organisms, plus integer lists, a slow-growth
 * flag and the test id. The class has no logic of its own, and each property reads and writes its
 * backing field directly. The constructor fills every list with an empty one, so callers can add
 * to them straight away. A setter can still swap in null, and later reads then get null.
 */
using AutoMapper;
using LIS.Express.ViewModels.Results.Microbiology;
using MIVITIX.Core.DataTransferObjects;
using MIVITIX.Core.DataTransferObjects.Common.CollectionSites;
using MIVITIX.Core.DataTransferObjects.Results.Microbiology;
using System.Collections.Generic;

namespace App.Billing
{
    internal class MicrobiologyResultSelection : LISDTO
    {
		#region Private Fields

		private string _commentMaster;
		private List<CollectionSiteDTO> _collectionSites;
		/// <summary>
		/// Preliminary findings, each pairing a finding with an optional culture quantity id.
		/// </summary>
		private List<FindingPreliminaryResultDetails> _findings;
		private List<int> _orderCollectionSites;
		/// <summary>
		/// Final organisms, each carrying its own antibiotic list, slow-growth flag and comments.
		/// </summary>
		private List<OrganismFinalResultDetails> _organisms;
		private List<ProcedureAction> _procedures;
		private List<SourceDTO> _sources;
		/// <summary>
		/// Set at the selection level and kept apart from the per-organism SlowGrowth on
		/// OrganismFinalResultDetails.
		/// </summary>
		private bool _slowGrowth;
		private List<int> _testCultureQuantities;
		private List<int> _testOrganisms;
		/// <summary>
		/// Stays 0 until a caller assigns it, because the constructor leaves it alone.
		/// </summary>
		private int _testId;

		#endregion

		#region Public Constructor

		/// <summary>
		/// The lists are assigned through the properties rather than the fields; either way each
		/// starts empty rather than null.
		/// </summary>
		public MicrobiologyResultSelection() : base()
		{
			Sources = new List<SourceDTO>();
			Procedures = new List<ProcedureAction>();
			CollectionSites = new List<CollectionSiteDTO>();
			Findings = new List<FindingPreliminaryResultDetails>();
			Organisms = new List<OrganismFinalResultDetails>();
			OrderCollectionSites = new List<int>();
			TestCultureQuantities = new List<int>();
			TestOrganisms = new List<int>();
		}

		#endregion

		#region Public Properties
		public List<CollectionSiteDTO> CollectionSites
		{
			set
			{
				_collectionSites = value;
			}
			get
			{
				return _collectionSites;
			}
		}

		public List<FindingPreliminaryResultDetails> Findings
		{
			set
			{
				_findings = value;
			}
			get
			{
				return _findings;
			}
		}

		public List<int> OrderCollectionSites
		{
			set
			{
				_orderCollectionSites = value;
			}
			get
			{
				return _orderCollectionSites;
			}
		}

		public List<OrganismFinalResultDetails> Organisms
		{
			set
			{
				_organisms = value;
			}
			get
			{
				return _organisms;
			}
		}

		public List<ProcedureAction> Procedures
		{
			set
			{
				_procedures = value;
			}
			get
			{
				return _procedures;
			}
		}

		public List<SourceDTO> Sources
		{
			set
			{
				_sources = value;
			}
			get
			{
				return _sources;
			}
		}

		public bool SlowGrowth
		{
			set
			{
				_slowGrowth = value;
			}
			get
			{
				return _slowGrowth;
			}
		}

		public List<int> TestCultureQuantities
		{
			set
			{
				_testCultureQuantities = value;
			}
			get
			{
				return _testCultureQuantities;
			}
		}

		public List<int> TestOrganisms
		{
			set
			{
				_testOrganisms = value;
			}
			get
			{
				return _testOrganisms;
			}
		}

		public int TestId
		{
			set
			{
				_testId = value;
			}
			get
			{
				return _testId;
			}
		}

		#endregion
	}
}
