/*
 * A mutable record that links one organism and test, by id and name, to a patient, a sources
 * string, a collection date and a client id. It does no validation or derivation, so readers see
 * exactly what the caller assigned.
 */
using System;
using MIVITIX.LIS.Reports.Express.ViewModels.Base;

namespace MIVITIX.LIS.Reports.Express.ViewModels.Microbiology.Epidemiology
{
	public class BacterialPatientViewModel
	{
		#region Variables

		private int organismId;
		private string organismName;
		private string testName;
		private int testId;
		private string sources;
		/// <summary>
		/// Reference to a shared patient view model. It is null until assigned and is stored as
		/// given.
		/// </summary>
		private PatientInfoViewModel patient;
		/// <summary>
		/// Holds the default DateTime value until set, so an unassigned record still has a date.
		/// </summary>
		private DateTime collectedDate;
		private int clientId;

		#endregion

		#region Constructors

		public BacterialPatientViewModel()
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

		public string Sources
		{
			get => sources;
			set => sources = value;
		}

		public PatientInfoViewModel Patient
		{
			get => patient;
			set => patient = value;
		}

		public DateTime CollectedDate
		{
			get => collectedDate;
			set => collectedDate = value;
		}

		public int ClientId
		{
			get => clientId;
			set => clientId = value;
		}

		#endregion
	}
}
