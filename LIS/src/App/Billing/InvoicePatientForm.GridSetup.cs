/*
 * Sets up the two grids on the invoice patient form: one holding InvoiceClientPatientDTO rows and
 * one holding ChargeClientPatientDTO rows. Each grid starts with an empty typed list as its data
 * source. Its columns come from a builder delegate cached on DelegateCache, its toolbar buttons
 * route clicks to the form's own handlers, and it gets a default sort. Registering
 * HandleDataChanged on the invoice grid means every invoice data change reorders the charges. The
 * remaining helpers reapply the stored filters, save the grid layout and drop row selections on
 * the form's invoice and charge grids.
 */
using System.Collections.Generic;
using LIS.Express.Core.BarItems;
using LIS.Express.Core.GridEntity2.Enum;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;

namespace App.Billing
{
    internal partial class InvoicePatientForm : ScannerForm
    {
        /// <summary>
        /// Configures the invoice grid in a single fluent chain, where each call continues on the
        /// value the previous call returns. The column builder is cached using the pattern a ?? (a
        /// = b). On the first call InvoiceBuilderAction is null, so a delegate over
        /// DelegateCache.Instance.BuildColumns is created, stored and passed on. Later calls find
        /// the stored delegate and reuse it without creating a new one. Toolbar items that have
        /// Children become submenus. The lambdas adapt parameterless form methods to the (sender,
        /// e) click signature. The final SortBy orders rows by Id, highest first, so Ids 3, 7 and 5
        /// display as 7, 5, 3.
        /// </summary>
        private void InitializeInvoiceGrid(IGridView<InvoiceClientPatientDTO> gridView)
        {
            // The grid starts with a new empty list rather than null, so it is bound to a typed
            // list from the start and shows no rows until data is supplied. HandleDataChanged is
            // hooked in here, and no data-changed callback is registered anywhere in the charge
            // grid chain.
            gridView.SetDataSourceWithType(GridDataSourceType.List, new List<InvoiceClientPatientDTO>())
              .ConfigureGrid(DelegateCache.InvoiceBuilderAction ??
              (DelegateCache.InvoiceBuilderAction = DelegateCache.Instance.BuildColumns))
              .OnDataChanged(HandleDataChanged)
              .SetShowGroupPanel(true)
              .SetAutoFilter(false)
              .AddBarItem(new LISBarItem()
              {
                  Name = ResourceStrings.GetString2(210373),
                  Caption = ResourceStrings.GetString2(159609),
                  Image = LIS.Properties.Resources.Minus,

                  ClickEvent = (sender, e) => ReorderSelectedInvoices(),
              })
              .AddBarItem(new LISBarItem()
              {
                  Name = ResourceStrings.GetString2(215330),
                  Caption = ResourceStrings.GetString2(161678),
                  Image = LIS.Properties.Resources.edit_oclimg16,
                  ClickEvent = EditButton_ItemClick,
              })
              .AddBarItem(new LISBarItem()
              {
                  Name = ResourceStrings.GetString2(215375),
                  Caption = ResourceStrings.GetString2(215595),
                  Image = LIS.Properties.Resources.Patient_img16,
                  ClickEvent = DeleteButton_ItemClick,
              })
              .AddBarItem(new LISBarItem()
              {
                  Name = ResourceStrings.GetString2(339891),
                  Caption = ResourceStrings.GetString2(186313),
                  Children = new List<LISBarItem>()
                  {
                      new LISBarItem()
                      {
                          // First entry of a submenu. Here the parent item carries only a name and
                          // caption, while each child supplies its own image and click handler.
                          // The handlers mix direct method groups such as ExportButton_ItemClick
                          // with lambdas that discard sender and e.
                          Name = ResourceStrings.GetString2(210307),
                          Caption = ResourceStrings.GetString2(15981),
                          Image = LIS.Properties.Resources.Cases,
                          ClickEvent = ExportButton_ItemClick,
                      },
                      new LISBarItem()
                      {
                          Name = ResourceStrings.GetString2(210336),
                          Caption = ResourceStrings.GetString2(16329),
                          Image = LIS.Properties.Resources.Attachment,
                          ClickEvent = (sender, e) => SelectSelectedDocuments(),
                      },
                      new LISBarItem()
                      {
                          Name = ResourceStrings.GetString2(338386),
                          Caption = ResourceStrings.GetString2(339946),
                          Image = LIS.Properties.Resources.Physician_icon_16,
                          ClickEvent = (sender, e) => btn_AssignPhysician_Click(),
                      },
                      new LISBarItem()
                      {
                          Name = ResourceStrings.GetString2(337860),
                          Caption = ResourceStrings.GetString2(149997),
                          Image = LIS.Properties.Resources.Locations_16,
                          ClickEvent = CopyButton_ItemClick,
                      },
                      new LISBarItem()
                      {
                          Name = ResourceStrings.GetString2(338437),
                          Caption = ResourceStrings.GetString2(327474),
                          Image = LIS.Properties.Resources.no_charge,
                          ClickEvent = PendingButton_ItemClick,
                      },
                      new LISBarItem()
                      {
                          Name = ResourceStrings.GetString2(338513),
                          Caption = ResourceStrings.GetString2(19044),
                          Image = LIS.Properties.Resources.AdditionalFee,
                          ClickEvent = (sender, e) => btn_AdditionalFee_Click(),
                      },
                      new LISBarItem()
                      {
                          Name = ResourceStrings.GetString2(338474),
                          Caption = ResourceStrings.GetString2(121997),
                          Image = LIS.Properties.Resources.CalculatorBilling,
                          ClickEvent = CloseButton_ItemClick,
                      }
                  }
              })

              .AddBarItem(new LISBarItem()
              {
                  Name = ResourceStrings.GetString2(339979),
                  Caption = ResourceStrings.GetString2(340022),
                  Children = new List<LISBarItem>()
                  {
                      new LISBarItem()
                      {
                          // Entries of the second submenu, built the same way as the first. A
                          // parent item with Children carries no ClickEvent of its own, so only
                          // the child entries run code when clicked.
                          Name = ResourceStrings.GetString2(338115),
                          Caption = ResourceStrings.GetString2(18281),
                          Image = LIS.Properties.Resources.Test_img16,
                          ClickEvent = ApproveButton_ItemClick,
                      },
                      new LISBarItem()
                      {
                          Name = ResourceStrings.GetString2(338160),
                          Caption = ResourceStrings.GetString2(19044),
                          Image = LIS.Properties.Resources.AdditionalFee,
                          ClickEvent = (sender, e) => SendSentryToPath(),
                      },
                      new LISBarItem()
                      {
                          Name = ResourceStrings.GetString2(338223),
                          Caption = ResourceStrings.GetString2(17398),
                          Image = LIS.Properties.Resources.Procedure_img16,
                          ClickEvent = SendButton_ItemClick,
                      },
                      new LISBarItem()
                      {
                          Name = ResourceStrings.GetString2(338278),
                          Caption = ResourceStrings.GetString2(17379),
                          Image = LIS.Properties.Resources.ResultEntry_img128,
                          ClickEvent = (sender, e) => EditSelectedOrganisms()
                      },
                      new LISBarItem()
                      {
                          Name = ResourceStrings.GetString2(338329),
                          Caption = ResourceStrings.GetString2(62490),
                          Image = LIS.Properties.Resources.Antibiotic_img16,
                          ClickEvent = ArchiveButton_ItemClick,
                      }
                  }
              })
              .AddBarItem(new LISBarItem()
              {
                  Name = ResourceStrings.GetString2(337919),
                  Caption = ResourceStrings.GetString2(272641),
                  Image = LIS.Properties.Resources.Update_billing_info_by_order_16,
                  ClickEvent = (sender, e) => FilterSelectedInvoices(),
              })
              .AddBarItem(new LISBarItem()
              {
                  Name = ResourceStrings.GetString2(337974),
                  Caption = ResourceStrings.GetString2(340047),
                  Image = LIS.Properties.Resources.Diagnosis_Codes_16,
                  ClickEvent = DiagnosisButton_ItemClick,
              })
              .AddBarItem(new LISBarItem()
              {
                  Name = ResourceStrings.GetString2(338025),
                  Caption = ResourceStrings.GetString2(340082),
                  Image = LIS.Properties.Resources.Diagnosis_Codes_16,
                  ClickEvent = (sender, e) => AddDiagnosisToSelectedOrders(),
              })
              .AddBarItem(new LISBarItem()
              {
                  Name = ResourceStrings.GetString2(338072),
                  Caption = ResourceStrings.GetString2(17804),
                  ClickEvent = ChargeOrderButton_ItemClick,
              })
              .AddBarItem(new LISBarItem()
              {
                  Name = ResourceStrings.GetString2(338691),
                  Caption = ResourceStrings.GetString2(340113),
                  Image = LIS.Properties.Resources.Reports_16,
                  ClickEvent = (sender, e) => PrintRequiredResultsReport(),
              })
              .AddBarItem(new LISBarItem()
              {
                  Name = ResourceStrings.GetString2(338560),
                  Caption = ResourceStrings.GetString2(340428),
                  Image = LIS.Properties.Resources.General_Settings,
                  ClickEvent = PrintButton_ItemClick,
              })
              .AddBarItem(new LISBarItem()
              {
                  Name = ResourceStrings.GetString2(338599),
                  Caption = ResourceStrings.GetString2(340451),
                  Image = LIS.Properties.Resources.Auto_validation_16,
                  ClickEvent = (sender, e) => SubmitInvoices(),
              })

              .SetRowStyle(HighlightEmptyCells)
              .SetRowIndicatorDraw(DrawRowIndicatorLoader)
              .SortBy<int>(c => c.Id, DevExpress.Data.ColumnSortOrder.Descending);
        }

