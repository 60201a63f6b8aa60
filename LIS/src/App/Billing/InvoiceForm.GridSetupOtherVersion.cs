/*
 * Sets up the invoice form's two grids, one for invoices and one for charges, each through a
 * single fluent chain on an IGridView. Each chain binds an empty list as the data source, applies
 * ConfigureColumns, sets grouping, filtering and row styling, adds toolbar items and ends with a
 * default sort. Each toolbar item is a LISBarItem whose Name and Caption are looked up with
 * ResourceStrings.GetString2 by numeric key and whose ClickEvent is a handler on this form. An
 * item given Children becomes a drop-down menu instead of a plain button. ReloadData touches
 * neither grid.
 */
using DevExpress.Data;
using DevExpress.XtraGrid.Views.Grid;
using LIS.Express.Core.BarItems;
using LIS.Express.Core.GridEntity2.Enum;
using LIS.Properties;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;
using System.Collections.Generic;

namespace App.Billing
{
    internal partial class InvoiceForm : ScannerForm
    {
        /// <summary>
        /// Its whole effect is the SaveLayout call on invoiceSource; no rows are fetched or rebound
        /// in this method.
        /// </summary>
        private void ReloadData()
        {
            invoiceSource.SaveLayout();
        }

        /// <summary>
        /// Builds the invoice grid for InvoiceClientPatientDTO rows. The empty list bound first
        /// means the grid opens with no rows until other code supplies data. OnDataChanged hooks
        /// BeginRefresh, so that handler runs whenever this grid's data changes. Auto filter is
        /// turned off here, unlike in the charge grid.
        /// </summary>
        private void BuildInvoiceGrid(IGridView<InvoiceClientPatientDTO> gridView)
        {
            // Every GetString2 call in these initializers runs once, while the chain executes, so
            // names and captions are fixed when the grid is built. The toolbar has three direct
            // buttons and one menu; that menu holds a nested submenu of five items, giving two
            // levels of nesting. OnRowCellStyle and OnRowIndicatorCustomDraw take over row
            // colouring and the row header drawing. The default sort is by Id descending, so rows
            // with ids 5, 9 and 7 are listed as 9, 7, 5.
            gridView
                .SetDataSourceWithType(GridDataSourceType.List, new List<InvoiceClientPatientDTO>())
                .ConfigureGrid(ConfigureColumns)
                .OnDataChanged(BeginRefresh)
                .SetShowGroupPanel(true)
                .SetAutoFilter(false)
                .AddBarItem(new LISBarItem { Name = ResourceStrings.GetString2(210373), Caption = ResourceStrings.GetString2(159609), Image = Resources.Minus, ClickEvent = SaveChargesAsync })
                .AddBarItem(new LISBarItem { Name = ResourceStrings.GetString2(215330), Caption = ResourceStrings.GetString2(161678), Image = Resources.edit_oclimg16, ClickEvent = ApplyPaymentAsync })
                .AddBarItem(new LISBarItem { Name = ResourceStrings.GetString2(215375), Caption = ResourceStrings.GetString2(215595), Image = Resources.Patient_img16, ClickEvent = OnInvoiceExportClick })
                .AddBarItem(new LISBarItem
                {
                    Name = ResourceStrings.GetString2(339891),
                    Caption = ResourceStrings.GetString2(186313),
                    Children = new List<LISBarItem>()
                    {
                        new LISBarItem{Name = ResourceStrings.GetString2(210307), Caption = ResourceStrings.GetString2(15981), Image = Resources.Cases, ClickEvent = OnChargeUpdateClick},
                        new LISBarItem{Name = ResourceStrings.GetString2(210336), Caption = ResourceStrings.GetString2(16329), Image = Resources.Attachment, ClickEvent = OnInvoiceSaveClick},
                        new LISBarItem{Name = ResourceStrings.GetString2(338386), Caption = ResourceStrings.GetString2(339946), Image = Resources.Physician_icon_16, ClickEvent = OnInvoicePrintClick},
                        new LISBarItem{Name = ResourceStrings.GetString2(337860), Caption = ResourceStrings.GetString2(149997), Image = Resources.Locations_16, ClickEvent = OnInvoiceDeleteClick},
                        new LISBarItem{Name = ResourceStrings.GetString2(338437), Caption = ResourceStrings.GetString2(327474), Image = Resources.no_charge, ClickEvent = OnInvoiceVoidClick},
                        new LISBarItem{Name = ResourceStrings.GetString2(338513), Caption = ResourceStrings.GetString2(19044), Image = Resources.AdditionalFee, ClickEvent = RecalculateTotalsAsync},
                        new LISBarItem{Name = ResourceStrings.GetString2(338474), Caption = ResourceStrings.GetString2(121997), Image = Resources.CalculatorBilling, ClickEvent = OnInvoiceRefreshClick},
                        new LISBarItem
                        {
                            Name = ResourceStrings.GetString2(339979),
                            Caption = ResourceStrings.GetString2(340022),
                            Children = new List<LISBarItem>()
                            {
                                new LISBarItem{Name = ResourceStrings.GetString2(338115), Caption = ResourceStrings.GetString2(18281), Image = Resources.Test_img16, ClickEvent = OnInvoiceCopyClick},
                                new LISBarItem{Name = ResourceStrings.GetString2(338160), Caption = ResourceStrings.GetString2(19044), Image = Resources.AdditionalFee, ClickEvent = OnInvoiceMailClick},
                                new LISBarItem{Name = ResourceStrings.GetString2(338223), Caption = ResourceStrings.GetString2(17398), Image = Resources.Procedure_img16, ClickEvent = OnInvoiceSearchClick},
                                new LISBarItem{Name = ResourceStrings.GetString2(338278), Caption = ResourceStrings.GetString2(17379), Image = Resources.ResultEntry_img128, ClickEvent = OnInvoiceFilterClick},
                                new LISBarItem{Name = ResourceStrings.GetString2(338329), Caption = ResourceStrings.GetString2(62490), Image = Resources.Antibiotic_img16, ClickEvent = OnInvoiceLockClick}
                            }
                        },
                        new LISBarItem{Name = ResourceStrings.GetString2(337919), Caption = ResourceStrings.GetString2(272641), Image = Resources.Update_billing_info_by_order_16, ClickEvent = ConfirmAdjustmentAsync},
                        new LISBarItem{Name = ResourceStrings.GetString2(337974), Caption = ResourceStrings.GetString2(340047), Image = Resources.Diagnosis_Codes_16, ClickEvent = OnInvoiceReportClick},
                        new LISBarItem{Name = ResourceStrings.GetString2(338025), Caption = ResourceStrings.GetString2(340082), Image = Resources.Diagnosis_Codes_16, ClickEvent = ValidateChargesAsync},
                        new LISBarItem{Name = ResourceStrings.GetString2(338072), Caption = ResourceStrings.GetString2(310034), Image = Resources.Comments_16, ClickEvent = ShowCommentsDialog},
                        new LISBarItem{Name = ResourceStrings.GetString2(338691), Caption = ResourceStrings.GetString2(340113), Image = Resources.Reports_16, ClickEvent = RefreshGridAsync}
                    }
                })
                .SetRowStyle(OnRowCellStyle)
                .SetRowIndicatorDraw(OnRowIndicatorCustomDraw)
                .SortBy(x => x.Id, ColumnSortOrder.Descending);
        }

