using System;
using System.Collections.Generic;
using System.ComponentModel;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Popup;

namespace App.Billing
{
    #pragma warning disable S1854

    internal partial class EntityLookupControl
    {
        #region Events
        public event LookupChangedHandler SelectionChanged;

        public delegate void LookupChangedHandler(object sender, EventArgs args);
        #endregion
        #region Controls
        private System.ComponentModel.IContainer components = null;
        private LIS.Controls.DevExpressControls.GridControl.CustomGridControl gridControl;
        private CustomGridView gridLookUpView;
        private DevExpress.XtraEditors.SearchLookUpEdit gridLookUpEdit;
        private DevExpress.XtraGrid.Views.Grid.GridView gridLookUpEditUpEditView1;
        private DevExpress.XtraEditors.PanelControl pnlTop;
        private DevExpress.XtraEditors.PanelControl panelControl4;
        private DevExpress.XtraEditors.PanelControl panelControl2;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraEditors.PanelControl panelControl3;
        private DevExpress.XtraEditors.LabelControl lbltext;
        private DevExpress.XtraEditors.LabelControl lblisrequired;
        #region Dispose
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                this.components?.Dispose();
                if (this.gridControlDataBinder != null)
                {                    
                    this.gridControlDataBinder.Dispose();
                    this.gridControlDataBinder = null;
                }
                if(this.controlEditor!= null)
                {
                    this.controlEditor.Dispose();
                    this.controlEditor = null;
                }
            }
            
            this.selectedRowsInAdmitClickClear?.Clear();
            this.selectedRowsInAdmitClickClear = null;
            
