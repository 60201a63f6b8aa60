/*
 * Supplies the callbacks that set up grid columns and query ordering for three row types: client
 * rows, price-rule relation rows and charge-code rows. Column callbacks take a column builder and
 * set a caption from a resource string lookup, along with visibility, width or an ascending sort.
 * The query-binding methods order a query by two column-configuration callbacks in turn. Each
 * callback is created from Instance the first time it is needed and stored in a field through the
 * `??` assignment, so later binds reuse the same delegate.
 */
using System;
using System.Windows.Forms;
using DevExpress.Data;
using MIVITIX.Core.DataTransferObjects.Billing.Rules;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Clients;
using MIVITIX.Core.Domain.Data.Entities.Common.Comments;
using MIVITIX.Core.Shared.Enums.MasterFiles;

namespace App.Billing
{
    internal partial class ClientEditForm
    {
        private sealed partial class DelegateCache
        {
            internal void ReadClientIdentifierColumn(GridColumnBuilder2<ClientDTO, int?> column)
            {
                // The identifier column starts hidden and is also kept out of customization, so it
                // is not offered alongside the visible client columns.
                column.WithCaption(ResourceStrings.GetString2(6033)).WithVisible(false).HideFromCustomization();
            }

            internal void ReadClientNameColumn(GridColumnBuilder2<ClientDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(106992));
            }

            internal void ReadClientCodeColumn(GridColumnBuilder2<ClientDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(148619));
            }

            internal void ReadClientDescriptionColumn(GridColumnBuilder2<ClientDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(148639));
            }

            internal void ReadClientIntegerColumn(GridColumnBuilder2<ClientDTO, int> column)
            {
                column.WithCaption(ResourceStrings.GetString2(312056));
            }

            internal void SetClientNameColumnWidth(GridColumnBuilder2<ClientDTO, string> column)
            {
                // Despite its name, this also sets the caption. NotSet stops the column using its
                // own auto-size mode, so the fixed width of 60 applies instead.
                column.WithCaption(ResourceStrings.GetString2(13842))
                    .WithAutoSizeMode(DataGridViewAutoSizeColumnMode.NotSet)
                    .WithWidth(60);
            }

            internal void BindPriceRuleRelations(IDtoQuery<PriceRuleRelationDTO, PriceRuleRelationSource> query)
            {
                // Orders first by the column set from BuildBillingItemColumns and then by the one
                // from BuildBillingItemFilter, both descending. Each delegate is cached in its
                // field after the first call, so a second bind creates no new delegate.
                query.OrderBy(EntityResetAction ?? (EntityResetAction = Instance.BuildBillingItemColumns), ColumnSortOrder.Descending)
                    .ThenOrderBy(EntityResetAction2 ?? (EntityResetAction2 = Instance.BuildBillingItemFilter), ColumnSortOrder.Descending);
            }

            internal void BuildBillingItemColumns(GridColumnConfigurator<PriceRuleRelationSource> columns)
            {
                // Adds five columns in order: Name, BillTo, Charge, Item and Price. Only Name
                // (ascending sort) and BillTo (caption) get a configure callback, and the other
                // three keep the builder defaults.
                columns
                    .AddEditableColumn<string>(x => x.Name, EntityTextSetter ?? (EntityTextSetter = Instance.SortByItemName), null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn<string>(x => x.BillTo, BillToColumnHandler ?? (BillToColumnHandler = Instance.SortByItemBillTo), null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn<BillingCharge>(x => x.Charge, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn<string>(x => x.Item, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn<decimal>(x => x.Price, null, null, null, null, null, false, Priority2.None, null, null, null, null, false);
            }

            internal void SortByItemName(GridColumnBuilder2<PriceRuleRelationSource, string> column)
            {
                // Ascending sort on Name, so rows are listed by name inside each column set.
                column.WithSortOrder(ColumnSortOrder.Ascending);
            }

            internal void SortByItemBillTo(GridColumnBuilder2<PriceRuleRelationSource, string> column)
            {
                // Replaces the default caption derived from the BillTo property with a resource
                // string.
                column.WithCaption(ResourceStrings.GetString2(151131));
            }

            internal void BuildBillingItemFilter(GridColumnConfigurator<PriceRuleRelationSource> columns)
            {
                // Builds the same five columns with the same settings as BuildBillingItemColumns.
                // It uses its own cached callbacks, so changing one method does not change the
                // other.
                columns
                    .AddEditableColumn<string>(x => x.Name, EntityTextSetter3 ?? (EntityTextSetter3 = Instance.SortByItemNameAlternate), null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn<string>(x => x.BillTo, BillToSortAction ?? (BillToSortAction = Instance.ReadBillToName), null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn<BillingCharge>(x => x.Charge, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn<string>(x => x.Item, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn<decimal>(x => x.Price, null, null, null, null, null, false, Priority2.None, null, null, null, null, false);
            }

            internal void SortByItemNameAlternate(GridColumnBuilder2<PriceRuleRelationSource, string> column)
            {
                // Same ascending sort as SortByItemName, kept as a separate delegate for the
                // second column set.
                column.WithSortOrder(ColumnSortOrder.Ascending);
            }

            internal void ReadBillToName(GridColumnBuilder2<PriceRuleRelationSource, string> column)
            {
                // Same resource caption as SortByItemBillTo, so BillTo reads the same in both
                // column sets.
                column.WithCaption(ResourceStrings.GetString2(151131));
            }

            internal DateTime GetCommentDate(ClientBillingComment comment)
            {
                // Returns the stored date unchanged, so it works as a selector over client billing
                // comments.
                return comment.Date;
            }

            internal void BindChargeCodes(IDtoQuery2<TestItem> query)
            {
                // Same two-step descending order as BindPriceRuleRelations, here over charge-code
                // rows, with both delegates cached after first use.
                query.SortBy(ChargeCodeSortAction ?? (ChargeCodeSortAction = Instance.BuildChargeCodeColumns), ColumnSortOrder.Descending)
                    .ThenSortBy(ChargeCodeFilterAction ?? (ChargeCodeFilterAction = Instance.ApplyCodeAndNameSort), ColumnSortOrder.Descending);
            }

            internal void BuildChargeCodeColumns(GridColumnConfigurator<TestItem> columns)
            {
                // Code has no configure callback. Name gets a resource caption, and TypeName is
                // configured by AddNameOrder.
                columns
                    .AddEditableColumn<string>(x => x.Code, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn<string>(x => x.Name, ChargeCodeNameAction ?? (ChargeCodeNameAction = Instance.SortByChargeCodeName), null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn<string>(x => x.TypeName, ChargeCodeDisplayAction ?? (ChargeCodeDisplayAction = Instance.AddNameOrder), null, null, null, null, false, Priority2.None, null, null, null, null, false);
            }

            internal void SortByChargeCodeName(GridColumnBuilder2<TestItem, string> column)
            {
                // Gives the Name column of charge-code rows its own resource caption instead of
                // the property name.
                column.WithCaption(ResourceStrings.GetString2(160931));
            }
        }
    }
}
