/*
 * Defines an AutoMapper profile that turns a permitted-diagnosis entity into its DTO. The CptCode
 * reference becomes its name, and the bill type, payer and client collections become sequences of
 * their Id values.
 */
using AutoMapper;
using MIVITIX.Core.DataTransferObjects.Billing.Rules;
using MIVITIX.Core.Domain.Data.Entities.Billing.Diagnosis;
using System.Linq;

namespace MIVITIX.Core.Projections.Billing.Rules
{
    public class BillingPermittedDiagnosisDTOProfile : Profile
    {
        public BillingPermittedDiagnosisDTOProfile()
        {
            // DTO members not configured below are matched to entity members by AutoMapper's name
            // convention.
            CreateMap<BillingPermittedDiagnosis, BillingPermittedDiagnosisDTO>()
                .ForMember(m => m.CptCodeName, m => m.MapFrom(f => f.CptCode.Name))
                .ForMember(m => m.BillTypes, m => m.MapFrom(f => f.BillTypes.Select(x => x.Id)))
                .ForMember(m => m.Payers, m => m.MapFrom(f => f.Payers.Select(x => x.Id)))
                .ForMember(m => m.Clients, m => m.MapFrom(f => f.Clients.Select(x => x.Id)));
        }
    }
}
