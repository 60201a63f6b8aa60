using DevExpress.XtraEditors;
using Color = System.Drawing.Color;
using Font = System.Drawing.Font;
using Image = System.Drawing.Image;
using LIS.Express.Core.ExpressGridEditEntity;
using DevExpress.Utils;
using LIS.Express.Controls;

namespace App.Billing
{
    internal partial class AlphaResultsForm : ScannerForm
    {
        private void InitializeComponent()
        {
            this.topPanel = new DevExpress.XtraEditors.PanelControl();
            this.refreshButton = new DevExpress.XtraEditors.SimpleButton();
            this.editButton = new DevExpress.XtraEditors.SimpleButton();
            this.exportButton = new DevExpress.XtraEditors.SimpleButton();
            this.minusButton = new DevExpress.XtraEditors.SimpleButton();
            this.bottomPanel = new DevExpress.XtraEditors.PanelControl();
            this.controlResultGrid = new ExpressGridEditEntity();
            this.leftPanel = new DevExpress.XtraEditors.PanelControl();
            this.rightPanel = new DevExpress.XtraEditors.PanelControl();
            this.resultGrid = new ExpressGridEditEntity();
            this.buttonPanel = new DevExpress.XtraEditors.PanelControl();
            this.commentContainer = new DevExpress.XtraEditors.PanelControl();
            this.commentPanel = new ExpressCommentPanel();
            this.filterPanel = new DevExpress.XtraEditors.PanelControl();
            this.statusLabel = new DevExpress.XtraEditors.LabelControl();
            this.applyAllCheck = new DevExpress.XtraEditors.CheckEdit();
            ((System.ComponentModel.ISupportInitialize)this.RequiredErrorProvider).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.RecommendedErrorProvider).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.HeaderPanel).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.topPanel).BeginInit();
            ((System.Windows.Forms.Control)this.topPanel).SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)this.bottomPanel).BeginInit();
            ((System.Windows.Forms.Control)this.bottomPanel).SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)this.leftPanel).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.rightPanel).BeginInit();
            ((System.Windows.Forms.Control)this.rightPanel).SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)this.buttonPanel).BeginInit();
            ((System.Windows.Forms.Control)this.buttonPanel).SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)this.commentContainer).BeginInit();
            ((System.Windows.Forms.Control)this.commentContainer).SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)this.filterPanel).BeginInit();
            ((System.Windows.Forms.Control)this.filterPanel).SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)this.applyAllCheck.Properties).BeginInit();
            this.SuspendLayout();
            // 
            // HeaderPanel
            // 
            ((DevExpress.XtraEditors.XtraScrollableControl)this.HeaderPanel).Appearance.BackColor = Color.FromArgb(204, 204, 204);
            ((DevExpress.XtraEditors.XtraScrollableControl)this.HeaderPanel).Appearance.Options.UseBackColor = true;
            ((System.Windows.Forms.Control)this.HeaderPanel).Size = new System.Drawing.Size(1469, 4);
            // 
            // topPanel
            // 
            this.topPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            ((System.Windows.Forms.Control)this.topPanel).Controls.Add((System.Windows.Forms.Control)this.refreshButton);
            ((System.Windows.Forms.Control)this.topPanel).Controls.Add((System.Windows.Forms.Control)this.editButton);
            ((System.Windows.Forms.Control)this.topPanel).Controls.Add((System.Windows.Forms.Control)this.exportButton);
            ((System.Windows.Forms.Control)this.topPanel).Controls.Add((System.Windows.Forms.Control)this.minusButton);
            ((System.Windows.Forms.Control)this.topPanel).Dock = System.Windows.Forms.DockStyle.Top;
            ((System.Windows.Forms.Control)this.topPanel).Location = new System.Drawing.Point(0, 4);
            ((System.Windows.Forms.Control)this.topPanel).Name = ResourceStrings.GetString2(158335);
            ((System.Windows.Forms.Control)this.topPanel).Size = new System.Drawing.Size(1469, 42);
            ((System.Windows.Forms.Control)this.topPanel).TabIndex = 0;
            // 
            // refreshButton
            // 
            this.refreshButton.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.refreshButton.Appearance.Font = new System.Drawing.Font(ResourceStrings.GetString2(89793), 9.25f);
            this.refreshButton.Appearance.Options.UseFont = true;
            ((System.Windows.Forms.Control)this.refreshButton).Enabled = false;
            this.refreshButton.ImageOptions.Image = LIS.Properties.Resources.cancel_oclimg16;
            ((System.Windows.Forms.Control)this.refreshButton).Location = new System.Drawing.Point(1325, 8);
            ((System.Windows.Forms.Control)this.refreshButton).Name = ResourceStrings.GetString2(106276);
            ((System.Windows.Forms.Control)this.refreshButton).Size = new System.Drawing.Size(134, 23);
            ((System.Windows.Forms.Control)this.refreshButton).TabIndex = 8;
            ((System.Windows.Forms.Control)this.refreshButton).Text = ResourceStrings.GetString2(106295);
            ((System.Windows.Forms.Control)this.refreshButton).Click += new System.EventHandler(this.OnResetResultsClicked);
            // 
            // editButton
            // 
            this.editButton.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.editButton.Appearance.Font = new System.Drawing.Font(ResourceStrings.GetString2(89793), 9.25f);
            this.editButton.Appearance.Options.UseFont = true;
            ((System.Windows.Forms.Control)this.editButton).Enabled = false;
            this.editButton.ImageOptions.Image = LIS.Properties.Resources.save_oclimg16;
            ((System.Windows.Forms.Control)this.editButton).Location = new System.Drawing.Point(1185, 8);
            ((System.Windows.Forms.Control)this.editButton).Name = ResourceStrings.GetString2(262493);
            ((System.Windows.Forms.Control)this.editButton).Size = new System.Drawing.Size(134, 23);
            ((System.Windows.Forms.Control)this.editButton).TabIndex = 7;
            ((System.Windows.Forms.Control)this.editButton).Text = ResourceStrings.GetString2(262514);
            ((System.Windows.Forms.Control)this.editButton).Click += new System.EventHandler(this.OnViewResults);
            // 
            // exportButton
            // 
            this.exportButton.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.exportButton.Appearance.Font = new System.Drawing.Font(ResourceStrings.GetString2(89793), 9.25f);
            this.exportButton.Appearance.Options.UseFont = true;
            ((System.Windows.Forms.Control)this.exportButton).Enabled = false;
            this.exportButton.ImageOptions.Image = LIS.Properties.Resources.save_oclimg16;
            ((System.Windows.Forms.Control)this.exportButton).Location = new System.Drawing.Point(1045, 8);
            ((System.Windows.Forms.Control)this.exportButton).Name = ResourceStrings.GetString2(106261);
            ((System.Windows.Forms.Control)this.exportButton).Size = new System.Drawing.Size(134, 23);
            ((System.Windows.Forms.Control)this.exportButton).TabIndex = 6;
            ((System.Windows.Forms.Control)this.exportButton).Text = ResourceStrings.GetString2(69289);
            ((System.Windows.Forms.Control)this.exportButton).Click += new System.EventHandler(this.OnRefreshAsync);
            // 
            // minusButton
            // 
            this.minusButton.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.minusButton.Appearance.Font = new System.Drawing.Font(ResourceStrings.GetString2(89793), 9.25f);
            this.minusButton.Appearance.Options.UseFont = true;
            this.minusButton.ImageOptions.Image = LIS.Properties.Resources.search_oclimg16;
            ((System.Windows.Forms.Control)this.minusButton).Location = new System.Drawing.Point(905, 8);
            ((System.Windows.Forms.Control)this.minusButton).Name = ResourceStrings.GetString2(169358);
            ((System.Windows.Forms.Control)this.minusButton).Size = new System.Drawing.Size(134, 23);
            ((System.Windows.Forms.Control)this.minusButton).TabIndex = 5;
            ((System.Windows.Forms.Control)this.minusButton).Text = ResourceStrings.GetString2(61887);
            ((System.Windows.Forms.Control)this.minusButton).Click += new System.EventHandler(this.OnFormShownAsync);
            // 
            // bottomPanel
            // 
            this.bottomPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            ((System.Windows.Forms.Control)this.bottomPanel).Controls.Add((System.Windows.Forms.Control)this.controlResultGrid);
            ((System.Windows.Forms.Control)this.bottomPanel).Dock = System.Windows.Forms.DockStyle.Top;
            ((System.Windows.Forms.Control)this.bottomPanel).Location = new System.Drawing.Point(0, 46);
            ((System.Windows.Forms.Control)this.bottomPanel).Name = ResourceStrings.GetString2(210600);
            ((System.Windows.Forms.Control)this.bottomPanel).Padding = new System.Windows.Forms.Padding(3);
            ((System.Windows.Forms.Control)this.bottomPanel).Size = new System.Drawing.Size(1469, 207);
            ((System.Windows.Forms.Control)this.bottomPanel).TabIndex = 1;
            // 
            // controlResultGrid
            // 
            (this.controlResultGrid).CurrentReportType = MIVITIX.Core.Shared.Enums.ReportTypeEnum.None;
            ((System.Windows.Forms.Control)this.controlResultGrid).Dock = System.Windows.Forms.DockStyle.Fill;
            ((System.Windows.Forms.Control)this.controlResultGrid).Location = new System.Drawing.Point(5, 5);
            ((System.Windows.Forms.Control)this.controlResultGrid).Name = ResourceStrings.GetString2(262539);
            this.controlResultGrid.ReadOnly = false;
            this.controlResultGrid.ShowRadioButtonFilters = false;
            this.controlResultGrid.ShowBottomBorder = true;
            ((System.Windows.Forms.Control)this.controlResultGrid).Size = new System.Drawing.Size(1459, 197);
            ((System.Windows.Forms.Control)this.controlResultGrid).TabIndex = 0;
            // 
            // leftPanel
            // 
            this.leftPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            ((System.Windows.Forms.Control)this.leftPanel).Dock = System.Windows.Forms.DockStyle.Top;
            ((System.Windows.Forms.Control)this.leftPanel).Location = new System.Drawing.Point(0, 253);
            ((System.Windows.Forms.Control)this.leftPanel).Name = ResourceStrings.GetString2(262564);
            ((System.Windows.Forms.Control)this.leftPanel).Size = new System.Drawing.Size(1469, 34);
            ((System.Windows.Forms.Control)this.leftPanel).TabIndex = 2;
            // 
            // rightPanel
            // 
            this.rightPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            ((System.Windows.Forms.Control)this.rightPanel).Controls.Add((System.Windows.Forms.Control)this.resultGrid);
            ((System.Windows.Forms.Control)this.rightPanel).Dock = System.Windows.Forms.DockStyle.Fill;
            ((System.Windows.Forms.Control)this.rightPanel).Location = new System.Drawing.Point(0, 287);
            ((System.Windows.Forms.Control)this.rightPanel).Name = ResourceStrings.GetString2(210646);
            ((System.Windows.Forms.Control)this.rightPanel).Padding = new System.Windows.Forms.Padding(3);
            ((System.Windows.Forms.Control)this.rightPanel).Size = new System.Drawing.Size(1469, 226);
            ((System.Windows.Forms.Control)this.rightPanel).TabIndex = 3;
            // 
            // resultGrid
            // 
            (this.resultGrid).CurrentReportType = MIVITIX.Core.Shared.Enums.ReportTypeEnum.None;
            ((System.Windows.Forms.Control)this.resultGrid).Dock = System.Windows.Forms.DockStyle.Fill;
            ((System.Windows.Forms.Control)this.resultGrid).Location = new System.Drawing.Point(5, 5);
            ((System.Windows.Forms.Control)this.resultGrid).Name = ResourceStrings.GetString2(262589);
            this.resultGrid.ReadOnly = false;
            this.resultGrid.ShowRadioButtonFilters = false;
            this.resultGrid.ShowBottomBorder = true;
            ((System.Windows.Forms.Control)this.resultGrid).Size = new System.Drawing.Size(1459, 216);
            ((System.Windows.Forms.Control)this.resultGrid).TabIndex = 0;
            // 
            // buttonPanel
            // 
            this.buttonPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            ((System.Windows.Forms.Control)this.buttonPanel).Controls.Add((System.Windows.Forms.Control)this.commentContainer);
            ((System.Windows.Forms.Control)this.buttonPanel).Dock = System.Windows.Forms.DockStyle.Bottom;
            ((System.Windows.Forms.Control)this.buttonPanel).Location = new System.Drawing.Point(0, 546);
            ((System.Windows.Forms.Control)this.buttonPanel).Name = ResourceStrings.GetString2(211119);
            ((System.Windows.Forms.Control)this.buttonPanel).Size = new System.Drawing.Size(1469, 116);
            ((System.Windows.Forms.Control)this.buttonPanel).TabIndex = 5;
            // 
            // commentContainer
            // 
            this.commentContainer.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            ((System.Windows.Forms.Control)this.commentContainer).Controls.Add((System.Windows.Forms.Control)this.commentPanel);
            ((System.Windows.Forms.Control)this.commentContainer).Dock = System.Windows.Forms.DockStyle.Right;
            ((System.Windows.Forms.Control)this.commentContainer).Location = new System.Drawing.Point(905, 0);
            ((System.Windows.Forms.Control)this.commentContainer).Name = ResourceStrings.GetString2(262614);
            ((System.Windows.Forms.Control)this.commentContainer).Padding = new System.Windows.Forms.Padding(6);
            ((System.Windows.Forms.Control)this.commentContainer).Size = new System.Drawing.Size(564, 116);
            ((System.Windows.Forms.Control)this.commentContainer).TabIndex = 0;
            // 
            // commentPanel
            // 
            this.commentPanel.Appearance.Font = new System.Drawing.Font(ResourceStrings.GetString2(202076), 10f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.commentPanel.Appearance.Options.UseFont = true;
            this.commentPanel.CommentsText = "";
            ((System.Windows.Forms.Control)this.commentPanel).Dock = System.Windows.Forms.DockStyle.Fill;
            ((System.Windows.Forms.Control)this.commentPanel).Enabled = false;
            this.commentPanel.FormattedText = "";
            this.commentPanel.IgnoredOnSearch = false;
            ((System.Windows.Forms.Control)this.commentPanel).Location = new System.Drawing.Point(6, 6);
            ((System.Windows.Forms.Control)this.commentPanel).Name = ResourceStrings.GetString2(254728);
            this.commentPanel.PlaneText = ResourceStrings.GetString2(105620);
            this.commentPanel.ShowCommentButton = true;
            ((System.Windows.Forms.Control)this.commentPanel).Size = new System.Drawing.Size(552, 104);
            ((System.Windows.Forms.Control)this.commentPanel).TabIndex = 1;
            ((System.Windows.Forms.Control)this.commentPanel).Validated += new System.EventHandler(this.OnSaveCommentClick);
            // 
            // filterPanel
            // 
            this.filterPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            ((System.Windows.Forms.Control)this.filterPanel).Controls.Add((System.Windows.Forms.Control)this.statusLabel);
            ((System.Windows.Forms.Control)this.filterPanel).Controls.Add((System.Windows.Forms.Control)this.applyAllCheck);
            ((System.Windows.Forms.Control)this.filterPanel).Dock = System.Windows.Forms.DockStyle.Bottom;
            ((System.Windows.Forms.Control)this.filterPanel).Location = new System.Drawing.Point(0, 513);
            ((System.Windows.Forms.Control)this.filterPanel).Name = ResourceStrings.GetString2(213003);
            ((System.Windows.Forms.Control)this.filterPanel).Size = new System.Drawing.Size(1469, 33);
            ((System.Windows.Forms.Control)this.filterPanel).TabIndex = 4;
            // 
            // statusLabel
            // 
            ((System.Windows.Forms.Control)this.statusLabel).Location = new System.Drawing.Point(905, 13);
            ((System.Windows.Forms.Control)this.statusLabel).Name = ResourceStrings.GetString2(160096);
            ((System.Windows.Forms.Control)this.statusLabel).Size = new System.Drawing.Size(50, 13);
            ((System.Windows.Forms.Control)this.statusLabel).TabIndex = 2;
            ((System.Windows.Forms.Control)this.statusLabel).Text = ResourceStrings.GetString2(17804);
            // 
            // applyAllCheck
            // 
            ((System.Windows.Forms.Control)this.applyAllCheck).Location = new System.Drawing.Point(5, 7);
            ((System.Windows.Forms.Control)this.applyAllCheck).Name = ResourceStrings.GetString2(262639);
            ((DevExpress.XtraEditors.Repository.BaseRepositoryItemCheckEdit)this.applyAllCheck.Properties).Caption = ResourceStrings.GetString2(262674);
            ((System.Windows.Forms.Control)this.applyAllCheck).Size = new System.Drawing.Size(176, 19);
            ((System.Windows.Forms.Control)this.applyAllCheck).TabIndex = 1;
            this.Appearance.BackColor = Color.White;
            this.Appearance.ForeColor = Color.Black;
            this.Appearance.Options.UseBackColor = true;
            this.Appearance.Options.UseFont = true;
            this.Appearance.Options.UseForeColor = true;
            this.Appearance.Options.UseTextOptions = true;
            this.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            ((System.Windows.Forms.ContainerControl)this).AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
            ((System.Windows.Forms.ContainerControl)this).AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ((System.Windows.Forms.Form)this).ClientSize = new System.Drawing.Size(1469, 662);
            ((System.Windows.Forms.Control)this).Controls.Add((System.Windows.Forms.Control)this.rightPanel);
            ((System.Windows.Forms.Control)this).Controls.Add((System.Windows.Forms.Control)this.filterPanel);
            ((System.Windows.Forms.Control)this).Controls.Add((System.Windows.Forms.Control)this.buttonPanel);
            ((System.Windows.Forms.Control)this).Controls.Add((System.Windows.Forms.Control)this.leftPanel);
            ((System.Windows.Forms.Control)this).Controls.Add((System.Windows.Forms.Control)this.bottomPanel);
            ((System.Windows.Forms.Control)this).Controls.Add((System.Windows.Forms.Control)this.topPanel);
            ((System.Windows.Forms.Control)this).Name = ResourceStrings.GetString2(262725);
            ((System.Windows.Forms.Control)this).Text = ResourceStrings.GetString2(262760);
            ((System.Windows.Forms.Control)this).Controls.SetChildIndex((System.Windows.Forms.Control)this.HeaderPanel, 0);
            ((System.Windows.Forms.Control)this).Controls.SetChildIndex((System.Windows.Forms.Control)this.topPanel, 0);
            ((System.Windows.Forms.Control)this).Controls.SetChildIndex((System.Windows.Forms.Control)this.bottomPanel, 0);
            ((System.Windows.Forms.Control)this).Controls.SetChildIndex((System.Windows.Forms.Control)this.leftPanel, 0);
            ((System.Windows.Forms.Control)this).Controls.SetChildIndex((System.Windows.Forms.Control)this.buttonPanel, 0);
            ((System.Windows.Forms.Control)this).Controls.SetChildIndex((System.Windows.Forms.Control)this.filterPanel, 0);
            ((System.Windows.Forms.Control)this).Controls.SetChildIndex((System.Windows.Forms.Control)this.rightPanel, 0);
            ((System.ComponentModel.ISupportInitialize)this.RequiredErrorProvider).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.RecommendedErrorProvider).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.HeaderPanel).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.topPanel).EndInit();
            ((System.Windows.Forms.Control)this.topPanel).ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)this.bottomPanel).EndInit();
            ((System.Windows.Forms.Control)this.bottomPanel).ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)this.leftPanel).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.rightPanel).EndInit();
            ((System.Windows.Forms.Control)this.rightPanel).ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)this.buttonPanel).EndInit();
            ((System.Windows.Forms.Control)this.buttonPanel).ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)this.commentContainer).EndInit();
            ((System.Windows.Forms.Control)this.commentContainer).ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)this.filterPanel).EndInit();
            ((System.Windows.Forms.Control)this.filterPanel).ResumeLayout(false);
            ((System.Windows.Forms.Control)this.filterPanel).PerformLayout();
            ((System.ComponentModel.ISupportInitialize)this.applyAllCheck.Properties).EndInit();
            ((System.Windows.Forms.Control)this).ResumeLayout(false);
        }
    }
}