        /// <summary>
        /// Configures the charge grid the same way as the invoice grid, using its own cached
        /// builder: ChargeBuilderAction is filled from DelegateCache.Instance.ConfigureColumns on
        /// first use and reused afterwards. Row styling comes from ChargeGridView_RowCellStyle. No
        /// data-changed callback is registered, so edits to charge rows do not trigger
        /// ReorderAllCharges. Rows are sorted by position ascending, so positions 2, 0 and 1
        /// display as 0, 1, 2.
        /// </summary>
        private void InitializeChargeGrid(IGridView<ChargeClientPatientDTO> gridView)
        {
            // An empty list gives the charge grid a typed source with no rows. ResetSelections
            // later empties this grid again through Clear.
            gridView.SetDataSourceWithType(GridDataSourceType.List, new List<ChargeClientPatientDTO>())
             .ConfigureGrid(DelegateCache.ChargeBuilderAction ??
             (DelegateCache.ChargeBuilderAction = DelegateCache.Instance.ConfigureColumns))
             .SetShowGroupPanel(true)
             .SetRowStyle(ChargeGridView_RowCellStyle)
             .SetAutoFilter(false)
             .AddBarItem(new LISBarItem()
             {
                 Name = ResourceStrings.GetString2(338896),
                 Caption = ResourceStrings.GetString2(159609),
                 Image = LIS.Properties.Resources.Minus,
                 ClickEvent = PrintPreviewButton_ItemClick,
             })
             .AddBarItem(new LISBarItem()
             {
                 Name = ResourceStrings.GetString2(162639),
                 Caption = ResourceStrings.GetString2(161678),
                 Image = LIS.Properties.Resources.edit_oclimg16,
                 ClickEvent = ApplyChargeTypeButton_ItemClick,
             })
             .AddBarItem(new LISBarItem()
             {
                 Name = ResourceStrings.GetString2(313924),
                 Caption = ResourceStrings.GetString2(186313),
                 Children = new List<LISBarItem>()
                 {
                      new LISBarItem()
                      {
                          // Submenu of the charge grid toolbar. ApplyChargeTypeButton_ItemClick is
                          // wired both to the second top-level item and to the second child here,
                          // so both entries run the same handler.
                          Name = ResourceStrings.GetString2(338847),
                          Caption = ResourceStrings.GetString2(340146),
                          Image = LIS.Properties.Resources.no_charge,
                          ClickEvent = ProcessIdsButton_ItemClick,
                      },
                      new LISBarItem()
                      {
                          Name = ResourceStrings.GetString2(323361),
                          Caption = ResourceStrings.GetString2(323712),
                          Image = LIS.Properties.Resources.PriceLists,
                          ClickEvent = ApplyChargeTypeButton_ItemClick,
                      },
                      new LISBarItem()
                      {
                          Name = ResourceStrings.GetString2(338933),
                          Caption = ResourceStrings.GetString2(340173),
                          Image = LIS.Properties.Resources.Billing_Rules_16,
                          ClickEvent = (sender, e) => btn_TravelFee_Click(),
                      },

                 }
             })

             .SortBy<int>(c => c.position, DevExpress.Data.ColumnSortOrder.Ascending);
        }

