/*
 * Lays out a billing-orders screen and wires its controls to the form's actions. The screen has a
 * header strip with a comment button and a mass-edit button, a grid in the middle, and a bottom
 * area holding a bill-to picker with Submit and Submit All buttons. InitializeComponent creates
 * and positions the controls and routes button clicks to MassBillingUpdate, SubmitSelected and
 * SubmitAll. A bill-to change is routed to OnGridSelectionChanged. BuildToolbar then gives a
 * caller-supplied grid view its empty starting list, search filters, toolbar actions and initial
 * sort.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using LIS.Express.Core;
using MIVITIX.Core.DataTransferObjects;

using DevExpress;
using DevExpress.XtraEditors;
using DevExpress.XtraBars;
using DevExpress.XtraGrid.Columns;
using DevExpress.Data;

using LIS.Express.Core.GridEntity2;
using LIS.Express.Core.GridEntity2.Enum;
using LIS.Express.Core.BarItems;

using MIVITIX.Core.DataTransferObjects.Billing.Orders;
using MIVITIX.Core.Shared.Enums;
using System.ComponentModel;

namespace App.Billing
{
    internal partial class BillingOrdersForm : ScannerForm
    {
        /// <summary>
        /// Property sets sit between BeginInit/SuspendLayout and EndInit/ResumeLayout(false), so
        /// layout runs once at the end. The heights add up to the 610-pixel client area: 4 for the
        /// header strip, 36 for the header panel, 410 for the grid and 160 for the bottom panel.
        /// Each SetChildIndex(…, 0) call moves its control to the front, which leaves gridPanel at
        /// index 0. Its Fill dock therefore takes whatever space remains after the top and bottom
        /// panels dock.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BillingOrdersForm));
            this.panelHeader = new DevExpress.XtraEditors.PanelControl();
            this.commentButton = new CommentButton();
            this.buttonEdit = new DevExpress.XtraEditors.SimpleButton();
            this.gridPanel = new DevExpress.XtraEditors.PanelControl();
            this.gridEdit = new LIS.Express.Core.ExpressGridEditEntity.ExpressGridEditEntity();
            this.bottomPanel = new DevExpress.XtraEditors.PanelControl();
            this.actionPanel = new DevExpress.XtraEditors.PanelControl();
            this.billToControl = new LIS.Express.Controls.BilltoControl.ExpressBillToControl();
            this.buttonSubmit = new DevExpress.XtraEditors.SimpleButton();
            this.buttonSubmitAll = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.RequiredErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.RecommendedErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.HeaderPanel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelHeader)).BeginInit();
            this.panelHeader.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridPanel)).BeginInit();
            this.gridPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bottomPanel)).BeginInit();
            this.bottomPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.actionPanel)).BeginInit();
            this.actionPanel.SuspendLayout();
            this.SuspendLayout();
            this.HeaderPanel.Appearance.BackColor = System.Drawing.Color.FromArgb(204, 204, 204);
            this.HeaderPanel.Appearance.Options.UseBackColor = true;
            this.HeaderPanel.Size = new System.Drawing.Size(1215, 4);
            this.panelHeader.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelHeader.Controls.Add(this.commentButton);
            this.panelHeader.Controls.Add(this.buttonEdit);
            this.panelHeader.Dock = DockStyle.Top;
            this.panelHeader.Location = new System.Drawing.Point(0, 4);
            this.panelHeader.Name = ResourceStrings.GetString2(105724);
            this.panelHeader.Size = new System.Drawing.Size(1215, 36);
            this.panelHeader.TabIndex = 0;
            this.commentButton.ButtonText = ResourceStrings.GetString2(17804);
            this.commentButton.Enabled = false;
            this.commentButton.Location = new System.Drawing.Point(927, 4);
            this.commentButton.Name = ResourceStrings.GetString2(293465);
            this.commentButton.Size = new System.Drawing.Size(142, 23);
            this.commentButton.TabIndex = 0;
            this.commentButton.UseAsyncLoad = false;
            this.buttonEdit.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.buttonEdit.Appearance.Font = new System.Drawing.Font(ResourceStrings.GetString2(89793), 9.25F);
            this.buttonEdit.Appearance.Options.UseFont = true;
            this.buttonEdit.ImageOptions.Image = (System.Drawing.Image)(resources.GetObject(ResourceStrings.GetString2(213446)));
            this.buttonEdit.Location = new System.Drawing.Point(1076, 4);
            this.buttonEdit.Name = ResourceStrings.GetString2(169358);
            this.buttonEdit.Size = new System.Drawing.Size(134, 23);
            this.buttonEdit.TabIndex = 2;
            this.buttonEdit.Text = ResourceStrings.GetString2(327282);
            this.buttonEdit.Click += delegate { this.MassBillingUpdate(); };
            this.gridPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.gridPanel.Controls.Add(this.gridEdit);
            this.gridPanel.Dock = DockStyle.Fill;
            this.gridPanel.Location = new System.Drawing.Point(0, 40);
            this.gridPanel.Name = ResourceStrings.GetString2(160553);
            this.gridPanel.Size = new System.Drawing.Size(1215, 410);
            this.gridPanel.TabIndex = 2;
            this.gridEdit.CurrentReportType = default(ReportTypeEnum);
            this.gridEdit.DataSource = null;
            this.gridEdit.Dock = DockStyle.Fill;
            this.gridEdit.Location = new System.Drawing.Point(0, 0);
            this.gridEdit.Name = ResourceStrings.GetString2(267949);
            this.gridEdit.ReadOnly = false;
            this.gridEdit.ShowRadioButtonFilters = false;
            this.gridEdit.Size = new System.Drawing.Size(1215, 410);
            this.gridEdit.TabIndex = 0;
            this.bottomPanel.Controls.Add(this.actionPanel);
            this.bottomPanel.Dock = DockStyle.Bottom;
            this.bottomPanel.Location = new System.Drawing.Point(0, 450);
            this.bottomPanel.Name = ResourceStrings.GetString2(176901);
            this.bottomPanel.Size = new System.Drawing.Size(1215, 160);
            this.bottomPanel.TabIndex = 1;
            this.actionPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.actionPanel.Controls.Add(this.billToControl);
            this.actionPanel.Controls.Add(this.buttonSubmit);
            this.actionPanel.Controls.Add(this.buttonSubmitAll);
            this.actionPanel.Dock = DockStyle.Left;
            this.actionPanel.Location = new System.Drawing.Point(2, 2);
            this.actionPanel.Name = ResourceStrings.GetString2(209034);
            this.actionPanel.Size = new System.Drawing.Size(416, 156);
            this.actionPanel.TabIndex = 0;
            this.billToControl.Location = new System.Drawing.Point(5, 6);
            this.billToControl.Name = ResourceStrings.GetString2(268986);
            this.billToControl.Size = new System.Drawing.Size(408, 111);
            this.billToControl.TabIndex = 0;
            this.billToControl.BillToChanged += new System.EventHandler(this.OnGridSelectionChanged);
            this.buttonSubmit.Appearance.Font = new System.Drawing.Font(ResourceStrings.GetString2(89793), 9.25F);
            this.buttonSubmit.Appearance.Options.UseFont = true;
            this.buttonSubmit.Enabled = false;
            this.buttonSubmit.ImageOptions.Image = LIS.Properties.Resources.save_oclimg16;
            this.buttonSubmit.Location = new System.Drawing.Point(140, 123);
            this.buttonSubmit.Name = ResourceStrings.GetString2(325993);
            this.buttonSubmit.Size = new System.Drawing.Size(123, 23);
            this.buttonSubmit.TabIndex = 1;
            this.buttonSubmit.Text = ResourceStrings.GetString2(326026);
            this.buttonSubmit.Click += delegate { this.SubmitSelected(); };
            this.buttonSubmitAll.Appearance.Font = new System.Drawing.Font(ResourceStrings.GetString2(89793), 9.25F);
            this.buttonSubmitAll.Appearance.Options.UseFont = true;
            this.buttonSubmitAll.Enabled = false;
            this.buttonSubmitAll.ImageOptions.Image = LIS.Properties.Resources.save_oclimg16;
            this.buttonSubmitAll.Location = new System.Drawing.Point(269, 123);
            this.buttonSubmitAll.Name = ResourceStrings.GetString2(149803);
            this.buttonSubmitAll.Size = new System.Drawing.Size(130, 23);
            this.buttonSubmitAll.TabIndex = 2;
            this.buttonSubmitAll.Text = ResourceStrings.GetString2(109761);
            this.buttonSubmitAll.Click += delegate { this.SubmitAll(); };
            this.Appearance.BackColor = System.Drawing.Color.White;
            this.Appearance.ForeColor = System.Drawing.Color.Black;
            this.Appearance.Options.UseBackColor = true;
            this.Appearance.Options.UseFont = true;
            this.Appearance.Options.UseForeColor = true;
            this.Appearance.Options.UseTextOptions = true;
            this.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1215, 610);
            this.Controls.Add(this.gridPanel);
            this.Controls.Add(this.bottomPanel);
            this.Controls.Add(this.panelHeader);
            this.IconOptions.Icon = (System.Drawing.Icon)(resources.GetObject(ResourceStrings.GetString2(327309)));
            this.IconOptions.ShowIcon = false;
            this.Name = ResourceStrings.GetString2(327380);
            this.Text = ResourceStrings.GetString2(327417);
            this.Controls.SetChildIndex(this.HeaderPanel, 0);
            this.Controls.SetChildIndex(this.panelHeader, 0);
            this.Controls.SetChildIndex(this.bottomPanel, 0);
            this.Controls.SetChildIndex(this.gridPanel, 0);
            ((System.ComponentModel.ISupportInitialize)(this.RequiredErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.RecommendedErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.HeaderPanel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelHeader)).EndInit();
            this.panelHeader.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridPanel)).EndInit();
            this.gridPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.bottomPanel)).EndInit();
            this.bottomPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.actionPanel)).EndInit();
            this.actionPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// The grid starts on an empty List-type source. ConfigureGrid passes ApplySearchFilters,
        /// the group panel is shown, and auto-filter is off.
        /// </summary>
        private void BuildToolbar(IGridView<BillingOrderSearchDTO> gridView)
        {
            // The fourth bar item has no click handler of its own; it is a menu whose children
            // hold the waive, restore, transactions, print, preview and document actions.
            var grid = gridView.SetDataSourceWithType(GridDataSourceType.List, new List<BillingOrderSearchDTO>()).ConfigureGrid(this.ApplySearchFilters).SetShowGroupPanel(true).SetAutoFilter(false).AddBarItem(new LISBarItem
            {
                Name = ResourceStrings.GetString2(324740),

                Caption = ResourceStrings.GetString2(159609),
                Image = LIS.Properties.Resources.Minus,
                ClickEvent = this.OnRefreshItemClick
            })
            .AddBarItem(new LISBarItem
            {
                Name = ResourceStrings.GetString2(324827),
                Caption = ResourceStrings.GetString2(161678),
                Image = LIS.Properties.Resources.edit_oclimg16,
                ClickEvent = this.OnShowPatientsItemClick
            })
            .AddBarItem(new LISBarItem
            {
                Name = ResourceStrings.GetString2(324852),
                Caption = ResourceStrings.GetString2(215595),
                Image = LIS.Properties.Resources.Patient_img16,
                ClickEvent = this.ShowPatientSelectionDialog
            })
            .AddBarItem(new LISBarItem
            {
                Name = ResourceStrings.GetString2(325225),
                Caption = ResourceStrings.GetString2(186313),
                Children = new List<LISBarItem>
                {
                    new LISBarItem
                    {
                        // The Ids of the rows selected in orderList go to WaiveOrders. The reload
                        // is then forced with true.
                        Name = ResourceStrings.GetString2(324769),
                        Caption = ResourceStrings.GetString2(327474),
                        Image = LIS.Properties.Resources.no_charge,
                        ClickEvent = delegate { WaiveOrders(this.orderList.GetSelectedRows3().Select(order => order.Id)); this.ReloadGridIfNeeded(true); }
                    },
                    new LISBarItem
                    {
                        Name = ResourceStrings.GetString2(324792),
                        Caption = ResourceStrings.GetString2(327493),
                        Image = LIS.Properties.Resources.Cancel_No_charge,
                        ClickEvent = delegate { this.RestoreWaivedOrders(); }
                    },
                    new LISBarItem
                    {
                        Name = ResourceStrings.GetString2(147757),
                        Caption = ResourceStrings.GetString2(147732),
                        Image = LIS.Properties.Resources.TransactionsImg,
                        ClickEvent = delegate { this.ShowTransactions(); }
                    },
                    new LISBarItem
                    {
                        Name = ResourceStrings.GetString2(324881),
                        Caption = ResourceStrings.GetString2(118930),
                        Image = LIS.Properties.Resources.CreateInvoice,
                        ClickEvent = this.OnPrintItemClick
                    },
                    new LISBarItem
                    {
                        Name = ResourceStrings.GetString2(163886),
                        Caption = ResourceStrings.GetString2(15981),
                        Image = LIS.Properties.Resources.Cases,
                        ClickEvent = this.OnPreviewItemClick
                    },
                    new LISBarItem
                    {
                        Name = ResourceStrings.GetString2(147641),
                        Caption = ResourceStrings.GetString2(16329),
                        Image = LIS.Properties.Resources.Attachment,
                        ClickEvent = this.OnSelectDocumentsItemClick
                    }
                }
            })
            .OnDataChanged(() => this.ReloadGridIfNeeded(true));

            // The initial sort puts the highest order Id at the top.
            grid.SortBy(order => order.Id, ColumnSortOrder.Descending);
        }
    }
}
