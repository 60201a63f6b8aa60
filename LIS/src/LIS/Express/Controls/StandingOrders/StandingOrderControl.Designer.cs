using System.Windows.Forms;

namespace LIS.Express.Controls.StandingOrders
{
	partial class StandingOrderControl
	{

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.requisitionHeader = new Express.Controls.ExpressOrderRequisitionHeader.ExpressOrderRequisitionHeader();
			this.headerPanel = new DevExpress.XtraEditors.PanelControl();
			this.layoutControl = new DevExpress.XtraLayout.LayoutControl();
			this.gridPanel = new DevExpress.XtraEditors.PanelControl();
			this.patientFinder = new LIS.Express.Controls.ExpressPatientFinder.ExpressPatientFinder();
			this.commentsPanel = new DevExpress.XtraEditors.PanelControl();
			this.backButton = new Express.Controls.ExpressBackWithHistory.ExpressBackWithHistory();
			this.moreOptionsButton = new DevExpress.XtraEditors.SimpleButton();
			this.buttonPanel = new DevExpress.XtraEditors.PanelControl();
			this.quantityButtonBottom = new LIS.Express.Controls.Button.ExpressQuantityButton();
			this.quantityButtonMiddle = new LIS.Express.Controls.Button.ExpressQuantityButton();
			this.quantityButtonOne = new LIS.Express.Controls.Button.ExpressQuantityButton();
			this.asyncTextControl = new App.Billing.CommentButton();
			this.layoutGroup = new DevExpress.XtraLayout.LayoutControlGroup();
			this.historyItem = new DevExpress.XtraLayout.LayoutControlItem();
			this.patientItem = new DevExpress.XtraLayout.LayoutControlItem();
			this.addItem = new DevExpress.XtraLayout.LayoutControlItem();
			this.footerPanel = new DevExpress.XtraEditors.PanelControl();
			this.gridEdit = new Express.Core.ExpressGridEditEntity.ExpressGridEditEntity();
			((System.ComponentModel.ISupportInitialize)(this.headerPanel)).BeginInit();
			this.headerPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.layoutControl)).BeginInit();
			this.layoutControl.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.gridPanel)).BeginInit();
			this.gridPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.commentsPanel)).BeginInit();
			this.commentsPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.buttonPanel)).BeginInit();
			this.buttonPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.layoutGroup)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.historyItem)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.patientItem)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.addItem)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.footerPanel)).BeginInit();
			this.footerPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// requisitionHeader
			// 
			this.requisitionHeader.Dock = System.Windows.Forms.DockStyle.Fill;
			this.requisitionHeader.Location = new System.Drawing.Point(0, 0);
			this.requisitionHeader.Name = "_expressOrderRequisitionHeader1";
			this.requisitionHeader.Size = new System.Drawing.Size(809, 165);
			this.requisitionHeader.TabIndex = 26;
			this.requisitionHeader.TabStop = false;
			// 
			// headerPanel
			// 
			this.headerPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.headerPanel.Controls.Add(this.layoutControl);
			this.headerPanel.Dock = System.Windows.Forms.DockStyle.Top;
			this.headerPanel.Location = new System.Drawing.Point(0, 0);
			this.headerPanel.Name = "pnlHeader";
			this.headerPanel.Size = new System.Drawing.Size(1045, 169);
			this.headerPanel.TabIndex = 27;
			// 
			// layoutControl
			// 
			this.layoutControl.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(3190, -63, 650, 382);
			this.layoutControl.Controls.Add(this.gridPanel);
			this.layoutControl.Controls.Add(this.commentsPanel);
			this.layoutControl.Controls.Add(this.buttonPanel);
			this.layoutControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.layoutControl.Location = new System.Drawing.Point(0, 0);
			this.layoutControl.Name = "layoutControl1";
			this.layoutControl.Root = this.layoutGroup;
			this.layoutControl.Size = new System.Drawing.Size(1045, 169);
			this.layoutControl.TabIndex = 0;
			this.layoutControl.Text = "layoutControl1";
			// 
			// gridPanel
			// 
			this.gridPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.gridPanel.Controls.Add(this.patientFinder);
			this.gridPanel.Controls.Add(this.requisitionHeader);
			this.gridPanel.Location = new System.Drawing.Point(2, 2);
			this.gridPanel.Name = "panelControl1";
			this.gridPanel.Size = new System.Drawing.Size(809, 165);
			this.gridPanel.TabIndex = 30;
			// 
			// patientFinder
			// 
			this.patientFinder.Location = new System.Drawing.Point(5, 81);
			this.patientFinder.Name = "expressPatientFinder1";
			this.patientFinder.PatientHistoryEnabled = true;
			this.patientFinder.Size = new System.Drawing.Size(135, 29);
			this.patientFinder.TabIndex = 29;
			this.patientFinder.TabStop = false;
			// 
			// commentsPanel
			// 
			this.commentsPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.commentsPanel.Controls.Add(this.backButton);
			this.commentsPanel.Controls.Add(this.moreOptionsButton);
			this.commentsPanel.Location = new System.Drawing.Point(941, 2);
			this.commentsPanel.Name = "panelControl5";
			this.commentsPanel.Size = new System.Drawing.Size(102, 165);
			this.commentsPanel.TabIndex = 28;
			// 
			// backButton
			// 
			this.backButton.Location = new System.Drawing.Point(5, 34);
			this.backButton.Name = "expressBackWithHistory";
			this.backButton.Size = new System.Drawing.Size(86, 29);
			this.backButton.TabIndex = 29;
			// 
			// moreOptionsButton
			// 
			this.moreOptionsButton.ImageOptions.Image = global::LIS.Properties.Resources.reset_oclimg16;
			this.moreOptionsButton.Location = new System.Drawing.Point(6, 5);
			this.moreOptionsButton.Name = "btnReset";
			this.moreOptionsButton.Size = new System.Drawing.Size(83, 23);
			this.moreOptionsButton.TabIndex = 28;
			this.moreOptionsButton.Text = "Reset";
			this.moreOptionsButton.Click += new System.EventHandler(this.closeQueueButton_Click);
			// 
			// buttonPanel
			// 
			this.buttonPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.buttonPanel.Controls.Add(this.quantityButtonBottom);
			this.buttonPanel.Controls.Add(this.quantityButtonMiddle);
			this.buttonPanel.Controls.Add(this.quantityButtonOne);
			this.buttonPanel.Controls.Add(this.asyncTextControl);
			this.buttonPanel.Location = new System.Drawing.Point(815, 2);
			this.buttonPanel.Name = "panelControl2";
			this.buttonPanel.Size = new System.Drawing.Size(122, 165);
			this.buttonPanel.TabIndex = 0;
			// 
			// quantityButtonBottom
			// 
			this.quantityButtonBottom.ButtonText = "Total";
			this.quantityButtonBottom.Enabled = false;
			this.quantityButtonBottom.Location = new System.Drawing.Point(5, 102);
			this.quantityButtonBottom.Name = "expressQuantityButton2";
			this.quantityButtonBottom.SelectedAmount = 0;
			this.quantityButtonBottom.Size = new System.Drawing.Size(109, 29);
			this.quantityButtonBottom.TabIndex = 31;
			this.quantityButtonBottom.TotalAmount = 0;
			this.quantityButtonBottom._buttonClickedEvent += new Express.Controls.Button.ExpressQuantityButton.ButtonClickedEvent(this.aSSIGNACOPYToStandingOrderInstructionsToolStripMenuItem_ClickAsync);
			// 
			// quantityButtonMiddle
			// 
			this.quantityButtonMiddle.ButtonText = "Future";
			this.quantityButtonMiddle.Enabled = false;
			this.quantityButtonMiddle.Location = new System.Drawing.Point(5, 67);
			this.quantityButtonMiddle.Name = "expressQuantityButton3";
			this.quantityButtonMiddle.SelectedAmount = 0;
			this.quantityButtonMiddle.Size = new System.Drawing.Size(109, 29);
			this.quantityButtonMiddle.TabIndex = 29;
			this.quantityButtonMiddle.TotalAmount = 0;
			this.quantityButtonMiddle._buttonClickedEvent += new Express.Controls.Button.ExpressQuantityButton.ButtonClickedEvent(this.AssignAdditionalFeetoStandingOrdersFunction);
			// 
			// quantityButtonOne
			// 
			this.quantityButtonOne.ButtonText = "Current";
			this.quantityButtonOne.Enabled = false;
			this.quantityButtonOne.Location = new System.Drawing.Point(5, 34);
			this.quantityButtonOne.Name = "expressQuantityButton1";
			this.quantityButtonOne.SelectedAmount = 0;
			this.quantityButtonOne.Size = new System.Drawing.Size(109, 29);
			this.quantityButtonOne.TabIndex = 28;
			this.quantityButtonOne.TotalAmount = 0;
			this.quantityButtonOne._buttonClickedEvent += new Express.Controls.Button.ExpressQuantityButton.ButtonClickedEvent(this.EditDiagnosesItemClick);
			// 
			// asyncTextControl
			// 
			this.asyncTextControl.ButtonText = "Filter";
			this.asyncTextControl.Enabled = false;
			this.asyncTextControl.Location = new System.Drawing.Point(5, 5);
			this.asyncTextControl.Name = "expressName4";
			this.asyncTextControl.Size = new System.Drawing.Size(109, 23);
			this.asyncTextControl.TabIndex = 27;
			this.asyncTextControl.UseAsyncLoad = false;
			// 
			// layoutGroup
			// 
			this.layoutGroup.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
			this.layoutGroup.GroupBordersVisible = false;
			this.layoutGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.historyItem,
            this.patientItem,
            this.addItem});
			this.layoutGroup.Name = "Root";
			this.layoutGroup.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
			this.layoutGroup.Size = new System.Drawing.Size(1045, 169);
			this.layoutGroup.TextVisible = false;
			// 
			// historyItem
			// 
			this.historyItem.Control = this.commentsPanel;
			this.historyItem.Location = new System.Drawing.Point(939, 0);
			this.historyItem.Name = "layoutControlItem3";
			this.historyItem.Size = new System.Drawing.Size(106, 169);
			this.historyItem.TextSize = new System.Drawing.Size(0, 0);
			this.historyItem.TextVisible = false;
			// 
			// patientItem
			// 
			this.patientItem.Control = this.gridPanel;
			this.patientItem.Location = new System.Drawing.Point(0, 0);
			this.patientItem.Name = "layoutControlItem2";
			this.patientItem.Size = new System.Drawing.Size(813, 169);
			this.patientItem.TextSize = new System.Drawing.Size(0, 0);
			this.patientItem.TextVisible = false;
			// 
			// addItem
			// 
			this.addItem.Control = this.buttonPanel;
			this.addItem.Location = new System.Drawing.Point(813, 0);
			this.addItem.Name = "layoutControlItem1";
			this.addItem.Size = new System.Drawing.Size(126, 169);
			this.addItem.TextSize = new System.Drawing.Size(0, 0);
			this.addItem.TextVisible = false;
			// 
			// footerPanel
			// 
			this.footerPanel.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
			this.footerPanel.Appearance.Options.UseBackColor = true;
			this.footerPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.footerPanel.Controls.Add(this.gridEdit);
			this.footerPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.footerPanel.Location = new System.Drawing.Point(0, 169);
			this.footerPanel.Name = "panelControl3";
			this.footerPanel.Padding = new System.Windows.Forms.Padding(0, 3, 0, 1);
			this.footerPanel.Size = new System.Drawing.Size(1045, 321);
			this.footerPanel.TabIndex = 28;
			// 
			// gridEdit
			// 
			this.gridEdit.Appearance.BackColor = System.Drawing.Color.White;
			this.gridEdit.Appearance.Options.UseBackColor = true;
			this.gridEdit.CurrentReportType = MIVITIX.Core.Shared.Enums.ReportTypeEnum.Basic;
			this.gridEdit.DataSource = null;
			this.gridEdit.Dock = System.Windows.Forms.DockStyle.Fill;
			this.gridEdit.Location = new System.Drawing.Point(0, 3);
			this.gridEdit.Name = "expressGridEditEntity1";
			this.gridEdit.ReadOnly = false;
			this.gridEdit.ShowRadioButtonFilters = true;
			this.gridEdit.Size = new System.Drawing.Size(1045, 317);
			this.gridEdit.TabIndex = 0;
			// 
			// StandingOrderControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.footerPanel);
			this.Controls.Add(this.headerPanel);
			this.Name = "StandingOrderControl";
			this.Size = new System.Drawing.Size(1045, 490);
			((System.ComponentModel.ISupportInitialize)(this.headerPanel)).EndInit();
			this.headerPanel.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.layoutControl)).EndInit();
			this.layoutControl.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.gridPanel)).EndInit();
			this.gridPanel.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.commentsPanel)).EndInit();
			this.commentsPanel.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.buttonPanel)).EndInit();
			this.buttonPanel.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.layoutGroup)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.historyItem)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.patientItem)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.addItem)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.footerPanel)).EndInit();
			this.footerPanel.ResumeLayout(false);
			this.ResumeLayout(false);
		}
	}
}
