/*
 * Sets up the billing charges form's price-search grid. It binds an empty list of price entries,
 * defines the visible columns and a footer total for Amount, turns on the group panel, and adds
 * two toolbar buttons wired to form handlers.
 */
namespace App.Billing {
    partial class BillingChargesForm : ScannerForm {
        /// <summary>
        /// Everything is applied through the view's fluent calls; the method keeps no state of its
        /// own.
        /// </summary>
        private void AddToolbarItems(IGridView<MIVITIX.Core.DataTransferObjects.Billing.Charges.PriceSearchDTO> view) {
            // Binding a new empty List means the grid starts with no rows.
            IGridView<MIVITIX.Core.DataTransferObjects.Billing.Charges.PriceSearchDTO> v =
            view.SetDataSourceWithType(LIS.Express.Core.GridEntity2.Enum.GridDataSourceType.List, new System.Collections.Generic.List<MIVITIX.Core.DataTransferObjects.Billing.Charges.PriceSearchDTO>());
            // The column layout is built as a delegate that ConfigureGrid applies later. Id is
            // hidden and kept out of the customization menu, so users cannot re-show it. Units
            // uses a masked editor. Amount takes its settings from a cached delegate, and its
            // footer shows the Sum across rows.
            System.Action<GridColumnBuilder5<MIVITIX.Core.DataTransferObjects.Billing.Charges.PriceSearchDTO>> d = c =>
            c.AddTextColumn(e => e.Id, col => col.WithCaption(ResourceStrings.GetString2(82514)).WithVisible(false).HideFromCustomization(), null, null, null, null, false, Priority2.None, null, false)
            .AddTextColumn(e => e.Type, col => col.WithCaption(ResourceStrings.GetString2(173193)), null, null, null, null, false, Priority2.None, null, false)
            .AddTextColumn(e => e.Description, col => col.WithCaption(ResourceStrings.GetString2(105570)), null, null, null, null, false, Priority2.None, null, false)
            .AddTextColumn(e => e.CptCode, col => col.WithCaption(ResourceStrings.GetString2(322866)), null, null, null, null, false, Priority2.None, null, false)
            .AddTextColumn(e => e.Price, col => col.WithCaption(ResourceStrings.GetString2(283215)).FitToBestWidth(), null, null, null, null, false, Priority2.None, null, false)
            .AddMaskedTextColumn(e => e.Units, col => col.WithCaption(ResourceStrings.GetString2(162451)).FitToBestWidth(), null, null, null)
            .AddTextColumn(e => e.Amount, DelegateCache.Instance.ApplyPriceSearch, null, null, null, null, false, Priority2.None, null, false)
            .AddColumnSummary(e => e.Amount, DevExpress.Data.SummaryItemType.Sum, ResourceStrings.GetString2(337777), null);
            // Each button's Name and Caption come from resource strings. Clicks call
            // OnPriceListClick or OpenTravelFeeDialog on this form.
            v.ConfigureGrid(d)
            .SetShowGroupPanel(true)
            .AddBarItem(new LIS.Express.Core.BarItems.LISBarItem() {
                Name = ResourceStrings.GetString2(162639),
                Caption = ResourceStrings.GetString2(161678),
                Image = LIS.Properties.Resources.edit_oclimg16,
                ClickEvent = OnPriceListClick
            })
            .AddBarItem(new LIS.Express.Core.BarItems.LISBarItem() {
                Name = ResourceStrings.GetString2(323361),
                Caption = ResourceStrings.GetString2(323712),
                Image = LIS.Properties.Resources.PriceLists,
                ClickEvent = OpenTravelFeeDialog
            });
        }
    }
}
