/*
 * Lays out a requisition picker dialog and wires its grid. InitializeComponent places a
 * fixed-width form with a header strip, a read-only grid filling the middle and a bottom panel
 * holding OK and Cancel buttons. ConfigureGrid binds the grid view to an empty
 * RequisitionPickerDTO list, adds toolbar items and a drop-down of further actions, and asks
 * LoadRequisitionsAsync(true, null) to refill rows whenever the grid reports a data change.
 * IsSelected tests a row against SelectedIds by Id, and the event-handler overload of
 * LoadRequisitionsAsync passes status events on to HandleRowSelectedAsync.
 */
using DevExpress.Printing;
using MIVITIX.Core.DataTransferObjects;
using LIS.Express.Core.GridEntity2;
using LIS.Express.Core.GridEntity2.Enum;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Requisitions;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Linq.Expressions;
using MIVITIX.Core.DataTransferObjects.OrderEntry;
using MIVITIX.Core.Shared.Enums;
using System.Drawing;

namespace App.Billing
{
    internal partial class RequisitionPickerForm : ScannerForm
    {
        /// <summary>
        /// HeaderPanel and both error providers are not created in this method, so they must
        /// already be assigned when it runs or their BeginInit casts throw. Each BeginInit and
        /// SuspendLayout here is matched by an EndInit or ResumeLayout at the end. Because
        /// MinimumSize and MaximumSize share a width of 1335, the user can only resize the height,
        /// between 493 and 3000. The three SetChildIndex calls leave the grid at index 0,
        /// ButtonPanel at 1 and HeaderPanel at 2. WinForms lays out docked controls from the
        /// highest index down, so the Fill grid is laid out last and takes the space the other
        /// docked controls leave.
        /// </summary>
        private void InitializeComponent()
        {
            this.RequisitionGrid = new LIS.Express.Core.ExpressGridEditEntity.ExpressGridEditEntity();

            this.ButtonPanel = new DevExpress.XtraEditors.PanelControl();
            this.SaveButton = new DevExpress.XtraEditors.SimpleButton();
            this.CancelButton = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.RequiredErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.RecommendedErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.HeaderPanel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ButtonPanel)).BeginInit();
            this.ButtonPanel.SuspendLayout();
            this.SuspendLayout();
            //
            // HeaderPanel
            //
            this.HeaderPanel.Appearance.BackColor = System.Drawing.Color.FromArgb(((byte)(204)), ((byte)(204)), ((byte)(204)));
            this.HeaderPanel.Appearance.Options.UseBackColor = true;
            this.HeaderPanel.Size = new System.Drawing.Size(1301, 4);

            //
            // RequisitionGrid
            //
            this.RequisitionGrid.CurrentReportType = MIVITIX.Core.Shared.Enums.ReportTypeEnum.NONE;
            this.RequisitionGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.RequisitionGrid.Editable = false;
            this.RequisitionGrid.Location = new System.Drawing.Point(0, 4);
            this.RequisitionGrid.Name = "ExpressGridEntityBase";
            this.RequisitionGrid.ReadOnly = true;
            this.RequisitionGrid.ShowBottomBorder = true;
            this.RequisitionGrid.ShowRadioButtonFilters = false;
            this.RequisitionGrid.Size = new System.Drawing.Size(1301, 387);
            this.RequisitionGrid.TabIndex = 1;
            //
            // ButtonPanel
            //
            this.ButtonPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.ButtonPanel.Controls.Add(this.SaveButton);
            this.ButtonPanel.Controls.Add(this.CancelButton);

            this.ButtonPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.ButtonPanel.Location = new System.Drawing.Point(0, 391);
            this.ButtonPanel.Name = "panelControl1";
            this.ButtonPanel.Size = new System.Drawing.Size(1301, 40);
            this.ButtonPanel.TabIndex = 2;

            //
            // SaveButton
            //
            this.SaveButton.ImageOptions.Image = LIS.Properties.Resources.save_oclimg16;
            this.SaveButton.Location = new System.Drawing.Point(1133, 6);
            this.SaveButton.Name = "btnCancel";
            this.SaveButton.Size = new System.Drawing.Size(80, 23);
            this.SaveButton.TabIndex = 1;
            this.SaveButton.Text = "OK";
            this.SaveButton.Click += new System.EventHandler(this.OnOkClicked);