        /// <summary>
        /// Builds the charge grid for ChargeClientPatientDTO rows on the same pattern: an empty
        /// list, the ConfigureColumns callback and the group panel. HighlightUnpricedCharges is the
        /// row style here. Unlike the invoice grid, auto filter is on, and no data-changed handler
        /// or row indicator drawing is attached.
        /// </summary>
        private void BuildChargeGrid(IGridView<ChargeClientPatientDTO> gridView)
        {
            // The toolbar has two direct buttons and one menu of three items, with no deeper
            // nesting. Rows are sorted by position ascending, so positions 3, 1 and 2 appear as 1,
            // 2, 3.
            gridView
                .SetDataSourceWithType(GridDataSourceType.List, new List<ChargeClientPatientDTO>())
                .ConfigureGrid(ConfigureColumns)
                .SetShowGroupPanel(true)
                .SetRowStyle(HighlightUnpricedCharges)
                .SetAutoFilter(true)
                .AddBarItem(new LISBarItem { Name = ResourceStrings.GetString2(338896), Caption = ResourceStrings.GetString2(159609), Image = Resources.Minus, ClickEvent = OnInvoiceCloseClick })
                .AddBarItem(new LISBarItem { Name = ResourceStrings.GetString2(162639), Caption = ResourceStrings.GetString2(161678), Image = Resources.edit_oclimg16, ClickEvent = LoadInvoicesAsync })
                .AddBarItem(new LISBarItem
                {
                    Name = ResourceStrings.GetString2(313924),
                    Caption = ResourceStrings.GetString2(186313),
                    Children = new List<LISBarItem>()
                    {
                        new LISBarItem{Name = ResourceStrings.GetString2(338847), Caption = ResourceStrings.GetString2(340146), Image = Resources.no_charge, ClickEvent = PostChargesAsync},
                        new LISBarItem{Name = ResourceStrings.GetString2(323361), Caption = ResourceStrings.GetString2(323712), Image = Resources.PriceLists, ClickEvent = EditBillableCharge},
                        new LISBarItem{Name = ResourceStrings.GetString2(338933), Caption = ResourceStrings.GetString2(340173), Image = Resources.Billing_Rules_16, ClickEvent = EditSelectedCharge}
                    }
                })
                .SortBy(x => x.position, ColumnSortOrder.Ascending);
        }
    }
}
