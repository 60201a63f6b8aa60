namespace LIS.Express.Controls.ExpressBackWithHistory
{
    partial class ExpressBackWithHistory
    {
        private System.ComponentModel.IContainer components = null;

        private void InitializeComponent()
        {
            this.gv_lookupView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.cb_lookup = new DevExpress.XtraEditors.GridLookUpEdit();
            this.bt_backPage = new DevExpress.XtraEditors.SimpleButton();
            this.pc_lookupBorder = new DevExpress.XtraEditors.PanelControl();
            ((System.ComponentModel.ISupportInitialize)(this.gv_lookupView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cb_lookup.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pc_lookupBorder)).BeginInit();
            this.SuspendLayout();
            // 
            // gv_lookupView
            // 
            this.gv_lookupView.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            this.gv_lookupView.Name = "gv_lookupView";
            this.gv_lookupView.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gv_lookupView.OptionsView.ShowGroupPanel = false;
            // 
            // cb_lookup
            // 
            this.cb_lookup.EditValue = "";
            this.cb_lookup.Location = new System.Drawing.Point(65, 6);
            this.cb_lookup.Name = "cb_lookup";
            this.cb_lookup.Properties.AllowFocused = false;
            this.cb_lookup.Properties.Appearance.BackColor = System.Drawing.Color.White;
            this.cb_lookup.Properties.Appearance.Options.UseBackColor = true;
            this.cb_lookup.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            this.cb_lookup.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.cb_lookup.Properties.AppearanceDropDown.BackColor = System.Drawing.Color.White;
            this.cb_lookup.Properties.AppearanceDropDown.Options.UseBackColor = true;
            this.cb_lookup.Properties.AppearanceFocused.BackColor = System.Drawing.Color.White;
            this.cb_lookup.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.cb_lookup.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.White;
            this.cb_lookup.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.cb_lookup.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.cb_lookup.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cb_lookup.Properties.ButtonsStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.cb_lookup.Properties.PopupView = this.gv_lookupView;
            this.cb_lookup.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cb_lookup.Size = new System.Drawing.Size(19, 16);
            this.cb_lookup.TabIndex = 0;
            // 
            // bt_backPage
            // 
            this.bt_backPage.AllowFocus = false;
            this.bt_backPage.Appearance.BackColor = System.Drawing.Color.White;
            this.bt_backPage.Appearance.BackColor2 = System.Drawing.Color.White;
            this.bt_backPage.Appearance.BorderColor = System.Drawing.Color.White;
            this.bt_backPage.Appearance.Options.UseBackColor = true;
            this.bt_backPage.Appearance.Options.UseBorderColor = true;
            this.bt_backPage.Appearance.Options.UseTextOptions = true;
            this.bt_backPage.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.bt_backPage.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            this.bt_backPage.AppearanceDisabled.Options.UseBackColor = true;
            this.bt_backPage.AppearanceHovered.BackColor = System.Drawing.Color.White;
            this.bt_backPage.AppearanceHovered.BackColor2 = System.Drawing.Color.White;
            this.bt_backPage.AppearanceHovered.BorderColor = System.Drawing.Color.White;
            this.bt_backPage.AppearanceHovered.Options.UseBackColor = true;
            this.bt_backPage.AppearanceHovered.Options.UseBorderColor = true;
            this.bt_backPage.AppearancePressed.BackColor = System.Drawing.Color.White;
            this.bt_backPage.AppearancePressed.BackColor2 = System.Drawing.Color.White;
            this.bt_backPage.AppearancePressed.BorderColor = System.Drawing.Color.White;
            this.bt_backPage.AppearancePressed.Options.UseBackColor = true;
            this.bt_backPage.AppearancePressed.Options.UseBorderColor = true;
            this.bt_backPage.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.bt_backPage.ImageOptions.Image = global::LIS.Properties.Resources.Back;
            this.bt_backPage.Location = new System.Drawing.Point(2, 2);
            this.bt_backPage.LookAndFeel.SkinMaskColor = System.Drawing.Color.White;
            this.bt_backPage.LookAndFeel.SkinMaskColor2 = System.Drawing.Color.White;
            this.bt_backPage.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.UltraFlat;
            this.bt_backPage.LookAndFeel.UseDefaultLookAndFeel = false;
            this.bt_backPage.Name = "bt_backPage";
            this.bt_backPage.Padding = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.bt_backPage.Size = new System.Drawing.Size(82, 23);
            this.bt_backPage.TabIndex = 1;
            this.bt_backPage.Text = global::App.Billing.ResourceStrings.GetString2(380814);
            // 
            // pc_lookupBorder
            // 
            this.pc_lookupBorder.Location = new System.Drawing.Point(1, 1);
            this.pc_lookupBorder.Name = "pc_lookupBorder";
            this.pc_lookupBorder.Size = new System.Drawing.Size(84, 25);
            this.pc_lookupBorder.TabIndex = 2;
            // 
            // ExpressBackWithHistory
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.cb_lookup);
            this.Controls.Add(this.bt_backPage);
            this.Controls.Add(this.pc_lookupBorder);
            this.Name = "ExpressBackWithHistory";
            this.Size = new System.Drawing.Size(88, 29);
            ((System.ComponentModel.ISupportInitialize)(this.gv_lookupView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cb_lookup.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pc_lookupBorder)).EndInit();
            this.ResumeLayout(false);
        }

        private DevExpress.XtraGrid.Views.Grid.GridView gv_lookupView;
        private DevExpress.XtraEditors.GridLookUpEdit cb_lookup;
        private DevExpress.XtraEditors.SimpleButton bt_backPage;
        private DevExpress.XtraEditors.PanelControl pc_lookupBorder;
    }
}
