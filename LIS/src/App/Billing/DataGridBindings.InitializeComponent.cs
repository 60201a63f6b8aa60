/*
 * Creates, positions and wires the header editors and quantity buttons above the grid.
 */
namespace App.Billing
{
    internal partial class DataGridBindings : GridForm
    {
        private void InitializeComponent()
        {
            supervisorSelector = new LabeledStatusBox();
            titleLabel = new DevExpress.XtraEditors.LabelControl();
            codeEdit = new LIS.Express.Controls.AdvancedTextEdit.AdvancedTextEdit();
            contactsButton = new LIS.Express.Controls.Button.ExpressQuantityButton();
            locationLookup = new SearchLookUpControl();
            locationLabel = new DevExpress.XtraEditors.LabelControl();
            supervisorLookup = new SearchLookUpControl();
            supervisorLabel = new DevExpress.XtraEditors.LabelControl();
            descriptionLabel = new DevExpress.XtraEditors.LabelControl();
            descriptionEdit = new DevExpress.XtraEditors.MemoEdit();
            locationSelector = new LabeledStatusBox();
            nameEdit = new LIS.Express.Controls.AdvancedTextEdit.AdvancedTextEdit();
            categoryEdit = new LIS.Express.Controls.AdvancedTextEdit.AdvancedTextEdit();
            instrumentsButton = new LIS.Express.Controls.Button.ExpressQuantityButton();
            worksheetQuantityButton = new LIS.Express.Controls.Button.ExpressQuantityButton();
            employeeQuantityButton = new LIS.Express.Controls.Button.ExpressQuantityButton();
            commentsEditor = new CommentButton();
            ((System.ComponentModel.ISupportInitialize)topPanel).BeginInit();
            topPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)gridPanel).BeginInit();
            gridPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)rightPanel).BeginInit();
            rightPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)toolbarPanel).BeginInit();
            toolbarPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)statusPanel).BeginInit();
            statusPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)RequiredErrorProvider).BeginInit();
            ((System.ComponentModel.ISupportInitialize)RecommendedErrorProvider).BeginInit();
            ((System.ComponentModel.ISupportInitialize)HeaderPanel).BeginInit();
            ((System.ComponentModel.ISupportInitialize)codeEdit.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)descriptionEdit.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)nameEdit.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)categoryEdit.Properties).BeginInit();
            SuspendLayout();
            // 
            // topPanel
            // 
            topPanel.Controls.Add(commentsEditor);
            topPanel.Controls.Add(employeeQuantityButton);
            topPanel.Controls.Add(worksheetQuantityButton);
            topPanel.Controls.Add(instrumentsButton);
            topPanel.Controls.Add(categoryEdit);
            topPanel.Controls.Add(descriptionEdit);
            topPanel.Controls.Add(descriptionLabel);
            topPanel.Controls.Add(supervisorLookup);
            topPanel.Controls.Add(supervisorLabel);
            topPanel.Controls.Add(locationLabel);
            topPanel.Controls.Add(locationLookup);
            topPanel.Controls.Add(contactsButton);
            topPanel.Controls.Add(nameEdit);
            topPanel.Controls.Add(codeEdit);
            topPanel.Controls.Add(titleLabel);
            topPanel.Controls.Add(locationSelector);
            topPanel.Controls.Add(supervisorSelector);
            topPanel.Size = new System.Drawing.Size(886, 275);
            topPanel.Controls.SetChildIndex(supervisorSelector, 0);
            topPanel.Controls.SetChildIndex(locationSelector, 0);
            topPanel.Controls.SetChildIndex(titleLabel, 0);
            topPanel.Controls.SetChildIndex(codeEdit, 0);
            topPanel.Controls.SetChildIndex(nameEdit, 0);
            topPanel.Controls.SetChildIndex(contactsButton, 0);
            topPanel.Controls.SetChildIndex(locationLookup, 0);
            topPanel.Controls.SetChildIndex(locationLabel, 0);
            topPanel.Controls.SetChildIndex(supervisorLabel, 0);
            topPanel.Controls.SetChildIndex(supervisorLookup, 0);
            topPanel.Controls.SetChildIndex(descriptionLabel, 0);
            topPanel.Controls.SetChildIndex(descriptionEdit, 0);
            topPanel.Controls.SetChildIndex(rightPanel, 0);
            topPanel.Controls.SetChildIndex(categoryEdit, 0);
            topPanel.Controls.SetChildIndex(instrumentsButton, 0);
            topPanel.Controls.SetChildIndex(worksheetQuantityButton, 0);
            topPanel.Controls.SetChildIndex(employeeQuantityButton, 0);
            topPanel.Controls.SetChildIndex(commentsEditor, 0);
            // 
            // gridPanel
            // 
            gridPanel.Appearance.BackColor = System.Drawing.Color.FromArgb(204, 204, 204);
            gridPanel.Appearance.Options.UseBackColor = true;
            gridPanel.Appearance.Options.UseBorderColor = true;
            gridPanel.Location = new System.Drawing.Point(0, 279);
            gridPanel.Size = new System.Drawing.Size(886, 356);
            // 
            // rightPanel
            // 
            rightPanel.Location = new System.Drawing.Point(807, 0);
            rightPanel.Size = new System.Drawing.Size(79, 275);
            // 
            // statusPanel
            // 
            statusPanel.Size = new System.Drawing.Size(79, 104);
            // 
            // commandBar
            // 
            commandBar.Appearance.BackColor = System.Drawing.SystemColors.ControlLightLight;
            commandBar.Appearance.Options.UseBackColor = true;
            // 
            // reportGrid
            // 
            reportGrid.AutoSizeColumns = true;
            reportGrid.Size = new System.Drawing.Size(886, 352);
            reportGrid.ShowFindPanel = true;
            reportGrid.ShowFooter = true;
            // 
            // HeaderPanel
            // 
            HeaderPanel.Appearance.BackColor = System.Drawing.Color.FromArgb(204, 204, 204);
            HeaderPanel.Appearance.Options.UseBackColor = true;
            HeaderPanel.Size = new System.Drawing.Size(886, 4);
            // 
            // supervisorSelector
            // 
            supervisorSelector.Appearance.FontSizeDelta = 1;
            supervisorSelector.Appearance.Options.UseFont = true;
            supervisorSelector.LabelText = ResourceStrings.GetString2(160893);
            supervisorSelector.Location = new System.Drawing.Point(15, 15);
            supervisorSelector.Name = ResourceStrings.GetString2(158997);
            supervisorSelector.BadgeVisible = true;
            supervisorSelector.Size = new System.Drawing.Size(52, 26);
            supervisorSelector.TabIndex = 25;
            supervisorSelector.TabStop = false;
            // 
            // titleLabel
            // 
            titleLabel.Appearance.FontSizeDelta = 1;
            titleLabel.Appearance.Options.UseFont = true;
            titleLabel.Location = new System.Drawing.Point(364, 73);
            titleLabel.Name = ResourceStrings.GetString2(160634);
            titleLabel.Size = new System.Drawing.Size(46, 14);
            titleLabel.TabIndex = 28;
            titleLabel.Text = ResourceStrings.GetString2(285918);
            // 
            // codeEdit
            // 
            codeEdit.Format = LIS.Express.Controls.AdvancedTextEdit.Enum.TextFormat.Text;
            codeEdit.Location = new System.Drawing.Point(105, 12);
            codeEdit.Name = ResourceStrings.GetString2(183360);
            codeEdit.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            codeEdit.Size = new System.Drawing.Size(535, 20);
            codeEdit.TabIndex = 0;
            // 
            // contactsButton
            // 
            contactsButton.ButtonText = ResourceStrings.GetString2(17821);
            contactsButton.Enabled = false;
            contactsButton.Location = new System.Drawing.Point(681, 9);
            contactsButton.Name = ResourceStrings.GetString2(287000);
            contactsButton.SelectedAmount = 0;
            contactsButton.Size = new System.Drawing.Size(118, 28);
            contactsButton.TabIndex = 6;
            contactsButton.TotalAmount = 0;
            contactsButton._buttonClickedEvent += OnContactsClick;
            // 
            // locationLookup
            // 
            locationLookup.DesignTimeElementType = null;
            locationLookup.SelectedId = null;
            locationLookup.IgnoredOnSearch = false;
            locationLookup.Location = new System.Drawing.Point(437, 70);
            locationLookup.MaximumSize = new System.Drawing.Size(1000, 24);
            locationLookup.MinimumSize = new System.Drawing.Size(100, 24);
            locationLookup.Name = ResourceStrings.GetString2(285935);
            locationLookup.Size = new System.Drawing.Size(203, 24);
            locationLookup.TabIndex = 4;
            locationLookup.ToolTipText = "";
            // 
            // locationLabel
            // 
            locationLabel.Appearance.FontSizeDelta = 1;
            locationLabel.Appearance.Options.UseFont = true;
            locationLabel.Location = new System.Drawing.Point(15, 71);
            locationLabel.Name = ResourceStrings.GetString2(160096);
            locationLabel.Size = new System.Drawing.Size(49, 14);
            locationLabel.TabIndex = 30;
            locationLabel.Text = ResourceStrings.GetString2(147018);
            // 
            // supervisorLookup
            // 
            supervisorLookup.DesignTimeElementType = null;
            supervisorLookup.SelectedId = null;
            supervisorLookup.IgnoredOnSearch = false;
            supervisorLookup.Location = new System.Drawing.Point(437, 40);
            supervisorLookup.MaximumSize = new System.Drawing.Size(1000, 24);
            supervisorLookup.MinimumSize = new System.Drawing.Size(100, 24);
            supervisorLookup.Name = ResourceStrings.GetString2(292157);
            supervisorLookup.Size = new System.Drawing.Size(203, 24);
            supervisorLookup.TabIndex = 2;
            supervisorLookup.ToolTipText = "";
            // 
            // supervisorLabel
            // 
            supervisorLabel.Appearance.FontSizeDelta = 1;
            supervisorLabel.Appearance.Options.UseFont = true;
            supervisorLabel.Location = new System.Drawing.Point(364, 44);
            supervisorLabel.Name = ResourceStrings.GetString2(159249);
            supervisorLabel.Size = new System.Drawing.Size(56, 14);
            supervisorLabel.TabIndex = 32;
            supervisorLabel.Text = ResourceStrings.GetString2(292190);
            // 
            // descriptionLabel
            // 
            descriptionLabel.Appearance.FontSizeDelta = 1;
            descriptionLabel.Appearance.Options.UseFont = true;
            descriptionLabel.Location = new System.Drawing.Point(16, 99);
            descriptionLabel.Name = ResourceStrings.GetString2(161377);
            descriptionLabel.Size = new System.Drawing.Size(60, 14);
            descriptionLabel.TabIndex = 34;
            descriptionLabel.Text = ResourceStrings.GetString2(105570);
            // 
            // descriptionEdit
            // 
            descriptionEdit.Location = new System.Drawing.Point(105, 101);
            descriptionEdit.Name = ResourceStrings.GetString2(146493);
            descriptionEdit.Size = new System.Drawing.Size(535, 127);
            descriptionEdit.TabIndex = 5;
            // 
            // locationSelector
            // 
            locationSelector.Appearance.FontSizeDelta = 1;
            locationSelector.Appearance.Options.UseFont = true;
            locationSelector.LabelText = ResourceStrings.GetString2(285997);
            locationSelector.Location = new System.Drawing.Point(15, 44);
            locationSelector.Name = ResourceStrings.GetString2(158894);
            locationSelector.BadgeVisible = true;
            locationSelector.Size = new System.Drawing.Size(90, 26);
            locationSelector.TabIndex = 26;
            locationSelector.TabStop = false;
            // 
            // nameEdit
            // 
            nameEdit.Format = LIS.Express.Controls.AdvancedTextEdit.Enum.TextFormat.Text;
            nameEdit.Location = new System.Drawing.Point(105, 41);
            nameEdit.Name = ResourceStrings.GetString2(163924);
            nameEdit.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            nameEdit.Size = new System.Drawing.Size(211, 20);
            nameEdit.TabIndex = 1;
            // 
            // categoryEdit
            // 
            categoryEdit.Format = LIS.Express.Controls.AdvancedTextEdit.Enum.TextFormat.Text;
            categoryEdit.Location = new System.Drawing.Point(105, 70);
            categoryEdit.Name = ResourceStrings.GetString2(148458);
            categoryEdit.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            categoryEdit.Size = new System.Drawing.Size(211, 20);
            categoryEdit.TabIndex = 3;
            // 
            // instrumentsButton
            // 
            instrumentsButton.ButtonText = ResourceStrings.GetString2(17962);
            instrumentsButton.Enabled = false;
            instrumentsButton.Location = new System.Drawing.Point(681, 38);
            instrumentsButton.Name = ResourceStrings.GetString2(290350);
            instrumentsButton.SelectedAmount = 0;
            instrumentsButton.Size = new System.Drawing.Size(118, 28);
            instrumentsButton.TabIndex = 7;
            instrumentsButton.TotalAmount = 0;
            instrumentsButton._buttonClickedEvent += OnInstrumentsClick;
            // 
            // worksheetQuantityButton
            // 
            worksheetQuantityButton.ButtonText = ResourceStrings.GetString2(18350);
            worksheetQuantityButton.Enabled = false;
            worksheetQuantityButton.Location = new System.Drawing.Point(681, 67);
            worksheetQuantityButton.Name = ResourceStrings.GetString2(290379);
            worksheetQuantityButton.SelectedAmount = 0;
            worksheetQuantityButton.Size = new System.Drawing.Size(118, 28);
            worksheetQuantityButton.TabIndex = 8;
            worksheetQuantityButton.TotalAmount = 0;
            worksheetQuantityButton._buttonClickedEvent += OnAssignWorksheetsClick;
            // 
            // employeeQuantityButton
            // 
            employeeQuantityButton.ButtonText = ResourceStrings.GetString2(17924);
            employeeQuantityButton.Enabled = false;
            employeeQuantityButton.Location = new System.Drawing.Point(681, 96);
            employeeQuantityButton.Name = ResourceStrings.GetString2(290404);
            employeeQuantityButton.SelectedAmount = 0;
            employeeQuantityButton.Size = new System.Drawing.Size(118, 28);
            employeeQuantityButton.TabIndex = 9;
            employeeQuantityButton.TotalAmount = 0;
            employeeQuantityButton._buttonClickedEvent += OnAssignEmployeesClick;
            // 
            // commentsEditor
            // 
            commentsEditor.ButtonText = ResourceStrings.GetString2(17804);
            commentsEditor.Enabled = false;
            commentsEditor.Location = new System.Drawing.Point(681, 127);
            commentsEditor.Name = ResourceStrings.GetString2(252065);
            commentsEditor.Size = new System.Drawing.Size(118, 23);
            commentsEditor.TabIndex = 10;
            // 
            // DataGridBindings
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
            ClientSize = new System.Drawing.Size(886, 635);
            MaximumSize = new System.Drawing.Size(920, 3000);
            MinimumSize = new System.Drawing.Size(920, 697);
            Name = ResourceStrings.GetString2(292211);
            Text = ResourceStrings.GetString2(17857);
            ((System.ComponentModel.ISupportInitialize)topPanel).EndInit();
            topPanel.ResumeLayout(false);
            topPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)gridPanel).EndInit();
            gridPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)rightPanel).EndInit();
            rightPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)toolbarPanel).EndInit();
            toolbarPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)statusPanel).EndInit();
            statusPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)RequiredErrorProvider).EndInit();
            ((System.ComponentModel.ISupportInitialize)RecommendedErrorProvider).EndInit();
            ((System.ComponentModel.ISupportInitialize)HeaderPanel).EndInit();
            ((System.ComponentModel.ISupportInitialize)codeEdit.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)descriptionEdit.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)nameEdit.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)categoryEdit.Properties).EndInit();
            ResumeLayout(false);
        }
    }
}
