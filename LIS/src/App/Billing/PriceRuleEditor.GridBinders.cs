/*
 * Nested helper classes for the price rule editor form. Each one keeps its inputs in public fields
 * that the caller sets before calling its methods. PriceRuleBindings reads the owner's charge
 * combo box, both to turn the selection into a BillingCharge and to decide which of six charge
 * lookups may pass its selected row id on. The other classes fill grids and lookup editors with
 * price rules, travel fees and CPT codes, stamp a rule id onto CPT code links, load CPT codes for
 * a charge, or simply hold id collections.
 */
using System.Linq;

namespace App.Billing
{
    internal partial class PriceRuleEditor : GridForm
    {
        private sealed partial class PriceRuleBindings
        {
            /// <summary>
            /// Reads Owner.chargeComboBox rather than the comboBox argument. With no selected item,
            /// the SelectedIndex is cast straight to the enum, so index 2 gives the member whose
            /// underlying value is 2. Otherwise the item's text is converted to the enum through
            /// EnumHelper.
            /// </summary>
            internal MIVITIX.Core.Shared.Enums.MasterFiles.BillingCharge GetSelectedCharge(DevExpress.XtraEditors.ComboBoxEdit comboBox)
            {
                if (Owner.chargeComboBox.SelectedItem == null)
                    return (MIVITIX.Core.Shared.Enums.MasterFiles.BillingCharge)Owner.chargeComboBox.SelectedIndex;
                else
                    return MIVITIX.Core.BusinessLogic.Utils.EnumHelper.StringToValue<MIVITIX.Core.Shared.Enums.MasterFiles.BillingCharge>(Owner.chargeComboBox.SelectedItem.ToString());
            }

            /// <summary>
            /// Returns the editor's selected row id only when the combo box's text equals this
            /// method's resource string, and null otherwise, including when nothing is selected.
            /// The five methods below follow the same pattern, each with its own string, so at most
            /// one of them passes a given id through.
            /// </summary>
            internal int? ResolveFirstChargeId(SearchLookUpEditor editor)
            {
                if (Owner.chargeComboBox.SelectedItem != null && Owner.chargeComboBox.SelectedItem.ToString() == ResourceStrings.GetString2(351781))
                    return editor.SelectedRowId;
                else
                    return null;
            }

            /// <summary>
            /// Same gate as ResolveFirstChargeId, keyed to a different resource string.
            /// </summary>
            internal int? ResolveSecondChargeId(SearchLookUpEditor editor)
            {
                if (Owner.chargeComboBox.SelectedItem != null && Owner.chargeComboBox.SelectedItem != null && Owner.chargeComboBox.SelectedItem.ToString() == ResourceStrings.GetString2(351790))
                    return editor.SelectedRowId;
                else
                    return null;
            }

            internal int? ResolveThirdChargeId(SearchLookUpEditor editor)
            {
                if (Owner.chargeComboBox.SelectedItem != null && Owner.chargeComboBox.SelectedItem != null && Owner.chargeComboBox.SelectedItem.ToString() == ResourceStrings.GetString2(351819))
                    return editor.SelectedRowId;
                else
                    return null;
            }

            internal int? ResolveFourthChargeId(SearchLookUpEditor editor)
            {
                if (Owner.chargeComboBox.SelectedItem != null && Owner.chargeComboBox.SelectedItem != null && Owner.chargeComboBox.SelectedItem.ToString() == ResourceStrings.GetString2(351838))
                    return editor.SelectedRowId;
                else
                    return null;
            }

            internal int? ResolveFifthChargeId(SearchLookUpEditor editor)
            {
                if (Owner.chargeComboBox.SelectedItem != null && Owner.chargeComboBox.SelectedItem != null && Owner.chargeComboBox.SelectedItem.ToString() == ResourceStrings.GetString2(351859))
                    return editor.SelectedRowId;
                else
                    return null;
            }

            internal int? ResolveSixthChargeId(SearchLookUpEditor editor)
            {
                // Like the methods above, this yields null whenever the combo box's text matches a
                // different string.
                if (Owner.chargeComboBox.SelectedItem != null && Owner.chargeComboBox.SelectedItem.ToString() == ResourceStrings.GetString2(351876))
                    return editor.SelectedRowId;
                else
                    return null;
            }

            internal void ConfigurePriceRuleGrid(EntityGrid<MIVITIX.Core.Domain.Data.Entities.Billing.Rules.BillingPriceRule, MIVITIX.Core.DataTransferObjects.Billing.Rules.PriceRuleDTO> grid)
            {
                // Binds the Rules collection through the ProjectToPriceRuleDtos projection and
                // turns on multi-row selection before any columns are added.
                var mapping = grid.BindRows(Rules, PriceRuleEditor.ProjectToPriceRuleDtos, LIS.Express.Core.GridEntity2.Enum.GridDataSourceType.FeedBack).WithMultiSelect(true);

                mapping.ConfigureColumn<string>(j => j.Name);
                mapping.ConfigureColumn<MIVITIX.Core.Shared.Enums.MasterFiles.BillingCharge>(j => j.Charge);
                // The Item column gets a cached delegate that customizes the column. Name, Charge
                // and Price use plain column settings.
                mapping.ConfigureColumn<string>(j => j.Item, DelegateCache.Instance.AddDefaultPriceRuleColumn);
                mapping.ConfigureColumn<decimal>(j => j.Price);
                // StatusFormatted also gets a cached delegate.
                mapping.ConfigureColumn<string>(j => j.StatusFormatted, DelegateCache.Instance.SetPriceRuleColumn);
            }
        }

