/*
 * Helper methods here serve as delegates for the billing filter form. They read editor, checkbox,
 * lookup-panel and selector state, set grid captions from resource strings, unwrap rows from an
 * asynchronous grid source, pass integer keys through unchanged, filter billing charge values, and
 * configure sorting and columns for bill types and payers. The static Action fields cache
 * delegates bound to the singleton Instance: each is created on first use through a
 * null-coalescing assignment and then reused. The sort methods hand these cached configurators to
 * SortBy and ThenSortBy, and the configurators in turn pull in their own cached caption delegates.
 */
using System;
using DevExpress.Data;
using DevExpress.Data.Async.Helpers;
using DevExpress.XtraEditors;
using LIS.Express.ViewModels.Rules;
using MIVITIX.Core.BusinessLogic.Utils;
using MIVITIX.Core.DataTransferObjects.Billing;
using MIVITIX.Core.DataTransferObjects.Billing.CptCodes;
using MIVITIX.Core.Shared.Enums.MasterFiles;
using System.Collections.Generic;
using System.Windows.Forms;

namespace App.Billing
{
    internal partial class BillingGridFilters : EntityEditForm
    {
        private sealed partial class DelegateCache
        {
            /// <summary>
            /// These bill type delegates stay null until SortBillTypesByCode or a configurator
            /// first runs, and are then filled once from Instance.
            /// </summary>
            public static Action<GridColumnConfigurator<BillTypeDTO>> BillTypeColumnsAction;
            public static Action<GridColumnConfigurator<BillTypeDTO>> BillTypeResetterTwo;
            public static Action<GridColumnBuilder2<BillTypeDTO, string>> BillTypeCaptionAction;
            public static Action<GridColumnBuilder2<BillTypeDTO, string>> BillTypeDisplayAction;
            /// <summary>
            /// These payer delegates are filled lazily in the same way, by SortPayersByCode and
            /// ConfigurePayerColumns.
            /// </summary>
            public static Action<GridColumnConfigurator<PayerDTO>> PayerColumnsAction;
            public static Action<GridColumnConfigurator<PayerDTO>> PayerResetterTwo;
            public static Action<GridColumnBuilder2<PayerDTO, string>> PayerCaptionAction;
            /// <summary>
            /// Every cached delegate is bound to this one instance, so the instance methods act
            /// like static helpers.
            /// </summary>
            public static readonly DelegateCache Instance = new DelegateCache();

            internal string ReadText(LIS.Express.Controls.AdvancedTextEdit.AdvancedTextEdit edit)
            {
                return edit.Text;
            }

            /// <summary>
            /// Null when no date is entered.
            /// </summary>
            internal DateTime? ReadDate(DateEdit edit)
            {
                // This is an unboxing cast. It succeeds for a boxed DateTime or null, but throws
                // InvalidCastException if EditValue holds any other type.
                return (DateTime?)edit.EditValue;
            }

            internal bool IsChecked(CheckEdit checkEdit)
            {
                return checkEdit.Checked;
            }

            internal bool IsIndeterminate(CheckEdit checkEdit)
            {
                // This is kept apart from IsChecked so callers can tell the third, indeterminate
                // state from a plain checked or unchecked box.
                return checkEdit.CheckState == CheckState.Indeterminate;
            }

            internal bool IsCheckedForPayer(CheckEdit checkEdit)
            {
                return checkEdit.Checked;
            }

            internal bool IsIndeterminateForPayer(CheckEdit checkEdit)
            {
                return checkEdit.CheckState == CheckState.Indeterminate;
            }

            internal bool IsCheckedForBillType(CheckEdit checkEdit)
            {
                return checkEdit.Checked;
            }

            internal bool IsIndeterminateForBillType(CheckEdit checkEdit)
            {
                return checkEdit.CheckState == CheckState.Indeterminate;
            }

            internal bool IsSelectedRow(LookupPanel panel)
            {
                return panel.SelectAll;
            }

            internal bool IsRowDisabled(LookupPanel panel)
            {
                // The result is negated, so true means the panel is disabled.
                return !panel.Enabled;
            }

            internal IEnumerable<int> GetSelectedHandles(LookupPanel panel)
            {
                // The panel's sequence is returned as it is, without copying.
                return panel.SelectedIdsView;
            }

            internal bool IsSelectedItem(RelationSelector selector)
            {
                return selector.IsChecked;
            }

            internal bool IsItemDisabled(RelationSelector selector)
            {
                return !selector.Enabled;
            }

            internal IEnumerable<int> GetItemHandles(RelationSelector selector)
            {
                return selector.CheckedIds;
            }

            internal bool IsSelectedEntry(RelationSelector selector)
            {
                return selector.IsChecked;
            }

            internal bool IsEntryDisabled(RelationSelector selector)
            {
                return !selector.Enabled;
            }

            internal IEnumerable<int> GetEntryHandles(RelationSelector selector)
            {
                return selector.CheckedIds;
            }

            internal void SetPriceRuleCaption(GridColumnBuilder2<BillingPriceRuleGridDTO, string> builder)
            {
                builder.WithCaption(ResourceStrings.GetString2(350060));
            }

            internal void SetPriceRuleLabel(GridColumnBuilder2<BillingPriceRuleGridDTO, string> builder)
            {
                // This uses the same resource id as the bill type ActiveDisplay captions, so both
                // columns get the same caption text.
                builder.WithCaption(ResourceStrings.GetString2(13842));
            }

