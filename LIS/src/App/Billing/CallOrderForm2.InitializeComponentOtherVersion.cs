/*
 * Creates, docks and wires this form's panels, grids and buttons.
 */
#nullable enable

using DevExpress.XtraEditors;

namespace App.Billing {
    internal partial class CallOrderForm2 : ScannerForm {
        /// <summary>
        /// Layout stays suspended until every control is configured.
        /// </summary>
        private void InitializeComponent() {
            filterPanel = new DevExpress.XtraEditors.PanelControl();
            summaryGroup = new DevExpress.XtraEditors.GroupControl();
            commentLabel = new DevExpress.XtraEditors.LabelControl();
            statusLabel = new DevExpress.XtraEditors.LabelControl();
            priorityCombo = new DevExpress.XtraEditors.CheckedComboBoxEdit();
            callBindingSource = new EntityLookupControl();
            saveButton = new DevExpress.XtraEditors.SimpleButton();
            resultBindingSource = new EntityLookupControl();
            actionPanel = new DevExpress.XtraEditors.PanelControl();
            gridPanel = new DevExpress.XtraEditors.PanelControl();
            headerPanel = new DevExpress.XtraEditors.PanelControl();
            resultGrid = new LIS.Express.Core.ExpressGridEditEntity.ExpressGridEditEntity();
            resultPanel = new DevExpress.XtraEditors.PanelControl();
            exportButton = new DevExpress.XtraEditors.SimpleButton();
            orderPanel = new DevExpress.XtraEditors.PanelControl();
            triggeredRuleLabel = new DevExpress.XtraEditors.LabelControl();
            editableLabel = new DevExpress.XtraEditors.LabelControl();
            summaryPanel = new DevExpress.XtraEditors.PanelControl();
            detailPanel = new DevExpress.XtraEditors.PanelControl();
            callGrid = new LIS.Express.Core.ExpressGridEditEntity.ExpressGridEditEntity();
            footerPanel = new DevExpress.XtraEditors.PanelControl();
            refreshButton = new DevExpress.XtraEditors.SimpleButton();
            searchButton = new DevExpress.XtraEditors.SimpleButton();
            deleteButton = new DevExpress.XtraEditors.SimpleButton();
            toolbarPanel = new DevExpress.XtraEditors.PanelControl();
            internalCommentLabel = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)RequiredErrorProvider).BeginInit();
            ((System.ComponentModel.ISupportInitialize)RecommendedErrorProvider).BeginInit();
            ((System.ComponentModel.ISupportInitialize)HeaderPanel).BeginInit();
            ((System.ComponentModel.ISupportInitialize)filterPanel).BeginInit();
            ((System.Windows.Forms.Control)filterPanel).SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)summaryGroup).BeginInit();
            ((System.Windows.Forms.Control)summaryGroup).SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)priorityCombo.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)actionPanel).BeginInit();
            ((System.Windows.Forms.Control)actionPanel).SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)gridPanel).BeginInit();
            ((System.Windows.Forms.Control)gridPanel).SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)headerPanel).BeginInit();
            ((System.Windows.Forms.Control)headerPanel).SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)resultPanel).BeginInit();
            ((System.Windows.Forms.Control)resultPanel).SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)orderPanel).BeginInit();
            ((System.Windows.Forms.Control)orderPanel).SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)summaryPanel).BeginInit();
            ((System.Windows.Forms.Control)summaryPanel).SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)detailPanel).BeginInit();
            ((System.Windows.Forms.Control)detailPanel).SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)footerPanel).BeginInit();
            ((System.Windows.Forms.Control)footerPanel).SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)toolbarPanel).BeginInit();
            ((System.Windows.Forms.Control)toolbarPanel).SuspendLayout();
            SuspendLayout();
            // 
            // HeaderPanel
            // 
            ((DevExpress.XtraEditors.XtraScrollableControl)HeaderPanel).Appearance.BackColor = System.Drawing.Color.FromArgb(204, 204, 204);
            ((DevExpress.XtraEditors.XtraScrollableControl)HeaderPanel).Appearance.Options.UseBackColor = true;
            ((System.Windows.Forms.Control)HeaderPanel).Size = new System.Drawing.Size(1223, 4);
            // 
            // filterPanel
            // 
            filterPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            filterPanel.Controls.Add(summaryGroup);
            filterPanel.Dock = System.Windows.Forms.DockStyle.Right;
            filterPanel.Location = new System.Drawing.Point(928, 4);
            filterPanel.Name = ResourceStrings.GetString2(159293);
            filterPanel.Padding = new System.Windows.Forms.Padding(5);
            filterPanel.Size = new System.Drawing.Size(295, 612);
            filterPanel.TabIndex = 0;
            // 
            // summaryGroup
            // 
            summaryGroup.Controls.Add(commentLabel);
            summaryGroup.Controls.Add(statusLabel);
            summaryGroup.Controls.Add(priorityCombo);
            summaryGroup.Controls.Add(callBindingSource);
            summaryGroup.Controls.Add(saveButton);
            summaryGroup.Controls.Add(resultBindingSource);
            summaryGroup.Dock = System.Windows.Forms.DockStyle.Fill;
            summaryGroup.Location = new System.Drawing.Point(5, 5);
            summaryGroup.Name = ResourceStrings.GetString2(255548);
            summaryGroup.Size = new System.Drawing.Size(285, 602);
            summaryGroup.TabIndex = 0;
            summaryGroup.Text = ResourceStrings.GetString2(255585);
            // 
            // commentLabel
            // 
            commentLabel.Appearance.FontSizeDelta = 1;
            commentLabel.Appearance.Options.UseFont = true;
            commentLabel.Location = new System.Drawing.Point(9, 5);
            commentLabel.Name = ResourceStrings.GetString2(187967);
            commentLabel.Size = new System.Drawing.Size(31, 14);
            commentLabel.TabIndex = 30;
            commentLabel.Text = ResourceStrings.GetString2(255585);
            commentLabel.Visible = false;
            // 
            // statusLabel
            // 
            statusLabel.Appearance.FontSizeDelta = 1;
            statusLabel.Appearance.Options.UseFont = true;
            statusLabel.Location = new System.Drawing.Point(241, 15);
            statusLabel.Name = ResourceStrings.GetString2(161377);
            statusLabel.Size = new System.Drawing.Size(37, 14);
            statusLabel.TabIndex = 29;
            statusLabel.Text = ResourceStrings.GetString2(146692);
            // 
            // priorityCombo
            // 
            priorityCombo.Location = new System.Drawing.Point(9, 35);
            priorityCombo.Name = ResourceStrings.GetString2(163454);
            priorityCombo.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            priorityCombo.Size = new System.Drawing.Size(269, 20);
            priorityCombo.TabIndex = 0;
            // 
            // callBindingSource
            // 
            callBindingSource.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            callBindingSource.Caption = ResourceStrings.GetString2(245686);
            callBindingSource.DesignTimeElementType = null;
            callBindingSource.Location = new System.Drawing.Point(9, 63);
            callBindingSource.Name = ResourceStrings.GetString2(255600);
            callBindingSource.Size = new System.Drawing.Size(269, 153);
            callBindingSource.TabIndex = 1;
            callBindingSource.UseSelectable = true;
            // 
            // saveButton
            // 
            saveButton.ImageOptions.Image = LIS.Properties.Resources.search_oclimg16;
            saveButton.Location = new System.Drawing.Point(186, 572);
            saveButton.Name = ResourceStrings.GetString2(255625);
            saveButton.Size = new System.Drawing.Size(92, 23);
            saveButton.TabIndex = 3;
            saveButton.Text = ResourceStrings.GetString2(255650);
            saveButton.Click += OnLoadAsync;
            // 
            // resultBindingSource
            // 
            resultBindingSource.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            resultBindingSource.Caption = ResourceStrings.GetString2(245686);
            resultBindingSource.DesignTimeElementType = null;
            resultBindingSource.Location = new System.Drawing.Point(9, 222);
            resultBindingSource.Name = ResourceStrings.GetString2(255673);
            resultBindingSource.Size = new System.Drawing.Size(269, 153);
            resultBindingSource.TabIndex = 2;
            resultBindingSource.UseSelectable = true;
            // 
            // actionPanel
            // 
            actionPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            actionPanel.Controls.Add(gridPanel);
            actionPanel.Controls.Add(orderPanel);
            actionPanel.Controls.Add(summaryPanel);
            actionPanel.Controls.Add(toolbarPanel);
            actionPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            actionPanel.Location = new System.Drawing.Point(0, 4);
            actionPanel.Name = ResourceStrings.GetString2(255694);
            actionPanel.Padding = new System.Windows.Forms.Padding(5);
            actionPanel.Size = new System.Drawing.Size(928, 612);
            actionPanel.TabIndex = 2;
            // 
            // gridPanel
            // 
            gridPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            gridPanel.Controls.Add(headerPanel);
            gridPanel.Controls.Add(resultPanel);
            gridPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            gridPanel.Location = new System.Drawing.Point(5, 272);
            gridPanel.Name = ResourceStrings.GetString2(255731);
            gridPanel.Size = new System.Drawing.Size(918, 335);
            gridPanel.TabIndex = 1;
            // 
            // headerPanel
            // 
            headerPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            headerPanel.Controls.Add(resultGrid);
            headerPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            headerPanel.Location = new System.Drawing.Point(0, 0);
            headerPanel.Name = ResourceStrings.GetString2(255780);
            headerPanel.Size = new System.Drawing.Size(918, 301);
            headerPanel.TabIndex = 0;
            // 
            // resultGrid
            // 
            resultGrid.CurrentReportType = MIVITIX.Core.Shared.Enums.ReportTypeEnum.All;
            resultGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            resultGrid.Location = new System.Drawing.Point(0, 0);
            resultGrid.Name = ResourceStrings.GetString2(253365);
            resultGrid.ReadOnly = false;
            resultGrid.ShowRadioButtonFilters = true;
            resultGrid.Size = new System.Drawing.Size(918, 301);
            resultGrid.TabIndex = 0;
            resultGrid.ShowBottomBorder = true;
            // 
            // resultPanel
            // 
            resultPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            resultPanel.Controls.Add(exportButton);
            resultPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            resultPanel.Location = new System.Drawing.Point(0, 301);
            resultPanel.Name = ResourceStrings.GetString2(255837);
            resultPanel.Size = new System.Drawing.Size(918, 34);
            resultPanel.TabIndex = 0;
            // 
            // exportButton
            // 
            exportButton.Location = new System.Drawing.Point(807, 5);
            exportButton.Name = ResourceStrings.GetString2(255894);
            exportButton.Size = new System.Drawing.Size(92, 23);
            exportButton.TabIndex = 4;
            exportButton.Text = ResourceStrings.GetString2(255921);
            exportButton.Click += OnExportClick;
            // 
            // orderPanel
            // 
            orderPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            orderPanel.Controls.Add(triggeredRuleLabel);
            orderPanel.Controls.Add(editableLabel);
            orderPanel.Dock = System.Windows.Forms.DockStyle.Top;
            orderPanel.Location = new System.Drawing.Point(5, 244);
            orderPanel.Name = ResourceStrings.GetString2(255944);
            orderPanel.Size = new System.Drawing.Size(918, 28);
            orderPanel.TabIndex = 1;
            // 
            // triggeredRuleLabel
            // 
            triggeredRuleLabel.Appearance.FontSizeDelta = 1;
            triggeredRuleLabel.Appearance.Options.UseFont = true;
            triggeredRuleLabel.Location = new System.Drawing.Point(40, 8);
            triggeredRuleLabel.Name = ResourceStrings.GetString2(212853);
            triggeredRuleLabel.Size = new System.Drawing.Size(260, 14);
            triggeredRuleLabel.TabIndex = 30;
            triggeredRuleLabel.Text = ResourceStrings.GetString2(256001);
            // 
            // editableLabel
            // 
            editableLabel.Appearance.FontSizeDelta = 1;
            editableLabel.Appearance.Options.UseFont = true;
            editableLabel.Location = new System.Drawing.Point(4, 8);
            editableLabel.Name = ResourceStrings.GetString2(160096);
            editableLabel.Size = new System.Drawing.Size(30, 14);
            editableLabel.TabIndex = 29;
            editableLabel.Text = ResourceStrings.GetString2(18281);
            // 
            // summaryPanel
            // 
            summaryPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            summaryPanel.Controls.Add(detailPanel);
            summaryPanel.Controls.Add(footerPanel);
            summaryPanel.Dock = System.Windows.Forms.DockStyle.Top;
            summaryPanel.Location = new System.Drawing.Point(5, 33);
            summaryPanel.Name = ResourceStrings.GetString2(256102);
            summaryPanel.Size = new System.Drawing.Size(918, 211);
            summaryPanel.TabIndex = 1;
            // 
            // detailPanel
            // 
            detailPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            detailPanel.Controls.Add(callGrid);
            detailPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            detailPanel.Location = new System.Drawing.Point(0, 0);
            detailPanel.Name = ResourceStrings.GetString2(256151);
            detailPanel.Size = new System.Drawing.Size(918, 178);
            detailPanel.TabIndex = 1;
            // 
            // callGrid
            // 
            callGrid.CurrentReportType = MIVITIX.Core.Shared.Enums.ReportTypeEnum.All;
            callGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            callGrid.Location = new System.Drawing.Point(0, 0);
            callGrid.Name = ResourceStrings.GetString2(210625);
            callGrid.ReadOnly = false;
            callGrid.ShowRadioButtonFilters = true;
            callGrid.Size = new System.Drawing.Size(918, 178);
            callGrid.TabIndex = 0;
            callGrid.ShowBottomBorder = true;
            // 
            // footerPanel
            // 
            footerPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            footerPanel.Controls.Add(refreshButton);
            footerPanel.Controls.Add(searchButton);
            footerPanel.Controls.Add(deleteButton);
            footerPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            footerPanel.Location = new System.Drawing.Point(0, 178);
            footerPanel.Name = ResourceStrings.GetString2(256202);
            footerPanel.Size = new System.Drawing.Size(918, 33);
            footerPanel.TabIndex = 0;
            // 
            // refreshButton
            // 
            refreshButton.Location = new System.Drawing.Point(612, 6);
            refreshButton.Name = ResourceStrings.GetString2(256253);
            refreshButton.Size = new System.Drawing.Size(92, 23);
            refreshButton.TabIndex = 3;
            refreshButton.Text = ResourceStrings.GetString2(16671);
            refreshButton.Click += OnAssignClick;
            // 
            // searchButton
            // 
            searchButton.Location = new System.Drawing.Point(711, 6);
            searchButton.Name = ResourceStrings.GetString2(256282);
            searchButton.Size = new System.Drawing.Size(92, 23);
            searchButton.TabIndex = 2;
            searchButton.Text = ResourceStrings.GetString2(256305);
            searchButton.Click += OnSearchClick;
            // 
            // deleteButton
            // 
            deleteButton.Location = new System.Drawing.Point(807, 6);
            deleteButton.Name = ResourceStrings.GetString2(256324);
            deleteButton.Size = new System.Drawing.Size(92, 23);
            deleteButton.TabIndex = 0;
            deleteButton.Text = ResourceStrings.GetString2(256355);
            deleteButton.Click += OnSaveClickAsync;
            // 
            // toolbarPanel
            // 
            toolbarPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            toolbarPanel.Controls.Add(internalCommentLabel);
            toolbarPanel.Dock = System.Windows.Forms.DockStyle.Top;
            toolbarPanel.Location = new System.Drawing.Point(5, 5);
            toolbarPanel.Name = ResourceStrings.GetString2(256384);
            toolbarPanel.Size = new System.Drawing.Size(918, 28);
            toolbarPanel.TabIndex = 0;
            // 
            // internalCommentLabel
            // 
            internalCommentLabel.Appearance.FontSizeDelta = 1;
            internalCommentLabel.Appearance.Options.UseFont = true;
            internalCommentLabel.Location = new System.Drawing.Point(3, 7);
            internalCommentLabel.Name = ResourceStrings.GetString2(160634);
            internalCommentLabel.Size = new System.Drawing.Size(36, 14);
            internalCommentLabel.TabIndex = 29;
            internalCommentLabel.Text = ResourceStrings.GetString2(17015);
            // 
            // CallOrderForm2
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
            ClientSize = new System.Drawing.Size(1223, 616);
            Controls.Add(actionPanel);
            Controls.Add(filterPanel);
            Name = ResourceStrings.GetString2(256429);
            Text = ResourceStrings.GetString2(16696);
            Controls.SetChildIndex(HeaderPanel, 0);
            Controls.SetChildIndex(filterPanel, 0);
            Controls.SetChildIndex(actionPanel, 0);
            ((System.ComponentModel.ISupportInitialize)RequiredErrorProvider).EndInit();
            ((System.ComponentModel.ISupportInitialize)RecommendedErrorProvider).EndInit();
            ((System.ComponentModel.ISupportInitialize)HeaderPanel).EndInit();
            ((System.ComponentModel.ISupportInitialize)filterPanel).EndInit();
            ((System.Windows.Forms.Control)filterPanel).ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)summaryGroup).EndInit();
            ((System.Windows.Forms.Control)summaryGroup).ResumeLayout(false);
            ((System.Windows.Forms.Control)summaryGroup).PerformLayout();
            ((System.ComponentModel.ISupportInitialize)priorityCombo.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)actionPanel).EndInit();
            ((System.Windows.Forms.Control)actionPanel).ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)gridPanel).EndInit();
            ((System.Windows.Forms.Control)gridPanel).ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)headerPanel).EndInit();
            ((System.Windows.Forms.Control)headerPanel).ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)resultPanel).EndInit();
            ((System.Windows.Forms.Control)resultPanel).ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)orderPanel).EndInit();
            ((System.Windows.Forms.Control)orderPanel).ResumeLayout(false);
            ((System.Windows.Forms.Control)orderPanel).PerformLayout();
            ((System.ComponentModel.ISupportInitialize)summaryPanel).EndInit();
            ((System.Windows.Forms.Control)summaryPanel).ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)detailPanel).EndInit();
            ((System.Windows.Forms.Control)detailPanel).ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)footerPanel).EndInit();
            ((System.Windows.Forms.Control)footerPanel).ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)toolbarPanel).EndInit();
            ((System.Windows.Forms.Control)toolbarPanel).ResumeLayout(false);
            ((System.Windows.Forms.Control)toolbarPanel).PerformLayout();
            ResumeLayout(false);
        }
    }
}
