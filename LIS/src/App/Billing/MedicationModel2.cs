/*
 * Medication code, name and abbreviation model that AutoMapper copies to and from
 * MedicationBaseInfoDTO by matching names, with ReverseMap registering the return direction.
 */
using AutoMapper;
using MIVITIX.Core.DataTransferObjects;
using MIVITIX.Core.DataTransferObjects.Common.Medications;

namespace App.Billing
{
    internal class MedicationModel2 : LISDTO
    {
        public string Code { get; set; }
        public string Name { get; set; }
        public string Abbreviation { get; set; }
    }

    internal class MedicationModelProfile : Profile
    {
        public MedicationModelProfile()
        {
            CreateMap<MedicationBaseInfoDTO, MedicationModel2>().ReverseMap();
        }
    }
}