        /// <summary>
        /// Touches only the charge grid and leaves its rows in place. It reapplies chargeFilter,
        /// saves the layout, then unselects every row. By contrast, ResetSelections works on the
        /// invoice grid and also empties the charge grid.
        /// </summary>
        private void ClearChargeSelection()
        {
            // Passes the stored chargeFilter back to chargeActions, so the charge grid's filter is
            // reapplied from that field before the selection is cleared.
            chargeActions.AddFilters(chargeFilter);
            // Saves the charge grid layout with the argument false, before any selection is
            // removed.
            chargeGrid.SaveLayout(false);
            // After this call no charge row is selected, but the rows themselves remain in the
            // grid.
            chargeGrid.UnSelectAllRow();
        }
        /// <summary>
        /// Resets both grids in a fixed order. First the invoice filter is reapplied, the layout is
        /// saved and the invoice selection is dropped. Then the charge grid is unselected and
        /// emptied. The net result is that no invoice row is selected and no charge row is left.
        /// </summary>
        private void ResetSelections()
        {
            // Reapplies the stored invoiceFilter through invoiceActions, mirroring what
            // ClearChargeSelection does for the charge grid with chargeFilter.
            invoiceActions.AddFilters(invoiceFilter);
            invoiceGrid.SaveLayout(false);
            invoiceGrid.UnSelectAllRow();
            // Charge selection is dropped before the rows are removed, so the clear runs on a grid
            // with nothing selected.
            chargeGrid.UnSelectAllRow();
            // Empties the charge grid. This is the step that distinguishes ResetSelections from
            // ClearChargeSelection, which keeps the charge rows.
            chargeGrid.Clear();
        }
        /// <summary>
        /// Forwards the whole StatusEventArgs to AddTravelFee unchanged. The sender is
        /// ignored.
        /// </summary>
        private void HandleRefreshRequested(object sender, StatusEventArgs e)
        {
            AddTravelFee(e);
        }

        /// <summary>
        /// Registered through OnDataChanged in InitializeInvoiceGrid and takes no arguments,
        /// matching that callback. It only runs if that registration has happened, so invoice data
        /// changes before grid setup do not reach it.
        /// </summary>
        private void HandleDataChanged()
        {
            // Reorders all charges, not just those for the changed invoice rows, each time the
            // invoice grid reports a data change.
            ReorderAllCharges();
        }
    }
}