            //
            // CancelButton
            //
            this.CancelButton.Location = new System.Drawing.Point(1218, 6);
            this.CancelButton.Name = "btnSave";
            this.CancelButton.Size = new System.Drawing.Size(80, 23);
            this.CancelButton.TabIndex = 0;
            this.CancelButton.Text = "Cancel";
            this.CancelButton.Click += new System.EventHandler(this.OnCancelClicked);

            //
            // RequisitionPickerForm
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
            this.Controls.Add(this.RequisitionGrid);
            this.Controls.Add(this.ButtonPanel);


            this.MaximumSize = new System.Drawing.Size(1335, 3000);
            this.MinimumSize = new System.Drawing.Size(1335, 493);
            this.Name = "RequisitionPickerExpressGridDesigner";
            this.Text = "Requisition Picker";


            this.Controls.SetChildIndex(this.HeaderPanel, 0);
            this.Controls.SetChildIndex(this.ButtonPanel, 0);
            this.Controls.SetChildIndex(this.RequisitionGrid, 0);

            ((System.ComponentModel.ISupportInitialize)(this.RequiredErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.RecommendedErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.HeaderPanel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ButtonPanel)).EndInit();
            this.ButtonPanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        /// <summary>
        /// The grid starts bound to an empty list. Rows come only through the OnDataChanged
        /// callback, which reloads the listed requisitions.
        /// </summary>
        private void ConfigureGrid(IGridView<RequisitionPickerDTO> gridView)
        {
            // The empty ConfigureGrid lambda leaves the grid's own defaults in place. Bar items
            // appear in the order they are added. Only "selectItem" sets DefaultEnabled to true,
            // so the others keep the LISBarItem default. SortBy on Id descending puts the highest
            // Id first, for example 120 above 119. The group panel is shown and auto-filter turned
            // off.
            gridView.SetDataSourceWithType(GridDataSourceType.List, new List<RequisitionPickerDTO>())
                .ConfigureGrid(_ =>
                {
                }

            ).AddBarItem(new LIS.Express.Core.BarItems.LISBarItem()
            {
                Name = "removeItem",
                Caption = LIS.Properties.Resources.DeleteLabel,
                Image = LIS.Properties.Resources.Minus,
                ClickEvent = OnMinusClicked

            })
            .AddBarItem(new LIS.Express.Core.BarItems.LISBarItem()
            {
                Name = "selectItem",
                Caption = LIS.Properties.Resources.DetailsLabel,
                Image = LIS.Properties.Resources.search_oclimg16,
                ClickEvent = OnLoadClickedAsync,
                DefaultEnabled = true
            })
            .AddBarItem(new LIS.Express.Core.BarItems.LISBarItem()
            {
                Name = "editItem",
                Caption = LIS.Properties.Resources.EditLabel,
                Image = LIS.Properties.Resources.edit_oclimg16,
                ClickEvent = OnSearchClickedAsync
            }).AddBarItem(new LIS.Express.Core.BarItems.LISBarItem()
            {
                Name = "LoadRequisition",
                Caption = LIS.Properties.Resources.RequisitionPicker_LoadRequisition,
                Image = LIS.Properties.Resources.loadRequisition_img18x17,
                ClickEvent = OnEditClickedAsync
            })
            .AddBarItem(new LIS.Express.Core.BarItems.LISBarItem()
            {
                Name = "dropDownListOption",
                Caption = LIS.Properties.Resources.GridOptionsShowLabel,
                Children = new List<LIS.Express.Core.BarItems.LISBarItem>()
                {
                    new LIS.Express.Core.BarItems.LISBarItem()
                    {
                        // Each drop-down child runs the handler given in its ClickEvent, whatever
                        // its Name or caption says. The "attachment" entry is the only one that
                        // takes its caption from ResourceStrings by numeric key rather than from a
                        // Resources property.
                        Name = "billable",
                        Caption = LIS.Properties.Resources.RequisitionBillable_Email_Ftp,
                        Image = LIS.Properties.Resources.CalculatorBilling,
                        ClickEvent = OnTravelFeeClicked
                    },
                    new LIS.Express.Core.BarItems.LISBarItem()
                    {
                        Name = "additionalFee",
                        Caption = LIS.Properties.Resources.RequisitionAdditional_Fees,
                        Image = LIS.Properties.Resources.AdditionalFee,
                        ClickEvent = OnMoreOptionsClickedAsync
                    },
                    new LIS.Express.Core.BarItems.LISBarItem()
                    {
                        Name = "preAnalyticalErrors",
                        Caption = LIS.Properties.Resources.PreAnalyticalErrorsWindowFormTitle,
                        Image = LIS.Properties.Resources.Patient_img16,
                        ClickEvent = OnCommentsClickedAsync
                    },
                    new LIS.Express.Core.BarItems.LISBarItem()
                    {
                        Name = "cancelRequisition",
                        Caption = LIS.Properties.Resources.Cancel_Requisition,
                        Image = LIS.Properties.Resources.Block,
                        ClickEvent = OnEditPatientsClickedAsync,
                    },
                    new LIS.Express.Core.BarItems.LISBarItem()
                    {
                        Name = "standingOrders",
                        Caption = LIS.Properties.Resources.StandingOrdersFormTitle,
                        Image = LIS.Properties.Resources.NewStandingOrder,
                        ClickEvent = OnBlockPatientsClickedAsync
                    },
                    new LIS.Express.Core.BarItems.LISBarItem()
                    {
                        Name = "comments",
                        Caption = LIS.Properties.Resources.Comments,
                        Image = LIS.Properties.Resources.Comments_img16,
                        ClickEvent = OnAuditClickedAsync
                    },
                    new LIS.Express.Core.BarItems.LISBarItem()
                    {
                        Name = "resultHistory",
                        Caption = LIS.Properties.Resources.ResultHistory,
                        Image = LIS.Properties.Resources.Result_History_16,
                        ClickEvent = OnTagClickedAsync
                    },
                     new LIS.Express.Core.BarItems.LISBarItem()
                    {
                        Name = "attachment",
                        Caption = ResourceStrings.GetString2(16329),
                        Image = LIS.Properties.Resources.Attachment,
                        ClickEvent = OnDocumentsClicked
                    },
                    new LIS.Express.Core.BarItems.LISBarItem()
                    {
                        Name = "orderInformation",
                        Caption = LIS.Properties.Resources.Information_message,
                        Image = LIS.Properties.Resources.Information,
                        ClickEvent = OnCollectedByClicked
                    },
                    new LIS.Express.Core.BarItems.LISBarItem()
                    {
                        Name = "openReport",
                        Caption = LIS.Properties.Resources.ResultEntryFormTitle,
                        Image = LIS.Properties.Resources.Result_entry_16,
                        ClickEvent = OnStandingOrdersClickedAsync
                    },
                    new LIS.Express.Core.BarItems.LISBarItem()
                    {
                        Name = "serumSeparatorTubes",
                        Caption = LIS.Properties.Resources.Serum_Tube_Labels, 
                        Image = LIS.Properties.Resources.Tags_16,
                        ClickEvent = OnAdditionalFeeClickedAsync
                    },
                }
            })
            .OnDataChanged(async () => await LoadRequisitionsAsync(true, null))
            .SetShowGroupPanel(true)
            .SetAutoFilter(false)
            .SortBy(rpDTO => rpDTO.Id, DevExpress.Data.ColumnSortOrder.Descending);

        }


        /// <summary>
        /// Compares by Id only, so two DTO instances with the same Id both count as selected.
        /// </summary>
        private bool IsSelected(RequisitionPickerDTO rp)
        {
            // GetRowIds is called again on every check, so each call sees the current selection.
            return SelectedIds.GetRowIds().Contains(rp.Id);
        }

        /// <summary>
        /// Being async void, this handler returns to the event source at the first await, and the
        /// sender is never read.
        /// </summary>
        private async void LoadRequisitionsAsync(object sender, StatusEventArgs args)
        {
            // Any exception from HandleRowSelectedAsync cannot be caught by whatever raised the
            // event. It surfaces on the synchronization context instead.
            await HandleRowSelectedAsync(args);
        }
    }
}