            internal bool IsRowLoaded(object row)
            {
                // NotLoadedObject marks a row the asynchronous source has not fetched yet, so such
                // rows report false here.
                return !(row is NotLoadedObject);
            }

            internal BillingPriceRuleGridDTO GetPriceRuleRow(object row)
            {
                // The direct cast throws for any non-null row that is not the proxy type. A null
                // row yields null, and a proxy whose OriginalRow is not a BillingPriceRuleGridDTO
                // also yields null through the as cast.
                var proxy = (ReadonlyThreadSafeProxyForObjectFromAnotherThread)row;
                object originalRow = proxy == null ? null : proxy.OriginalRow;
                return originalRow as BillingPriceRuleGridDTO;
            }

            internal decimal GetLineTotal(M2MBillingCptCodePriceRuleDTO priceRule)
            {
                // This is price times quantity. For example, Price 12.50 and Quantity 3 give
                // 37.50.
                return priceRule.Price * priceRule.Quantity;
            }

            /// <summary>
            /// This and the three selectors below are identity functions. Each returns the id
            /// unchanged, for APIs that require a key selector.
            /// </summary>
            internal int SelectSortKey(int id)
            {
                return id;
            }

            internal int SelectRowKey(int id)
            {
                return id;
            }

            internal int SelectGroupKey(int id)
            {
                return id;
            }

            internal int SelectValueKey(int id)
            {
                return id;
            }

            internal bool IsChargeEligible(BillingCharge billingCharge)
            {
                // FacilityFee and ProfessionalFee are excluded, and every other BillingCharge
                // value passes.
                return billingCharge != BillingCharge.FacilityFee && billingCharge != BillingCharge.ProfessionalFee;
            }

            internal EnumItem CreateChargeItem(BillingCharge billingCharge)
            {
                // The display text comes from EnumHelper.ValueToString with its flag set to true,
                // while the enum value itself is stored as the item's value.
                return new EnumItem(EnumHelper.ValueToString(billingCharge, true), billingCharge);
            }

            internal void SortBillTypesByCode(IDtoQuery2<BillTypeDTO> query)
            {
                // Both sort levels are descending. The ?? assignment builds each configurator
                // delegate only on the first call and reuses the cached field afterward.
                query
                    .SortBy(BillTypeColumnsAction ?? (BillTypeColumnsAction = Instance.ConfigureBillTypeColumns), ColumnSortOrder.Descending)
                    .ThenSortBy(BillTypeResetterTwo ?? (BillTypeResetterTwo = Instance.ConfigureBillTypeSorting), ColumnSortOrder.Descending);
            }

            internal void ConfigureBillTypeColumns(GridColumnConfigurator<BillTypeDTO> configurator)
            {
                // This adds Code, Name and ActiveDisplay. Only ActiveDisplay gets a builder
                // delegate, which sets its caption. All other optional arguments are null, false
                // or Priority2.None.
                configurator
                    .AddEditableColumn(c => c.Code, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn(c => c.Name, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn(c => c.ActiveDisplay, BillTypeCaptionAction ?? (BillTypeCaptionAction = Instance.SetBillTypeCaption), null, null, null, null, false, Priority2.None, null, null, null, null, false);
            }

            internal void SetBillTypeCaption(GridColumnBuilder2<BillTypeDTO, string> builder)
            {
                builder.WithCaption(ResourceStrings.GetString2(13842));
            }

            internal void ConfigureBillTypeSorting(GridColumnConfigurator<BillTypeDTO> configurator)
            {
                // This builds the same three columns as ConfigureBillTypeColumns, but caches its
                // ActiveDisplay caption delegate in a separate field, BillTypeDisplayAction.
                configurator
                    .AddEditableColumn(c => c.Code, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn(c => c.Name, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn(c => c.ActiveDisplay, BillTypeDisplayAction ?? (BillTypeDisplayAction = Instance.SetBillTypeDisplay), null, null, null, null, false, Priority2.None, null, null, null, null, false);
            }

            internal void SetBillTypeDisplay(GridColumnBuilder2<BillTypeDTO, string> builder)
            {
                builder.WithCaption(ResourceStrings.GetString2(13842));
            }

            internal void ConfigureBillTypeFilters(GridConfigurator<BillTypeDTO> configurator)
            {
                // This shorter overload adds only Code and Name, so the filter grid has no
                // ActiveDisplay column.
                configurator
                    .AddEditableColumn(c => c.Code, null, null, null, null)
                    .AddEditableColumn(c => c.Name, null, null, null, null);
            }

            internal void SortPayersByCode(IDtoQuery2<PayerDTO> query)
            {
                // Like the bill type sort, this applies a descending primary and secondary sort,
                // with each configurator delegate cached in a static field on first use.
                query
                    .SortBy(PayerColumnsAction ?? (PayerColumnsAction = Instance.ConfigurePayerColumns), ColumnSortOrder.Descending)
                    .ThenSortBy(PayerResetterTwo ?? (PayerResetterTwo = Instance.AddPayerCodeNameSort), ColumnSortOrder.Descending);
            }

            internal void ConfigurePayerColumns(GridColumnConfigurator<PayerDTO> configurator)
            {
                // The third column's builder delegate is taken from Instance.SortPayers and cached
                // in PayerCaptionAction.
                configurator
                    .AddEditableColumn(c => c.Code, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn(c => c.Name, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn(c => c.ActiveDisplay, PayerCaptionAction ?? (PayerCaptionAction = Instance.SortPayers), null, null, null, null, false, Priority2.None, null, null, null, null, false);
            }
        }
    }
}
