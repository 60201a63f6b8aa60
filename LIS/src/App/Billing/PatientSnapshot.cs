/*
 * Captures a patient's demographic, client, room, physician and address data as a point-in-time
 * copy, turning each foreign-key id into its display name through a unit of work opened only while
 * a constructor runs. The copy constructor passes a stored snapshot's ids to the full constructor,
 * so names are fetched again from the repositories rather than copied. After construction,
 * comparison methods check whether the primary physician, the diagnosis set or the active
 * billing-information set still match the snapshot. The billing check also records which ids were
 * added or removed.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Patients;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Clients;
using MIVITIX.Core.Domain.Data.Entities.Locations;
using MIVITIX.Core.Domain.Data.Extensions;
using MIVITIX.LIS.Environment;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.Domain.Data.Entities.Archive;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;

namespace App.Billing
{
    class PatientSnapshot
	{
		public PatientSnapshot(Patient patient)
		{
			// The unit of work is disposed when the using block ends, so every name lookup has to
			// stay inside it.
			using (var unitOfWork = GlobalConfiguration.Current.Services.Get<ISqlProviderService>().Create())
			{
				PatientId = patient.Id;

				FirstName = patient.FirstName;
				LastName = patient.LastName;
				MiddleName = patient.MiddleName;
				PatientGender = patient.Gender;
				MedicalRecordId = patient.MedicalRecordId;
				CivilStatus = patient.CivilStatus;
				Bed = patient.Bed;
				Address = patient.Address;

				ClientId = patient.ClientId;
				// ClientId is not nullable, so the client lookup always runs, while each later
				// lookup runs only when its id has a value and otherwise leaves the name null.
				ClientName = unitOfWork.GetRepository<Client>().GetById(ClientId).Name;

				RoomId = patient.RoomId;
				if (RoomId != null)
					RoomName = unitOfWork.GetRepository<Room>().GetById(RoomId.Value).Name;

				PrimaryPhysicianId = patient.PrimaryPhysicianId;
				if (PrimaryPhysicianId != null)
					PrimaryPhysicianFullName = unitOfWork.GetRepository<Physician>().GetById(PrimaryPhysicianId.Value)
						.FullName();

				ZipCodeId = patient.ZipCodeId;
				if (ZipCodeId != null)
					ZipCodeName = unitOfWork.GetRepository<ZipCode>().GetById(ZipCodeId.Value).Code;

				ZipCodeExtra = patient.ZipCodeExtra;

				CityId = patient.CityId;
				if (CityId != null)
					CityName = unitOfWork.GetRepository<City>().GetById(CityId.Value).Name;

				StateId = patient.StateId;
				if (StateId != null)
					StateName = unitOfWork.GetRepository<State>().GetById(StateId.Value).Name;

				CountryId = patient.CountryId;
				if (CountryId != null)
					CountryName = unitOfWork.GetRepository<Country>().GetById(CountryId.Value).Name;

				// When the patient has no diagnosis collection, DiagnosesIds stays null and both
				// MatchesDiagnoses overloads return false.
				if (patient.Diagnoses != null)
					DiagnosesIds = patient.Diagnoses.Select(c => c.Id).ToList();

				// Only entries whose Active is true are kept, so three records with one inactive
				// give two ids.
				if (patient.BillingInformation != null)
					BillingInfosIds = patient.BillingInformation.Where(c => c.Active == true).Select(c => c.Id).ToList();
			}
		}

		/// <summary>
		/// Only ids and plain values are passed on, so the full constructor re-reads client, room,
		/// physician and address names from the repositories instead of copying them from the
		/// source snapshot.
		/// </summary>
		public PatientSnapshot(PatientSnapshot patient)
			: this
			(
				patient.PatientId, patient.FirstName, patient.LastName, patient.MiddleName, patient.PatientGender,
				patient.MedicalRecordId, patient.CivilStatus, patient.Bed, patient.Address, patient.ClientId,
				patient.RoomId, patient.PrimaryPhysicianId, patient.ZipCodeId, patient.ZipCodeExtra, patient.CityId,
				patient.StateId, patient.CountryId, patient.DiagnosesIds, patient.BillingInfosIds
			)
		{
		}

		public PatientSnapshot(
			int patientId,
			string firstName,
			string lastName,
			string middleName,
			string patientGender,
			string medicalRecordId,
			string civilStatus,
			string bed,
			string address,
			int clientId,
			int? roomId,
			int? primaryPhysicianId,
			int? zipCodeId,
			string zipCodeExtra,
			int? cityId,
			int? stateId,
			int? countryId,
			IEnumerable<int> diagnosesIds,
			IEnumerable<int> billingInfosIds
		)
		{
			using (var unitOfWork = GlobalConfiguration.Current.Services.Get<ISqlProviderService>().Create())
			{
				PatientId = patientId;

				FirstName = firstName;
				LastName = lastName;
				MiddleName = middleName;
				PatientGender = patientGender;
				MedicalRecordId = medicalRecordId;
				CivilStatus = civilStatus;
				Bed = bed;
				Address = address;

				ClientId = clientId;
				ClientName = unitOfWork.GetRepository<Client>().GetById(ClientId).Name;

				RoomId = roomId;
				if (RoomId != null)
					RoomName = unitOfWork.GetRepository<Room>().GetById(RoomId.Value).Name;

				PrimaryPhysicianId = primaryPhysicianId;
				if (PrimaryPhysicianId != null)
					PrimaryPhysicianFullName = unitOfWork.GetRepository<Physician>().GetById(PrimaryPhysicianId.Value)
						.FullName();

				ZipCodeId = zipCodeId;
				if (ZipCodeId != null)
					ZipCodeName = unitOfWork.GetRepository<ZipCode>().GetById(ZipCodeId.Value).Code;

				ZipCodeExtra = zipCodeExtra;

				CityId = cityId;
				if (CityId != null)
					CityName = unitOfWork.GetRepository<City>().GetById(CityId.Value).Name;

				StateId = stateId;
				if (StateId != null)
					StateName = unitOfWork.GetRepository<State>().GetById(StateId.Value).Name;

				CountryId = countryId;
				if (CountryId != null)
					CountryName = unitOfWork.GetRepository<Country>().GetById(CountryId.Value).Name;

				// ToList gives the snapshot its own lists, so later changes to the caller's
				// sequences do not reach it.
				DiagnosesIds = diagnosesIds.ToList();
				BillingInfosIds = billingInfosIds.ToList();
			}
		}

		public int PatientId { get; private set; }

		/// <summary>
		/// Stays null until SyncBillingInfos runs with both lists present.
		/// </summary>
		public List<int> AddedBillingInfos { get; private set; }

		public List<int> RemovedBillingInfos { get; private set; }

		public List<int> DiagnosesIds { get; private set; }

		public List<int> BillingInfosIds { get; private set; }

		public string FirstName { get; private set; }
		public string MiddleName { get; private set; }
		public string LastName { get; private set; }

		public string DisplayName
		{
			// Last name first, for example "Doe, Jane".
			get { return string.Format("{0}, {1}", LastName, FirstName); }
		}

		public string PatientGender { get; private set; }
		public string MedicalRecordId { get; private set; }
		public string CivilStatus { get; private set; }
		public string Bed { get; private set; }
		public string Address { get; private set; }

		public int ClientId { get; private set; }
		public string ClientName { get; private set; }

		public int? RoomId { get; private set; }
		public string RoomName { get; private set; }

		public int? PrimaryPhysicianId { get; private set; }
		public string PrimaryPhysicianFullName { get; private set; }

		public int? ZipCodeId { get; private set; }
		public string ZipCodeExtra { get; set; }
		public string ZipCodeName { get; private set; }

		public int? CityId { get; private set; }
		public string CityName { get; private set; }

		public int? StateId { get; private set; }
		public string StateName { get; private set; }

		public int? CountryId { get; private set; }
		public string CountryName { get; private set; }

		public bool HasSamePrimaryPhysician(PatientSnapshot patient)
		{
			// Nullable comparison, so two snapshots without a primary physician count as having
			// the same one.
			return PrimaryPhysicianId == patient.PrimaryPhysicianId;
		}

		public bool MatchesDiagnoses(List<Diagnosis> diagnoses)
		{
			var result = false;

			if (DiagnosesIds != null && diagnoses != null)
			{
				var diagnosesIds = diagnoses.Select(d => d.Id).ToList();

				// The counts must match and every incoming id must be found, and order does not
				// matter. For example, {1,2,3} against {3,1,2} gives true, while {1,2} against
				// {1,2,4} fails the count. Intersect removes duplicates, so {1,1} against {1,2}
				// gives an intersection of {1}, a count of 1 against 2, and false.
				if (DiagnosesIds.Count() == diagnosesIds.Count())
					result = DiagnosesIds.Intersect(diagnosesIds).Count() == diagnosesIds.Count();
			}

			return result;
		}

		public bool MatchesDiagnoses(List<PermittedDiagnosis> diagnoses)
		{
			var result = false;

			if (DiagnosesIds != null && diagnoses != null)
			{
				// Each permitted diagnosis can link to several diagnoses, so the comparison uses
				// the flattened list of linked diagnosis ids rather than the permitted diagnoses'
				// own ids.
				var diagnosesIds = diagnoses.SelectMany(d => d.M2MDiagnosisPermitedDiagnosis).Select(d => d.DiagnosisId).ToList();

				if (DiagnosesIds.Count() == diagnosesIds.Count())
					result = DiagnosesIds.Intersect(diagnosesIds).Count() == diagnosesIds.Count();
			}

			return result;
		}

		public bool SyncBillingInfos(List<BillingInformation> billingInfos)
		{
			var result = false;

			if (BillingInfosIds != null && billingInfos != null)
			{
				// Inactive entries are dropped here, just as in the constructor that reads a
				// Patient, so both sides hold only active ids.
				var billingInfosIds = billingInfos.Where(b => b.Active == true).Select(b => b.Id).ToList();

				// Track added/removed billing information
				RemovedBillingInfos = BillingInfosIds.Except(billingInfosIds).ToList();
				// With a snapshot of {1,2} and incoming {2,3}, RemovedBillingInfos becomes {1} and
				// AddedBillingInfos becomes {3}. Both lists are filled before the match test, so
				// they are set even when the result is false.
				AddedBillingInfos = billingInfosIds.Except(BillingInfosIds).ToList();

				// In the same example the counts are equal at 2, but the intersection {2} has a
				// count of 1, so the method returns false. It returns true only when both sides
				// hold the same ids.
				if (BillingInfosIds.Count() == billingInfosIds.Count())
					result = BillingInfosIds.Intersect(billingInfosIds).Count() == billingInfosIds.Count();
			}

			return result;
		}
	}
}
