/*
 * Registers a two-way AutoMapper map between BillingPermittedDiagnosisDTO and the grid view model;
 * members absent on one side keep their default.
 */
using LIS.Express.ViewModels.Rules;
using MIVITIX.Core.DataTransferObjects.Billing.Rules;
using AutoMapper;

namespace App.Billing {
    internal class BillingPermittedDiagnosisGridProfile : Profile {
        public BillingPermittedDiagnosisGridProfile() {
            CreateMap<BillingPermittedDiagnosisDTO, BillingPermittedDiagnosisGridDTO>().ReverseMap();
        }
    }
}
