/*
 * Holds the details for a price rule audit record, adding a Name string to what LISDTO provides.
 * The profile in App.Billing maps PriceRuleAuditDTO onto it by matching member names.
 */
using AutoMapper;
using LIS.Express.ViewModels.Audit.PriceRules;
using MIVITIX.Core.DataTransferObjects;
using MIVITIX.Core.DataTransferObjects.Audit;
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Shared;

namespace LIS.Express.ViewModels.Audit.PriceRules
{
    public class PriceRuleAuditDetails : LISDTO
    {
        #region Constructors

        public PriceRuleAuditDetails() { }

        #endregion

        #region Public Properties

        public string Name { get; set; }

        #endregion
    }
}

namespace App.Billing
{
    internal class PriceRuleAuditDetailsProfile : Profile
    {
        #region Constructors

        public PriceRuleAuditDetailsProfile()
        {
            // There are no overrides, so each destination member is filled only from a same-named
            // source member.
            CreateMap<PriceRuleAuditDTO, PriceRuleAuditDetails>();
        }

        #endregion
    }
}
