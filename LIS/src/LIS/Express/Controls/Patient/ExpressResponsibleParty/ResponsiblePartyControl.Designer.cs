using App.Billing;

namespace LIS.Express.Controls.Patient.ExpressResponsibleParty
{
    partial class ResponsiblePartyControl
    {
        private System.ComponentModel.IContainer components;

        private void InitializeComponent()
        {
            this.pnlHeader = new DevExpress.XtraEditors.PanelControl();
            this.lblTitle = new DevExpress.XtraEditors.LabelControl();
            this.pnlButtons = new DevExpress.XtraEditors.PanelControl();
            this.btnAttorney = new DevExpress.XtraEditors.SimpleButton();
            this.btnContact = new DevExpress.XtraEditors.SimpleButton();
            this.gridPanel = new DevExpress.XtraEditors.PanelControl();
            this.gridControl = new DevExpress.XtraGrid.GridControl();
            this.gridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.behaviorManager = new DevExpress.Utils.Behaviors.BehaviorManager();
            this.dragDropEvents = new DevExpress.Utils.DragDrop.DragDropEvents();
            ((System.ComponentModel.ISupportInitialize)(this.pnlHeader)).BeginInit();
            this.pnlHeader.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnlButtons)).BeginInit();
            this.pnlButtons.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridPanel)).BeginInit();
            this.gridPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.behaviorManager)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlHeader
            // 
            this.pnlHeader.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnlHeader.Controls.Add(this.lblTitle);
            this.pnlHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlHeader.Location = new System.Drawing.Point(0, 0);
            this.pnlHeader.Name = ResourceStrings.GetString2(378002);
            this.pnlHeader.Size = new System.Drawing.Size(526, 26);
            this.pnlHeader.TabIndex = 0;
            // 
            // lblTitle
            // 
            this.lblTitle.Appearance.FontSizeDelta = 1;
            this.lblTitle.Appearance.Options.UseFont = true;
            this.lblTitle.Location = new System.Drawing.Point(3, 6);
            this.lblTitle.Name = ResourceStrings.GetString2(378023);
            this.lblTitle.Size = new System.Drawing.Size(95, 14);
            this.lblTitle.TabIndex = 0;
            this.lblTitle.Text = ResourceStrings.GetString2(318589);
            // 
            // pnlButtons
            // 
            this.pnlButtons.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnlButtons.Controls.Add(this.btnAttorney);
            this.pnlButtons.Controls.Add(this.btnContact);
            this.pnlButtons.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlButtons.Location = new System.Drawing.Point(494, 26);
            this.pnlButtons.Name = ResourceStrings.GetString2(148385);
            this.pnlButtons.Size = new System.Drawing.Size(32, 274);
            this.pnlButtons.TabIndex = 0;
            // 
            // btnAttorney
            // 
            this.btnAttorney.ImageOptions.Image = global::LIS.Properties.Resources.Rules;
            this.btnAttorney.Location = new System.Drawing.Point(3, 30);
            this.btnAttorney.Name = ResourceStrings.GetString2(378044);
            this.btnAttorney.Size = new System.Drawing.Size(25, 23);
            this.btnAttorney.TabIndex = 1;
            this.btnAttorney.ToolTip = ResourceStrings.GetString2(378073);
            this.btnAttorney.Click += new System.EventHandler(this.InsertarApoderado_Click);
            // 
            // btnContact
            // 
            this.btnContact.ImageOptions.Image = global::LIS.Properties.Resources.ContactBook;
            this.btnContact.Location = new System.Drawing.Point(3, 1);
            this.btnContact.Name = ResourceStrings.GetString2(378168);
            this.btnContact.Size = new System.Drawing.Size(25, 23);
            this.btnContact.TabIndex = 0;
            this.btnContact.ToolTip = ResourceStrings.GetString2(378195);
            this.btnContact.Click += new System.EventHandler(this.InsertarContacto_Click);
            // 
            // gridPanel
            // 
            this.gridPanel.Controls.Add(this.gridControl);
            this.gridPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridPanel.Location = new System.Drawing.Point(0, 26);
            this.gridPanel.Name = ResourceStrings.GetString2(160553);
            this.gridPanel.Size = new System.Drawing.Size(494, 274);
            this.gridPanel.TabIndex = 2;
            // 
            // gridControl
            // 
            this.gridControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridControl.Location = new System.Drawing.Point(2, 2);
            this.gridControl.MainView = this.gridView;
            this.gridControl.Margin = new System.Windows.Forms.Padding(0);
            this.gridControl.Name = ResourceStrings.GetString2(275162);
            this.gridControl.Size = new System.Drawing.Size(490, 270);
            this.gridControl.TabIndex = 0;
            this.gridControl.TabStop = false;
            this.gridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView});
            // 
            // gridView
            // 
            this.behaviorManager.SetBehaviors(this.gridView, new DevExpress.Utils.Behaviors.Behavior[] {
            DevExpress.Utils.DragDrop.DragDropBehavior.Create(typeof(DevExpress.XtraGrid.Extensions.ColumnViewDragDropSource), true, true, true, this.dragDropEvents)});
            this.gridView.GridControl = this.gridControl;
            this.gridView.Name = ResourceStrings.GetString2(263636);
            this.gridView.OptionsBehavior.Editable = false;
            this.gridView.OptionsCustomization.AllowFilter = false;
            this.gridView.OptionsCustomization.AllowSort = false;
            this.gridView.OptionsFilter.AllowAutoFilterConditionChange = DevExpress.Utils.DefaultBoolean.False;
            this.gridView.OptionsFilter.AllowColumnMRUFilterList = false;
            this.gridView.OptionsFilter.AllowFilterEditor = false;
            this.gridView.OptionsFilter.AllowFilterIncrementalSearch = false;
            this.gridView.OptionsFilter.AllowMRUFilterList = false;
            this.gridView.OptionsMenu.EnableColumnMenu = false;
            this.gridView.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gridView.OptionsSelection.MultiSelect = true;
            this.gridView.OptionsView.ShowGroupPanel = false;
            this.gridView.OptionsView.ShowIndicator = false;
            // 
            // ResponsiblePartyControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.gridPanel);
            this.Controls.Add(this.pnlButtons);
            this.Controls.Add(this.pnlHeader);
            this.Name = ResourceStrings.GetString2(378288);
            this.Size = new System.Drawing.Size(526, 300);
            ((System.ComponentModel.ISupportInitialize)(this.pnlHeader)).EndInit();
            this.pnlHeader.ResumeLayout(false);
            this.pnlHeader.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnlButtons)).EndInit();
            this.pnlButtons.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridPanel)).EndInit();
            this.gridPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.behaviorManager)).EndInit();
            this.ResumeLayout(false);
        }

        private DevExpress.XtraEditors.PanelControl pnlHeader;
        private DevExpress.XtraEditors.LabelControl lblTitle;
        private DevExpress.XtraEditors.PanelControl pnlButtons;
        private DevExpress.XtraEditors.SimpleButton btnContact;
        private DevExpress.XtraEditors.SimpleButton btnAttorney;
        private DevExpress.XtraEditors.PanelControl gridPanel;
        private DevExpress.XtraGrid.GridControl gridControl;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView;
        private DevExpress.Utils.Behaviors.BehaviorManager behaviorManager;
        private DevExpress.Utils.DragDrop.DragDropEvents dragDropEvents;
    }
}
