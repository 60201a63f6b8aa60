/*
 * Lays out a picker form with a read-only order grid above a bottom panel whose Send and Cancel
 * buttons call OnOkClicked and OnCancelClicked. It also sets up a strongly typed order grid: an
 * empty list as its data source, the columns from DelegateCache, a toolbar with a nested menu, a
 * data-change handler and a default sort. A helper decides whether an order is selected by
 * checking its Id against the row ids held by orderPickerBindings.
 */
using DevExpress.XtraBars;
using LIS.Express.Core.BarItems;
using LIS.Express.Core.GridEntity2.Enum;
using System;
using System.Collections.Generic;
using System.Linq;

namespace App.Billing
{
    internal partial class OrderPickerForm : ScannerForm
    {
        #region Windows Form Designer generated code

        /// <summary>
        /// Every BeginInit is matched by an EndInit, and every SuspendLayout by a ResumeLayout, so
        /// controls are sized and docked once, after all properties are set. The heights add up to
        /// the client height: header 4 plus grid 387 plus action panel 40 gives 431. Each
        /// SetChildIndex call moves its control to index 0, so the final order is grid, action
        /// panel, header. WinForms docks from the highest index down, so the Fill grid, at index 0,
        /// is docked last and takes whatever space the header and bottom panel leave. The minimum
        /// and maximum sizes share a width of 1335, which fixes the width, while the height may
        /// range from 493 to 3000.
        /// </summary>
        private void InitializeComponent()
        {
            this.orderGrid = new LIS.Express.Core.ExpressGridEditEntity.ExpressGridEditEntity();
            this.actionPanel = new DevExpress.XtraEditors.PanelControl();
            this.cancelButton = new DevExpress.XtraEditors.SimpleButton();
            this.cancelButton2 = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.RequiredErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.RecommendedErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.HeaderPanel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.actionPanel)).BeginInit();
            this.actionPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // HeaderPanel
            // 
            this.HeaderPanel.Appearance.BackColor = System.Drawing.Color.FromArgb(((byte)(204)), ((byte)(204)), ((byte)(204)));
            this.HeaderPanel.Appearance.Options.UseBackColor = true;
            this.HeaderPanel.Size = new System.Drawing.Size(1301, 4);
            // 
            // orderGrid
            // 
            this.orderGrid.CurrentReportType = MIVITIX.Core.Shared.Enums.ReportTypeEnum.Unknown;
            this.orderGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.orderGrid.Editable = false;
            this.orderGrid.Location = new System.Drawing.Point(0, 4);
            this.orderGrid.Name = "_searchResultGrid";
            this.orderGrid.ReadOnly = true;
            this.orderGrid.ShowBottomBorder = true;
            this.orderGrid.ShowRadioButtonFilters = false;
            this.orderGrid.Size = new System.Drawing.Size(1301, 387);
            this.orderGrid.TabIndex = 1;
            // 
            // actionPanel
            // 
            this.actionPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.actionPanel.Controls.Add(this.cancelButton);
            this.actionPanel.Controls.Add(this.cancelButton2);
            this.actionPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.actionPanel.Location = new System.Drawing.Point(0, 391);
            this.actionPanel.Name = "panelControl1";
            this.actionPanel.Size = new System.Drawing.Size(1301, 40);
            this.actionPanel.TabIndex = 2;
            // 
            // cancelButton
            // 
            this.cancelButton.ImageOptions.Image = global::LIS.Properties.Resources.save_oclimg16;
            this.cancelButton.Location = new System.Drawing.Point(1133, 6);
            this.cancelButton.Name = "btnSend";
            this.cancelButton.Size = new System.Drawing.Size(80, 23);
            this.cancelButton.TabIndex = 1;
            this.cancelButton.Text = "Send";
            this.cancelButton.Click += new System.EventHandler(this.OnOkClicked);
            // 
            // cancelButton2
            // 
            this.cancelButton2.Location = new System.Drawing.Point(1218, 6);
            this.cancelButton2.Name = "btnCancel";
            this.cancelButton2.Size = new System.Drawing.Size(80, 23);
            this.cancelButton2.TabIndex = 0;
            this.cancelButton2.Text = "Cancel";
            this.cancelButton2.Click += new System.EventHandler(this.OnCancelClicked);
            // 
            // OrderPickerForm
            // 
            this.Appearance.BackColor = System.Drawing.Color.White;
            this.Appearance.ForeColor = System.Drawing.Color.Black;
            this.Appearance.Options.UseBackColor = true;
            this.Appearance.Options.UseFont = true;
            this.Appearance.Options.UseForeColor = true;
            this.Appearance.Options.UseTextOptions = true;
            this.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1301, 431);
            this.Controls.Add(this.orderGrid);
            this.Controls.Add(this.actionPanel);
            this.MaximumSize = new System.Drawing.Size(1335, 3000);
            this.MinimumSize = new System.Drawing.Size(1335, 493);
            this.Name = "BatchCreateInvoiceFromBatch";
            this.Text = "Batch Create Invoice from Batch";
            this.Controls.SetChildIndex(this.HeaderPanel, 0);
            this.Controls.SetChildIndex(this.actionPanel, 0);
            this.Controls.SetChildIndex(this.orderGrid, 0);
            ((System.ComponentModel.ISupportInitialize)(this.RequiredErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.RecommendedErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.HeaderPanel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.actionPanel)).EndInit();
            this.actionPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        /// <summary>
        /// Each call in the chain returns the grid, so the order of the calls is the order in which
        /// they are applied. Top-level buttons call their handler directly. Entries with Children
        /// act as submenus, and their own handlers sit on the child entries. In this chain, Search
        /// is the only item that sets DefaultEnabled to true.
        /// </summary>
        private void InitializeBarItems(IGridView<MIVITIX.Core.DataTransferObjects.OrderEntry.Orders.OrderPickerDTO> grid)
        {
            // The grid starts with an empty list, so it shows no rows until data is supplied
            // elsewhere. RefreshAllOrders runs through OnDataChanged whenever that data changes.
            // The descending sort on Id puts the newest Ids first; for example, rows with Ids 5,
            // 12 and 9 are shown as 12, 9, 5.
            grid.SetDataSourceWithType(
                GridDataSourceType.List,
                new List<MIVITIX.Core.DataTransferObjects.OrderEntry.Orders.OrderPickerDTO>())
                .ConfigureGrid(DelegateCache.Instance.AddOrderPickerColumns)
                .AddBarItem(new LISBarItem() { Name = "Delete", Caption = "Delete", Image = LIS.Properties.Resources.Minus, ClickEvent = OnRemoveClicked })
                .AddBarItem(new LISBarItem() { Name = "Search", Caption = "Search", Image = LIS.Properties.Resources.search_oclimg16, ClickEvent = (s, e) => EditPatients(), DefaultEnabled = true })
                .AddBarItem(new LISBarItem() { Name = "Edit", Caption = "Edit", Image = LIS.Properties.Resources.edit_oclimg16, ClickEvent = (s, e) => EditOrder() })
                .AddBarItem(new LISBarItem() { Name = "Barcode", Caption = "Barcode", Image = LIS.Properties.Resources.Barcode_img16, ClickEvent = OnPrintLabelClick })
                .AddBarItem(new LISBarItem()
                {
                    Name = "{265}",
                    Caption = "{264}",
                    Children = new List<LISBarItem>()
                    {
                        new LISBarItem() { Name = "{237}", Caption = "{238}", Image = LIS.Properties.Resources.TransactionsImg, ClickEvent = OnTransactionsClick },
                        new LISBarItem() { Name = "{255}", Caption = "{265}", Image = LIS.Properties.Resources.CalculatorBilling, ClickEvent = OnTravelFeeClick },
                        new LISBarItem() { Name = "{254}", Caption = "{239}", Image = LIS.Properties.Resources.AdditionalFee, ClickEvent = OnAdditionalFeeClick },
                        new LISBarItem() { Name = "{191}", Caption = "{266}", Image = LIS.Properties.Resources.CreateInvoice, ClickEvent = OnCreateInvoiceClick },
                        new LISBarItem() { Name = "{248}", Caption = "{190}", Image = LIS.Properties.Resources.Account, ClickEvent = OnAccountClick },
                        new LISBarItem() { Name = "{90}", Caption = "{226}", Image = LIS.Properties.Resources.Patient_img16, ClickEvent = (s, e) => CheckPatient() },
                        new LISBarItem() { Name = "{94}", Caption = "{217}", Image = LIS.Properties.Resources.Block, ClickEvent = OnDictatePatientClick },
                        new LISBarItem()
                        {
                            Name = "{58}", Caption = "{57}", Image = LIS.Properties.Resources.Result_entry_16,
                            Children = new List<LISBarItem>()
                            {
                                new LISBarItem() { Name = "{59}", Caption = "{194}", Image = LIS.Properties.Resources.Result_entry_16, ClickEvent = ToolStripLabel2_Click },
                                new LISBarItem() { Name = "{75}", Caption = "{195}", Image = LIS.Properties.Resources.Result_entry_16, ClickEvent = ToolStripLabel3_Click },
                                new LISBarItem() { Name = "{37}", Caption = "{196}", Image = LIS.Properties.Resources.Alpha_Result_Entry_16, ClickEvent = closeClick },
                                new LISBarItem() { Name = "{38}", Caption = "{197}", Image = LIS.Properties.Resources.Result_entry_16, ClickEvent = (s, e) => OpenMicrobiologyResultsGrid() },
                                new LISBarItem() { Name = "{39}", Caption = "{198}", Image = LIS.Properties.Resources.Result_entry_16, ClickEvent = (s, e) => OpenMicrobiologyResult() }
                            }
                        },
                        new LISBarItem()
                        {
                            Name = "{49}", Caption = "{48}", Image = LIS.Properties.Resources.Review_and_release_16,
                            Children = new List<LISBarItem>()
                            {
                                new LISBarItem() { Name = "{50}", Caption = "{194}", Image = LIS.Properties.Resources.Review_and_release_16, ClickEvent = ToolStripLabel5_Click },
                                new LISBarItem() { Name = "{76}", Caption = "{195}", Image = LIS.Properties.Resources.Review_and_release_16, ClickEvent = (s, e) => OpenResultRelease() },
                                new LISBarItem() { Name = "{38}", Caption = "{196}", Image = LIS.Properties.Resources.Review_and_release_16, ClickEvent = ToolStripLabel6_Click },
                                new LISBarItem() { Name = "{39}", Caption = "{197}", Image = LIS.Properties.Resources.Review_and_release_16, ClickEvent = ToolStripLabel4_Click },
                                new LISBarItem() { Name = "{40}", Caption = "{198}", Image = LIS.Properties.Resources.Review_and_release_16 }
                            }
                        },
                        new LISBarItem() { Name = "{57}", Caption = "{49}", Image = LIS.Properties.Resources.Result_inqyuiry_16, ClickEvent = OpenSelectedOrdersDialog },
                        new LISBarItem() { Name = "{56}", Caption = "{199}", Image = LIS.Properties.Resources.NewStandingOrder },
                        new LISBarItem() { Name = "{104}", Caption = "{200}", Image = LIS.Properties.Resources.Result_transmission_log, ClickEvent = (s, e) => PrintPickListClick() },
                        new LISBarItem() { Name = "{100}", Caption = "{201}", Image = LIS.Properties.Resources.Attachment, ClickEvent = SelectDocumentsClick },
                        new LISBarItem() { Name = "{101}", Caption = "{202}", Image = LIS.Properties.Resources.Audit, ClickEvent = ProcessOrdersClick },
                        new LISBarItem() { Name = "{102}", Caption = "{203}", Image = LIS.Properties.Resources.Result_entry_16 },
                        new LISBarItem() { Name = "{74}", Caption = "{204}", Image = LIS.Properties.Resources.Tags_16, ClickEvent = (s, e) => queryOrderAsync() },
                        new LISBarItem() { Name = "{197}", Caption = "{206}", Image = LIS.Properties.Resources.Comments_img16, ClickEvent = (s, e) => OpenOrderComments() },
                        new LISBarItem() { Name = "{200}", Caption = "{267}", Image = LIS.Properties.Resources.Update_billing_info_by_order_16, ClickEvent = (s, e) => CancelOrdersClick() },
                        new LISBarItem() { Name = "{158}", Caption = "{268}", Image = LIS.Properties.Resources.Price_search_16, ClickEvent = (s, e) => EditChargeOrder() },
                        new LISBarItem() { Name = "{159}", Caption = "{269}", Image = LIS.Properties.Resources.eligibility_check, ClickEvent = refreshClick }
                    }
                })
                .OnDataChanged(RefreshAllOrders)
                .SetShowGroupPanel(true)
                .SetAutoFilter(false)
                .SortBy<int>(a => a.Id, DevExpress.Data.ColumnSortOrder.Descending);
        }

        /// <summary>
        /// Selection is judged by Id alone, so two order objects that share an Id both count as
        /// selected once either one has been picked.
        /// </summary>
        private bool IsSelectedOrder(MIVITIX.Core.DataTransferObjects.OrderEntry.Orders.OrderPickerDTO order)
        {
            // The ids come from orderPickerBindings on every call, so the result always reflects
            // the current bindings. For example, an order with Id 7 returns true only while 7 is
            // among the returned ids; if the bindings hold no rows, the result is false.
            return orderPickerBindings.GetRowIds().Contains(order.Id);
        }
    }
}