            base.Dispose(disposing);
        }
        #endregion

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            DevExpress.XtraEditors.Controls.EditorButtonImageOptions editorButtonImageOptions1 = new DevExpress.XtraEditors.Controls.EditorButtonImageOptions();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject1 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject2 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject3 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject4 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject5 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject6 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject7 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject8 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject9 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject10 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.XtraEditors.Controls.EditorButtonImageOptions editorButtonImageOptions2 = new DevExpress.XtraEditors.Controls.EditorButtonImageOptions();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject11 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject12 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject13 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject14 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.XtraEditors.Controls.EditorButtonImageOptions editorButtonImageOptions3 = new DevExpress.XtraEditors.Controls.EditorButtonImageOptions();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject15 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject16 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject17 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject18 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.XtraEditors.Controls.EditorButtonImageOptions editorButtonImageOptions4 = new DevExpress.XtraEditors.Controls.EditorButtonImageOptions();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject19 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject20 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.XtraEditors.Controls.EditorButtonImageOptions editorButtonImageOptions5 = new DevExpress.XtraEditors.Controls.EditorButtonImageOptions();
            this.gridControl = new LIS.Controls.DevExpressControls.GridControl.CustomGridControl();
            this.gridLookUpView = new CustomGridView();
            this.pnlTop = new DevExpress.XtraEditors.PanelControl();
            this.panelControl2 = new DevExpress.XtraEditors.PanelControl();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.panelControl3 = new DevExpress.XtraEditors.PanelControl();
            this.gridLookUpEdit = new DevExpress.XtraEditors.SearchLookUpEdit();
            this.gridLookUpEditUpEditView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.panelControl4 = new DevExpress.XtraEditors.PanelControl();
            this.lblisrequired = new DevExpress.XtraEditors.LabelControl();
            this.lbltext = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridLookUpView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlTop)).BeginInit();
            this.pnlTop.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).BeginInit();
            this.panelControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl3)).BeginInit();
            this.panelControl3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridLookUpEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridLookUpEditUpEditView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl4)).BeginInit();
            this.panelControl4.SuspendLayout();
            this.SuspendLayout();
            // 
            // gridControl
            // 
            this.gridControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridControl.Location = new System.Drawing.Point(0, 0);
            this.gridControl.MainView = this.gridLookUpView;
            this.gridControl.Name = "gridControl";
            this.gridControl.Padding = new System.Windows.Forms.Padding(0, 3, 0, 0);
            this.gridControl.Size = new System.Drawing.Size(345, 195);
            this.gridControl.TabIndex = 1;
            this.gridControl.TabStop = false;
            this.gridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridLookUpView});
            // 
            // gridLookUpView
            // 
            this.gridLookUpView.Appearance.EvenRow.BackColor = System.Drawing.SystemColors.Control;
            this.gridLookUpView.Appearance.EvenRow.Options.UseBackColor = true;
            this.gridLookUpView.Appearance.GroupPanel.BackColor = System.Drawing.Color.WhiteSmoke;
            this.gridLookUpView.Appearance.GroupPanel.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            this.gridLookUpView.Appearance.GroupPanel.Options.UseBackColor = true;
            this.gridLookUpView.Appearance.HeaderPanel.BackColor = System.Drawing.Color.White;
            this.gridLookUpView.Appearance.OddRow.BackColor = System.Drawing.Color.White;
            this.gridLookUpView.Appearance.OddRow.Options.UseBackColor = true;
            this.gridLookUpView.GridControl = this.gridControl;
            this.gridLookUpView.Name = "gridLookUpView";
            this.gridLookUpView.OptionsSelection.MultiSelect = true;
            this.gridLookUpView.OptionsView.EnableAppearanceEvenRow = true;
            this.gridLookUpView.OptionsView.EnableAppearanceOddRow = true;
            this.gridLookUpView.OptionsView.ShowGroupPanel = false;
            this.gridLookUpView.RowStyle += new DevExpress.XtraGrid.Views.Grid.RowStyleEventHandler(this.gridLookUpView_RowStyle);
            // 
            // pnlTop
            // 
            this.pnlTop.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.pnlTop.Appearance.Options.UseBackColor = true;
            this.pnlTop.Controls.Add(this.panelControl2);
            this.pnlTop.Controls.Add(this.panelControl1);
            this.pnlTop.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlTop.Location = new System.Drawing.Point(0, 0);
            this.pnlTop.Name = "pnlTop";
            this.pnlTop.Size = new System.Drawing.Size(349, 241);
            this.pnlTop.TabIndex = 22;
            // 
            // panelControl2
            // 
            this.panelControl2.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl2.Controls.Add(this.gridControl);
            this.panelControl2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelControl2.Location = new System.Drawing.Point(2, 44);
            this.panelControl2.Name = "panelControl2";
            this.panelControl2.Size = new System.Drawing.Size(345, 195);
            this.panelControl2.TabIndex = 26;
            // 
            // panelControl1
            // 
            this.panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl1.Controls.Add(this.panelControl3);
            this.panelControl1.Controls.Add(this.panelControl4);
            this.panelControl1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelControl1.Location = new System.Drawing.Point(2, 2);
            this.panelControl1.Name = "panelControl1";
            this.panelControl1.Size = new System.Drawing.Size(345, 42);
            this.panelControl1.TabIndex = 25;
            // 
            // panelControl3
            // 
            this.panelControl3.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl3.Controls.Add(this.gridLookUpEdit);
            this.panelControl3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelControl3.Location = new System.Drawing.Point(0, 20);
            this.panelControl3.Name = "panelControl3";
            this.panelControl3.Size = new System.Drawing.Size(345, 22);
            this.panelControl3.TabIndex = 26;
            // 
            // gridLookUpEdit
            // 
            this.gridLookUpEdit.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridLookUpEdit.Location = new System.Drawing.Point(0, 0);
            this.gridLookUpEdit.Name = "gridLookUpEdit";
            this.gridLookUpEdit.Properties.Appearance.BackColor = System.Drawing.Color.White;
            this.gridLookUpEdit.Properties.Appearance.Options.UseBackColor = true;
            editorButtonImageOptions1.Image = LIS.Properties.Resources.Down_Dark;
            serializableAppearanceObject1.BackColor = System.Drawing.Color.Transparent;
            serializableAppearanceObject1.Options.UseBackColor = true;
            serializableAppearanceObject2.BackColor = System.Drawing.Color.Transparent;
            serializableAppearanceObject2.Options.UseBackColor = true;
            serializableAppearanceObject3.BackColor = System.Drawing.Color.Transparent;
            serializableAppearanceObject3.Options.UseBackColor = true;
            serializableAppearanceObject4.BackColor = System.Drawing.Color.Transparent;
            serializableAppearanceObject4.Options.UseBackColor = true;
            editorButtonImageOptions2.Image = LIS.Properties.Resources.Add;
            serializableAppearanceObject5.BackColor = System.Drawing.Color.Transparent;
            serializableAppearanceObject5.Options.UseBackColor = true;
            serializableAppearanceObject6.BackColor = System.Drawing.Color.Transparent;
            serializableAppearanceObject6.Options.UseBackColor = true;
            serializableAppearanceObject7.BackColor = System.Drawing.Color.Transparent;
            serializableAppearanceObject7.Options.UseBackColor = true;
            serializableAppearanceObject8.BackColor = System.Drawing.Color.Transparent;
            serializableAppearanceObject8.Options.UseBackColor = true;
            editorButtonImageOptions3.Image = LIS.Properties.Resources.Minus;
            serializableAppearanceObject9.BackColor = System.Drawing.Color.Transparent;
            serializableAppearanceObject9.Options.UseBackColor = true;
            serializableAppearanceObject10.BackColor = System.Drawing.Color.Transparent;
            serializableAppearanceObject10.Options.UseBackColor = true;
            serializableAppearanceObject11.BackColor = System.Drawing.Color.Transparent;
            serializableAppearanceObject11.Options.UseBackColor = true;
            serializableAppearanceObject12.BackColor = System.Drawing.Color.Transparent;
            serializableAppearanceObject12.Options.UseBackColor = true;
            editorButtonImageOptions4.Image = LIS.Properties.Resources.Edit_Black;
            serializableAppearanceObject13.BackColor = System.Drawing.Color.Transparent;
            serializableAppearanceObject13.Options.UseBackColor = true;
            serializableAppearanceObject14.BackColor = System.Drawing.Color.Transparent;
            serializableAppearanceObject14.Options.UseBackColor = true;
            serializableAppearanceObject15.BackColor = System.Drawing.Color.Transparent;
            serializableAppearanceObject15.Options.UseBackColor = true;
            serializableAppearanceObject16.BackColor = System.Drawing.Color.Transparent;
            serializableAppearanceObject16.Options.UseBackColor = true;
            editorButtonImageOptions5.Image = LIS.Properties.Resources.reset_oclimg16;
            serializableAppearanceObject17.BackColor = System.Drawing.Color.Transparent;
            serializableAppearanceObject17.Options.UseBackColor = true;
            serializableAppearanceObject18.BackColor = System.Drawing.Color.Transparent;
            serializableAppearanceObject18.Options.UseBackColor = true;
            serializableAppearanceObject19.BackColor = System.Drawing.Color.Transparent;
            serializableAppearanceObject19.Options.UseBackColor = true;
            serializableAppearanceObject20.BackColor = System.Drawing.Color.Transparent;
            serializableAppearanceObject20.Options.UseBackColor = true;
            this.gridLookUpEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Glyph, "", -1, true, true, false, editorButtonImageOptions1, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject1, serializableAppearanceObject2, serializableAppearanceObject3, serializableAppearanceObject4, "", null, null, DevExpress.Utils.ToolTipAnchor.Default),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Glyph, "", -1, true, true, false, editorButtonImageOptions2, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject5, serializableAppearanceObject6, serializableAppearanceObject7, serializableAppearanceObject8, "AddData", "Add", null, DevExpress.Utils.ToolTipAnchor.Default),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Glyph, "", -1, true, true, false, editorButtonImageOptions3, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject9, serializableAppearanceObject10, serializableAppearanceObject11, serializableAppearanceObject12, "ClearDataClick", "ClearDataClick", null, DevExpress.Utils.ToolTipAnchor.Default),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Glyph, "", -1, true, true, false, editorButtonImageOptions4, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject13, serializableAppearanceObject14, serializableAppearanceObject15, serializableAppearanceObject16, "AdmitDataClick", "AdmitDataClick", null, DevExpress.Utils.ToolTipAnchor.Default),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Glyph, "", -1, true, true, false, editorButtonImageOptions5, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject17, serializableAppearanceObject18, serializableAppearanceObject19, serializableAppearanceObject20, "SearchData", "SearchData", null, DevExpress.Utils.ToolTipAnchor.Default) });
            this.gridLookUpEdit.Properties.ButtonsStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
            this.gridLookUpEdit.Properties.NullText = "";
            this.gridLookUpEdit.Properties.PopupBorderStyle = DevExpress.XtraEditors.Controls.PopupBorderStyles.Simple;
            this.gridLookUpEdit.Properties.PopupView = this.gridLookUpEditUpEditView1;
            this.gridLookUpEdit.Properties.ShowAddNewButton = true;
            this.gridLookUpEdit.Properties.UseCtrlScroll = true;
            this.gridLookUpEdit.Properties.Popup += new System.EventHandler(this.gridLookUpEdit_Popup);
            this.gridLookUpEdit.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.gridLookUpEdit.Size = new System.Drawing.Size(345, 22);
            this.gridLookUpEdit.TabIndex = 0;
            this.gridLookUpEdit.AddNewValue += new DevExpress.XtraEditors.Controls.AddNewValueEventHandler(this.gridLookUpEdit_AddNewValue);
            this.gridLookUpEdit.QueryPopUp += new System.ComponentModel.CancelEventHandler(this.gridLookUpEdit_QueryPopUp);
            this.gridLookUpEdit.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.Btn_AdmitClickOrClear_Click);
            // 
            // gridLookUpEditUpEditView1
            // 
            this.gridLookUpEditUpEditView1.Appearance.EvenRow.BackColor = System.Drawing.SystemColors.Control;
            this.gridLookUpEditUpEditView1.Appearance.EvenRow.Options.UseBackColor = true;
            this.gridLookUpEditUpEditView1.Appearance.GroupPanel.BackColor = System.Drawing.Color.WhiteSmoke;
            this.gridLookUpEditUpEditView1.Appearance.GroupPanel.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            this.gridLookUpEditUpEditView1.Appearance.GroupPanel.Options.UseBackColor = true;
            this.gridLookUpEditUpEditView1.Appearance.HeaderPanel.BackColor = System.Drawing.Color.White;
            this.gridLookUpEditUpEditView1.Appearance.OddRow.BackColor = System.Drawing.Color.White;
            this.gridLookUpEditUpEditView1.Appearance.OddRow.Options.UseBackColor = true;
            this.gridLookUpEditUpEditView1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.gridLookUpEditUpEditView1.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            this.gridLookUpEditUpEditView1.Name = "gridLookUpEditUpEditView1";
            this.gridLookUpEditUpEditView1.OptionsBehavior.AllowIncrementalSearch = true;
            this.gridLookUpEditUpEditView1.OptionsFind.FindDelay = 100;
            this.gridLookUpEditUpEditView1.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gridLookUpEditUpEditView1.OptionsSelection.MultiSelect = true;
            this.gridLookUpEditUpEditView1.OptionsView.EnableAppearanceEvenRow = true;
            this.gridLookUpEditUpEditView1.OptionsView.EnableAppearanceOddRow = true;
            this.gridLookUpEditUpEditView1.OptionsView.ShowGroupPanel = false;
            this.gridLookUpEditUpEditView1.RowStyle += new DevExpress.XtraGrid.Views.Grid.RowStyleEventHandler(this.gridView1_RowStyle);
            this.gridLookUpEditUpEditView1.PopupMenuShowing += new DevExpress.XtraGrid.Views.Grid.PopupMenuShowingEventHandler(this.gridLookUpView_PopupMenuShowing);
            this.gridLookUpEditUpEditView1.SelectionChanged += new DevExpress.Data.SelectionChangedEventHandler(this.gridView1_SelectionChanged);
            this.gridLookUpEditUpEditView1.ColumnFilterChanged += new EventHandler(this.gridView1_ColumnFilterChanged);
            // 
            // panelControl4
            // 
            this.panelControl4.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.panelControl4.Appearance.Options.UseBackColor = true;
            this.panelControl4.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl4.Controls.Add(this.lblisrequired);
            this.panelControl4.Controls.Add(this.lbltext);
            this.panelControl4.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelControl4.Location = new System.Drawing.Point(0, 0);
            this.panelControl4.Name = "panelControl4";
            this.panelControl4.Padding = new System.Windows.Forms.Padding(6, 3, 3, 3);
            this.panelControl4.Size = new System.Drawing.Size(345, 20);
            this.panelControl4.TabIndex = 24;
            // 
            // lblisrequired
            // 
            this.lblisrequired.Appearance.Font = new System.Drawing.Font("Tahoma", 9F);
            this.lblisrequired.Appearance.ForeColor = System.Drawing.Color.Red;
            this.lblisrequired.Appearance.Options.UseFont = true;
            this.lblisrequired.Appearance.Options.UseForeColor = true;
            this.lblisrequired.Dock = System.Windows.Forms.DockStyle.Left;
            this.lblisrequired.Location = new System.Drawing.Point(63, 3);
            this.lblisrequired.Name = "lblisrequired";
            this.lblisrequired.Padding = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.lblisrequired.Size = new System.Drawing.Size(14, 14);
            this.lblisrequired.TabIndex = 2;
            this.lblisrequired.Text = "*";
            this.lblisrequired.Visible = false;
            // 
            // lbltext
            // 
            this.lbltext.Appearance.FontSizeDelta = 1;
            this.lbltext.Dock = System.Windows.Forms.DockStyle.Left;
            this.lbltext.Location = new System.Drawing.Point(6, 3);
            this.lbltext.Margin = new System.Windows.Forms.Padding(0);
            this.lbltext.Name = "lbltext";
            this.lbltext.Size = new System.Drawing.Size(57, 14);
            this.lbltext.TabIndex = 3;
            this.lbltext.Text = "Custom";
            // 
            // EntityLookupControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.Controls.Add(this.pnlTop);
            this.Name = "ControlGrid";
            this.Size = new System.Drawing.Size(349, 241);
            ((System.ComponentModel.ISupportInitialize)(this.gridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridLookUpView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlTop)).EndInit();
            this.pnlTop.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).EndInit();
            this.panelControl2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl3)).EndInit();
            this.panelControl3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridLookUpEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridLookUpEditUpEditView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl4)).EndInit();
            this.panelControl4.ResumeLayout(false);
            this.panelControl4.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
        #endregion
        #region Events Handling
        private void gridLookUpEdit_AddNewValue(object sender, DevExpress.XtraEditors.Controls.AddNewValueEventArgs e)
        {
            IEnumerable<object> values = this.controlEditor.Items;
            this.gridControlDataBinder.RemoveItems(values);
            this.controlEditor.Detach();
            if (this.SelectionChanged != null)
            {
                this.SelectionChanged(sender, new EventArgs());
            }
        }
        private async void gridLookUpEdit_QueryPopUp(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (!this.controlEditor.IsReady)
            {
                SplashHelper.ShowSplashControl(this, true, true, "frmRegistration", "Editing Data...", false, false);
                try
                {
                    await this.controlEditor.SaveAsync();
                }
                finally
                {
                    SplashHelper.CloseSplash(true);
                }
            }
        }
        #endregion
    }
}
#pragma warning restore
