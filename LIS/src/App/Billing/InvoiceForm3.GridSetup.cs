/*
 * Sets up and resets the invoice and charge grids of the billing form. Each configure method binds
 * its view to an empty typed list and builds columns through a cached delegate. It then attaches a
 * nested bar-item menu whose entries call the form's own action methods, and finishes with a
 * row-style handler and a default sort. The reset methods re-add the current filter predicate,
 * save a layout and re-run the selection toggles; the invoice reset also empties the charge edit
 * grid. A task continuation routes faulted and completed loads to separate handlers.
 */
using DevExpress.Data;
using DevExpress.XtraGrid.Views.Grid;
using LIS.Express.Core.BarItems;
using LIS.Express.Core.GridEntity2.Enum;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace App.Billing
{
    internal partial class InvoiceForm3 : ScannerForm
    {
        /// <summary>
        /// Only saves the invoice grid layout; the body does not touch the grid's data source or
        /// rows.
        /// </summary>
        private void ReloadInvoiceGrid()
        {
            invoiceGrid.SaveLayout();
        }

        /// <summary>
        /// The fluent calls are applied in chain order, so the column builder runs on a view that
        /// is already bound to the list source type.
        /// </summary>
        private void ConfigureInvoiceGrid(IGridView<InvoiceClientPatientDTO> view)
        {
            // The grid starts bound to a new empty list of invoice rows, so the grid and its
            // columns exist before any invoice data is shown.
            view.SetDataSourceWithType(GridDataSourceType.List, new List<InvoiceClientPatientDTO>())
                        .ConfigureGrid(DelegateCache.Instance.AddColumns)
                        .OnDataChanged(new System.Action(ReorderCharges))
                        .SetShowGroupPanel(true)
                        .SetAutoFilter(false)
                        .AddBarItem(new LISBarItem() { Name = ResourceStrings.GetString2(210373), Caption = ResourceStrings.GetString2(159609), Image = LIS.Properties.Resources.Minus, ClickEvent = (sender, e) => RemoveSelectedInvoices() })
                        .AddBarItem(new LISBarItem() { Name = ResourceStrings.GetString2(215330), Caption = ResourceStrings.GetString2(161678), Image = LIS.Properties.Resources.edit_oclimg16, ClickEvent = (sender, e) => EditInvoiceOrder() })
                        .AddBarItem(new LISBarItem() { Name = ResourceStrings.GetString2(215375), Caption = ResourceStrings.GetString2(215595), Image = LIS.Properties.Resources.Patient_img16, ClickEvent = (sender, e) => UpdateInvoiceAsync() })
                        .AddBarItem(new LISBarItem()
                        {
                            Name = ResourceStrings.GetString2(339891),
                            Caption = ResourceStrings.GetString2(186313),
                            Children = new List<LISBarItem>()
                            {
                                new LISBarItem(){Name = ResourceStrings.GetString2(210307), Caption = ResourceStrings.GetString2(15981), Image=LIS.Properties.Resources.Cases, ClickEvent = (sender, e) => ManageCases()},
                                new LISBarItem(){Name = ResourceStrings.GetString2(210336), Caption = ResourceStrings.GetString2(16329), Image=LIS.Properties.Resources.Attachment, ClickEvent = (sender, e) => ManageDocuments()},
                                new LISBarItem(){Name = ResourceStrings.GetString2(338386), Caption = ResourceStrings.GetString2(339946), Image=LIS.Properties.Resources.Physician_icon_16, ClickEvent = menuAssignPhysician_Click},
                                new LISBarItem(){Name = ResourceStrings.GetString2(337860), Caption = ResourceStrings.GetString2(149997), Image=LIS.Properties.Resources.Locations_16, ClickEvent = OnAddCommentClicked},
                                new LISBarItem(){Name = ResourceStrings.GetString2(338437), Caption = ResourceStrings.GetString2(327474), Image=LIS.Properties.Resources.no_charge, ClickEvent = (sender, e) => ApplyWaiverToSelectedOrders() }
                                ,new LISBarItem(){Name = ResourceStrings.GetString2(338513), Caption = ResourceStrings.GetString2(19044), Image=LIS.Properties.Resources.AdditionalFee, ClickEvent = (sender, e) => UncheckBillingAsync() }
                                ,new LISBarItem(){Name = ResourceStrings.GetString2(338474), Caption = ResourceStrings.GetString2(121997), Image=LIS.Properties.Resources.CalculatorBilling, ClickEvent = (sender, e) => ReorderCharges() }
                                ,new LISBarItem()
                                {
                                    Name = ResourceStrings.GetString2(339979),
                                    Caption = ResourceStrings.GetString2(340022),
                                    Children = new List<LISBarItem>()
                                    {
                                        new LISBarItem(){Name = ResourceStrings.GetString2(338115), Caption = ResourceStrings.GetString2(18281), Image = LIS.Properties.Resources.Test_img16, ClickEvent = HandleMenuEditSelectedTests_Click },
                                        new LISBarItem(){Name = ResourceStrings.GetString2(338160), Caption = ResourceStrings.GetString2(19044), Image=LIS.Properties.Resources.AdditionalFee, ClickEvent = menuAdditionalFee_Click },
                                        new LISBarItem(){Name = ResourceStrings.GetString2(338223), Caption = ResourceStrings.GetString2(17398), Image=LIS.Properties.Resources.Procedure_img16, ClickEvent = (sender, e) => CancelInvoicesAsync()},
                                        new LISBarItem(){Name = ResourceStrings.GetString2(338278), Caption = ResourceStrings.GetString2(17379), Image = LIS.Properties.Resources.ResultEntry_img128, ClickEvent = (sender, e) => ApproveInvoicesAsync()},
                                        new LISBarItem(){Name = ResourceStrings.GetString2(338329), Caption = ResourceStrings.GetString2(62490), Image=LIS.Properties.Resources.Antibiotic_img16, ClickEvent = (sender, e) => UncheckBillingOnChargeViewAsync()}
                                    }
                                },
                                new LISBarItem() { Name = ResourceStrings.GetString2(337919), Caption = ResourceStrings.GetString2(272641), Image = LIS.Properties.Resources.Update_billing_info_by_order_16, ClickEvent = (sender, e) => LoadClients(false, false) },
                                new LISBarItem() { Name = ResourceStrings.GetString2(337974), Caption = ResourceStrings.GetString2(340047), Image = LIS.Properties.Resources.Diagnosis_Codes_16, ClickEvent = (sender, e) => AddDiagnosesToSelectedOrders() },
                                new LISBarItem() { Name = ResourceStrings.GetString2(338025), Caption = ResourceStrings.GetString2(340082), Image = LIS.Properties.Resources.Diagnosis_Codes_16, ClickEvent = (sender, e) => AddDiagnosesToSelectedPatients() },
                                new LISBarItem() { Name = ResourceStrings.GetString2(338072), Caption = ResourceStrings.GetString2(310034), Image = LIS.Properties.Resources.Comments_16, ClickEvent = OnAddCommentClicked },
                                new LISBarItem() { Name = ResourceStrings.GetString2(338691), Caption = ResourceStrings.GetString2(340113), Image = LIS.Properties.Resources.Reports_16, ClickEvent = (sender, e) => ValidateInvoice() },
                                new LISBarItem() { Name = ResourceStrings.GetString2(338560), Caption = ResourceStrings.GetString2(340428), Image = LIS.Properties.Resources.General_Settings, ClickEvent = (sender, e) => OnCheckRequiredResultsClick(sender, e) },
                                new LISBarItem() { Name = ResourceStrings.GetString2(338599), Caption = ResourceStrings.GetString2(340451), Image = LIS.Properties.Resources.Auto_validation_16, ClickEvent = (sender, e) => UpdateSelectedInvoicesBillingStatus() },
                                new LISBarItem() { Name = ResourceStrings.GetString2(338634), Caption = ResourceStrings.GetString2(340470), Image = LIS.Properties.Resources.Service_manager, ClickEvent = (sender, e) => LoadClients(false, true) },
                                new LISBarItem() { Name = ResourceStrings.GetString2(258180), Caption = ResourceStrings.GetString2(17576), Image = LIS.Properties.Resources.Tags_16, ClickEvent = (sender, e) => EditOrderTags() }
                            }
                        })
                        .SetRowStyle(new RowCellStyleEventHandler(HighlightEmptyRequiredCells))
                        .SetRowIndicatorDraw(new RowIndicatorCustomDrawEventHandler(OnRowIndicatorCustomDraw))
                        .SortBy(x => x.Id, ColumnSortOrder.Descending);
        }

        /// <summary>
        /// Follows the invoice grid pattern with a different column builder and no data-changed
        /// callback, so charge edits do not trigger ReorderCharges from here. Its edit entry calls
        /// the same EditInvoiceOrder as the invoice grid.
        /// </summary>
        private void ConfigureChargeGrid(IGridView<ChargeClientPatientDTO> view)
        {
            view.SetDataSourceWithType(GridDataSourceType.List, new List<ChargeClientPatientDTO>())
                .ConfigureGrid(DelegateCache.Instance.BuildColumns)
                .SetShowGroupPanel(true)
                .SetRowStyle(new RowCellStyleEventHandler(HighlightUnpricedCharges))
                .SetAutoFilter(false)
                .AddBarItem(new LISBarItem() { Name = ResourceStrings.GetString2(338896), Caption = ResourceStrings.GetString2(159609), Image = LIS.Properties.Resources.Minus, ClickEvent = (sender, e) => HandleMenuRemoveSelectedCharges_Click(sender, e) })
                .AddBarItem(new LISBarItem() { Name = ResourceStrings.GetString2(162639), Caption = ResourceStrings.GetString2(161678), Image = LIS.Properties.Resources.edit_oclimg16, ClickEvent = (sender, e) => EditInvoiceOrder() })
                .AddBarItem(new LISBarItem()
                {
                    Name = ResourceStrings.GetString2(313924),
                    Caption = ResourceStrings.GetString2(186313),
                    Children = new List<LISBarItem>()
                    {
                        new LISBarItem(){Name = ResourceStrings.GetString2(338847), Caption = ResourceStrings.GetString2(340146), Image=LIS.Properties.Resources.no_charge, ClickEvent = (sender, e) => ApplyWaiverToSelectedOrders() },
                        new LISBarItem(){Name = ResourceStrings.GetString2(340273), Caption = ResourceStrings.GetString2(340493), Image=LIS.Properties.Resources.Cancel_No_charge, ClickEvent = (sender, e) => UpdateBillingStatus() },
                        new LISBarItem(){Name = ResourceStrings.GetString2(323361), Caption = ResourceStrings.GetString2(323712), Image = LIS.Properties.Resources.PriceLists, ClickEvent = OnAdjustChargeClicked },
                        new LISBarItem(){Name = ResourceStrings.GetString2(338933), Caption = ResourceStrings.GetString2(340173), Image=LIS.Properties.Resources.Billing_Rules_16, ClickEvent = OnEditChargeClicked }
                    }
                })
                .SortBy(x => x.position, ColumnSortOrder.Ascending);
        }

        /// <summary>
        /// The filter is passed as a one-element predicate array; the charge edit grid layout is
        /// saved before the selection state is re-evaluated.
        /// </summary>
        private void ResetChargeGrid()
        {
            chargeGrid.AddFilters(new Func<ChargeClientPatientDTO, bool>[] { chargeFilter });
            chargeEditGrid.SaveLayout(false);
            ToggleChargeSelection();
        }

        /// <summary>
        /// The steps run in a fixed order: reapply the invoice filter, save the charge edit layout,
        /// refresh invoice selection, then empty and refresh the charge side.
        /// </summary>
        private void ResetInvoiceGrid()
        {
            invoiceGrid.AddFilters(new Func<InvoiceClientPatientDTO, bool>[] { invoiceFilter });
            chargeEditEntity.SaveLayout(false);
            ToggleInvoiceSelection();
            // Clearing comes before ToggleChargeSelection, so the charge toggle runs against an
            // empty charge edit grid.
            chargeEditGrid.Clear();
            ToggleChargeSelection();
        }

        /// <summary>
        /// Passes the request straight through; no check or change is made to it here.
        /// </summary>
        private void HandleLoadRequested(object sender, StatusEventArgs request)
        {
            UpdateM2MBillingTravelFeeOrder(request);
        }

        /// <summary>
        /// A completed Task reports IsCompleted as true whether it ran to completion, faulted or
        /// was cancelled, so the two checks overlap.
        /// </summary>
        private void OnLoadTaskContinued(Task loadViewTask)
        {
            // A faulted task satisfies both conditions, so HandleLoadComplete runs first and
            // OnLoadCompleted then runs for the same task.
            if (loadViewTask.IsFaulted)
            {
                HandleLoadComplete(loadViewTask);
            }
            // A cancelled task passes only this check and reaches OnLoadCompleted without the
            // fault handler.
            if (loadViewTask.IsCompleted)
            {
                OnLoadCompleted(loadViewTask);
            }
        }

        /// <summary>
        /// Hides both progress controls, then saves the charge edit entity layout with the same
        /// false argument the reset methods pass.
        /// </summary>
        private void HideProgress()
        {
            progressLabel.Visible = false;
            progressBar.Visible = false;
            chargeEditEntity.SaveLayout(false);
        }
    }
}
