/*
 * Carries a client's code, address, contact, rate, comment and billing-default fields between
 * layers. The parameterless constructor leaves everything at defaults for callers to fill. The
 * Client constructor copies a subset of the entity and walks ZipCode, City and State to derive the
 * location ids.
 */
using System.Collections.Generic;
using MIVITIX.Core.DataTransferObjects.Common.Comments;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Clients;
using MIVITIX.Core.Shared.Enums;

namespace MIVITIX.Core.DataTransferObjects.OrderEntry.Clients
{
    public class ClientDTO : LISDTO
    {
        public string Code { get; set; }
        public string Name { get; set; }
        public string Address { get; set; }
        public int ZipCodeId { get; set; }
        public string ZipCodeExtra { get; set; }
        public int? CountryId { get; set; }
        public int? StateId { get; set; }
        public int? CityId { get; set; }
        public string State { get; set; }
        public string City { get; set; }
        public string Phone { get; set; }
        public string Fax { get; set; }
        public string Email { get; set; }
        public int Rating { get; set; }
        public float PerDiemRate { get; set; }
        public string RequisitionsComment { get; set; }
        public string OrderEntryAlert { get; set; }
        public string StatementsComment { get; set; }
        public string InvoicesComment { get; set; }
        public string OtherComment { get; set; }
        public virtual IEnumerable<ClientInternalCommentDTO> InternalComments { get; set; }
        public BillingType DefaultBillTo { get; set; }

        public ClientDTO()
        { }

        /// <summary>
        /// c is dereferenced directly, so it must not be null. State, City, phone, fax, email,
        /// rating, comments and InternalComments are not copied and keep their defaults.
        /// </summary>
        public ClientDTO(Client c)
        {
            Id = c.Id;
            Code = c.Code;
            Name = c.Name;
            Address = c.Address;
            ZipCodeId = c.ZipCodeId;
            ZipCodeExtra = c.ZipCodeExtra;
            // Each ?. stops at the first null link. Without a loaded ZipCode all three ids are
            // null, and a ZipCode without a City keeps CityId but leaves StateId and CountryId
            // null.
            CityId = c.ZipCode?.CityId;
            StateId = c.ZipCode?.City?.StateId;
            CountryId = c.ZipCode?.City?.State?.CountryId;
            Active = c.Active;
            PerDiemRate = c.PerDiemRate;
            DefaultBillTo = c.DefaultBillTo;
        }
    }
}
