/*
 * Maps insurance charge rendering-provider data between the core DTO and RenderingProvider with
 * AutoMapper, keeping old ids on the way in and a change flag on the way out.
 */
using AutoMapper;
using AA = MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.Insurance;

namespace App.Billing
{
    internal class ChargeRenderingProviderProfile : Profile
    {
        public ChargeRenderingProviderProfile()
        {
            // Going in, each current id is also copied into its Old member, so later edits can be
            // compared with these; coming back, HasChange reads RenderingProviderChanged.
            CreateMap<AA::ChargeRenderingProviderDTO, RenderingProvider>()
                .ForMember(t => t.RenderingProviderPhysicianIdOld, setting => setting.MapFrom(master => master.RenderingProviderPhysicianId))
                .ForMember(t => t.RenderingProviderLabIdOld, setting => setting.MapFrom(master => master.RenderingProviderLabId))
                .ReverseMap()
                .ForMember(t => t.HasChange, setting => setting.MapFrom(master => master.RenderingProviderChanged))
                .ForMember(t => t.RenderingProviderPhysicianId, setting => setting.MapFrom(master => master.RenderingProviderPhysicianId))
                .ForMember(t => t.RenderingProviderLabId, setting => setting.MapFrom(master => master.RenderingProviderLabId));
        }
    }
}
