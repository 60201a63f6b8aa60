/*
 * Copies a transmission destination entity into a flat object: scalar settings are copied one to
 * one, and each related collection is reduced to a sequence of ids. Destination then picks the
 * address to use from DestinationType, and ToString returns that same value, so an instance prints
 * as its email or fax address.
 */
using MIVITIX.Core.Domain.Data.Entities.LabManagement.Employees;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Clients;
using MIVITIX.Core.Domain.Data.Entities.Transmissions;
using System.Collections.Generic;
using System.Linq;
using MIVITIX.Core.Domain.Data.Entities.Common.ResponsibleParties;
using MIVITIX.Core.Shared.Enums;
using Employer = MIVITIX.Core.Domain.Data.Entities.LabManagement.Employer;

namespace MIVITIX.Core.DataTransferObjects.Transmissions.Destinations
{
    public class DestinationDTO : LISDTO
    {
        public DestinationDTO()
        {

        }

        public DestinationDTO(Destination info)
        {
            Id = info.Id;
            Active = info.Active;
            Code = info.Code;
            ShortName = info.ShortName;
            DestinationName = info.DestinationName;
            DestinationType = info.Type;
            BaudRate = info.BaudRate;
            Email = info.Email;
            Fax = info.Fax;
            BrandName = info.BrandName;
            Model = info.Model;
            Serial = info.Serial;
            GeneralComments = info.GeneralComments;
            FailedTransmissionComments = info.FailedTransmissionComments;
            // Each Select is deferred, so the ids are read from the entity's collection when
            // enumerated, not here; a null collection gives a null sequence.
            Clients = info.Clients?.Select(i => i.Id);
            Contacts = info.Contacts?.Select(i => i.Id);
            Physicians = info.Physicians?.Select(i => i.Id);
            Orders = info.Orders?.Select(i => i.Id);
            Employees = info.Employees?.Select(i => i.Id);
            Employers = info.Employers?.Select(i => i.Id);
        }

        public string Code { get; set; }

        public string ShortName { get; set; }

        public string DestinationName { get; set; }

        public DestinationType DestinationType { get; set; }

        public decimal BaudRate { get; set; }

        public string Email { get; set; }

        public string Fax { get; set; }

        /// <summary>
        /// The entity constructor does not fill this.
        /// </summary>
        public string ContactInfo { get; set; }

        public string BrandName { get; set; }

        public string Model { get; set; }

        public string Serial { get; set; }

        public string GeneralComments { get; set; }

        public string FailedTransmissionComments { get; set; }

        public IEnumerable<int> Clients { get; set; }

        public IEnumerable<int> Contacts { get; set; }

        public IEnumerable<int> Physicians { get; set; }

        public IEnumerable<int> Orders { get; set; }

        public IEnumerable<int> Employees { get; set; }

        public IEnumerable<int> Employers { get; set; }

        /// <summary>
        /// Returns Email only for the Email type and Fax for every other type; for example, a Fax
        /// destination with Email set still returns the Fax value.
        /// </summary>
        public string Destination => DestinationType == DestinationType.Email ? Email : Fax; 

        /// <summary>
        /// Returns null when the chosen address is null.
        /// </summary>
        public override string ToString()
        {
            return Destination;
        }
    }
}
