/*
 * Reads and edits salesman records through the generic DAO base. Queries either return composable
 * IQueryable results or load lists of ids right away. Each update method loads the salesman or its
 * link rows and changes them. It then registers the changes on the shared context and saves them
 * with one BulkCommit call. Active salesmen are mapped to SalesmanDTO by the static Projection,
 * and contact syncing reuses the same context through a DAOContact.
 */
using MIVITIX.Core.Domain.Data.EntityFramework;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.Domain.Data.Entities.Common.ResponsibleParties;
using MIVITIX.Core.Domain.Data.Entities.LabManagement.Salesmen;
using MIVITIX.Core.Domain.Services.Contacts;
using MIVITIX.Core.DataTransferObjects.LabManagement.Salesmen;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;

namespace MIVITIX.Core.Domain.Services.Salesman
{
    public class DAOSalesman : DAO<Data.Entities.LabManagement.Salesmen.Salesman>, IDAOSalesman
    {
        #region Constructors
        public DAOSalesman(EfUnitOfWork context)
            : base(context)
        {          
        }

        public DAOSalesman(string connectionString, SqlConfiguration configuration)
            : base(connectionString, configuration)
        {
            
        }
        #endregion

        #region Public Methods
        public IQueryable<Data.Entities.LabManagement.Salesmen.Salesman> GetAllSalesmenEntities()
        {
            return GetAll();
        }

        public IQueryable<SalesmanDTO> GetActiveSalesman()
        {
            // Applying Projection to the GetActives query adds the DTO mapping to that query
            // instead of running it on loaded entities.
            return Projection()(GetActives());
        }

        public IEnumerable<int> GetContacts(int id)
        {
            // ToList loads the ids at once, so the returned list is a copy separate from the
            // entity's collection.
            return GetById(id).Contacts.Select(x => x.Id).ToList();
        }

        public IEnumerable<int> GetClients(int salesmanId)
        {
            return GetById(salesmanId).Clients.Select(x => x.ClientId).ToList();
        }

        public string GetComments(int id)
        {
            return GetById(id).Comments;
        }

        public void SetComments(int id, string comment)
        {
            var salesman = this.GetById(id);
            salesman.Comments = comment;
            // Update registers the changed entity on the shared context, and BulkCommit then saves
            // it.
            this._context.Update(salesman);
            this._context.BulkCommit();
        }

        public void UpdateContacts(int id, IEnumerable<int> contactIds)
        {
            var salesman = GetById(id);
            var contactsDAO = new DAOContact(_context);

            // Example: current contacts {1,2,3} and requested {2,4} keep 2, remove 1 and 3, then
            // add 4.
            var contacts = salesman.Contacts.Where(x => contactIds.Contains(x.Id)).ToList();

            // The ToList copy means the contact collection is not changed while Except is still
            // enumerating it.
            foreach (var oldContact in salesman.Contacts.Except(contacts).ToList())
                salesman.Contacts.Remove(oldContact);

            var newContacts = contactIds.Except(contacts.Select(x => x.Id)).ToList();

            // Contacts to add are loaded through a DAOContact on the same context, so they belong
            // to the unit of work that is committed below.
            foreach (var newContact in contactsDAO.GetById(newContacts).ToList())
                salesman.Contacts.Add(newContact);
            this._context.Update(salesman);
            this._context.BulkCommit();
        }

        public void UpdateClientSalesmen(int salesmanId, IEnumerable<ClientSalesmanDTO> clientSalesmen)
        {
            // Only the link rows of this one salesman are loaded.
            var query = this.GetAll().Where(t => t.Id == salesmanId).SelectMany(t => t.Clients);
            var associatedClients = query.ToList();
            var updatedIds = clientSalesmen.Select(x => x.Id).ToList();
            // Example: linked clients {5,6} and DTO ids {6,7} give clientsToRemove {7},
            // clientsToInsert {5} and clientsToUpdate {6}.
            var clientsToRemove = updatedIds.Except(associatedClients.Select(t => t.ClientId)).ToList();
            var clientsToInsert = associatedClients.Select(t => t.ClientId).Except(updatedIds).ToList();
            var clientsToUpdate = associatedClients.Select(t => t.ClientId).Intersect(updatedIds).ToList();

            // Deletes the links whose client is no longer listed in the DTOs (client 5 in the
            // example).
            foreach (var id in clientsToInsert)
            {
                var clientToRemove = associatedClients.Single(x => x.ClientId == id && x.SalesmanId == salesmanId);
                _context.Delete(clientToRemove);
            }

            // Creates links for DTO clients that had no link yet (client 7 in the example).
            foreach (var id in clientsToRemove)
            {
                var newClientSalesman = new M2MClientSalesman
                {
                    SalesmanId = salesmanId,
                    ClientId = id,
                    Commission = clientSalesmen.Single(x => x.Id == id).Commission
                };
                _context.Insert(newClientSalesman);
            }
            foreach (var id in clientsToUpdate)
            {
                var clientToUpdate = associatedClients.Single(x => x.ClientId == id && x.SalesmanId == salesmanId);
                var clientToSet = clientSalesmen.Single(x => x.Id == id);
                clientToUpdate.Commission = clientToSet.Commission;
                _context.Update(clientToUpdate);
            }
            // Deletes, inserts and commission updates are all saved in one commit.
            this._context.BulkCommit();
        }

        /// <summary>
        /// Because the lambda is applied to an IQueryable, this Select can be translated into the
        /// database query.
        /// </summary>
        public static Func<IQueryable<Data.Entities.LabManagement.Salesmen.Salesman>, IQueryable<SalesmanDTO>> Projection()
            => t => t.Select(l => new SalesmanDTO
            {
                Id = l.Id,
                Active = l.Active,
                Code = l.Code,
                LastName = l.LastName,
                FirstName = l.FirstName
            });
        #endregion
    }
}
