/*
 * Holds one price rule audit entry for a details view, adding the rule's id and Name to the fields
 * inherited from AuditEntryDetails. The profile below maps PriceRuleAuditEntryDTO onto it by
 * AutoMapper's default name matching.
 */
using AutoMapper;
using LIS.Express.ViewModels.Audit.PriceRules;
using MIVITIX.Core.DataTransferObjects.Audit;
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Shared;

namespace LIS.Express.ViewModels.Audit.PriceRules
{
    public class PriceRuleAuditEntryDetails : AuditEntryDetails
    {
        #region Constructors

        public PriceRuleAuditEntryDetails() { }

        #endregion

        #region Public Properties

        /// <summary>
        /// Stays 0 when the source has no member mapped to it.
        /// </summary>
        public int PriceRuleId { get; set; }

        public string Name { get; set; }

        #endregion
    }
}

namespace App.Billing
{
    internal class PriceRuleAuditEntryDetailsProfile : Profile
    {
        #region Constructors

        public PriceRuleAuditEntryDetailsProfile()
        {
            CreateMap<PriceRuleAuditEntryDTO, PriceRuleAuditEntryDetails>();
        }

        #endregion
    }
}
