/*
 * Sets up the two grids of the invoice charge loader, one listing charges and one listing
 * invoices, and holds the small helpers that reset their selection. Each grid starts bound to an
 * empty list. The configure methods then chain fluent calls on IGridView that attach a column
 * setup delegate, toolbar bar items whose click handlers live elsewhere in the class, and a fixed
 * sort. The clear and disable helpers push the class's filter delegates into their filter
 * collections and save a grid layout before any rows are unselected, so they share state with the
 * grid and filter fields of the class. HandleGridEvent and RefreshBillingData each forward to one
 * other method.
 */
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using LIS.Express.Core.BarItems;
using LIS.Express.Core.ExpressGridEditEntity;
using LIS.Express.Core.GridEntity2.Enum;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace App.Billing
{
    internal partial class InvoiceChargeLoader : ScannerForm
    {
        /// <summary>
        /// Adds chargeFilter to chargeFilters, then saves the invoice grid's layout and drops its
        /// row selection; the charge grid's selection is left as it is.
        /// </summary>
        private void ClearChargeSelection()
        {
            // The predicate is passed as a one-element array because AddFilters takes an array of
            // filters over ChargeClientPatientDTO.
            chargeFilters.AddFilters(new Func<ChargeClientPatientDTO, bool>[] { chargeFilter });
            // The layout is saved before UnSelectAllRow, so it is stored while the grid still
            // holds its current state; keep this order when adding steps.
            invoiceGrid.SaveLayout(false);
            invoiceGrid.UnSelectAllRow();
        }
        /// <summary>
        /// Unlike ClearChargeSelection, this adds invoiceFilter to invoiceClientPatients, saves the
        /// charge grid's layout, unselects rows in both grids and then empties the invoice grid.
        /// </summary>
        private void ClearInvoiceAndChargeSelection()
        {
            invoiceClientPatients.AddFilters(new Func<InvoiceClientPatientDTO, bool>[] { invoiceFilter });
            chargeGrid.SaveLayout(false);
            chargeGrid.UnSelectAllRow();
            invoiceGrid.UnSelectAllRow();
            // Clear runs last, after both grids are unselected and the charge grid's layout has
            // been saved.
            invoiceGrid.Clear();
        }
        /// <summary>
        /// Does only the first two steps of ClearInvoiceAndChargeSelection: it adds invoiceFilter
        /// and saves the charge grid's layout, but leaves both selections and the invoice grid's
        /// rows untouched.
        /// </summary>
        private void DisableChargeSelection()
        {
            invoiceClientPatients.AddFilters(new Func<InvoiceClientPatientDTO, bool>[] { invoiceFilter });
            chargeGrid.SaveLayout(false);
        }
        /// <summary>
        /// Prepares the charge grid by binding an empty ChargeClientPatientDTO list, showing the
        /// group panel, styling rows through OnRowCellStyle and turning auto filter off.
        /// </summary>
        private void ConfigureChargeGrid(IGridView<ChargeClientPatientDTO> grid)
        {
            // DelegateCache.ChargeListAction is assigned from
            // DelegateCache.Instance.ConfigureColumns only when it is null, so the first call
            // stores the delegate and later calls reuse it. The toolbar gets a remove button, an
            // edit button and a submenu of four items, two of which both call
            // ProcessSelectedCharges. Rows are sorted by position ascending: positions 3, 1, 2
            // display as 1, 2, 3.
            grid.SetDataSourceWithType(GridDataSourceType.List, new List<ChargeClientPatientDTO>())
            .ConfigureGrid(DelegateCache.ChargeListAction ?? (DelegateCache.ChargeListAction = DelegateCache.Instance.ConfigureColumns))
            .SetShowGroupPanel(true).SetRowStyle(OnRowCellStyle)
            .SetAutoFilter(false)
            .AddBarItem(new LISBarItem() { Name = ResourceStrings.GetString2(338896), Caption = ResourceStrings.GetString2(159609), Image = global::LIS.Properties.Resources.Minus, ClickEvent = btnRemoveUI_ClickAsync })
            .AddBarItem(new LISBarItem() { Name = ResourceStrings.GetString2(162639), Caption = ResourceStrings.GetString2(161678), Image = global::LIS.Properties.Resources.edit_oclimg16, ClickEvent = (sender, e) => EditCharge() })
            .AddBarItem(new LISBarItem()
            {
                Name = ResourceStrings.GetString2(313924),
                Caption = ResourceStrings.GetString2(186313),
                Children = new List<LISBarItem>
            {
                new LISBarItem() { Name = ResourceStrings.GetString2(338847), Caption = ResourceStrings.GetString2(340146), Image = global::LIS.Properties.Resources.no_charge, ClickEvent = (sender, e) => ProcessSelectedCharges() },
                new LISBarItem() { Name = ResourceStrings.GetString2(323361), Caption = ResourceStrings.GetString2(323712), Image = global::LIS.Properties.Resources.PriceLists, ClickEvent = ChargeItemClick },
                new LISBarItem() { Name = ResourceStrings.GetString2(338933), Caption = ResourceStrings.GetString2(340173), Image = global::LIS.Properties.Resources.Billing_Rules_16, ClickEvent = EditChargeClick },

                new LISBarItem() { Name = ResourceStrings.GetString2(347757), Caption = ResourceStrings.GetString2(347860), Image = global::LIS.Properties.Resources.InvoicePerdiem, ClickEvent = (sender, e) => ProcessSelectedCharges() }
            }
            })
            .SortBy<int>(x => x.position, DevExpress.Data.ColumnSortOrder.Ascending);
        }
        /// <summary>
        /// Prepares the invoice grid with the same kind of fluent chain as the charge grid. It adds
        /// a patient-selection button, a larger submenu that contains a nested submenu of five
        /// items, and custom row indicator drawing through DrawRowIndicator. _applyAdditionalFees
        /// is reachable from both the outer submenu and the nested one. Unlike the charge grid, it
        /// sets no row style and registers RefreshInvoiceGrid as a data-changed handler.
        /// </summary>
        private void ConfigureInvoiceGrid(IGridView<InvoiceClientPatientDTO> grid)
        {
            // Binds the grid to an empty list of InvoiceClientPatientDTO. The ApplyPatientFilters
            // delegate is cached in DelegateCache.InvoiceListAction on first use, so later calls
            // reuse the same instance. RefreshInvoiceGrid runs whenever the grid's data changes. Rows
            // are shown in descending Id order, so the highest Id appears first.
            grid.SetDataSourceWithType(GridDataSourceType.List, new List<InvoiceClientPatientDTO>())
    .ConfigureGrid(DelegateCache.InvoiceListAction ?? (DelegateCache.InvoiceListAction = ApplyPatientFilters))
    .OnDataChanged(RefreshInvoiceGrid)
    .SetShowGroupPanel(true)
    .SetAutoFilter(false)
    .AddBarItem(new LISBarItem() { Name = ResourceStrings.GetString2(210373), Caption = ResourceStrings.GetString2(159609), Image = global::LIS.Properties.Resources.Minus, ClickEvent = btnAddNewInvoice_ClickAsync }) //xóa
    .AddBarItem(new LISBarItem() { Name = ResourceStrings.GetString2(215330), Caption = ResourceStrings.GetString2(161678), Image = global::LIS.Properties.Resources.edit_oclimg16, ClickEvent = (sender, e) => EditCharge() })
    .AddBarItem(new LISBarItem()
    {
        Name = ResourceStrings.GetString2(215375),
        Caption = ResourceStrings.GetString2(215595),
        Image = global::LIS.Properties.Resources.Patient_img16,
        ClickEvent = EditPatientSelectionItemClick
    })

    .AddBarItem(new LISBarItem()
    {
        Name = ResourceStrings.GetString2(339891),
        Caption = ResourceStrings.GetString2(186313),
        Children = new List<LISBarItem>
        {
            new LISBarItem() { Name = ResourceStrings.GetString2(210307), Caption = ResourceStrings.GetString2(15981), Image = global::LIS.Properties.Resources.Cases, ClickEvent = LinkCasesItemClick },
            new LISBarItem() { Name = ResourceStrings.GetString2(210336), Caption = ResourceStrings.GetString2(16329), Image = global::LIS.Properties.Resources.Attachment, ClickEvent = SelectDocumentsItemClick },
            new LISBarItem() { Name = ResourceStrings.GetString2(338386), Caption = ResourceStrings.GetString2(339946), Image = global::LIS.Properties.Resources.Physician_icon_16, ClickEvent = (sender, e) => DoUpdatePhysicians() },
            new LISBarItem() { Name = ResourceStrings.GetString2(337860), Caption = ResourceStrings.GetString2(149997), Image = global::LIS.Properties.Resources.Locations_16, ClickEvent = (sender, e) => DoUpdatePatientAddress() },
            new LISBarItem() { Name = ResourceStrings.GetString2(338437), Caption = ResourceStrings.GetString2(327474), Image = global::LIS.Properties.Resources.no_charge, ClickEvent = btnWaiveCharges_ClickAsync },
            new LISBarItem() { Name = ResourceStrings.GetString2(338513), Caption = ResourceStrings.GetString2(19044), Image = global::LIS.Properties.Resources.AdditionalFee, ClickEvent = (sender, e) => _applyAdditionalFees() },
            new LISBarItem() { Name = ResourceStrings.GetString2(338474), Caption = ResourceStrings.GetString2(121997), Image = global::LIS.Properties.Resources.CalculatorBilling, ClickEvent = btnCharges_ClickAsync },
            new LISBarItem()
            {
                Name = ResourceStrings.GetString2(339979),
                Caption = ResourceStrings.GetString2(340022),
                Children = new List<LISBarItem>
                {
                    new LISBarItem() { Name = ResourceStrings.GetString2(338115), Caption = ResourceStrings.GetString2(18281), Image = global::LIS.Properties.Resources.Test_img16, ClickEvent = (sender, e) => EditOrderTests() },
                    new LISBarItem() { Name = ResourceStrings.GetString2(338160), Caption = ResourceStrings.GetString2(19044), Image = global::LIS.Properties.Resources.AdditionalFee, ClickEvent = (sender, e) => _applyAdditionalFees() },
                    new LISBarItem() { Name = ResourceStrings.GetString2(338223), Caption = ResourceStrings.GetString2(17398), Image = global::LIS.Properties.Resources.Procedure_img16, ClickEvent = (sender, e) => InvoiceInsurances() },
                    new LISBarItem() { Name = ResourceStrings.GetString2(347704), Caption = ResourceStrings.GetString2(17379), Image = global::LIS.Properties.Resources.ResultEntry_img128, ClickEvent = (sender, e) => InvoiceFacilities() },
                    new LISBarItem() { Name = ResourceStrings.GetString2(338329), Caption = ResourceStrings.GetString2(62490), Image = global::LIS.Properties.Resources.Antibiotic_img16, ClickEvent = (sender, e) => InvoiceClients() },
                }
            },

            new LISBarItem() { Name = ResourceStrings.GetString2(337919), Caption = ResourceStrings.GetString2(272641), Image = global::LIS.Properties.Resources.Update_billing_info_by_order_16, ClickEvent = (sender, e) => LoadInvoices() },
            new LISBarItem() { Name = ResourceStrings.GetString2(337974), Caption = ResourceStrings.GetString2(340047), Image = global::LIS.Properties.Resources.Diagnosis_Codes_16, ClickEvent = btnAddPatientDiagnosis_ClickAsync },
            new LISBarItem() { Name = ResourceStrings.GetString2(338025), Caption = ResourceStrings.GetString2(340082), Image = global::LIS.Properties.Resources.Diagnosis_Codes_16, ClickEvent = btnAddOrderDiagnosis_ClickAsync },


            new LISBarItem() { Name = ResourceStrings.GetString2(338072), Caption = ResourceStrings.GetString2(17804), ClickEvent = (sender, e) => ReorderCharges() },

            new LISBarItem() { Name = ResourceStrings.GetString2(338691), Caption = ResourceStrings.GetString2(340113), Image = global::LIS.Properties.Resources.Reports_16, ClickEvent = OnBarItemClick21 },

            new LISBarItem() { Name = ResourceStrings.GetString2(338560), Caption = ResourceStrings.GetString2(340428), Image = global::LIS.Properties.Resources.General_Settings, ClickEvent = (sender, e) => UpdateBillingStatus() },
            new LISBarItem() { Name = ResourceStrings.GetString2(338599), Caption = ResourceStrings.GetString2(340451), Image = global::LIS.Properties.Resources.Auto_validation_16, ClickEvent = (sender, e) => SubmitSystemInvoices() }
        }
    })
    .SetRowIndicatorDraw(DrawRowIndicator)
    .SortBy<int>(x => x.Id, DevExpress.Data.ColumnSortOrder.Descending);

        }
        /// <summary>
        /// Passes the StatusEventArgs unchanged to ApplyTravelFees; the sender is not used.
        /// </summary>
        private void HandleGridEvent(object sender, StatusEventArgs e)
        {
            ApplyTravelFees(e);
        }
        /// <summary>
        /// Calls ReorderCharges, the same method the invoice grid's toolbar reorder item calls, so
        /// both paths reorder charges in the same way.
        /// </summary>
        private void RefreshBillingData()
        {
            ReorderCharges();
        }
    }
}
