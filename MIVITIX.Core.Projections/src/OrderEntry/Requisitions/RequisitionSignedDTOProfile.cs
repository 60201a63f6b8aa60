/*
 * Registers an AutoMapper map from RequisitionSignatureImage to RequisitionSignedDTO, taking
 * Signed and SignedBy from the related SignatureImage's ImageSignature and UserName, and
 * SignedDate from SignedDateTime.
 */
using AutoMapper;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Requisitions;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.SignatureImages;

namespace MIVITIX.Core.Projections.OrderEntry.Requisitions
{

    public class RequisitionSignedDTOProfile : Profile
    {
        public RequisitionSignedDTOProfile()
        {
            CreateMap<RequisitionSignatureImage, RequisitionSignedDTO>()
                .ForMember(x => x.Signed, x => x.MapFrom(w => w.SignatureImage.ImageSignature))
                .ForMember(x => x.SignedBy, x => x.MapFrom(w => w.SignatureImage.UserName))
                .ForMember(x => x.SignedDate, x => x.MapFrom(w => w.SignedDateTime));
        }
    }
}
