namespace App.Billing
{
    partial class AlphaRangeForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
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

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AlphaRangeForm));
            this.panelHeadDetails = new DevExpress.XtraEditors.PanelControl();
            this.buttonComments = new CommentButton();
            this.txtDetailReferenceRange = new DevExpress.XtraEditors.MemoEdit();
            this.lbRMN_Effective = new DevExpress.XtraEditors.LabelControl();
            this.lbRMN_Nominal = new DevExpress.XtraEditors.LabelControl();
            this.lbDetail_Expiration = new LabeledStatusBox();
            this.cbDetailFlag = new DevExpress.XtraEditors.ComboBoxEdit();
            this.dtpDetailEffective = new System.Windows.Forms.DateTimePicker();
            this.lbDetail_Open = new DevExpress.XtraEditors.LabelControl();
            this.txtDetailResult = new System.Windows.Forms.TextBox();
            ((System.ComponentModel.ISupportInitialize)(this.topPanel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridPanel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rightPanel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.toolbarPanel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.statusPanel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.RequiredErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.RecommendedErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.HeaderPanel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelHeadDetails)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDetailReferenceRange.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbDetailFlag.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // topPanel
            // 
            this.topPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.topPanel.Controls.Add(this.panelHeadDetails);
            this.topPanel.Controls.Add(this.rightPanel);
            this.topPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.topPanel.Location = new System.Drawing.Point(0, 4);
            this.topPanel.Name = "topPanel";
            this.topPanel.Size = new System.Drawing.Size(846, 225);
            this.topPanel.TabIndex = 0;
            this.topPanel.TabStop = true;
            // 
            // gridPanel
            // 
            this.gridPanel.Appearance.BackColor = System.Drawing.Color.FromArgb(204, 204, 204);
            this.gridPanel.Appearance.Options.UseBackColor = true;
            this.gridPanel.Appearance.Options.UseBorderColor = true;
            this.gridPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.gridPanel.Controls.Add(this.grid);
            this.gridPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridPanel.Location = new System.Drawing.Point(0, 229);
            this.gridPanel.Name = "gridPanel";
            this.gridPanel.Padding = new System.Windows.Forms.Padding(0, 3, 0, 1);
            this.gridPanel.Size = new System.Drawing.Size(846, 349);
            this.gridPanel.TabIndex = 2;
            this.gridPanel.Tag = "Float";
            // 
            // rightPanel
            // 
            this.rightPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.rightPanel.Controls.Add(this.statusPanel);
            this.rightPanel.Controls.Add(this.toolbarPanel);
            this.rightPanel.Dock = System.Windows.Forms.DockStyle.Right;
            this.rightPanel.Location = new System.Drawing.Point(756, 0);
            this.rightPanel.Name = "rightPanel";
            this.rightPanel.Size = new System.Drawing.Size(90, 225);
            this.rightPanel.TabIndex = 24;
            // 
            // toolbarPanel
            // 
            this.toolbarPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.toolbarPanel.Controls.Add(this.toolbar);
            this.toolbarPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.toolbarPanel.Location = new System.Drawing.Point(0, 0);
            this.toolbarPanel.Name = "toolbarPanel";
            this.toolbarPanel.Size = new System.Drawing.Size(90, 150);
            this.toolbarPanel.TabIndex = 1;
            this.toolbarPanel.Tag = "Top";
            // 
            // statusPanel
            // 
            this.statusPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.statusPanel.Controls.Add(this.statusSwitcher);
            this.statusPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.statusPanel.Location = new System.Drawing.Point(0, 150);
            this.statusPanel.Name = "statusPanel";
            this.statusPanel.Size = new System.Drawing.Size(90, 75);
            this.statusPanel.TabIndex = 0;
            // 
            // statusSwitcher
            // 
            this.statusSwitcher.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.statusSwitcher.Appearance.Options.UseFont = true;
            this.statusSwitcher.Location = new System.Drawing.Point(16, 0);
            this.statusSwitcher.Size = new System.Drawing.Size(74, 72);
            // 
            // toolbar
            // 
            this.toolbar.Appearance.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.toolbar.Appearance.Options.UseBackColor = true;
            this.toolbar.Location = new System.Drawing.Point(14, 10);
            // 
            // grid
            // 
            this.grid.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.grid.AutoSizeColumns = true;
            this.grid.Size = new System.Drawing.Size(846, 345);
            this.grid.ShowFooter = true;
            // 
            // HeaderPanel
            // 
            this.HeaderPanel.Appearance.BackColor = System.Drawing.Color.FromArgb(204, 204, 204);
            this.HeaderPanel.Appearance.Options.UseBackColor = true;
            this.HeaderPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.HeaderPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.HeaderPanel.Location = new System.Drawing.Point(0, 0);
            this.HeaderPanel.Margin = new System.Windows.Forms.Padding(4);
            this.HeaderPanel.Name = "HeaderPanel";
            this.HeaderPanel.Size = new System.Drawing.Size(846, 4);
            this.HeaderPanel.TabIndex = 0;
            // 
            // panelHeadDetails
            // 
            this.panelHeadDetails.Appearance.BackColor = System.Drawing.Color.White;
            this.panelHeadDetails.Appearance.Options.UseBackColor = true;
            this.panelHeadDetails.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelHeadDetails.Controls.Add(this.buttonComments);
            this.panelHeadDetails.Controls.Add(this.txtDetailReferenceRange);
            this.panelHeadDetails.Controls.Add(this.lbRMN_Effective);
            this.panelHeadDetails.Controls.Add(this.lbRMN_Nominal);
            this.panelHeadDetails.Controls.Add(this.lbDetail_Expiration);
            this.panelHeadDetails.Controls.Add(this.cbDetailFlag);
            this.panelHeadDetails.Controls.Add(this.dtpDetailEffective);
            this.panelHeadDetails.Controls.Add(this.lbDetail_Open);
            this.panelHeadDetails.Controls.Add(this.txtDetailResult);
            this.panelHeadDetails.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelHeadDetails.Location = new System.Drawing.Point(0, 0);
            this.panelHeadDetails.Name = "panelHeadDetails";
            this.panelHeadDetails.Size = new System.Drawing.Size(756, 225);
            this.panelHeadDetails.TabIndex = 0;
            // 
            // buttonComments
            // 
            this.buttonComments.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonComments.Appearance.Options.UseFont = true;
            this.buttonComments.ButtonText = "Comments";
            this.buttonComments.Location = new System.Drawing.Point(600, 10);
            this.buttonComments.Name = "buttonComments";
            this.buttonComments.Size = new System.Drawing.Size(100, 25);
            this.buttonComments.TabIndex = 10;
            // 
            // txtDetailReferenceRange
            // 
            this.txtDetailReferenceRange.Location = new System.Drawing.Point(120, 57);
            this.txtDetailReferenceRange.Name = "txtDetailReferenceRange";
            this.txtDetailReferenceRange.Properties.Appearance.BackColor = System.Drawing.Color.White;
            this.txtDetailReferenceRange.Properties.Appearance.Options.UseBackColor = true;
            this.txtDetailReferenceRange.Size = new System.Drawing.Size(449, 150);
            this.txtDetailReferenceRange.TabIndex = 9;
            // 
            // lbRMN_Effective
            // 
            this.lbRMN_Effective.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbRMN_Effective.Appearance.Options.UseFont = true;
            this.lbRMN_Effective.Location = new System.Drawing.Point(6, 60);
            this.lbRMN_Effective.Name = "lbRMN_Effective";
            this.lbRMN_Effective.Size = new System.Drawing.Size(97, 15);
            this.lbRMN_Effective.TabIndex = 8;
            this.lbRMN_Effective.Text = "Reference Range:";
            // 
            // lbRMN_Nominal
            // 
            this.lbRMN_Nominal.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbRMN_Nominal.Appearance.Options.UseFont = true;
            this.lbRMN_Nominal.Location = new System.Drawing.Point(6, 35);
            this.lbRMN_Nominal.Name = "lbRMN_Nominal";
            this.lbRMN_Nominal.Size = new System.Drawing.Size(24, 15);
            this.lbRMN_Nominal.TabIndex = 6;
            this.lbRMN_Nominal.Text = "Flag:";
            // 
            // lbDetail_Expiration
            // 
            this.lbDetail_Expiration.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbDetail_Expiration.Appearance.Options.UseFont = true;
            this.lbDetail_Expiration.AutoSize = true;
            this.lbDetail_Expiration.LabelText = "Result:";
            this.lbDetail_Expiration.Location = new System.Drawing.Point(6, 12);
            this.lbDetail_Expiration.Name = "lbDetail_Expiration";
            this.lbDetail_Expiration.BadgeVisible = true;
            this.lbDetail_Expiration.Size = new System.Drawing.Size(53, 19);
            this.lbDetail_Expiration.TabIndex = 3;
            this.lbDetail_Expiration.TabStop = false;
            this.lbDetail_Expiration.Tag = "Top";
            this.lbDetail_Expiration.LabelUseMnemonic = false;
            // 
            // cbDetailFlag
            // 
            this.cbDetailFlag.Location = new System.Drawing.Point(120, 33);
            this.cbDetailFlag.Name = "cbDetailFlag";
            this.cbDetailFlag.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cbDetailFlag.Size = new System.Drawing.Size(193, 20);
            this.cbDetailFlag.TabIndex = 1;
            // 
            // dtpDetailEffective
            // 
            this.dtpDetailEffective.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtpDetailEffective.Location = new System.Drawing.Point(441, 33);
            this.dtpDetailEffective.Name = "dtpDetailEffective";
            this.dtpDetailEffective.Size = new System.Drawing.Size(128, 21);
            this.dtpDetailEffective.TabIndex = 2;
            // 
            // lbDetail_Open
            // 
            this.lbDetail_Open.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbDetail_Open.Appearance.Options.UseFont = true;
            this.lbDetail_Open.Location = new System.Drawing.Point(345, 35);
            this.lbDetail_Open.Name = "lbDetail_Open";
            this.lbDetail_Open.Size = new System.Drawing.Size(74, 15);
            this.lbDetail_Open.TabIndex = 5;
            this.lbDetail_Open.Text = "Effective Date:";
            // 
            // txtDetailResult
            // 
            this.txtDetailResult.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtDetailResult.Location = new System.Drawing.Point(120, 10);
            this.txtDetailResult.Name = "txtDetailResult";
            this.txtDetailResult.Size = new System.Drawing.Size(449, 21);
            this.txtDetailResult.TabIndex = 0;
            // 
            // AlphaRangeForm
            // 
            this.Appearance.BackColor = System.Drawing.Color.White;
            this.Appearance.ForeColor = System.Drawing.Color.Black;
            this.Appearance.Options.UseBackColor = true;
            this.Appearance.Options.UseFont = true;
            this.Appearance.Options.UseForeColor = true;
            this.Appearance.Options.UseTextOptions = true;
            this.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(846, 578);
            this.FormHelpSection = ErrorCode.Code153;
            this.IconOptions.Icon = ((System.Drawing.Icon)(resources.GetObject("ClinicalRangeAlphaDetailsControl.IconOptions.Icon")));
            this.IconOptions.ShowIcon = false;
            this.MaximumSize = new System.Drawing.Size(880, 3000);
            this.MinimumSize = new System.Drawing.Size(880, 640);
            this.Name = "ClinicalRangeAlphaDetailsControl";
            this.Text = "Clinical Range - Alpha";
            ((System.ComponentModel.ISupportInitialize)(this.topPanel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridPanel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rightPanel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.toolbarPanel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.statusPanel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.RequiredErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.RecommendedErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.HeaderPanel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelHeadDetails)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDetailReferenceRange.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbDetailFlag.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraEditors.PanelControl panelHeadDetails;
        private CommentButton buttonComments;
        private DevExpress.XtraEditors.ComboBoxEdit cbDetailFlag;
        private DevExpress.XtraEditors.LabelControl lbRMN_Effective;
        private DevExpress.XtraEditors.LabelControl lbRMN_Nominal;
        private LabeledStatusBox lbDetail_Expiration;
        private DevExpress.XtraEditors.LabelControl lbDetail_Open;
        private System.Windows.Forms.DateTimePicker dtpDetailEffective;
        private DevExpress.XtraEditors.MemoEdit txtDetailReferenceRange;
        private System.Windows.Forms.TextBox txtDetailResult;
    }
}
