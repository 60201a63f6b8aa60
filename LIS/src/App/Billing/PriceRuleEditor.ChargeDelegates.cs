/*
 * Supplies the small callbacks a price-rule editor hands to grid, lookup and query helpers. These
 * include selection tests for lookup panels and relation selectors, key and price extractors for
 * billing entities, and charge filtering and labelling. They also set up columns and sorting for
 * the bill-type and payer pickers. Callbacks for the sort and column helpers are created on first
 * use and kept in static fields, so later calls reuse the same delegate instance. Both pickers
 * apply two descending sorts, and each editable column set adds Code, Name and ActiveDisplay, with
 * only ActiveDisplay given a captioning builder.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.Data;
using MIVITIX.Core.BusinessLogic.Utils;
using MIVITIX.Core.DataTransferObjects.Billing;
using MIVITIX.Core.DataTransferObjects.Billing.Rules;
using MIVITIX.Core.Domain.Data.Entities.Billing;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Clients;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Patients;
using MIVITIX.Core.Shared.Enums.MasterFiles;
namespace App.Billing {
internal partial class PriceRuleEditor:GridForm {
private sealed partial class DelegateCache {
    /// <summary>
    /// Static, so the delegate built on the first sort is shared by all later calls; it stays null
    /// until ApplyBillTypeSort first runs.
    /// </summary>
    public static global::System.Action<GridColumnConfigurator<BillTypeDTO>> BillTypeCodeSort;
    public static global::System.Action<GridColumnConfigurator<BillTypeDTO>> BillTypeNameSort;
    public static global::System.Action<GridColumnBuilder2<BillTypeDTO,string>> BillTypeActiveDisplaySort;
    public static global::System.Action<GridColumnBuilder2<BillTypeDTO,string>> BillTypeActiveDisplayThenSort;
    public static global::System.Action<GridColumnConfigurator<PayerDTO>> PayerCodeSort;
    public static global::System.Action<GridColumnConfigurator<PayerDTO>> ClearPayer;
    public static global::System.Action<GridColumnBuilder2<PayerDTO,string>> PayerActiveDisplaySort;
/// <summary>
/// Charge values that IsChargeSelectable rejects, so they never appear among the selectable
/// options.
/// </summary>
private const BillingCharge FirstExcludedCharge = (BillingCharge)64;
private const BillingCharge SecondExcludedCharge = (BillingCharge)128;
/// <summary>
/// True when the panel is disabled or its select-all box is in the indeterminate state; either
/// condition alone is enough.
/// </summary>
internal bool IsDisabledOrIndeterminate(LookupPanel panel){
return !panel.Enabled||panel.selectAllCheck.CheckState == CheckState.Indeterminate;
}
internal bool IsSelected(RelationSelector selector){return selector.IsChecked;}
/// <summary>
/// Callers can enumerate the result without a null check, because a null CheckedIds becomes an
/// empty list.
/// </summary>
internal IEnumerable<int> GetSelectedKeys(RelationSelector selector) {
IEnumerable<int> keys = selector.CheckedIds;
return keys ?? new List<int>();
}
internal bool ShouldSkipCheck(RelationSelector selector){
return !selector.Enabled||selector.selectAllCheck.CheckState == CheckState.Indeterminate;
}
internal void AddDefaultPriceRuleColumn(GridColumnBuilder2<PriceRuleDTO,string> column){
column.WithCaption(ResourceStrings.GetString2(350060));
}
internal void SetPriceRuleColumn(GridColumnBuilder2<PriceRuleDTO, string> column) {
column.WithCaption(ResourceStrings.GetString2(13842));}
/// <summary>
/// Line total is unit price times quantity; for example, price 12.50 with quantity 3 gives 37.50.
/// </summary>
internal decimal GetTotalPrice(M2MBillingPriceRuleCptCodeDTO item) { return item.Price* item.Quantity; }
internal int GetBillTypeId(BillingBillType item) { return item.Id; }
internal int GetPayerId(BillingPayer item){return item.Id;}
internal int GetClientId(Client item){return item.Id;}
internal int GetPatientId(Patient item){return item.Id;}
/// <summary>
/// Accepts every charge except the two excluded constants declared above.
/// </summary>
internal bool IsChargeSelectable(BillingCharge item){return item != FirstExcludedCharge && item != SecondExcludedCharge;}
/// <summary>
/// Pairs the charge value with its display text from EnumHelper, so the option carries both label
/// and value.
/// </summary>
internal EnumItem CreateChargeOption(BillingCharge charge){return new EnumItem(EnumHelper.ValueToString<BillingCharge>(charge,true),charge);}
/// <summary>
/// Sorts descending by the code-column configuration, then descending by the name-column
/// configuration. Each delegate is created from Instance only while its cache field is still null.
/// </summary>
internal void ApplyBillTypeSort(IDtoQuery2<BillTypeDTO> query){
query.SortBy(BillTypeCodeSort ?? (BillTypeCodeSort = Instance.ThenSortBillTypesByCode),ColumnSortOrder.Descending)
.ThenSortBy(BillTypeNameSort ?? (BillTypeNameSort = Instance.ThenSortBillTypesByName),ColumnSortOrder.Descending);}
internal void ThenSortBillTypesByCode(GridColumnConfigurator<BillTypeDTO> columns){
// Only the ActiveDisplay column gets a builder, which sets its caption; the remaining arguments
// are left at null, false or Priority2.None.
columns.AddEditableColumn(x => x.Code,null,null,null,null,null,false,Priority2.None,null,null,null,null,false)
.AddEditableColumn(x => x.Name,null,null,null,null,null,false,Priority2.None,null,null,null,null,false)
.AddEditableColumn(x => x.ActiveDisplay,BillTypeActiveDisplaySort ?? (BillTypeActiveDisplaySort = Instance.ThenSortBillTypesByActiveDisplay),null,null,null,null,false,Priority2.None,null,null,null,null,false);}
internal void ThenSortBillTypesByActiveDisplay(GridColumnBuilder2<BillTypeDTO,string> column) {column.WithCaption(ResourceStrings.GetString2(13842));}
internal void ThenSortBillTypesByName(GridColumnConfigurator<BillTypeDTO> columns){
columns.AddEditableColumn(x => x.Code,null,null,null,null,null,false,Priority2.None,null,null,null,null,false)
.AddEditableColumn(x => x.Name,null,null,null,null,null,false,Priority2.None,null,null,null,null,false)
.AddEditableColumn(x => x.ActiveDisplay,BillTypeActiveDisplayThenSort ?? (BillTypeActiveDisplayThenSort = Instance.SetBillTypeActiveDisplaySort),null,null,null,null,false,Priority2.None,null,null,null,null,false);}
internal void SetBillTypeActiveDisplaySort(GridColumnBuilder2<BillTypeDTO,string> column) {column.WithCaption(ResourceStrings.GetString2(13842)); }
/// <summary>
/// Adds only Code and Name, without the ActiveDisplay column that the editable column sets include.
/// </summary>
internal void SortBillTypesForGrid(GridConfigurator<BillTypeDTO> grid){
grid.AddColumn(x => x.Code,null,null,null,null).AddColumn(x => x.Name,null,null,null,null);}
/// <summary>
/// Follows the same two-step descending pattern as ApplyBillTypeSort, but uses its own cache
/// fields, so payer and bill-type delegates are never shared.
/// </summary>
internal void ApplyPayerSort(IDtoQuery2<PayerDTO> query){
query.SortBy(PayerCodeSort ?? (PayerCodeSort = Instance.ThenSortPayersByCode),ColumnSortOrder.Descending)
.ThenSortBy(ClearPayer ?? (ClearPayer = Instance.ConfigurePayerSort),ColumnSortOrder.Descending);}
internal void ThenSortPayersByCode(GridColumnConfigurator<PayerDTO> columns){
columns.AddEditableColumn(x => x.Code,null,null,null,null,null,false,Priority2.None,null,null,null,null,false)
.AddEditableColumn(x => x.Name,null,null,null,null,null,false,Priority2.None,null,null,null,null,false)
.AddEditableColumn(x => x.ActiveDisplay,PayerActiveDisplaySort ?? (PayerActiveDisplaySort = Instance.SetPayerActiveDisplaySort),null,null,null,null,false,Priority2.None,null,null,null,null,false);}
/// <summary>
/// Gives the payer ActiveDisplay column the same caption resource as the bill-type ActiveDisplay
/// columns.
/// </summary>
internal void SetPayerActiveDisplaySort(GridColumnBuilder2<PayerDTO,string> column) {column.WithCaption(ResourceStrings.GetString2(13842));}
}
}}
