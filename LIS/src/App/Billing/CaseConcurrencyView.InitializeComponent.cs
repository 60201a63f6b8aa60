/*
 * Lays out the form's docked header, grid, message, content and bottom panels and wires their
 * events, and a helper checks ids from a finished task.
 */
using MIVITIX.Core.BusinessLogic;
using MIVITIX.Core.BusinessLogic.Enums;
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Shared;
using MIVITIX.Core.Shared.Enums;
using System.Linq;
using System.Windows.Forms;

namespace App.Billing
{
    internal partial class CaseConcurrencyView : ScannerForm
    {
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CaseConcurrencyView));
            this.HeaderPanel = new DevExpress.XtraEditors.PanelControl();
            this.HeaderLabel = new DevExpress.XtraEditors.LabelControl();
            this.SearchButton = new DevExpress.XtraEditors.SimpleButton();
            this.filterPanel = new DevExpress.XtraEditors.PanelControl();
            this.OrderList = new BillingReportControl();
            this.ContentPanel = new DevExpress.XtraEditors.PanelControl();
            this.ErrorProvider = new BillingReportControl();
            this.MessagePanel = new DevExpress.XtraEditors.PanelControl();
            this.MessageLabel = new DevExpress.XtraEditors.LabelControl();
            this.FooterLabel = new DevExpress.XtraEditors.LabelControl();
            this.BottomPanel = new DevExpress.XtraEditors.PanelControl();
            this.AutoRefreshCheck = new DevExpress.XtraEditors.CheckEdit();
            this.ViewRadioGroup = new DevExpress.XtraEditors.RadioGroup();
            ((System.ComponentModel.ISupportInitialize)(this.RequiredErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.RecommendedErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(base.HeaderPanel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.HeaderPanel)).BeginInit();
            this.HeaderPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.filterPanel)).BeginInit();
            this.filterPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ContentPanel)).BeginInit();
            this.ContentPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.MessagePanel)).BeginInit();
            this.MessagePanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.BottomPanel)).BeginInit();
            this.BottomPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.AutoRefreshCheck.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ViewRadioGroup.Properties)).BeginInit();
            base.SuspendLayout();
            // 
            // base HeaderPanel
            // 
            base.HeaderPanel.Appearance.BackColor = System.Drawing.Color.FromArgb(((byte)(204)), ((byte)(204)), ((byte)(204)));
            base.HeaderPanel.Appearance.Options.UseBackColor = true;
            base.HeaderPanel.Size = new System.Drawing.Size(1278, 4);
            // 
            // HeaderPanel
            // 
            this.HeaderPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.HeaderPanel.Controls.Add(this.HeaderLabel);
            this.HeaderPanel.Controls.Add(this.SearchButton);
            this.HeaderPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.HeaderPanel.Location = new System.Drawing.Point(0, 4);
            this.HeaderPanel.Name = "c40c9464b6b513ce30012cf03631738bb";
            this.HeaderPanel.Size = new System.Drawing.Size(1278, 35);
            this.HeaderPanel.TabIndex = 0;
            // 
            // HeaderLabel
            // 
            this.HeaderLabel.Appearance.FontSizeDelta = 1;
            this.HeaderLabel.Appearance.Options.UseFont = true;
            this.HeaderLabel.Location = new System.Drawing.Point(3, 11);
            this.HeaderLabel.Name = "c25041e269f5e23c6687510249457bead";
            this.HeaderLabel.Size = new System.Drawing.Size(36, 14);
            this.HeaderLabel.TabIndex = 85;
            this.HeaderLabel.Text = "labelControl1";
            // 
            // SearchButton
            // 
            this.SearchButton.Anchor = System.Windows.Forms.AnchorStyles.Top | AnchorStyles.Right;
            this.SearchButton.Appearance.Font = new System.Drawing.Font("Tahoma", 9.25F);
            this.SearchButton.Appearance.Options.UseFont = true;
            this.SearchButton.ImageOptions.Image = global::LIS.Properties.Resources.search_oclimg16;
            this.SearchButton.Location = new System.Drawing.Point(1144, 7);
            this.SearchButton.Name = "c4df276d5f4dec33cde803c1decec4095";
            this.SearchButton.Size = new System.Drawing.Size(134, 23);
            this.SearchButton.TabIndex = 5;
            this.SearchButton.Text = "Search";
            this.SearchButton.Click += (sender, e) => this.BtnLoadOrders_ItemClick(sender, null);
            // 
            // filterPanel
            // 
            this.filterPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.filterPanel.Controls.Add(this.OrderList);
            this.filterPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.filterPanel.Location = new System.Drawing.Point(0, 39);
            this.filterPanel.Name = "c3b13935174b5b8a56e8611ff02e3dbc1";
            this.filterPanel.Padding = new System.Windows.Forms.Padding(3);
            this.filterPanel.Size = new System.Drawing.Size(1278, 239);
            this.filterPanel.TabIndex = 1;
            // 
            // OrderList
            // 
            this.OrderList.BeforeColumnHeaderMouseClick = null;
            this.OrderList.BeforeResetOrderMouseClick = null;
            this.OrderList.ControlFieldSearchLeft = null;
            this.OrderList.ControlFieldSearchRight = null;
            this.OrderList.DefaultSortingDirection = SortingDirection.Ascending;
            this.OrderList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.OrderList.SearchPanelEnabled = true;
            this.OrderList.SelectedId = null;
            this.OrderList.Status = EntityStatus.Active;
            this.OrderList.GridStatus = null;
            this.OrderList.IgnoreActiveCheckedChange = false;
            this.OrderList.IsLeft = false;
            this.OrderList.Location = new System.Drawing.Point(3, 3);
            this.OrderList.MultiSelect = true;
            this.OrderList.Name = "c43ae718b161cb21c1b5f59fbed6647fd";
            this.OrderList.OtherReportParams = null;
            this.OrderList.ReportFormat = ReportFormat.Regular;
            this.OrderList.ReportType = ReportTypeEnum.Neither;
            this.OrderList.ReportOptions = SortOrder2.None;
            this.OrderList.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.OrderList.ShowRowIndicator = false;
            this.OrderList.Size = new System.Drawing.Size(1272, 233);
            this.OrderList.TabIndex = 0;
            this.OrderList.PrimaryButtonVisible = true;
            this.OrderList.AutoRefresh = false;
            // 
            // ContentPanel
            // 
            this.ContentPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.ContentPanel.Controls.Add(this.ViewRadioGroup);
            this.ContentPanel.Controls.Add(this.ErrorProvider);
            this.ContentPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ContentPanel.Location = new System.Drawing.Point(0, 306);
            this.ContentPanel.Name = "cae0e1b3068fdee4c8547cc9a5d1cd321";
            this.ContentPanel.Padding = new System.Windows.Forms.Padding(3);
            this.ContentPanel.Size = new System.Drawing.Size(1278, 264);
            this.ContentPanel.TabIndex = 3;
            // 
            // ErrorProvider
            // 
            this.ErrorProvider.BeforeColumnHeaderMouseClick = null;
            this.ErrorProvider.BeforeResetOrderMouseClick = null;
            this.ErrorProvider.ControlFieldSearchLeft = null;
            this.ErrorProvider.ControlFieldSearchRight = null;
            this.ErrorProvider.DefaultSortingDirection = SortingDirection.Ascending;
            this.ErrorProvider.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ErrorProvider.SearchPanelEnabled = true;
            this.ErrorProvider.SelectedId = null;
            this.ErrorProvider.Status = EntityStatus.Active;
            this.ErrorProvider.GridStatus = null;
            this.ErrorProvider.IgnoreActiveCheckedChange = false;
            this.ErrorProvider.IsLeft = false;
            this.ErrorProvider.Location = new System.Drawing.Point(3, 3);
            this.ErrorProvider.MultiSelect = true;
            this.ErrorProvider.Name = "caf12865e98744e09d2bdc8e043f1e2b3";
            this.ErrorProvider.OtherReportParams = null;
            this.ErrorProvider.ReportFormat = ReportFormat.Regular;
            this.ErrorProvider.ReportType = ReportTypeEnum.Neither;
            this.ErrorProvider.ReportOptions = SortOrder2.None;
            this.ErrorProvider.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.ErrorProvider.ShowRowIndicator = false;
            this.ErrorProvider.Size = new System.Drawing.Size(1272, 258);
            this.ErrorProvider.TabIndex = 1;
            this.ErrorProvider.Tag = "ReportGrid";
            this.ErrorProvider.PrimaryButtonVisible = true;
            this.ErrorProvider.AutoRefresh = false;
            // 
            // MessagePanel
            // 
            this.MessagePanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.MessagePanel.Controls.Add(this.MessageLabel);
            this.MessagePanel.Controls.Add(this.FooterLabel);
            this.MessagePanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.MessagePanel.Location = new System.Drawing.Point(0, 278);
            this.MessagePanel.Name = "cdb63386c2686770a693c7b60e7d88b93";
            this.MessagePanel.Size = new System.Drawing.Size(1278, 28);
            this.MessagePanel.TabIndex = 5;
            // 
            // MessageLabel
            // 
            this.MessageLabel.Location = new System.Drawing.Point(62, 7);
            this.MessageLabel.Name = "ce0e4e47e986ede80608e740b49b802ff";
            this.MessageLabel.Size = new System.Drawing.Size(269, 13);
            this.MessageLabel.TabIndex = 87;
            this.MessageLabel.Text = "MostrarInformacionDelReportePadreEnElReporteHijo";
            this.MessageLabel.Visible = false;
            // 
            // FooterLabel
            // 
            this.FooterLabel.Appearance.FontSizeDelta = 1;
            this.FooterLabel.Appearance.Options.UseFont = true;
            this.FooterLabel.Location = new System.Drawing.Point(5, 7);
            this.FooterLabel.Name = "c990c98d35b5bfb8223029dc36b9f38a6";
            this.FooterLabel.Size = new System.Drawing.Size(38, 14);
            this.FooterLabel.TabIndex = 86;
            this.FooterLabel.Text = "Pruebas";
            // 
            // BottomPanel
            // 
            this.BottomPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.BottomPanel.Controls.Add(this.AutoRefreshCheck);
            this.BottomPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.BottomPanel.Location = new System.Drawing.Point(0, 570);
            this.BottomPanel.Name = "c0536475d6c9ad13b51494e0e8f9f8aeb";
            this.BottomPanel.Size = new System.Drawing.Size(1278, 32);
            this.BottomPanel.TabIndex = 4;
            // 
            // AutoRefreshCheck
            // 
            this.AutoRefreshCheck.Location = new System.Drawing.Point(5, 7);
            this.AutoRefreshCheck.Name = "cea73d13a3178c98b7ba90e748ce28ab3";
            this.AutoRefreshCheck.Properties.Caption = "Incluir Informacion Adicional?";
            this.AutoRefreshCheck.Size = new System.Drawing.Size(156, 19);
            this.AutoRefreshCheck.TabIndex = 72;
            this.AutoRefreshCheck.CheckedChanged += new System.EventHandler(this.HandleShown);
            // 
            // ViewRadioGroup
            // 
            this.ViewRadioGroup.Location = new System.Drawing.Point(1085, 9);
            this.ViewRadioGroup.Name = "c55f3e77918e9974639904aa176e47772";
            this.ViewRadioGroup.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.ViewRadioGroup.Properties.ColumnIndent = 0;
            this.ViewRadioGroup.Properties.Columns = 3;
            this.ViewRadioGroup.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(null, "Arriba"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(null, "Abajo"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(null, "Ambos")});
            this.ViewRadioGroup.Properties.ItemsLayout = DevExpress.XtraEditors.RadioGroupItemsLayout.Flow;
            this.ViewRadioGroup.Properties.Padding = new System.Windows.Forms.Padding(4);
            this.ViewRadioGroup.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.ViewRadioGroup.Size = new System.Drawing.Size(193, 24);
            this.ViewRadioGroup.TabIndex = 2;
            this.ViewRadioGroup.SelectedIndexChanged += new System.EventHandler(this.UpdateButtonStates);
            // 
            // CaseConcurrencyView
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
            this.ClientSize = new System.Drawing.Size(1278, 602);
            this.Controls.Add(this.ContentPanel);
            this.Controls.Add(this.BottomPanel);
            this.Controls.Add(this.MessagePanel);
            this.Controls.Add(this.filterPanel);
            this.Controls.Add(this.HeaderPanel);
            this.IconOptions.Icon = ((System.Drawing.Icon)(resources.GetObject("c69cbd88f52ffff9db2b4947dd2c18f33.IconOptions.Icon")));
            this.IconOptions.ShowIcon = false;
            this.MaximumSize = new System.Drawing.Size(1312, 3000);
            this.Name = "c69cbd88f52ffff9db2b4947dd2c18f33";
            this.Text = "National Direct Sales Rep/Assistant. Report";
            this.Controls.SetChildIndex(base.HeaderPanel, 0);
            this.Controls.SetChildIndex(this.HeaderPanel, 0);
            this.Controls.SetChildIndex(this.filterPanel, 0);
            this.Controls.SetChildIndex(this.MessagePanel, 0);
            this.Controls.SetChildIndex(this.BottomPanel, 0);
            this.Controls.SetChildIndex(this.ContentPanel, 0);
            ((System.ComponentModel.ISupportInitialize)(this.RequiredErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.RecommendedErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(base.HeaderPanel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.HeaderPanel)).EndInit();
            this.HeaderPanel.ResumeLayout(false);
            this.HeaderPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.filterPanel)).EndInit();
            this.filterPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ContentPanel)).EndInit();
            this.ContentPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.MessagePanel)).EndInit();
            this.MessagePanel.ResumeLayout(false);
            this.MessagePanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.BottomPanel)).EndInit();
            this.BottomPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.AutoRefreshCheck.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ViewRadioGroup.Properties)).EndInit();
            this.ResumeLayout(false);
        }

        private bool HasCompletedResult(System.Threading.Tasks.Task<System.Collections.Generic.IEnumerable<int>> task)
        {
            // Checking completion first means reading Result never blocks while the task still
            // runs.
            if (task.IsCompleted)
            {
                return ValidateIds(task.Result.ToList());
            }
            return false;
        }
    }
}
