/*
 * A plain data holder that pairs an organism and a test, by id and name, with an occurrence count
 * and a client id. Each property only reads and writes its backing field.
 */
namespace MIVITIX.LIS.Reports.Express.ViewModels.Microbiology.Epidemiology
{
	public class BacterialOrganismViewModel
	{
		#region Variables

		private int organismId;
		private string organismName;
		private string testName;
		private int testId;
		private int ocurrencesByOrganism;
		private int clientId;

		#endregion

		#region Constructors

		/// <summary>
		/// Nothing is initialised here, so the ints stay 0 and the strings null until they are set.
		/// </summary>
		public BacterialOrganismViewModel()
		{
		}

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

		public string TestName
		{
			get => testName;
			set => testName = value;
		}

		public int TestId
		{
			get => testId;
			set => testId = value;
		}

		public int OcurrencesByOrganism
		{
			get => ocurrencesByOrganism;
			set => ocurrencesByOrganism = value;
		}

		public int ClientId
		{
			get => clientId;
			set => clientId = value;
		}

		#endregion
	}
}
