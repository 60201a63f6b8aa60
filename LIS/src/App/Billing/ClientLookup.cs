/*
 * Reads clients through a unit of work that each instance creates when constructed and releases in
 * Dispose, returning them as ClientSummary records with Id, Code, Name and Active. The two list
 * methods share one static projection, while the by-id method copies the same four fields by hand.
 */
using System;
using System.Linq;
using MIVITIX.Core.Domain.Data;
using MIVITIX.LIS.Environment;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Clients;
using MIVITIX.Core.Domain.Data.Entities;

namespace App.Billing
{
    [Obsolete("This wont be used anymore.")]
    internal class ClientLookup : IDisposable
    {
        /// <summary>
        /// Created from the SQL provider service at construction, so each lookup holds its own unit
        /// of work until it is disposed.
        /// </summary>
        private IUnitOfWork uow = GlobalConfiguration.Current.Services.Get<MIVITIX.Core.Domain.Data.EntityFramework.Services.ISqlProviderService>().Create();

        public IQueryable<ClientSummary> GetAllClients()
        {
            return GetClientSelector()(uow.GetRepository<MIVITIX.Core.Domain.Data.Entities.OrderEntry.Clients.Client>().GetAll(false));
        }

        public IQueryable<ClientSummary> GetActiveClients()
        {
            return GetClientSelector()(uow.GetRepository<MIVITIX.Core.Domain.Data.Entities.OrderEntry.Clients.Client>().GetActives());
        }

        public ClientSummary GetClientById(int id)
        {
            MIVITIX.Core.Domain.Data.Entities.OrderEntry.Clients.Client clientEntity = uow.GetRepository<MIVITIX.Core.Domain.Data.Entities.OrderEntry.Clients.Client>().GetById(id);

            // Reading clientEntity.Id throws NullReferenceException if GetById returns null.
            return new ClientSummary { Id = clientEntity.Id, Active = clientEntity.Active, Code = clientEntity.Code, Name = clientEntity.Name };
        }

        public void Dispose()
        {
            uow?.Dispose();
        }

        /// <summary>
        /// Public and static so the same projection can be applied to any Client query; keep its
        /// fields in step with GetClientById.
        /// </summary>
        public static Func<IQueryable<MIVITIX.Core.Domain.Data.Entities.OrderEntry.Clients.Client>, IQueryable<ClientSummary>> GetClientSelector()
        {
            return q =>
                q.Select(m => new ClientSummary { Id = m.Id, Code = m.Code, Name = m.Name, Active = m.Active });
        }
    }
}
