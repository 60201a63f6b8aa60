using DevExpress.XtraEditors;
using System.ComponentModel;

namespace App.Billing
{
    partial class LockedInvoicesForm
    {
		private System.ComponentModel.IContainer components;

		private LIS.Express.Core.ExpressGridEditEntity.ExpressGridEditEntity gridView;
		private DevExpress.XtraEditors.SimpleButton unlockList;
        private PanelControl topPanel;
        private PanelControl gridViewContainer;

        private void InitializeComponent()
		{
			global::System.ComponentModel.ComponentResourceManager resources = new global::System.ComponentModel.ComponentResourceManager(typeof(LockedInvoicesForm));
			this.gridView = new LIS.Express.Core.ExpressGridEditEntity.ExpressGridEditEntity();
			this.unlockList = new DevExpress.XtraEditors.SimpleButton();
			this.topPanel = new DevExpress.XtraEditors.PanelControl();
			this.gridViewContainer = new DevExpress.XtraEditors.PanelControl();
			((global::System.ComponentModel.ISupportInitialize)(this.RequiredErrorProvider)).BeginInit();
			((global::System.ComponentModel.ISupportInitialize)(this.RecommendedErrorProvider)).BeginInit();
			((global::System.ComponentModel.ISupportInitialize)(this.HeaderPanel)).BeginInit();
			((global::System.ComponentModel.ISupportInitialize)(this.topPanel)).BeginInit();
			((global::System.Windows.Forms.Control)topPanel).SuspendLayout();
			((global::System.ComponentModel.ISupportInitialize)(this.gridViewContainer)).BeginInit();
			((global::System.Windows.Forms.Control)this.gridViewContainer).SuspendLayout();
			SuspendLayout();
			HeaderPanel.Appearance.BackColor = global::System.Drawing.Color.FromArgb(204, 204, 204);
			HeaderPanel.Appearance.Options.UseBackColor = true;
			((global::System.Windows.Forms.Control)HeaderPanel).Size = new global::System.Drawing.Size(800, 4);
			gridView.CurrentReportType = MIVITIX.Core.Shared.Enums.ReportTypeEnum.None;
			gridView.DataSource = null;
			((global::System.Windows.Forms.Control)gridView).Dock = global::System.Windows.Forms.DockStyle.Fill;
			((global::System.Windows.Forms.Control)gridView).Location = new global::System.Drawing.Point(0, 0);
			((global::System.Windows.Forms.Control)gridView).Name = "gridView";
			gridView.ReadOnly = false;
			gridView.ShowRadioButtonFilters = true;
			((global::System.Windows.Forms.Control)gridView).Size = new global::System.Drawing.Size(800, 415);
			((global::System.Windows.Forms.Control)gridView).TabIndex = 5;
			((global::System.Windows.Forms.Control)unlockList).Anchor = global::System.Windows.Forms.AnchorStyles.Top | global::System.Windows.Forms.AnchorStyles.Right;
			((global::System.Windows.Forms.Control)unlockList).Enabled = false;
			((global::System.Windows.Forms.Control)unlockList).Location = new global::System.Drawing.Point(720, 4);
			((global::System.Windows.Forms.Control)unlockList).Name = "unlockList";
			((global::System.Windows.Forms.Control)unlockList).Size = new global::System.Drawing.Size(75, 24);
			((global::System.Windows.Forms.Control)unlockList).TabIndex = 0;
			((global::System.Windows.Forms.Control)unlockList).Text = "Разлок";
			unlockList.Click += ButtonUnlockClick;
			((global::System.Windows.Forms.Control)topPanel).AutoSize = true;
			((DevExpress.XtraEditors.XtraPanel)topPanel).AutoSizeMode = global::System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			topPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			((global::System.Windows.Forms.Control)topPanel).Controls.Add((global::System.Windows.Forms.Control)unlockList);
			((global::System.Windows.Forms.Control)topPanel).Dock = global::System.Windows.Forms.DockStyle.Top;
			((global::System.Windows.Forms.Control)topPanel).Location = new global::System.Drawing.Point(0, 4);
			((global::System.Windows.Forms.Control)topPanel).Name = "panelControl1";
			((global::System.Windows.Forms.Control)topPanel).Size = new global::System.Drawing.Size(800, 31);
			((global::System.Windows.Forms.Control)topPanel).TabIndex = 4;
			gridViewContainer.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			((global::System.Windows.Forms.Control)gridViewContainer).Controls.Add((global::System.Windows.Forms.Control)gridView);
			((global::System.Windows.Forms.Control)gridViewContainer).Dock = global::System.Windows.Forms.DockStyle.Fill;
			((global::System.Windows.Forms.Control)gridViewContainer).Location = new global::System.Drawing.Point(0, 35);
			((global::System.Windows.Forms.Control)gridViewContainer).Name = "gridViewContainer";
			((global::System.Windows.Forms.Control)gridViewContainer).Size = new global::System.Drawing.Size(800, 415);
			((global::System.Windows.Forms.Control)gridViewContainer).TabIndex = 6;
			base.Appearance.BackColor = global::System.Drawing.Color.White;
			base.Appearance.ForeColor = global::System.Drawing.Color.Black;
			base.Appearance.Options.UseBackColor = true;
			base.Appearance.Options.UseFont = true;
			base.Appearance.Options.UseForeColor = true;
			base.Appearance.Options.UseTextOptions = true;
			base.Appearance.TextOptions.HAlignment = global::DevExpress.Utils.HorzAlignment.Far;
			((global::System.Windows.Forms.ContainerControl)this).AutoScaleDimensions = new global::System.Drawing.SizeF(6f, 13f);
			((global::System.Windows.Forms.ContainerControl)this).AutoScaleMode = global::System.Windows.Forms.AutoScaleMode.Font;
			((global::System.Windows.Forms.Form)this).ClientSize = new global::System.Drawing.Size(800, 450);
			((global::System.Windows.Forms.Control)this).Controls.Add((global::System.Windows.Forms.Control)gridViewContainer);
			((global::System.Windows.Forms.Control)this).Controls.Add((global::System.Windows.Forms.Control)topPanel);
			((DevExpress.XtraEditors.BaseFormIconOptions)base.IconOptions).Icon = (global::System.Drawing.Icon)resources.GetObject("FormLockedInvoices.IconOptions.Icon");
			base.IconOptions.ShowIcon = false;
			((global::System.Windows.Forms.Control)this).Name = "FormLockedInvoices";
			((global::System.Windows.Forms.Control)this).Text = "Блокированные листы рабочего места";
			((global::System.Windows.Forms.Control)this).Controls.SetChildIndex((global::System.Windows.Forms.Control)HeaderPanel, 0);
			((global::System.Windows.Forms.Control)this).Controls.SetChildIndex((global::System.Windows.Forms.Control)topPanel, 0);
			((global::System.Windows.Forms.Control)this).Controls.SetChildIndex((global::System.Windows.Forms.Control)gridViewContainer, 0);
			((global::System.ComponentModel.ISupportInitialize)(this.RequiredErrorProvider)).EndInit();
			((global::System.ComponentModel.ISupportInitialize)(this.RecommendedErrorProvider)).EndInit();
			((global::System.ComponentModel.ISupportInitialize)(this.HeaderPanel)).EndInit();
			((global::System.ComponentModel.ISupportInitialize)(this.topPanel)).EndInit();
			((global::System.Windows.Forms.Control)topPanel).ResumeLayout(false);
			((global::System.ComponentModel.ISupportInitialize)(this.gridViewContainer)).EndInit();
			((global::System.Windows.Forms.Control)gridViewContainer).ResumeLayout(false);
			ResumeLayout(false);
			((global::System.Windows.Forms.Control)this).PerformLayout();
		}
    }
}
