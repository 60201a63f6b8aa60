/*
 * Registers a two-way AutoMapper map between PaymentPostingRuleDTO and the grid view model;
 * members absent on one side keep their default when mapped.
 */
using LIS.Express.ViewModels.Rules;
using MIVITIX.Core.DataTransferObjects.Billing.Rules;
using AutoMapper;

namespace App.Billing {
    internal class BillingPaymentPostingRuleGridProfile : Profile {
        public BillingPaymentPostingRuleGridProfile() {
            CreateMap<PaymentPostingRuleDTO, BillingPaymentPostingRuleGridDTO>().ReverseMap();
        }
    }
}
