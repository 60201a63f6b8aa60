namespace App.Billing
{
  using System;
  using System.ComponentModel;
  using System.Drawing;
  using System.Windows.Forms;
  using DevExpress.Utils;
  using DevExpress.XtraEditors;
  using DevExpress.XtraEditors.Controls;
  using DevExpress.XtraEditors.Repository;
  using LIS.Express.Controls.AdvancedTextEdit;
  using LIS.Express.Controls.Button;
  
  internal partial class QCControlEditor : GridForm {
    
    private void InitializeComponent() {
      this.typeLookup = new LabeledStatusBox();
      this.levelLookup = new LabeledStatusBox();
      this.codeTextBox = new LIS.Express.Controls.AdvancedTextEdit.AdvancedTextEdit();
      this.shortNameTextBox = new LIS.Express.Controls.AdvancedTextEdit.AdvancedTextEdit();
      this.nameTextBox = new LIS.Express.Controls.AdvancedTextEdit.AdvancedTextEdit();
      this.nameLabel = new DevExpress.XtraEditors.LabelControl();
      this.descriptionMemo = new DevExpress.XtraEditors.MemoEdit();
      this.descriptionLabel = new DevExpress.XtraEditors.LabelControl();
      this.resultTypeRadioGroup = new DevExpress.XtraEditors.RadioGroup();
      this.measuringUnitSelector = new SearchLookUpControl();
      this.commentsBar = new CommentButton();
      this.lotLookup = new LabeledStatusBox();
      this.sampleLookup = new LabeledStatusBox();
      this.quantityButtonThird = new LIS.Express.Controls.Button.ExpressQuantityButton();
      this.instrumentQuantityButton = new LIS.Express.Controls.Button.ExpressQuantityButton();
      this.lotQuantityButton = new LIS.Express.Controls.Button.ExpressQuantityButton();
      this.levelComboBox = new DevExpress.XtraEditors.ComboBoxEdit();
      this.levelLabel = new DevExpress.XtraEditors.LabelControl();

      ((System.ComponentModel.ISupportInitialize)(this.topPanel)).BeginInit();
      this.topPanel.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.gridPanel)).BeginInit();
      this.gridPanel.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.rightPanel)).BeginInit();
      this.rightPanel.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.toolbarPanel)).BeginInit();
      this.toolbarPanel.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.statusPanel)).BeginInit();
      this.statusPanel.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.RequiredErrorProvider)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.RecommendedErrorProvider)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.HeaderPanel)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.codeTextBox.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.shortNameTextBox.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.nameTextBox.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.descriptionMemo.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.resultTypeRadioGroup.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.levelComboBox.Properties)).BeginInit();
      this.SuspendLayout();
      
      this.topPanel.Controls.Add(this.levelLabel);
      this.topPanel.Controls.Add(this.levelComboBox);
      this.topPanel.Controls.Add(this.lotQuantityButton);
      this.topPanel.Controls.Add(this.instrumentQuantityButton);
      this.topPanel.Controls.Add(this.quantityButtonThird);
      this.topPanel.Controls.Add(this.sampleLookup);
      this.topPanel.Controls.Add(this.lotLookup);
      this.topPanel.Controls.Add(this.commentsBar);
      this.topPanel.Controls.Add(this.measuringUnitSelector);
      this.topPanel.Controls.Add(this.resultTypeRadioGroup);
      this.topPanel.Controls.Add(this.descriptionLabel);
      this.topPanel.Controls.Add(this.descriptionMemo);
      this.topPanel.Controls.Add(this.nameLabel);
      this.topPanel.Controls.Add(this.nameTextBox);
      this.topPanel.Controls.Add(this.shortNameTextBox);
      this.topPanel.Controls.Add(this.codeTextBox);
      this.topPanel.Controls.Add(this.levelLookup);
      this.topPanel.Controls.Add(this.typeLookup);
      this.topPanel.Size = new System.Drawing.Size(936, 275);
      this.topPanel.Controls.SetChildIndex(this.typeLookup, 0);
      this.topPanel.Controls.SetChildIndex(this.levelLookup, 0);
      this.topPanel.Controls.SetChildIndex(this.codeTextBox, 0);
      this.topPanel.Controls.SetChildIndex(this.shortNameTextBox, 0);
      this.topPanel.Controls.SetChildIndex(this.nameTextBox, 0);
      this.topPanel.Controls.SetChildIndex(this.rightPanel, 0);
      this.topPanel.Controls.SetChildIndex(this.nameLabel, 0);
      this.topPanel.Controls.SetChildIndex(this.descriptionMemo, 0);
      this.topPanel.Controls.SetChildIndex(this.descriptionLabel, 0);
      this.topPanel.Controls.SetChildIndex(this.resultTypeRadioGroup, 0);
      this.topPanel.Controls.SetChildIndex(this.measuringUnitSelector, 0);
      this.topPanel.Controls.SetChildIndex(this.commentsBar, 0);
      this.topPanel.Controls.SetChildIndex(this.lotLookup, 0);
      this.topPanel.Controls.SetChildIndex(this.sampleLookup, 0);
      this.topPanel.Controls.SetChildIndex(this.quantityButtonThird, 0);
      this.topPanel.Controls.SetChildIndex(this.instrumentQuantityButton, 0);
      this.topPanel.Controls.SetChildIndex(this.lotQuantityButton, 0);
      this.topPanel.Controls.SetChildIndex(this.levelComboBox, 0);
      this.topPanel.Controls.SetChildIndex(this.levelLabel, 0);

      this.gridPanel.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
      this.gridPanel.Appearance.Options.UseBackColor = true;
      this.gridPanel.Appearance.Options.UseBorderColor = true;
      this.gridPanel.Location = new System.Drawing.Point(0, 279);
      this.gridPanel.Size = new System.Drawing.Size(936, 328);

      this.rightPanel.Location = new System.Drawing.Point(857, 0);
      this.rightPanel.Size = new System.Drawing.Size(79, 275);
      
      this.statusPanel.Size = new System.Drawing.Size(79, 122);

      this.commandBar.Appearance.BackColor = System.Drawing.SystemColors.ControlLightLight;
      this.commandBar.Appearance.Options.UseBackColor = true;

      this.reportGrid.AutoSizeColumns = true;
      this.reportGrid.Size = new System.Drawing.Size(936, 324);
      this.reportGrid.ShowFooter = true;

      this.HeaderPanel.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
      this.HeaderPanel.Appearance.Options.UseBackColor = true;
      this.HeaderPanel.Size = new System.Drawing.Size(936, 4);
      
      this.typeLookup.Appearance.FontSizeDelta = 1;
      this.typeLookup.Appearance.Options.UseFont = true;
      this.typeLookup.LabelText = ResourceStrings.GetString2(160893);
      this.typeLookup.Location = new System.Drawing.Point(15, 17);
      this.typeLookup.Name = ResourceStrings.GetString2(265106);
      this.typeLookup.BadgeVisible = true;
      this.typeLookup.Size = new System.Drawing.Size(52, 17);
      this.typeLookup.TabIndex = 25;
      this.typeLookup.TabStop = false;

      this.levelLookup.Appearance.FontSizeDelta = 1;
      this.levelLookup.Appearance.Options.UseFont = true;
      this.levelLookup.LabelText = ResourceStrings.GetString2(251262);
      this.levelLookup.Location = new System.Drawing.Point(15, 71);
      this.levelLookup.Name = ResourceStrings.GetString2(265125);
      this.levelLookup.BadgeVisible = true;
      this.levelLookup.Size = new System.Drawing.Size(83, 19);
      this.levelLookup.TabIndex = 26;
      this.levelLookup.TabStop = false;

      this.codeTextBox.Format = LIS.Express.Controls.AdvancedTextEdit.Enum.TextFormat.Text;
      this.codeTextBox.Location = new System.Drawing.Point(104, 14);
      this.codeTextBox.Name = ResourceStrings.GetString2(183360);
      this.codeTextBox.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
      this.codeTextBox.SaveLiteral = true;
      this.codeTextBox.Size = new System.Drawing.Size(241, 20);
      this.codeTextBox.TabIndex = 0;
      
      this.shortNameTextBox.Format = LIS.Express.Controls.AdvancedTextEdit.Enum.TextFormat.Text;
      this.shortNameTextBox.Location = new System.Drawing.Point(104, 68);
      this.shortNameTextBox.Name = ResourceStrings.GetString2(251224);
      this.shortNameTextBox.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
      this.shortNameTextBox.SaveLiteral = true;
      this.shortNameTextBox.Size = new System.Drawing.Size(241, 20);
      this.shortNameTextBox.TabIndex = 4;
      
      this.nameTextBox.Format = LIS.Express.Controls.AdvancedTextEdit.Enum.TextFormat.Text;
      this.nameTextBox.Location = new System.Drawing.Point(104, 40);
      this.nameTextBox.Name = ResourceStrings.GetString2(163924);
      this.nameTextBox.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
      this.nameTextBox.SaveLiteral = true;
      this.nameTextBox.Size = new System.Drawing.Size(241, 20);
      this.nameTextBox.TabIndex = 2;

      this.nameLabel.Appearance.FontSizeDelta = 1;
      this.nameLabel.Appearance.Options.UseFont = true;
      this.nameLabel.Location = new System.Drawing.Point(362, 71);
      this.nameLabel.Name = ResourceStrings.GetString2(265154);
      this.nameLabel.Size = new System.Drawing.Size(86, 14);
      this.nameLabel.TabIndex = 47;
      this.nameLabel.Text = ResourceStrings.GetString2(265187);
      
      this.descriptionMemo.Location = new System.Drawing.Point(104, 99);
      this.descriptionMemo.Name = ResourceStrings.GetString2(170822);
      this.descriptionMemo.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
      this.descriptionMemo.Size = new System.Drawing.Size(599, 109);
      this.descriptionMemo.TabIndex = 6;
      
      this.descriptionLabel.Appearance.FontSizeDelta = 1;
      this.descriptionLabel.Appearance.Options.UseFont = true;
      this.descriptionLabel.Location = new System.Drawing.Point(15, 100);
      this.descriptionLabel.Name = ResourceStrings.GetString2(170757);
      this.descriptionLabel.Size = new System.Drawing.Size(60, 14);
      this.descriptionLabel.TabIndex = 53;
      this.descriptionLabel.Text = ResourceStrings.GetString2(105570);
      
      this.resultTypeRadioGroup.EditValue = ((short)(0));
      this.resultTypeRadioGroup.Location = new System.Drawing.Point(466, 11);
      this.resultTypeRadioGroup.Name = ResourceStrings.GetString2(265218);
      this.resultTypeRadioGroup.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
      this.resultTypeRadioGroup.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
        new DevExpress.XtraEditors.Controls.RadioGroupItem(((short)(0)), ResourceStrings.GetString2(265235)),
        new DevExpress.XtraEditors.Controls.RadioGroupItem(((short)(1)), ResourceStrings.GetString2(265254))});
      this.resultTypeRadioGroup.Size = new System.Drawing.Size(237, 22);
      this.resultTypeRadioGroup.TabIndex = 1;

      this.measuringUnitSelector.DesignTimeElementType = null;
      this.measuringUnitSelector.SelectedId = ((int?)(null));
      this.measuringUnitSelector.IgnoredOnSearch = false;
      this.measuringUnitSelector.Location = new System.Drawing.Point(466, 66);
      this.measuringUnitSelector.MaximumSize = new System.Drawing.Size(1000, 24);
      this.measuringUnitSelector.MinimumSize = new System.Drawing.Size(100, 24);
      this.measuringUnitSelector.Name = ResourceStrings.GetString2(265267);
      this.measuringUnitSelector.Size = new System.Drawing.Size(237, 24);
      this.measuringUnitSelector.TabIndex = 5;
      this.measuringUnitSelector.ToolTipText = "";
      
      this.commentsBar.ButtonText = ResourceStrings.GetString2(13781);
      this.commentsBar.Enabled = false;
      this.commentsBar.Location = new System.Drawing.Point(728, 109);
      this.commentsBar.Name = ResourceStrings.GetString2(252065);
      this.commentsBar.Size = new System.Drawing.Size(118, 23);
      this.commentsBar.TabIndex = 10;

      this.lotLookup.Appearance.FontSizeDelta = 1;
      this.lotLookup.Appearance.Options.UseFont = true;
      this.lotLookup.LabelText = ResourceStrings.GetString2(160931);
      this.lotLookup.Location = new System.Drawing.Point(15, 43);
      this.lotLookup.Name = ResourceStrings.GetString2(183044);
      this.lotLookup.BadgeVisible = true;
      this.lotLookup.Size = new System.Drawing.Size(52, 17);
      this.lotLookup.TabIndex = 54;
      this.lotLookup.TabStop = false;

      this.sampleLookup.Appearance.FontSizeDelta = 1;
      this.sampleLookup.Appearance.Options.UseFont = true;
      this.sampleLookup.LabelText = ResourceStrings.GetString2(265304);
      this.sampleLookup.Location = new System.Drawing.Point(362, 45);
      this.sampleLookup.Name = ResourceStrings.GetString2(265315);
      this.sampleLookup.BadgeVisible = true;
      this.sampleLookup.Size = new System.Drawing.Size(52, 17);
      this.sampleLookup.TabIndex = 55;
      this.sampleLookup.TabStop = false;
      
      this.quantityButtonThird.ButtonText = ResourceStrings.GetString2(18281);
      this.quantityButtonThird.Enabled = false;
      this.quantityButtonThird.Location = new System.Drawing.Point(728, 9);
      this.quantityButtonThird.Name = ResourceStrings.GetString2(245080);
      this.quantityButtonThird.SelectedAmount = 0;
      this.quantityButtonThird.Size = new System.Drawing.Size(118, 28);
      this.quantityButtonThird.TabIndex = 7;
      this.quantityButtonThird.TotalAmount = 0;
      this.quantityButtonThird._buttonClickedEvent += new LIS.Express.Controls.Button.ExpressQuantityButton.ButtonClickedEvent(this.SelectTests);
      
      this.instrumentQuantityButton.ButtonText = ResourceStrings.GetString2(17962);
      this.instrumentQuantityButton.Enabled = false;
      this.instrumentQuantityButton.Location = new System.Drawing.Point(728, 41);
      this.instrumentQuantityButton.Name = ResourceStrings.GetString2(265336);
      this.instrumentQuantityButton.SelectedAmount = 0;
      this.instrumentQuantityButton.Size = new System.Drawing.Size(118, 28);
      this.instrumentQuantityButton.TabIndex = 8;
      this.instrumentQuantityButton.TotalAmount = 0;
      this.instrumentQuantityButton._buttonClickedEvent += new LIS.Express.Controls.Button.ExpressQuantityButton.ButtonClickedEvent(this.SelectInstruments);
      
      this.lotQuantityButton.ButtonText = ResourceStrings.GetString2(265097);
      this.lotQuantityButton.Enabled = false;
      this.lotQuantityButton.Location = new System.Drawing.Point(728, 75);
      this.lotQuantityButton.Name = ResourceStrings.GetString2(265363);
      this.lotQuantityButton.SelectedAmount = 0;
      this.lotQuantityButton.Size = new System.Drawing.Size(118, 28);
      this.lotQuantityButton.TabIndex = 9;
      this.lotQuantityButton.TotalAmount = 0;
      this.lotQuantityButton._buttonClickedEvent += new LIS.Express.Controls.Button.ExpressQuantityButton.ButtonClickedEvent(this.SelectLots);

      this.levelComboBox.Location = new System.Drawing.Point(466, 40);
      this.levelComboBox.Name = ResourceStrings.GetString2(265378);
      this.levelComboBox.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
        new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Delete)});
      this.levelComboBox.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
      this.levelComboBox.Size = new System.Drawing.Size(237, 20);
      this.levelComboBox.TabIndex = 3;
      
      this.levelLabel.Appearance.FontSizeDelta = 1;
      this.levelLabel.Appearance.Options.UseFont = true;
      this.levelLabel.Location = new System.Drawing.Point(362, 16);
      this.levelLabel.Name = ResourceStrings.GetString2(160096);
      this.levelLabel.Size = new System.Drawing.Size(28, 14);
      this.levelLabel.TabIndex = 57;
      this.levelLabel.Text = ResourceStrings.GetString2(173193);

      this.Appearance.BackColor = System.Drawing.Color.White;
      this.Appearance.ForeColor = System.Drawing.Color.Black;
      this.Appearance.Options.UseBackColor = true;
      this.Appearance.Options.UseFont = true;
      this.Appearance.Options.UseForeColor = true;
      this.Appearance.Options.UseTextOptions = true;
      this.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
      
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(936, 607);
      this.MaximumSize = new System.Drawing.Size(970, 3000);
      this.MinimumSize = new System.Drawing.Size(970, 669);
      this.Name = ResourceStrings.GetString2(265399);
      this.Text = ResourceStrings.GetString2(122859);
      this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.OnFormClosed);
      ((System.ComponentModel.ISupportInitialize)(this.topPanel)).EndInit();
      this.topPanel.ResumeLayout(false);
      this.topPanel.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.gridPanel)).EndInit();
      this.gridPanel.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.rightPanel)).EndInit();
      this.rightPanel.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.toolbarPanel)).EndInit();
      this.toolbarPanel.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.statusPanel)).EndInit();
      this.statusPanel.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.RequiredErrorProvider)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.RecommendedErrorProvider)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.HeaderPanel)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.codeTextBox.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.shortNameTextBox.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.nameTextBox.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.descriptionMemo.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.resultTypeRadioGroup.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.levelComboBox.Properties)).EndInit();
      this.ResumeLayout(false);

    }
  }
}
