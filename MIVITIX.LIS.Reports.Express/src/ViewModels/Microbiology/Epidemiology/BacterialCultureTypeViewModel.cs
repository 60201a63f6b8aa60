/*
 * A plain data holder that pairs an organism and a test, by id and name, with an occurrence count
 * and a client id. Each property reads and writes its own backing field with no checks.
 */
namespace MIVITIX.LIS.Reports.Express.ViewModels.Microbiology.Epidemiology
{
	public class BacterialCultureTypeViewModel
	{
		#region Variables

		private int organismId;
		private int testId;
		private string organismName;
		private string testName;
		private int ocurrencesByTest;
		private int clientId;

		#endregion

		#region Constructors

		/// <summary>
		/// Leaves every int at 0 and both strings null until the caller assigns them.
		/// </summary>
		public BacterialCultureTypeViewModel()
		{
		}

		#endregion

		#region Properties

		public int OrganismId
		{
			get => organismId;
			set => organismId = value;
		}

		public int TestId
		{
			get => testId;
			set => testId = value;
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

		public int OcurrencesByTest
		{
			get => ocurrencesByTest;
			set => ocurrencesByTest = value;
		}

		public int ClientId
		{
			get => clientId;
			set => clientId = value;
		}

		#endregion
	}
}
