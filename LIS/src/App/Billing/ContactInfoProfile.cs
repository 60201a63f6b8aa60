using AutoMapper;
using LIS.Express.Controls.Clients.ExpressContactInfo;
using MIVITIX.Core.DataTransferObjects.Common.ResponsibleParties;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Physicians;

namespace App.Billing
{
    /// <summary>
    /// Class ContactInfoProfile.
    /// Implements the <see cref="AutoMapper.Profile" />
    /// </summary>
    /// <seealso cref="AutoMapper.Profile" />
    internal class ContactInfoProfile : Profile
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ContactInfoProfile"/> class.
        /// </summary>
        public ContactInfoProfile()
        {
            // Type is absent from the source records, so each map sets it to a constant marking
            // the entry's kind.
            CreateMap<PhysicianDTO, ContactInfo>()
                .ForMember(f => f.Type, o => o.MapFrom(m => ContactType.Physician));

            // Contacts get the Contact kind, matching the entries built by the loader.
            CreateMap<ContactDTO, ContactInfo>()
                .ForMember(f => f.Type, o => o.MapFrom(m => ContactType.Contact));
        }
    }
}
