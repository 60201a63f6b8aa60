/*
 * Holds a client's unit: code, names, description, a numbering type and fax, along with its rooms
 * and report rules.
 */
using System.ComponentModel.DataAnnotations;
using System.Collections.Generic;
using MIVITIX.Core.Domain.Data.Entities.Abstractions;
using MIVITIX.Core.Domain.Data.Entities.Rules;
using MIVITIX.Core.Domain.Data.Interfaces;

namespace MIVITIX.Core.Domain.Data.Entities.OrderEntry.Clients
{
    public class Unit : LISEntity, ICoded
    {
        /// <summary>
        /// Code allows 24 characters, where Client and Department allow 25.
        /// </summary>
        [MaxLength(24)]
        public string Code { get; set; }
        [MaxLength(50)]
        public virtual string Name { get; set; }
        [MaxLength(50)]
        public string ShortName { get; set; }
        public string Description { get; set; }
        public int NumberingType { get; set; }
        [MaxLength(21)]
        public string Fax { get; set; }
        /// <summary>
        /// A required int, so every unit belongs to exactly one client, unlike Room's optional
        /// UnitId.
        /// </summary>
        public virtual int ClientId { get; set; }
        public virtual Client Client { get; set; }
        public virtual ICollection<Room> Rooms { get; set; }
        public virtual ICollection<ReportRule> ReportRules { get; set; } 
    }
}
