using DevExpress.XtraEditors;
using LIS.Express.Core.ExpressGridEditEntity;
using MIVITIX.Core.Shared.Enums;
using System.Windows.Forms;

namespace App.Billing
{
    partial class AccountCreditsForm2
    {
        private System.ComponentModel.IContainer components;
        private PanelControl panelControlGridView;
        private ExpressGridEditEntity expressGridEditEntity;
        private PanelControl panelControl1;
        private LabeledStatusBox dateLabeledUpdated2;
        private LabeledStatusBox dateLabeledUpdated1;
        private SimpleButton btnSearch;
        private DateTimeSelector dateRangeControl2;
        private DateTimeSelector dateRangeControl1;
        private SimpleButton btnReset;

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            panelControlGridView = new PanelControl();
            expressGridEditEntity = new ExpressGridEditEntity();
            panelControl1 = new PanelControl();
            btnReset = new SimpleButton();
            dateRangeControl2 = new DateTimeSelector();
            dateRangeControl1 = new DateTimeSelector();
            dateLabeledUpdated2 = new LabeledStatusBox();
            dateLabeledUpdated1 = new LabeledStatusBox();
            btnSearch = new SimpleButton();
            ((System.ComponentModel.ISupportInitialize)RequiredErrorProvider).BeginInit();
            ((System.ComponentModel.ISupportInitialize)RecommendedErrorProvider).BeginInit();
            ((System.ComponentModel.ISupportInitialize)HeaderPanel).BeginInit();
            ((System.ComponentModel.ISupportInitialize)panelControlGridView).BeginInit();
            ((System.Windows.Forms.Control)panelControlGridView).SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)panelControl1).BeginInit();
            ((System.Windows.Forms.Control)panelControl1).SuspendLayout();
            SuspendLayout();
            // 
            // HeaderPanel
            // 
            HeaderPanel.Appearance.BackColor = System.Drawing.Color.FromArgb(204, 204, 204);
            HeaderPanel.Appearance.Options.UseBackColor = true;
            HeaderPanel.Size = new System.Drawing.Size(1068, 4);
            // 
            // panelControlGridView
            // 
            panelControlGridView.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            panelControlGridView.Controls.Add(expressGridEditEntity);
            panelControlGridView.Location = new System.Drawing.Point(0, 89);
            panelControlGridView.Name = "panelControlGridView";
            panelControlGridView.Size = new System.Drawing.Size(1068, 563);
            panelControlGridView.TabIndex = 1;
            // 
            // expressGridEditEntity
            // 
            expressGridEditEntity.CurrentReportType = ReportTypeEnum.List;
            expressGridEditEntity.Dock = System.Windows.Forms.DockStyle.Fill;
            expressGridEditEntity.Editable = false;
            expressGridEditEntity.Location = new System.Drawing.Point(2, 2);
            expressGridEditEntity.Name = "expressGridEditEntity";
            expressGridEditEntity.ReadOnly = true;
            expressGridEditEntity.ShowRadioButtonFilters = false;
            expressGridEditEntity.Size = new System.Drawing.Size(1064, 559);
            expressGridEditEntity.TabIndex = 0;
            // 
            // panelControl1
            // 
            panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            panelControl1.Controls.Add(btnReset);
            panelControl1.Controls.Add(dateRangeControl2);
            panelControl1.Controls.Add(dateRangeControl1);
            panelControl1.Controls.Add(dateLabeledUpdated2);
            panelControl1.Controls.Add(dateLabeledUpdated1);
            panelControl1.Controls.Add(btnSearch);
            panelControl1.Dock = System.Windows.Forms.DockStyle.Top;
            panelControl1.Location = new System.Drawing.Point(0, 4);
            panelControl1.Name = "panelControl1";
            panelControl1.Size = new System.Drawing.Size(1068, 85);
            panelControl1.TabIndex = 2;
            // 
            // btnReset
            // 
            btnReset.ImageOptions.Image = LIS.Properties.Resources.reset_oclimg16;
            btnReset.Location = new System.Drawing.Point(990, 48);
            btnReset.Name = "btnReset";
            btnReset.Size = new System.Drawing.Size(75, 23);
            btnReset.TabIndex = 7;
            btnReset.Text = "Reset";
            btnReset.Click += btnReset_Click;
            // 
            // dateRangeControl2
            // 
            dateRangeControl2.AllowEmptyDate = true;
            dateRangeControl2.Location = new System.Drawing.Point(96, 51);
            dateRangeControl2.MaxDate = new System.DateTime(9999, 12, 31, 23, 59, 59, 999);
            dateRangeControl2.MinDate = new System.DateTime(0L);
            dateRangeControl2.Name = "dateRangeControl2";
            dateRangeControl2.TimeVisible = false;
            dateRangeControl2.Size = new System.Drawing.Size(240, 22);
            dateRangeControl2.TabIndex = 6;
            dateRangeControl2.Tag = "Entered date range";
            // 
            // dateRangeControl1
            // 
            dateRangeControl1.AllowEmptyDate = true;
            dateRangeControl1.Location = new System.Drawing.Point(96, 23);
            dateRangeControl1.MaxDate = new System.DateTime(9999, 12, 31, 23, 59, 59, 999);
            dateRangeControl1.MinDate = new System.DateTime(0L);
            dateRangeControl1.Name = "dateRangeControl1";
            dateRangeControl1.TimeVisible = false;
            dateRangeControl1.Size = new System.Drawing.Size(240, 22);
            dateRangeControl1.TabIndex = 5;
            dateRangeControl1.Tag = "Entered date range";
            // 
            // dateLabeledUpdated2
            // 
            dateLabeledUpdated2.LabelText = "Date To:";
            dateLabeledUpdated2.Location = new System.Drawing.Point(6, 51);
            dateLabeledUpdated2.Name = "dateLabeledUpdated2";
            dateLabeledUpdated2.BadgeVisible = false;
            dateLabeledUpdated2.Size = new System.Drawing.Size(84, 26);
            dateLabeledUpdated2.TabIndex = 4;
            dateLabeledUpdated2.TabStop = false;
            // 
            // dateLabeledUpdated1
            // 
            dateLabeledUpdated1.LabelText = "Date From:";
            dateLabeledUpdated1.Location = new System.Drawing.Point(6, 25);
            dateLabeledUpdated1.Name = "dateLabeledUpdated1";
            dateLabeledUpdated1.BadgeVisible = false;
            dateLabeledUpdated1.Size = new System.Drawing.Size(84, 26);
            dateLabeledUpdated1.TabIndex = 3;
            dateLabeledUpdated1.TabStop = false;
            // 
            // btnSearch
            // 
            btnSearch.ImageOptions.Image = LIS.Properties.Resources.search_oclimg16;
            btnSearch.Location = new System.Drawing.Point(990, 20);
            btnSearch.Name = "btnSearch";
            btnSearch.Size = new System.Drawing.Size(75, 23);
            btnSearch.TabIndex = 0;
            btnSearch.Text = "Search";
            btnSearch.Click += btnSearch_ClickAsync;
            // 
            // AccountCreditsForm2
            // 
            Appearance.BackColor = System.Drawing.Color.White;
            Appearance.ForeColor = System.Drawing.Color.Black;
            Appearance.Options.UseBackColor = true;
            Appearance.Options.UseFont = true;
            Appearance.Options.UseForeColor = true;
            Appearance.Options.UseTextOptions = true;
            Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(1068, 652);
            Controls.Add(panelControlGridView);
            Controls.Add(panelControl1);
            Name = "ClientCreditsView";
            Text = "Client Credits";
            Controls.SetChildIndex(HeaderPanel, 0);
            Controls.SetChildIndex(panelControl1, 0);
            Controls.SetChildIndex(panelControlGridView, 0);
            ((System.ComponentModel.ISupportInitialize)RequiredErrorProvider).EndInit();
            ((System.ComponentModel.ISupportInitialize)RecommendedErrorProvider).EndInit();
            ((System.ComponentModel.ISupportInitialize)HeaderPanel).EndInit();
            ((System.ComponentModel.ISupportInitialize)panelControlGridView).EndInit();
            ((System.Windows.Forms.Control)panelControlGridView).ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)panelControl1).EndInit();
            ((System.Windows.Forms.Control)panelControl1).ResumeLayout(false);
            ResumeLayout(false);
        }
        #endregion
    }
}
