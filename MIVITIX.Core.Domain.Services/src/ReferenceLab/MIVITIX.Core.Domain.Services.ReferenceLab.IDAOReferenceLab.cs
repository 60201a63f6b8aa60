/*
 * Declares the reference laboratory data-access contract. It provides active DTO and entity
 * queries, comments, and a logo as bytes. It also reads and replaces the contact, pathologist and
 * physician ids linked to a lab.
 */
using System.Collections.Generic;
using System.Linq;
using MIVITIX.Core.DataTransferObjects.Vendors.ReferenceLabs;
using MIVITIX.Core.Domain.Data.Entities.Vendors.ReferenceLabs;

namespace MIVITIX.Core.Domain.Services.ReferenceLab
{
	public interface IDAOReferenceLab : IDAO<ReferenceLaboratory>
    {
	    IQueryable<ReferenceLabDTO> GetActiveReferenceLab();

        IQueryable<ReferenceLaboratory> GetAllEntities();

		IEnumerable<int> GetContacts(int id);

		IEnumerable<int> GetPathologists(int id);

		IEnumerable<int> GetPhysicians(int id);

		string GetComments(int id);

		byte[] GetLogo(int id);

		void SetComments(int id, string comment);

		/// <summary>
		/// UpdateContacts, UpdatePathologist and UpdatePhysician pair with GetContacts,
		/// GetPathologists and GetPhysicians above, and take the full id sequence for one lab.
		/// </summary>
		void UpdateContacts(int id, IEnumerable<int> contactIds);

		void UpdatePathologist(int id, IEnumerable<int> physicianIds);

		void UpdatePhysician(int id, IEnumerable<int> physicianIds);
    }
}
