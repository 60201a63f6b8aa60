/*
 * Carries a unit's descriptive fields and client id. Built from a Unit entity, it copies those
 * fields and reduces the unit's rooms and report rules to sequences of their ids.
 */
using System.Collections.Generic;
using System.Linq;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Clients;

namespace MIVITIX.Core.DataTransferObjects.OrderEntry.Clients
{
    public class UnitDTO : LISDTO
    {
        public string Code { get; set; }
        public virtual string Name { get; set; }
        public string ShortName { get; set; }
        public string Description { get; set; }
        public int NumberingType { get; set; }
        public string Fax { get; set; }
        public virtual int ClientId { get; set; }
        public virtual IEnumerable<int> Rooms { get; set; }
        public virtual IEnumerable<int> ReportRules { get; set; }

        public UnitDTO()
        {
        }

        public UnitDTO(Unit u)
        {
            Id = u.Id;
            Code = u.Code;
            Name = u.Name;
            ShortName = u.ShortName;
            Description = u.Description;
            NumberingType = u.NumberingType;
            Fax = u.Fax;
            ClientId = u.ClientId;
            // Select is deferred, so Rooms and ReportRules remain lazy queries over the entity's
            // collections, evaluated on each enumeration. A null collection yields null, not an
            // empty sequence.
            Rooms = u.Rooms?.Select(x => x.Id);
            ReportRules = u.ReportRules?.Select(x => x.Id);
            Active = u.Active;
        }
    }
}
