/*
 * Prepares the billing order search grid and its toolbar in one fluent chain. The view is bound to
 * the Builder data source with the group panel shown, then configured with the ConfigureQuery
 * delegate. A toolbar is attached whose items are nested up to two levels deep, and every click
 * handler in it calls a member of Owner. The rows are then sorted by Id. The ConfigureQuery field
 * is shared state here: it is filled with a default only when no delegate was assigned before this
 * method runs, and it must be set before ConfigureGrid reads it.
 */
using DevExpress.Data;
using LIS.Express.Core.BarItems;
using LIS.Properties;
using MIVITIX.Core.DataTransferObjects.Billing.Orders;
using System.Collections.Generic;

namespace App.Billing
{
    internal partial class BillingOrderActions : GridEditForm
    {
        private sealed partial class FilterBuilder
        {
            /// <summary>
            /// Binds the grid to its data source and adds the toolbar items
            /// </summary>
            internal void BuildSearchBar(IGridView<BillingOrderSearchDTO> gridView)
            {
                // The rest of the chain uses the view returned by SetDataSourceObject and
                // SetShowGroupPanel, not the gridView parameter, so every later call acts on
                // whatever those calls return. Showing the group panel lets users group rows by
                // column in the DevExpress grid.
                IGridView<BillingOrderSearchDTO> view = gridView.SetDataSourceObject(Builder).SetShowGroupPanel(true);

                // A delegate already stored in ConfigureQuery is kept, and only a null field gets
                // the default. A caller can therefore supply its own column filtering before this
                // runs. Later calls also reuse whichever delegate is stored, rather than
                // rebuilding it.
                if (ConfigureQuery == null)
                {
                    // BuildColumnFilters is stored as a method group, so it is not invoked here.
                    // ConfigureGrid on the next statement decides when it runs.
                    ConfigureQuery = BuildColumnFilters;
                }

                // Each AddBarItem returns the view, which lets the items chain. The fourth item
                // has no ClickEvent and only groups its Children, and one of those children in
                // turn holds two more items. Handlers whose signature already matches (sender,
                // args) are passed as method groups. The rest are wrapped in lambdas that ignore s
                // and e and call parameterless methods or pass fixed arguments such as 0 or
                // ConfirmResult.Cancel. Only the last two items set DefaultEnabled to true. SortBy
                // runs after all items are added and orders rows by Id descending, so Ids 5, 9 and
                // 12 display as 12, 9, 5.
                view.ConfigureGrid(ConfigureQuery)
                    .AddBarItem(new LISBarItem { Name = ResourceStrings.GetString2(216760), Caption = ResourceStrings.GetString2(183021), Image = Resources.Barcode_img16, ClickEvent = Owner.PrintOrderLabels })
                    .AddBarItem(new LISBarItem { Name = ResourceStrings.GetString2(162639), Caption = ResourceStrings.GetString2(161678), Image = Resources.edit_oclimg16, ClickEvent = (s, e) => Owner.EditSelectedOrder() })
                    .AddBarItem(new LISBarItem { Name = ResourceStrings.GetString2(258308), Caption = ResourceStrings.GetString2(401940), Image = Resources.resetJob, ClickEvent = Owner.ConfirmOrderButton_Click })
                    .AddBarItem(new LISBarItem
                    {
                        Name = ResourceStrings.GetString2(162518), Caption = ResourceStrings.GetString2(186313),

                        Children = new List<LISBarItem>
                        {
                            new LISBarItem { Name = ResourceStrings.GetString2(275505), Caption = ResourceStrings.GetString2(147732), Image = Resources.TransactionsImg, ClickEvent = (s, e) => Owner.ShowOrderTransactions() },
                            new LISBarItem { Name = ResourceStrings.GetString2(257899), Caption = ResourceStrings.GetString2(19044), Image = Resources.AdditionalFee, ClickEvent = Owner.AditionalFeeButton_Click },
                            new LISBarItem
                            {
                                Name = ResourceStrings.GetString2(257860), Caption = ResourceStrings.GetString2(121997), Image = Resources.CalculatorBilling,
                                Children = new List<LISBarItem>
                                {
                                    new LISBarItem { Name = ResourceStrings.GetString2(257946), Caption = ResourceStrings.GetString2(398859), Image = Resources.Add, ClickEvent = (s, e) => Owner.AddTravelFeeToSelectedOrders() },
                                    new LISBarItem { Name = ResourceStrings.GetString2(257708), Caption = ResourceStrings.GetString2(398888), Image = Resources.edit_oclimg16, ClickEvent = Owner.ShowOrderSummaryAsync }
                                }
                            },

                            new LISBarItem { Name = ResourceStrings.GetString2(258034), Caption = ResourceStrings.GetString2(272705), Image = Resources.eligibility_check, ClickEvent = Owner.RecalculateButton_Click },
                            new LISBarItem { Name = ResourceStrings.GetString2(275904), Caption = ResourceStrings.GetString2(118930), Image = Resources.CreateInvoice, ClickEvent = (s, e) => Owner.ShowSelectedOrderInvoices() },
                            new LISBarItem { Name = ResourceStrings.GetString2(275585), Caption = ResourceStrings.GetString2(378937), Image = Resources.Account, ClickEvent = Owner.OpenPatientOrder },
                            new LISBarItem { Name = ResourceStrings.GetString2(275544), Caption = ResourceStrings.GetString2(379003), Image = Resources.Account, ClickEvent = Owner.OpenClientOrder },
                            new LISBarItem { Name = ResourceStrings.GetString2(270955), Caption = ResourceStrings.GetString2(272680), Image = Resources.Price_search_16, ClickEvent = (s, e) => Owner.EditSelectedOrderCharges() },
                            new LISBarItem { Name = ResourceStrings.GetString2(276090), Caption = ResourceStrings.GetString2(327474), Image = Resources.no_charge, ClickEvent = (s, e) => Owner.ProcessBillingBatch() },
                            new LISBarItem { Name = ResourceStrings.GetString2(276047), Caption = ResourceStrings.GetString2(327493), Image = Resources.Cancel_No_charge, ClickEvent = (s, e) => Owner.RestoreOrderCharges() },
                            new LISBarItem { Name = ResourceStrings.GetString2(257985), Caption = ResourceStrings.GetString2(272641), Image = Resources.Update_billing_info_by_order_16, ClickEvent = (s, e) => Owner.ProcessSelectedOrders() },
                            new LISBarItem { Name = ResourceStrings.GetString2(258073), Caption = ResourceStrings.GetString2(17804), Image = Resources.Comments_img16, ClickEvent = (s, e) => Owner.ShowSelectedOrderComments() },
                            new LISBarItem { Name = ResourceStrings.GetString2(258104), Caption = ResourceStrings.GetString2(359481), Image = Resources.excel_16, ClickEvent = (s, e) => Owner.ExportBillingToExcel(0) },
                            new LISBarItem { Name = ResourceStrings.GetString2(275673), Caption = ResourceStrings.GetString2(401791), Image = Resources.cancel_oclimg16, ClickEvent = (s, e) => Owner.CancelExportedOrders() },
                            new LISBarItem { Name = ResourceStrings.GetString2(162602), Caption = ResourceStrings.GetString2(215595), Image = Resources.Patient_img16, ClickEvent = Owner.FilterByOrderIds },
                            new LISBarItem { Name = ResourceStrings.GetString2(258141), Caption = ResourceStrings.GetString2(398919), Image = Resources.Block, ClickEvent = (s, e) => Owner.BlockSelectedPatients() },
                            new LISBarItem { Name = ResourceStrings.GetString2(162561), Caption = ResourceStrings.GetString2(113851), Image = Resources.Result_inqyuiry_16, ClickEvent = Owner.ShowOrderSelectionDialog },
                            new LISBarItem { Name = ResourceStrings.GetString2(257749), Caption = ResourceStrings.GetString2(16556), Image = Resources.standing_orders, ClickEvent = Owner.SendOrderDocuments },
                            new LISBarItem { Name = ResourceStrings.GetString2(160034), Caption = ResourceStrings.GetString2(16329), Image = Resources.Attachment, ClickEvent = Owner.SendOrderDocuments },
                            new LISBarItem { Name = ResourceStrings.GetString2(160009), Caption = ResourceStrings.GetString2(15981), Image = Resources.Cases, ClickEvent = (s, e) => Owner.LinkSelectedOrderCases() },
                            new LISBarItem { Name = ResourceStrings.GetString2(258180), Caption = ResourceStrings.GetString2(17576), Image = Resources.Tags_16, ClickEvent = (s, e) => Owner.TagSelectedOrders() },
                            new LISBarItem { Name = ResourceStrings.GetString2(258203), Caption = ResourceStrings.GetString2(16023), Image = Resources.Audit_icon_16x16, ClickEvent = Owner.PrintSelectedOrders },
                            new LISBarItem { Name = ResourceStrings.GetString2(275812), Caption = ResourceStrings.GetString2(401885), Image = Resources.Physician_icon_16, ClickEvent = (s, e) => Owner.UpdatePrimaryPhysicians() },
                            new LISBarItem { Name = ResourceStrings.GetString2(275765), Caption = ResourceStrings.GetString2(401838), Image = Resources.export_icon, ClickEvent = (s, e) => Owner.ExportHl7(0) },
                            new LISBarItem { Name = ResourceStrings.GetString2(275945), Caption = ResourceStrings.GetString2(401659), Image = Resources.export_icon, ClickEvent = (s, e) => Owner.GenerateHl7Logs(0) },
                            new LISBarItem { Name = ResourceStrings.GetString2(275994), Caption = ResourceStrings.GetString2(401722), Image = Resources.export_icon, ClickEvent = (s, e) => Owner.ExportOrdersToFolder(ConfirmResult.Cancel) },
                            new LISBarItem { Name = ResourceStrings.GetString2(276987), Caption = ResourceStrings.GetString2(402342), Image = Resources.force_reset, ClickEvent = (s, e) => Owner.ForceResetOrders(0) }
                        }
                    })
                    .AddBarItem(new LISBarItem { Name = ResourceStrings.GetString2(162485), Caption = ResourceStrings.GetString2(393500), ClickEvent = Owner.OnCancelClick, DefaultEnabled = true })
                    .AddBarItem(new LISBarItem { Name = ResourceStrings.GetString2(162462), Caption = ResourceStrings.GetString2(382085), ClickEvent = Owner.ConfirmAndClose, DefaultEnabled = true })
                    .SortBy(x => x.Id, ColumnSortOrder.Descending);
            }
        }
    }
}
