/*
 * Registers a two-way AutoMapper map between BillingPermittedDiagnosisDTO and the details view
 * model, so details edits map back by member name.
 */
using LIS.Express.ViewModels.Rules;
using MIVITIX.Core.DataTransferObjects.Billing.Rules;
using AutoMapper;

namespace App.Billing {
    internal class BillingPermittedDiagnosisDetailsProfile : Profile {
        public BillingPermittedDiagnosisDetailsProfile() {
            CreateMap<BillingPermittedDiagnosisDTO, BillingPermittedDiagnosisDetailsDTO>().ReverseMap();
        }
    }
}
