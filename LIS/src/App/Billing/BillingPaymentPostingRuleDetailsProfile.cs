/*
 * Registers a two-way AutoMapper map between PaymentPostingRuleDTO and the details view model;
 * ReverseMap lets edited details map back into the rule DTO.
 */
using LIS.Express.ViewModels.Rules;
using MIVITIX.Core.DataTransferObjects.Billing.Rules;
using AutoMapper;

namespace App.Billing {
    internal class BillingPaymentPostingRuleDetailsProfile : Profile {
        public BillingPaymentPostingRuleDetailsProfile() {
            CreateMap<PaymentPostingRuleDTO, BillingPaymentPostingRuleDetailsDTO>().ReverseMap();
        }
    }
}
