/*
 * CPT code model that AutoMapper fills from CptCodeGridDTO by matching property names. ReverseMap
 * lets an edited model be mapped back into the grid DTO.
 */
using AutoMapper;
using MIVITIX.Core.DataTransferObjects;
using MIVITIX.Core.DataTransferObjects.Billing.CptCodes;

namespace App.Billing
{
    internal class CptCodeModel : LISDTO
    {
        public string Code { get; set; }
        public string Name { get; set; }
        public decimal Price { get; set; }
    }

    internal class CptCodeModelProfile : Profile
    {
        public CptCodeModelProfile()
        {
            CreateMap<CptCodeGridDTO, CptCodeModel>().ReverseMap();
        }
    }
}
