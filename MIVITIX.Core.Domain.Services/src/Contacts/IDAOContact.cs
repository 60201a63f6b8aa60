/*
 * Declares contact data access on the generic IDAO for Contact. Besides entity and DTO queries,
 * each relation of a contact (employers, physicians, patients, clients, attorneys, salesmen,
 * reference labs, locations, departments) has a Get that returns related ids and an Update that
 * takes the contact id and a set of ids.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MIVITIX.Core.Domain.Data.Entities.Common.ResponsibleParties;
using MIVITIX.Core.DataTransferObjects.Common.ResponsibleParties;

namespace MIVITIX.Core.Domain.Services.Contacts
{
	public interface IDAOContact : IDAO<Contact>, IDisposable
	{
		IQueryable<Contact> GetAllContactEntities();

		IQueryable<ContactDTO> GetAllContacts();

		IQueryable<ContactDTO> GetActiveContacts();

		/// <summary>
		/// Comments are read and written as a single string per contact, through GetComments and
		/// SetComments.
		/// </summary>
		string GetComments(int id);

		IEnumerable<int> GetEmployers(int id);

		IEnumerable<int> GetPhysicians(int id);

		IEnumerable<int> GetPatients(int id);

		IEnumerable<int> GetClients(int id);

		IEnumerable<int> GetAttorneys(int id);

		IEnumerable<int> GetSalesmen(int id);

		IEnumerable<int> GetReferenceLabs(int id);

		IEnumerable<int> GetLocations(int id);

		IEnumerable<int> GetDepartments(int id);

		void SetComments(int id, string comment);

		void UpdateEmployer(int id, IEnumerable<int> employerIds);

		void UpdatePhysician(int id, IEnumerable<int> physicianIds);

		void UpdatePatient(int id, IEnumerable<int> patientIds);

		void UpdateClient(int id, IEnumerable<int> clientIds);

		void UpdateAttorney(int id, IEnumerable<int> attorneyIds);

		void UpdateSalesman(int id, IEnumerable<int> salesmanIds);

		void UpdateReferenceLab(int id, IEnumerable<int> referenceLabIds);

		void UpdateLocation(int id, IEnumerable<int> locationIds);

		void UpdateDepartment(int id, IEnumerable<int> departmentIds);
	}
}
