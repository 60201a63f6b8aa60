/*
 * Billing summary of a client, holding its code and name. It can be created empty or copied from a
 * Client entity.
 */
using MIVITIX.Core.DataTransferObjects;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Clients;

namespace App.Billing
{
    internal class ClientSummary : LISDTO
    {
        public string Code { get; set; }
        public string Name { get; set; }

        public ClientSummary()
        {
        }

        /// <summary>
        /// Copies Id, Active, Name and Code from the entity, so clientEntity must not be null.
        /// </summary>
        public ClientSummary(Client clientEntity)
        {
            Id = clientEntity.Id;
            Active = clientEntity.Active;
            Name = clientEntity.Name;
            Code = clientEntity.Code;
        }
    }
}
