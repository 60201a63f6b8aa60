/*
 * Maps an order-to-signature-image link row to OrderSignedDTO. The signature image and signer name
 * come from the linked SignatureImage, and the signing time comes from the link row itself.
 */
using AutoMapper;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Orders;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.SignatureImages;

namespace MIVITIX.Core.Projections.OrderEntry.Orders
{
    public class OrderSignedDTOProfile : Profile
    {
        public OrderSignedDTOProfile()
        {
            CreateMap<M2MOrderSignatureImages, OrderSignedDTO>()
                .ForMember(x => x.Signed, x => x.MapFrom(w => w.SignatureImage.ImageSignature))
                .ForMember(x => x.SignedBy, x => x.MapFrom(w => w.SignatureImage.UserName))
                .ForMember(x => x.SignedDate, x => x.MapFrom(w => w.SignedDateTime));
        }
    }
}