        private sealed class CptCodeBinder
        {
            /// <summary>
            /// Must be set before AssignPriceRuleId runs, because that method reads PriceRule.Id.
            /// </summary>
            public MIVITIX.Core.Domain.Data.Entities.Billing.Rules.BillingPriceRule PriceRule;

            public CptCodeBinder()
            {
            }

            /// <summary>
            /// Links a CPT code DTO to the rule by copying the rule's Id into its PriceRuleId. It
            /// changes only that property.
            /// </summary>
            internal void AssignPriceRuleId(MIVITIX.Core.DataTransferObjects.Billing.Rules.M2MBillingPriceRuleCptCodeDTO cptCode) => cptCode.PriceRuleId = PriceRule.Id;
        }

        private sealed class TravelFeeFilterScope
        {
            /// <summary>
            /// Source queryable for the travel fee lookup. Assign it before calling
            /// ConfigureTravelFeeGrid.
            /// </summary>
            public System.Linq.IQueryable<MIVITIX.Core.DataTransferObjects.Billing.TravelFees.TravelFeeDTO> TravelFees;

            public TravelFeeFilterScope()
            {
            }

            internal void ConfigureTravelFeeGrid(LookupEditor<MIVITIX.Core.DataTransferObjects.Billing.TravelFees.TravelFeeDTO> lookupEditor)
            {
                // The same resource key names both the source key and the value member, and a
                // second key names the display member. Code, Name and ActiveDisplay are then added
                // as columns, with a cached delegate for ActiveDisplay.
                var mapping = lookupEditor.SetSource(TravelFees, null, ResourceStrings.GetString2(82514)).SetDisplayMember(ResourceStrings.GetString2(160931)).SetValueMember(ResourceStrings.GetString2(82514));

                mapping.AddColumn<string>(j => j.Code, null, null, null, null);
                mapping.AddColumn<string>(j => j.Name, null, null, null, null);
                mapping.AddColumn<string>(j => j.ActiveDisplay, DelegateCache.Instance.SetTravelFeeCaption, null, null, null);
            }
        }

        private sealed class PayerIdFilter
        {
            /// <summary>
            /// A HashSet, so each id is held once and membership checks do not scan the whole
            /// collection.
            /// </summary>
            public System.Collections.Generic.HashSet<int> SelectedIds;

            public PayerIdFilter()
            {
            }
        }

        private sealed class CptCodeContext
        {
            /// <summary>
            /// Source queryable for the CPT code lookup. Assign it before calling
            /// ConfigureCptCodeGrid.
            /// </summary>
            public System.Linq.IQueryable<MIVITIX.Core.DataTransferObjects.Billing.CptCodes.CptCodeDTO> CptCodes;

            public CptCodeContext()
            {
            }

            internal void ConfigureCptCodeGrid(GridLookUpBuilder<MIVITIX.Core.DataTransferObjects.Billing.Rules.M2MBillingPriceRuleCptCodeDTO, MIVITIX.Core.DataTransferObjects.Billing.CptCodes.CptCodeDTO> builder)
            {
                // Uses the same key and display resource strings as the travel fee lookup, but
                // turns on multi-select with checkbox rows so that several CPT codes can be picked
                // at once.
                var mapping = builder.WithSource(CptCodes, null, ResourceStrings.GetString2(82514)).WithDisplayMember(ResourceStrings.GetString2(160931)).WithValueMember(ResourceStrings.GetString2(82514)).WithMultiSelect(true, DevExpress.XtraGrid.Views.Grid.GridMultiSelectMode.CheckBoxRowSelect);

                mapping.AddColumn<string>(j => j.Code, null, null, null, null);
                mapping.AddColumn<string>(j => j.Name, null, null, null, null);
                mapping.AddColumn<string>(j => j.ActiveDisplay, DelegateCache.Instance.InitCptCodeCaption, null, null, null);
            }
        }

        private sealed class CptCodeLoader
        {
            /// <summary>
            /// Charge and ChargeId together select which CPT codes LoadCptCodesByCharge returns.
            /// ChargeId must hold a value, because its .Value is read and a null
            /// Nullable&lt;int&gt; throws InvalidOperationException there.
            /// </summary>
            public MIVITIX.Core.Shared.Enums.MasterFiles.BillingCharge Charge;

            public System.Nullable<int> ChargeId;

            public CptCodeLoader()
            {
            }

            internal System.Collections.Generic.List<MIVITIX.Core.DataTransferObjects.Billing.CptCodes.CptCodeDTO> LoadCptCodesByCharge()
            {
                // The service is created through the provider service held in the global
                // configuration and is disposed when the using block ends.
                using (var cptCodeService = MIVITIX.LIS.Environment.GlobalConfiguration.Current.Services.Get<MIVITIX.Core.BusinessLogic.Interfaces.IProviderService>().Create<MIVITIX.Core.BusinessLogic.Services.Billing.CptCodes.CptCodeService>())
                {
                    // ToList runs the query inside the using block, so the results are fully read
                    // before the service is disposed.
                    return cptCodeService.GetCptCodeByChargeId(Charge, ChargeId.Value).ToList();
                }
            }
        }

        private sealed class BillingRuleFilterClosure
        {
            /// <summary>
            /// Held as an IEnumerable, so code that reads it may enumerate the source again each
            /// time it is read.
            /// </summary>
            public System.Collections.Generic.IEnumerable<int> Ids;

            public BillingRuleFilterClosure()
            {
            }
        }
    }
}
