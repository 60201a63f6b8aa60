/*
 * Declares the physician data-access contract on top of the generic IDAO. It provides PhysicianDTO
 * queries (all, active, by client, by order), an NPI lookup and an insert. It also reads and
 * replaces the destination, client and contact id sets linked to one physician. Each Get method
 * for one of these relations pairs with an Update method that takes an id sequence for that same
 * relation.
 */
using System.Collections.Generic;
using System.Linq;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Physicians;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;

namespace MIVITIX.Core.Domain.Services.Physicians
{
    public interface IDAOPhysician : IDAO<Physician>
    {
        IQueryable<MIVITIX.Core.Domain.Data.Entities.OrderEntry.Physician> GetAllPhysicianEntities();
        IQueryable<MIVITIX.Core.DataTransferObjects.OrderEntry.Physicians.PhysicianDTO> GetAllPhysicians();
        IQueryable<MIVITIX.Core.DataTransferObjects.OrderEntry.Physicians.PhysicianDTO> GetActivePhysicians();
        IQueryable<MIVITIX.Core.DataTransferObjects.OrderEntry.Physicians.PhysicianDTO> GetAllPhysiciansByClient(int id);

        PhysicianDTO GetByIdPhysician(int id);
        /// <summary>
        /// This overload takes a sequence of ids and returns a sequence, so a caller can resolve
        /// many physicians in one call.
        /// </summary>
        IEnumerable<PhysicianDTO> GetByIdPhysician(IEnumerable<int> ids);
        IQueryable<MIVITIX.Core.DataTransferObjects.OrderEntry.Physicians.PhysicianDTO> GetAllPhysiciansByOrderId(int orderId);
		/// <summary>
		/// Takes lists of order ids and physician ids, so it works on many orders and physicians in
		/// one call.
		/// </summary>
		void AddPhysicianToOrders(IList<int> orderIds, IList<int> physicianIds);
		/// <summary>
		/// Same shape as AddPhysicianToOrders but takes arrays.
		/// </summary>
		void UpdatePhysicianOrders(int[] orderids, int[] physicianIds);

		IEnumerable<int> GetDestinations(int id);

		IEnumerable<int> GetClients(int id);

		IEnumerable<int> GetContacts(int id);
		string GetComments(int id);

		void SetComments(int id, string comment);

		/// <summary>
		/// Pairs with GetDestinations and takes the destination ids for one physician in one call.
		/// </summary>
		void UpdateDestinations(int id, IEnumerable<int> destinationIds);

		void UpdateClient(int id, IEnumerable<int> clientIds);

		void UpdateContacts(int id, IEnumerable<int> contactIds);

		MIVITIX.Core.DataTransferObjects.OrderEntry.Physicians.PhysicianDTO GetByNpi(string npi);
		int InsertPhysician(MIVITIX.Core.DataTransferObjects.OrderEntry.Physicians.PhysicianDTO physician);
	}
}
