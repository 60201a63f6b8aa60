/*
 * Registers an AutoMapper map that turns a patient's billing information into a bill type and
 * payer DTO, flattening the related bill type and payer into their names.
 */
using AutoMapper;
using MIVITIX.Core.DataTransferObjects.Billing.BillingInformations;
using MIVITIX.Core.Domain.Data.Entities.Billing.BillingInformations;

namespace MIVITIX.Core.Projections.Billing
{
    public class BillTypePayerPatientInfoDTOProfiler : Profile
    {
        public BillTypePayerPatientInfoDTOProfiler()
        {
            CreateMap<PatientBillingInformation, BillTypePayerInfoDTO>()
            .ForMember(m => m.Id, m => m.MapFrom(f => f.PatientId))
            .ForMember(m => m.BillTypeId, m => m.MapFrom(f => f.BillTypeId))
            .ForMember(m => m.BillType, m => m.MapFrom(f => f.BillType.Name))
            .ForMember(m => m.PayerId, m => m.MapFrom(f => f.PayerId))
            .ForMember(m => m.Payer, m => m.MapFrom(f => f.Payer.Name));
        }
    }
}
