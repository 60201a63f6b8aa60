/*
 * Holds small helpers used by the price rule editor's grids and lookups, namely caption setup for
 * columns, mapping a CPT code to a price rule CPT line, and the columns shown for those lines. Two
 * holder classes carry shared state as public fields: a dictionary of summary results, and a set
 * of bindings for the editor. The bindings are an owner, a rule query, selector functions and an
 * action for an entity grid.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace App.Billing
{
    internal partial class PriceRuleEditor : GridForm
    {
        private sealed partial class DelegateCache
        {
            /// <summary>
            /// The caption methods for organism, sensitivity and CPT code columns all pass the same
            /// resource string id to WithCaption.
            /// </summary>
            internal void InitColumnCaption(GridColumnBuilder2<Organism2, string> column)
            { GridColumnBuilder2<Organism2, string> captioned = column.WithCaption(ResourceStrings.GetString2(13842)); }

            internal void InitSensitivityCaption(GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Results.Microbiology.Sensitivities.SensitivityDTO, string> column)
            { GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Results.Microbiology.Sensitivities.SensitivityDTO, string> captioned = column.WithCaption(ResourceStrings.GetString2(13842)); }

            /// <summary>
            /// Reads Id directly, so payer must not be null.
            /// </summary>
            internal int GetPayerId(MIVITIX.Core.DataTransferObjects.Billing.PayerDTO payer)
            { return payer.Id; }

            internal void InitCptCodeCaption(GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Billing.CptCodes.CptCodeDTO, string> column)
            { GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Billing.CptCodes.CptCodeDTO, string> captioned = column.WithCaption(ResourceStrings.GetString2(13842)); }

            /// <summary>
            /// Builds a new price rule CPT line from a CPT code and copies its code, name, price
            /// and active flag.
            /// </summary>
            internal MIVITIX.Core.DataTransferObjects.Billing.Rules.M2MBillingPriceRuleCptCodeDTO ToPriceRuleCptCode(MIVITIX.Core.DataTransferObjects.Billing.CptCodes.CptCodeDTO cptCode)
            {
                // A null code yields null. Otherwise Id and CptCodeId both take the code's Id and
                // Quantity starts at 1, so code Id 42 gives Id 42, CptCodeId 42 and Quantity 1.
                return cptCode == null ? null : new MIVITIX.Core.DataTransferObjects.Billing.Rules.M2MBillingPriceRuleCptCodeDTO
                {
                    Id = cptCode.Id,
                    Code = cptCode.Code,
                    Name = cptCode.Name,
                    Price = cptCode.Price,
                    Quantity = 1,
                    CptCodeId = cptCode.Id,
                    Active = cptCode.Active
                };
            }

            /// <summary>
            /// Code and Name go through AddColumn, while Price and Quantity go through
            /// AddDisplayColumn; the chain relies on each call returning the builder.
            /// </summary>
            internal void BuildCptCodeFilter(GridBuilder<MIVITIX.Core.DataTransferObjects.Billing.Rules.M2MBillingPriceRuleCptCodeDTO> builder)
            {
                builder
                    .AddColumn(x => x.Code, null, null, null, null)
                    .AddColumn(x => x.Name, null, null, null, null)
                    .AddDisplayColumn(x => x.Price, null, null, null, null)
                    .AddDisplayColumn(x => x.Quantity, null, null, null, null);
            }

            /// <summary>
            /// Overwrites Id with CptCodeId and zeroes PriceRuleId, so a line with Id 7 and
            /// CptCodeId 42 ends with Id 42 and PriceRuleId 0. The line must not be null.
            /// </summary>
            internal void AssignCptCodeId(MIVITIX.Core.DataTransferObjects.Billing.Rules.M2MBillingPriceRuleCptCodeDTO cptCode) { cptCode.Id = cptCode.CptCodeId; cptCode.PriceRuleId = 0; }
        }

        /// <summary>
        /// Its single field is public, so every holder of the instance reads and writes the same
        /// dictionary.
        /// </summary>
        private sealed class SummaryFilterClosure
        {
            public System.Collections.Generic.Dictionary<int, LIS.Express.Forms.Billing.Enums.SummaryResult> summaryResults;
        }

        private sealed partial class PriceRuleBindings
        {
            public PriceRuleEditor Owner;
            /// <summary>
            /// Queryable of rule entities.
            /// </summary>
            public System.Linq.IQueryable<MIVITIX.Core.Domain.Data.Entities.Billing.Rules.BillingPriceRule> Rules;
            public System.Func<DevExpress.XtraEditors.ComboBoxEdit, MIVITIX.Core.Shared.Enums.MasterFiles.BillingCharge> chargeSelector;
            /// <summary>
            /// Each selector maps a lookup editor to a nullable id or count.
            /// </summary>
            public System.Func<SearchLookUpEditor, int?> idSelector;
            public System.Func<SearchLookUpEditor, int?> quantitySelector;
            public System.Func<SearchLookUpEditor, int?> priceRuleIdSelector;
            public System.Func<SearchLookUpEditor, int?> cptCodeIdSelector;
            public System.Func<SearchLookUpEditor, int?> chargeIdSelector;
            public System.Func<SearchLookUpEditor, int?> legacyIdSelector;
            public System.Action<EntityGrid<MIVITIX.Core.Domain.Data.Entities.Billing.Rules.BillingPriceRule, MIVITIX.Core.DataTransferObjects.Billing.Rules.PriceRuleDTO>> applyRuleAction;
        }
    }
}
