namespace App.Billing
{
    partial class UnitOfMeasureForm
    {
        private void InitializeComponent()
        {
            this.longNameLabel           = new LabeledStatusBox();
            this.shortNameLabel          = new LabeledStatusBox();
            this.longNameTextBox = new MaskedTextEditor();
            this.shortNameTextBox = new MaskedTextEditor();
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
            this.SuspendLayout();
            // 
            // topPanel
            // 
            this.topPanel.Controls.Add(this.shortNameTextBox);
            this.topPanel.Controls.Add(this.longNameTextBox);
            this.topPanel.Controls.Add(this.shortNameLabel);
            this.topPanel.Controls.Add(this.longNameLabel);
            this.topPanel.Size = new System.Drawing.Size(816, 275);
            this.topPanel.Controls.SetChildIndex(this.longNameLabel, 0);
            this.topPanel.Controls.SetChildIndex(this.rightPanel, 0);
            this.topPanel.Controls.SetChildIndex(this.shortNameLabel, 0);
            this.topPanel.Controls.SetChildIndex(this.longNameTextBox, 0);
            this.topPanel.Controls.SetChildIndex(this.shortNameTextBox, 0);
            // 
            // gridPanel
            // 
            this.gridPanel.Appearance.BackColor =
                System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.gridPanel.Appearance.Options.UseBackColor                       = true;
            this.gridPanel.Appearance.Options.UseBorderColor                     = true;
            this.gridPanel.Location                  = new System.Drawing.Point(0, 279);
            this.gridPanel.Size                      = new System.Drawing.Size(816, 356);
            this.rightPanel.Location = new System.Drawing.Point(737, 0);
            this.rightPanel.Size = new System.Drawing.Size(79, 275);
            this.statusPanel.Size  = new System.Drawing.Size(79, 104);
            this.commandBar.Appearance.BackColor =
                System.Drawing.SystemColors.ControlLightLight;
            this.commandBar.Appearance.Options.UseBackColor = true;
            this.reportGrid.AutoSizeColumns = true;
            this.reportGrid.Size = new System.Drawing.Size(816, 352);
            this.reportGrid.ShowFooter = true;
            this.HeaderPanel.Appearance.BackColor =
                System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.HeaderPanel.Appearance.Options.UseBackColor = true;
            this.HeaderPanel.Size               = new System.Drawing.Size(816, 4);
            // 
            // longNameLabel
            // 
            this.longNameLabel.Appearance.FontSizeDelta = 1;
            this.longNameLabel.Appearance.Options.UseFont = true;
            this.longNameLabel.LabelText = ResourceStrings.GetString2(286113);
            this.longNameLabel.Location        = new System.Drawing.Point(22, 15);
            this.longNameLabel.Name     = ResourceStrings.GetString2(158997);
            this.longNameLabel.BadgeVisible = true;
            this.longNameLabel.Size       = new System.Drawing.Size(112, 26);
            this.longNameLabel.TabIndex   = 25;
            this.longNameLabel.TabStop    = false;
            // 
            // shortNameLabel
            // 
            this.shortNameLabel.Appearance.FontSizeDelta = 1;
            this.shortNameLabel.Appearance.Options.UseFont = true;
            this.shortNameLabel.LabelText = ResourceStrings.GetString2(251186);
            this.shortNameLabel.Location       = new System.Drawing.Point(22, 44);
            this.shortNameLabel.Name     = ResourceStrings.GetString2(158894);
            this.shortNameLabel.BadgeVisible = true;
            this.shortNameLabel.Size       = new System.Drawing.Size(89, 26);
            this.shortNameLabel.TabIndex   = 26;
            this.shortNameLabel.TabStop    = false;
            // 
            // longNameTextBox
            // 
            this.longNameTextBox.InputCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.longNameTextBox.DisabledForeColor = System.Drawing.Color.Empty;
            this.longNameTextBox.EditMask = "";
            this.longNameTextBox.MaskKind = DevExpress.XtraEditors.Mask.MaskType.None;
            this.longNameTextBox.Location = new System.Drawing.Point(150, 11);
            this.longNameTextBox.Name = ResourceStrings.GetString2(286144);
            this.longNameTextBox.ShowPlaceHolderChars = true;
            this.longNameTextBox.Size = new System.Drawing.Size(553, 20);
            this.longNameTextBox.TabIndex = 0;
            // 
            // shortNameTextBox
            // 
            this.shortNameTextBox.InputCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.shortNameTextBox.DisabledForeColor = System.Drawing.Color.Empty;
            this.shortNameTextBox.EditMask = "";
            this.shortNameTextBox.MaskKind = DevExpress.XtraEditors.Mask.MaskType.None;
            this.shortNameTextBox.Location = new System.Drawing.Point(150, 40);
            this.shortNameTextBox.Name = ResourceStrings.GetString2(251224);
            this.shortNameTextBox.ShowPlaceHolderChars = true;
            this.shortNameTextBox.Size = new System.Drawing.Size(553, 20);
            this.shortNameTextBox.TabIndex = 1;
            // 
            // UnitOfMeasureForm
            // 
            this.Appearance.BackColor = System.Drawing.Color.White;
            this.Appearance.ForeColor = System.Drawing.Color.Black;
            this.Appearance.Options.UseBackColor = true;
            this.Appearance.Options.UseFont      = true;
            this.Appearance.Options.UseForeColor = true;
            this.Appearance.Options.UseTextOptions = true;
            this.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize    = new System.Drawing.Size(816, 635);
            this.MaximumSize   = new System.Drawing.Size(850, 3000);
            this.MinimumSize = new System.Drawing.Size(850, 697);
            this.Name          = ResourceStrings.GetString2(286167);
            this.Text          = ResourceStrings.GetString2(18317);
            ((System.ComponentModel.ISupportInitialize)(this.topPanel)).EndInit();
            this.topPanel.ResumeLayout(false);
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
            this.ResumeLayout(false);
        }
    }
}
