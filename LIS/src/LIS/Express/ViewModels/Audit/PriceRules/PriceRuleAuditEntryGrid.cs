/*
 * Holds one price rule audit entry row for a grid, adding the rule id, Name and an Entry string to
 * the columns inherited from AuditEntryGrid.
 */
using AutoMapper;
using MIVITIX.Core.DataTransferObjects.Audit;
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Shared;

namespace LIS.Express.ViewModels.Audit.PriceRules
{
    public class PriceRuleAuditEntryGrid : AuditEntryGrid
    {
        #region Constructors

        public PriceRuleAuditEntryGrid() { }

        #endregion

        #region Public Properties

        public int PriceRuleId { get; set; }

        public string Name { get; set; }

        public string Entry { get; set; }

        #endregion
    }
}
