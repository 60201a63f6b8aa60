namespace App.Billing
{
    using System.Drawing;
    using System.Windows.Forms;
    using DevExpress.Utils;
    using DevExpress.XtraEditors;
    using DevExpress.XtraEditors.Controls;
    using LIS.Express.Controls;
    using LIS.Express.Core.ExpressGridEditEntity;
    using MIVITIX.Core.Shared.Enums;

    internal partial class RequisitionSearchForm
    {
        private System.ComponentModel.IContainer components;
        private PanelControl mainPanel;
        private PanelControl gridContainerPanel;
        private PanelControl filterPanel;
        private PanelControl gridPanel;
        private ExpressGridEditEntity requisitionsGrid;
        private LabelControl lblRequisitions;
        private PanelControl topPanel;
        private SimpleButton btnSearch;
        private PanelControl commentsPanel;
        private SimpleButton btnAddComment;
        private ExpressCommentPanel commentsControl;
        private LabelControl lblComments;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Designer generated code

        private void InitializeComponent()
        {
            this.mainPanel = new PanelControl();
            this.gridContainerPanel = new PanelControl();
            this.gridPanel = new PanelControl();
            this.requisitionsGrid = new ExpressGridEditEntity();
            this.filterPanel = new PanelControl();
            this.topPanel = new PanelControl();
            this.btnSearch = new SimpleButton();
            this.lblRequisitions = new LabelControl();
            this.commentsPanel = new PanelControl();
            this.lblComments = new LabelControl();
            this.commentsControl = new ExpressCommentPanel();
            this.btnAddComment = new SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.RequiredErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.RecommendedErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.HeaderPanel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mainPanel)).BeginInit();
            this.mainPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridContainerPanel)).BeginInit();
            this.gridContainerPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridPanel)).BeginInit();
            this.gridPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.filterPanel)).BeginInit();
            this.filterPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.topPanel)).BeginInit();
            this.topPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.commentsPanel)).BeginInit();
            this.commentsPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // HeaderPanel
            // 
            this.HeaderPanel.Appearance.BackColor = Color.FromArgb(204, 204, 204);
            this.HeaderPanel.Appearance.Options.UseBackColor = true;
            this.HeaderPanel.Size = new Size(1223, 4);
            // 
            // mainPanel
            // 
            this.mainPanel.BorderStyle = BorderStyles.NoBorder;
            this.mainPanel.Controls.Add(this.gridContainerPanel);
            this.mainPanel.Controls.Add(this.filterPanel);
            this.mainPanel.Controls.Add(this.commentsPanel);
            this.mainPanel.Dock = DockStyle.Fill;
            this.mainPanel.Location = new Point(0, 4);
            this.mainPanel.Name = ResourceStrings.GetString2(255694);
            this.mainPanel.Padding = new Padding(5);
            this.mainPanel.Size = new Size(1223, 612);
            this.mainPanel.TabIndex = 2;
            // 
            // gridContainerPanel
            // 
            this.gridContainerPanel.BorderStyle = BorderStyles.NoBorder;
            this.gridContainerPanel.Controls.Add(this.gridPanel);
            this.gridContainerPanel.Dock = DockStyle.Fill;
            this.gridContainerPanel.Location = new Point(5, 33);
            this.gridContainerPanel.Name = ResourceStrings.GetString2(256102);
            this.gridContainerPanel.Size = new Size(1213, 387);
            this.gridContainerPanel.TabIndex = 1;
            // 
            // gridPanel
            // 
            this.gridPanel.BorderStyle = BorderStyles.NoBorder;
            this.gridPanel.Controls.Add(this.requisitionsGrid);
            this.gridPanel.Dock = DockStyle.Fill;
            this.gridPanel.Location = new Point(0, 0);
            this.gridPanel.Name = ResourceStrings.GetString2(256151);
            this.gridPanel.Size = new Size(1213, 387);
            this.gridPanel.TabIndex = 1;
            // 
            // requisitionsGrid
            // 
            this.requisitionsGrid.CurrentReportType = ReportTypeEnum.None;
            this.requisitionsGrid.DataSource = null;
            this.requisitionsGrid.Dock = DockStyle.Fill;
            this.requisitionsGrid.Location = new Point(0, 0);
            this.requisitionsGrid.Name = ResourceStrings.GetString2(210625);
            this.requisitionsGrid.ReadOnly = false;
            this.requisitionsGrid.ShowBottomBorder = true;
            this.requisitionsGrid.ShowRadioButtonFilters = true;
            this.requisitionsGrid.Size = new Size(1213, 387);
            this.requisitionsGrid.TabIndex = 0;
            // 
            // filterPanel
            // 
            this.filterPanel.BorderStyle = BorderStyles.NoBorder;
            this.filterPanel.Controls.Add(this.topPanel);
            this.filterPanel.Controls.Add(this.lblRequisitions);
            this.filterPanel.Dock = DockStyle.Top;
            this.filterPanel.Location = new Point(5, 5);
            this.filterPanel.Name = ResourceStrings.GetString2(256384);
            this.filterPanel.Size = new Size(1213, 28);
            this.filterPanel.TabIndex = 0;
            // 
            // topPanel
            // 
            this.topPanel.BorderStyle = BorderStyles.NoBorder;
            this.topPanel.Controls.Add(this.btnSearch);
            this.topPanel.Dock = DockStyle.Right;
            this.topPanel.Location = new Point(807, 0);
            this.topPanel.Name = ResourceStrings.GetString2(105724);
            this.topPanel.Size = new Size(406, 28);
            this.topPanel.TabIndex = 30;
            // 
            // btnSearch
            // 
            this.btnSearch.ImageOptions.Image = LIS.Properties.Resources.search_oclimg16;
            this.btnSearch.Location = new Point(264, 2);
            this.btnSearch.Name = ResourceStrings.GetString2(259206);
            this.btnSearch.Size = new Size(141, 23);
            this.btnSearch.TabIndex = 5;
            this.btnSearch.Text = ResourceStrings.GetString2(259520);
            this.btnSearch.Click += new System.EventHandler(this.btnSearch_Click);
            // 
            // lblRequisitions
            // 
            this.lblRequisitions.Appearance.FontSizeDelta = 1;
            this.lblRequisitions.Appearance.Options.UseFont = true;
            this.lblRequisitions.Location = new Point(3, 7);
            this.lblRequisitions.Name = ResourceStrings.GetString2(160634);
            this.lblRequisitions.Size = new Size(63, 14);
            this.lblRequisitions.TabIndex = 29;
            this.lblRequisitions.Text = ResourceStrings.GetString2(16754);
            // 
            // commentsPanel
            // 
            this.commentsPanel.BorderStyle = BorderStyles.NoBorder;
            this.commentsPanel.Controls.Add(this.lblComments);
            this.commentsPanel.Controls.Add(this.commentsControl);
            this.commentsPanel.Controls.Add(this.btnAddComment);
            this.commentsPanel.Dock = DockStyle.Bottom;
            this.commentsPanel.Location = new Point(5, 420);
            this.commentsPanel.Name = ResourceStrings.GetString2(255731);
            this.commentsPanel.Size = new Size(1213, 187);
            this.commentsPanel.TabIndex = 1;
            // 
            // lblComments
            // 
            this.lblComments.Appearance.FontSizeDelta = 1;
            this.lblComments.Appearance.Options.UseFont = true;
            this.lblComments.Location = new Point(5, 15);
            this.lblComments.Name = ResourceStrings.GetString2(160096);
            this.lblComments.Size = new Size(104, 14);
            this.lblComments.TabIndex = 173;
            this.lblComments.Text = ResourceStrings.GetString2(212348);
            // 
            // commentsControl
            // 
            this.commentsControl.CommentsText = "";
            this.commentsControl.FormattedText = "";
            this.commentsControl.IgnoredOnSearch = false;
            this.commentsControl.Location = new Point(5, 35);
            this.commentsControl.Name = ResourceStrings.GetString2(259264);
            this.commentsControl.PlaneText = ResourceStrings.GetString2(105620);
            this.commentsControl.ShowCommentButton = true;
            this.commentsControl.Size = new Size(508, 145);
            this.commentsControl.TabIndex = 172;
            // 
            // btnAddComment
            // 
            this.btnAddComment.Enabled = false;
            this.btnAddComment.Location = new Point(519, 35);
            this.btnAddComment.Name = ResourceStrings.GetString2(259289);
            this.btnAddComment.Size = new Size(149, 23);
            this.btnAddComment.TabIndex = 5;
            this.btnAddComment.Text = ResourceStrings.GetString2(16855);
            this.btnAddComment.Click += new System.EventHandler(this.btnAddComment_Click);
            // 
            // RequisitionSearchForm
            // 
            this.Appearance.BackColor = Color.White;
            this.Appearance.ForeColor = Color.Black;
            this.Appearance.Options.UseBackColor = true;
            this.Appearance.Options.UseFont = true;
            this.Appearance.Options.UseForeColor = true;
            this.Appearance.Options.UseTextOptions = true;
            this.Appearance.TextOptions.HAlignment = HorzAlignment.Far;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(1223, 616);
            this.Controls.Add(this.mainPanel);
            this.Name = ResourceStrings.GetString2(259535);
            this.Text = ResourceStrings.GetString2(16855);
            this.Controls.SetChildIndex(this.HeaderPanel, 0);
            this.Controls.SetChildIndex(this.mainPanel, 0);
            ((System.ComponentModel.ISupportInitialize)(this.RequiredErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.RecommendedErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.HeaderPanel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mainPanel)).EndInit();
            this.mainPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridContainerPanel)).EndInit();
            this.gridContainerPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridPanel)).EndInit();
            this.gridPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.filterPanel)).EndInit();
            this.filterPanel.ResumeLayout(false);
            this.filterPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.topPanel)).EndInit();
            this.topPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.commentsPanel)).EndInit();
            this.commentsPanel.ResumeLayout(false);
            this.commentsPanel.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
