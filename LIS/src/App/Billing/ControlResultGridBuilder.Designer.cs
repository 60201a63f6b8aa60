namespace App.Billing
{
    internal partial class ControlResultGridBuilder : ScannerForm
    {
        private void InitializeComponent()
        {
            headerPanel = new global::DevExpress.XtraEditors.PanelControl();
            addButton = new global::DevExpress.XtraEditors.SimpleButton();
            saveButton = new global::DevExpress.XtraEditors.SimpleButton();
            autoFillButton = new global::DevExpress.XtraEditors.SimpleButton();
            removeButton = new global::DevExpress.XtraEditors.SimpleButton();
            footerPanel = new global::DevExpress.XtraEditors.PanelControl();
            controlsGrid = new global::LIS.Express.Core.ExpressGridEditEntity.ExpressGridEditEntity();
            leftPanel = new global::DevExpress.XtraEditors.PanelControl();
            rightPanel = new global::DevExpress.XtraEditors.PanelControl();
            pendingGrid = new global::LIS.Express.Core.ExpressGridEditEntity.ExpressGridEditEntity();
            gridPanel = new global::DevExpress.XtraEditors.PanelControl();
            commentsPanel = new global::DevExpress.XtraEditors.PanelControl();
            commentPanel = new global::LIS.Express.Controls.ExpressCommentPanel();
            buttonPanel = new global::DevExpress.XtraEditors.PanelControl();
            titleLabel = new global::DevExpress.XtraEditors.LabelControl();
            applyToAllCheck = new global::DevExpress.XtraEditors.CheckEdit();
            ((global::System.ComponentModel.ISupportInitialize)(RequiredErrorProvider)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(RecommendedErrorProvider)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(HeaderPanel)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(headerPanel)).BeginInit();
            headerPanel.SuspendLayout();
            ((global::System.ComponentModel.ISupportInitialize)(footerPanel)).BeginInit();
            footerPanel.SuspendLayout();
            ((global::System.ComponentModel.ISupportInitialize)(leftPanel)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(rightPanel)).BeginInit();
            rightPanel.SuspendLayout();
            ((global::System.ComponentModel.ISupportInitialize)(gridPanel)).BeginInit();
            gridPanel.SuspendLayout();
            ((global::System.ComponentModel.ISupportInitialize)(commentsPanel)).BeginInit();
            commentsPanel.SuspendLayout();
            ((global::System.ComponentModel.ISupportInitialize)(buttonPanel)).BeginInit();
            buttonPanel.SuspendLayout();
            ((global::System.ComponentModel.ISupportInitialize)(applyToAllCheck.Properties)).BeginInit();
            base.SuspendLayout();
            // 
            // HeaderPanel
            // 
            HeaderPanel.Appearance.BackColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            HeaderPanel.Appearance.Options.UseBackColor = true;
            HeaderPanel.Size = new global::System.Drawing.Size(1469, 4);
            // 
            // headerPanel
            // 
            headerPanel.BorderStyle = global::DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            headerPanel.Controls.Add(addButton);
            headerPanel.Controls.Add(saveButton);
            headerPanel.Controls.Add(autoFillButton);
            headerPanel.Controls.Add(removeButton);
            headerPanel.Dock = System.Windows.Forms.DockStyle.Top;
            headerPanel.Location = new global::System.Drawing.Point(0, 4);
            headerPanel.Name = ResourceStrings.GetString2(158335);
            headerPanel.Size = new global::System.Drawing.Size(1469, 42);
            headerPanel.TabIndex = 0;
            // 
            // addButton
            // 
            addButton.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            addButton.Appearance.Font = new global::System.Drawing.Font(ResourceStrings.GetString2(89793), 9.25f);
            addButton.Appearance.Options.UseFont = true;
            addButton.Enabled = false;
            addButton.ImageOptions.Image = (global::System.Drawing.Image)LIS.Properties.Resources.cancel_oclimg16;
            addButton.Location = new global::System.Drawing.Point(1325, 8);
            addButton.Name = ResourceStrings.GetString2(106276);
            addButton.Size = new global::System.Drawing.Size(134, 23);
            addButton.TabIndex = 8;
            addButton.Text = ResourceStrings.GetString2(106295);
            addButton.Click += OnClearClick;
            // 
            // saveButton
            // 
            saveButton.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            saveButton.Appearance.Font = new global::System.Drawing.Font(ResourceStrings.GetString2(89793), 9.25f);
            saveButton.Appearance.Options.UseFont = true;
            saveButton.Enabled = false;
            saveButton.ImageOptions.Image = (global::System.Drawing.Image)LIS.Properties.Resources.save_oclimg16;
            saveButton.Location = new global::System.Drawing.Point(1185, 8);
            saveButton.Name = ResourceStrings.GetString2(262493);
            saveButton.Size = new global::System.Drawing.Size(134, 23);
            saveButton.TabIndex = 7;
            saveButton.Text = ResourceStrings.GetString2(262514);
            saveButton.Click += (sender, e) => FilterResults();
            // 
            // autoFillButton
            // 
            autoFillButton.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            autoFillButton.Appearance.Font = new global::System.Drawing.Font(ResourceStrings.GetString2(89793), 9.25f);
            autoFillButton.Appearance.Options.UseFont = true;
            autoFillButton.Enabled = false;
            autoFillButton.ImageOptions.Image = (global::System.Drawing.Image)LIS.Properties.Resources.save_oclimg16;
            autoFillButton.Location = new global::System.Drawing.Point(1045, 8);
            autoFillButton.Name = ResourceStrings.GetString2(106261);
            autoFillButton.Size = new global::System.Drawing.Size(134, 23);
            autoFillButton.TabIndex = 6;
            autoFillButton.Text = ResourceStrings.GetString2(69289);
            autoFillButton.Click += SubmitResults;
            // 
            // removeButton
            // 
            removeButton.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            removeButton.Appearance.Font = new global::System.Drawing.Font(ResourceStrings.GetString2(89793), 9.25f);
            removeButton.Appearance.Options.UseFont = true;
            removeButton.ImageOptions.Image = (global::System.Drawing.Image)LIS.Properties.Resources.search_oclimg16;
            removeButton.Location = new global::System.Drawing.Point(905, 8);
            removeButton.Name = ResourceStrings.GetString2(169358);
            removeButton.Size = new global::System.Drawing.Size(134, 23);
            removeButton.TabIndex = 5;
            removeButton.Text = ResourceStrings.GetString2(61887);
            removeButton.Click += (sender, e) => LoadControlIds();
            // 
            // footerPanel
            // 
            footerPanel.BorderStyle = global::DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            footerPanel.Controls.Add(controlsGrid);
            footerPanel.Dock = System.Windows.Forms.DockStyle.Top;
            footerPanel.Location = new global::System.Drawing.Point(0, 46);
            footerPanel.Name = ResourceStrings.GetString2(210600);
            footerPanel.Padding = new global::System.Windows.Forms.Padding(3);
            footerPanel.Size = new global::System.Drawing.Size(1469, 207);
            footerPanel.TabIndex = 1;
            // 
            // controlsGrid
            // 
            controlsGrid.CurrentReportType = MIVITIX.Core.Shared.Enums.ReportTypeEnum.Undefined;
            controlsGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            controlsGrid.Location = new global::System.Drawing.Point(5, 5);
            controlsGrid.Name = ResourceStrings.GetString2(262539);
            controlsGrid.ReadOnly = false;
            controlsGrid.ShowRadioButtonFilters = false;
            controlsGrid.ShowBottomBorder = true;
            controlsGrid.Size = new global::System.Drawing.Size(1459, 197);
            controlsGrid.TabIndex = 0;
            // 
            // leftPanel
            // 
            leftPanel.BorderStyle = global::DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            leftPanel.Dock = System.Windows.Forms.DockStyle.Top;
            leftPanel.Location = new global::System.Drawing.Point(0, 253);
            leftPanel.Name = ResourceStrings.GetString2(262564);
            leftPanel.Size = new global::System.Drawing.Size(1469, 34);
            leftPanel.TabIndex = 2;
            // 
            // rightPanel
            // 
            rightPanel.BorderStyle = global::DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            rightPanel.Controls.Add(pendingGrid);
            rightPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            rightPanel.Location = new global::System.Drawing.Point(0, 287);
            rightPanel.Name = ResourceStrings.GetString2(210646);
            rightPanel.Padding = new global::System.Windows.Forms.Padding(3);
            rightPanel.Size = new global::System.Drawing.Size(1469, 226);
            rightPanel.TabIndex = 3;
            // 
            // pendingGrid
            // 
            pendingGrid.CurrentReportType = MIVITIX.Core.Shared.Enums.ReportTypeEnum.Undefined;
            pendingGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            pendingGrid.Location = new global::System.Drawing.Point(5, 5);
            pendingGrid.Name = ResourceStrings.GetString2(262589);
            pendingGrid.ReadOnly = false;
            pendingGrid.ShowRadioButtonFilters = false;
            pendingGrid.ShowBottomBorder = true;
            pendingGrid.Size = new global::System.Drawing.Size(1459, 216);
            pendingGrid.TabIndex = 0;
            // 
            // gridPanel
            // 
            gridPanel.BorderStyle = global::DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            gridPanel.Controls.Add(commentsPanel);
            gridPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            gridPanel.Location = new global::System.Drawing.Point(0, 546);
            gridPanel.Name = ResourceStrings.GetString2(211119);
            gridPanel.Size = new global::System.Drawing.Size(1469, 116);
            gridPanel.TabIndex = 5;
            // 
            // commentsPanel
            // 
            commentsPanel.BorderStyle = global::DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            commentsPanel.Controls.Add(commentPanel);
            commentsPanel.Dock = System.Windows.Forms.DockStyle.Right;
            commentsPanel.Location = new global::System.Drawing.Point(905, 0);
            commentsPanel.Name = ResourceStrings.GetString2(262614);
            commentsPanel.Padding = new global::System.Windows.Forms.Padding(6);
            commentsPanel.Size = new global::System.Drawing.Size(564, 116);
            commentsPanel.TabIndex = 0;
            // 
            // commentPanel
            // 
            commentPanel.Appearance.Font = new global::System.Drawing.Font(ResourceStrings.GetString2(202076), 10f, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            commentPanel.Appearance.Options.UseFont = true;
            commentPanel.CommentsText = ResourceStrings.GetString2(56);
            commentPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            commentPanel.Enabled = false;
            commentPanel.FormattedText = ResourceStrings.GetString2(56);
            commentPanel.IgnoredOnSearch = false;
            commentPanel.Location = new global::System.Drawing.Point(6, 6);
            commentPanel.Name = ResourceStrings.GetString2(254728);
            commentPanel.PlaneText = ResourceStrings.GetString2(105620);
            commentPanel.ShowCommentButton = true;
            commentPanel.Size = new global::System.Drawing.Size(552, 104);
            commentPanel.TabIndex = 1;
            commentPanel.Validated += OnApplyCommentClick;
            // 
            // buttonPanel
            // 
            buttonPanel.BorderStyle = global::DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            buttonPanel.Controls.Add(titleLabel);
            buttonPanel.Controls.Add(applyToAllCheck);
            buttonPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            buttonPanel.Location = new global::System.Drawing.Point(0, 513);
            buttonPanel.Name = ResourceStrings.GetString2(213003);
            buttonPanel.Size = new global::System.Drawing.Size(1469, 33);
            buttonPanel.TabIndex = 4;
            // 
            // titleLabel
            // 
            titleLabel.Location = new global::System.Drawing.Point(905, 13);
            titleLabel.Name = ResourceStrings.GetString2(160096);
            titleLabel.Size = new global::System.Drawing.Size(50, 13);
            titleLabel.TabIndex = 2;
            titleLabel.Text = ResourceStrings.GetString2(17804);
            // 
            // applyToAllCheck
            // 
            applyToAllCheck.Location = new global::System.Drawing.Point(5, 7);
            applyToAllCheck.Name = ResourceStrings.GetString2(262639);
            applyToAllCheck.Properties.Caption = ResourceStrings.GetString2(262674);
            applyToAllCheck.Size = new global::System.Drawing.Size(176, 19);
            applyToAllCheck.TabIndex = 1;
            // 
            // ControlResultGridBuilder
            // 
            Appearance.BackColor = global::System.Drawing.Color.White;
            Appearance.ForeColor = global::System.Drawing.Color.Black;
            Appearance.Options.UseBackColor = true;
            Appearance.Options.UseFont = true;
            Appearance.Options.UseForeColor = true;
            Appearance.Options.UseTextOptions = true;
            Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            AutoScaleDimensions = new global::System.Drawing.SizeF(6f, 13f);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new global::System.Drawing.Size(1469, 662);
            Controls.Add(rightPanel);
            Controls.Add(buttonPanel);
            Controls.Add(gridPanel);
            Controls.Add(leftPanel);
            Controls.Add(footerPanel);
            Controls.Add(headerPanel);
            Name = ResourceStrings.GetString2(262725);
            Text = ResourceStrings.GetString2(267693);
            Controls.SetChildIndex(HeaderPanel, 0);
            Controls.SetChildIndex(headerPanel, 0);
            Controls.SetChildIndex(footerPanel, 0);
            Controls.SetChildIndex(leftPanel, 0);
            Controls.SetChildIndex(gridPanel, 0);
            Controls.SetChildIndex(buttonPanel, 0);
            Controls.SetChildIndex(rightPanel, 0);
            ((global::System.ComponentModel.ISupportInitialize)(RequiredErrorProvider)).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)(RecommendedErrorProvider)).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)(HeaderPanel)).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)(headerPanel)).EndInit();
            headerPanel.ResumeLayout(false);
            ((global::System.ComponentModel.ISupportInitialize)(footerPanel)).EndInit();
            footerPanel.ResumeLayout(false);
            ((global::System.ComponentModel.ISupportInitialize)(leftPanel)).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)(rightPanel)).EndInit();
            rightPanel.ResumeLayout(false);
            ((global::System.ComponentModel.ISupportInitialize)(gridPanel)).EndInit();
            gridPanel.ResumeLayout(false);
            ((global::System.ComponentModel.ISupportInitialize)(commentsPanel)).EndInit();
            commentsPanel.ResumeLayout(false);
            ((global::System.ComponentModel.ISupportInitialize)(buttonPanel)).EndInit();
            buttonPanel.ResumeLayout(false);
            buttonPanel.PerformLayout();
            ((global::System.ComponentModel.ISupportInitialize)(applyToAllCheck.Properties)).EndInit();
            base.ResumeLayout(false);
        }
    }
}
