namespace App.Billing
{
    partial class TransactionCaseForm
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
                if (this.components != null)
                {
                    this.components.Dispose();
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
            this.pnGeneral = new DevExpress.XtraEditors.PanelControl();
            this.cmdRemove = new DevExpress.XtraEditors.SimpleButton();
            this.cmdEdit = new DevExpress.XtraEditors.SimpleButton();
            this.cmdNew = new DevExpress.XtraEditors.SimpleButton();
            this.separatorControl4 = new DevExpress.XtraEditors.SeparatorControl();
            this.cmdPrint = new DevExpress.XtraEditors.SimpleButton();
            this.cboFilterItemType = new DevExpress.XtraEditors.RadioGroup();
            this.separatorControl1 = new DevExpress.XtraEditors.SeparatorControl();
            this.navigator = new DevExpress.XtraEditors.ControlNavigator();
            this.cmdFilterReset = new DevExpress.XtraEditors.SimpleButton();
            this.cmdSortReset = new DevExpress.XtraEditors.SimpleButton();
            this.cmdReload = new DevExpress.XtraEditors.SimpleButton();
            this.topPanel = new DevExpress.XtraEditors.PanelControl();
            this.gridControl = new DevExpress.XtraGrid.GridControl();
            this.gridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridColumn1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.columnCaseId = new DevExpress.XtraGrid.Columns.GridColumn();
            this.columnNumber = new DevExpress.XtraGrid.Columns.GridColumn();
            this.columnPatientFirstName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.columnPatientLastName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.columnLocationName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.columnAcceptedOnDateTime = new DevExpress.XtraGrid.Columns.GridColumn();
            this.columnEditedOnDateTime = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn3 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.toolTipController = new DevExpress.Utils.DefaultToolTipController();
            this.pnSummary = new DevExpress.XtraEditors.PanelControl();
            this.cmdClose = new DevExpress.XtraEditors.SimpleButton();
            this.cmdOk = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.RequiredErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.RecommendedErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.HeaderPanel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnGeneral)).BeginInit();
            this.pnGeneral.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.separatorControl4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboFilterItemType.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.separatorControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.topPanel)).BeginInit();
            this.topPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnSummary)).BeginInit();
            this.pnSummary.SuspendLayout();
            this.SuspendLayout();
            // 
            // HeaderPanel
            // 
            this.toolTipController.SetAllowHtmlText(this.HeaderPanel, DevExpress.Utils.DefaultBoolean.Default);
            this.HeaderPanel.Appearance.BackColor = System.Drawing.Color.FromArgb(204, 204, 204);
            this.HeaderPanel.Appearance.Options.UseBackColor = true;
            this.HeaderPanel.Size = new System.Drawing.Size(872, 4);
            // 
            // pnGeneral
            // 
            this.toolTipController.SetAllowHtmlText(this.pnGeneral, DevExpress.Utils.DefaultBoolean.Default);
            this.pnGeneral.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnGeneral.Controls.Add(this.cmdNew);
            this.pnGeneral.Controls.Add(this.cmdRemove);
            this.pnGeneral.Controls.Add(this.cmdEdit);
            this.pnGeneral.Controls.Add(this.separatorControl4);
            this.pnGeneral.Controls.Add(this.cmdPrint);
            this.pnGeneral.Controls.Add(this.cboFilterItemType);
            this.pnGeneral.Controls.Add(this.separatorControl1);
            this.pnGeneral.Controls.Add(this.navigator);
            this.pnGeneral.Controls.Add(this.cmdFilterReset);
            this.pnGeneral.Controls.Add(this.cmdSortReset);
            this.pnGeneral.Controls.Add(this.cmdReload);
            this.pnGeneral.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnGeneral.Location = new System.Drawing.Point(0, 4);
            this.pnGeneral.Name = "pnGeneral";
            this.pnGeneral.Size = new System.Drawing.Size(872, 26);
            this.pnGeneral.TabIndex = 2;
            // 
            // cmdNew
            // 
            this.cmdNew.AllowFocus = false;
            this.cmdNew.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.cmdNew.Dock = System.Windows.Forms.DockStyle.Left;
            this.cmdNew.ImageOptions.Image = global::LIS.Properties.Resources.search_oclimg16;
            this.cmdNew.Location = new System.Drawing.Point(348, 0);
            this.cmdNew.Name = "cmdNew";
            this.cmdNew.Size = new System.Drawing.Size(22, 26);
            this.cmdNew.TabIndex = 0;
            // 
            // cmdRemove
            // 
            this.cmdRemove.AllowFocus = false;
            this.cmdRemove.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.cmdRemove.Dock = System.Windows.Forms.DockStyle.Left;
            this.cmdRemove.ImageOptions.Image = global::LIS.Properties.Resources.Minus;
            this.cmdRemove.Location = new System.Drawing.Point(326, 0);
            this.cmdRemove.Name = "cmdRemove";
            this.cmdRemove.Size = new System.Drawing.Size(22, 26);
            this.cmdRemove.TabIndex = 2;
            // 
            // cmdEdit
            // 
            this.cmdEdit.AllowFocus = false;
            this.cmdEdit.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.cmdEdit.Dock = System.Windows.Forms.DockStyle.Left;
            this.cmdEdit.ImageOptions.Image = global::LIS.Properties.Resources.edit_oclimg16;
            this.cmdEdit.Location = new System.Drawing.Point(304, 0);
            this.cmdEdit.Name = "cmdEdit";
            this.cmdEdit.Size = new System.Drawing.Size(22, 26);
            this.cmdEdit.TabIndex = 1;
            // 
            // separatorControl4
            // 
            this.toolTipController.SetAllowHtmlText(this.separatorControl4, DevExpress.Utils.DefaultBoolean.Default);
            this.separatorControl4.Dock = System.Windows.Forms.DockStyle.Left;
            this.separatorControl4.LineOrientation = System.Windows.Forms.Orientation.Vertical;
            this.separatorControl4.Location = new System.Drawing.Point(283, 0);
            this.separatorControl4.Name = "separatorControl4";
            this.separatorControl4.Size = new System.Drawing.Size(21, 26);
            this.separatorControl4.TabIndex = 19;
            // 
            // cmdPrint
            // 
            this.cmdPrint.AllowFocus = false;
            this.cmdPrint.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.cmdPrint.Dock = System.Windows.Forms.DockStyle.Left;
            this.cmdPrint.ImageOptions.Image = global::LIS.Properties.Resources.print_oclimg16;
            this.cmdPrint.Location = new System.Drawing.Point(261, 0);
            this.cmdPrint.Name = "cmdPrint";
            this.cmdPrint.Size = new System.Drawing.Size(22, 26);
            this.cmdPrint.TabIndex = 18;
            // 
            // cboFilterItemType
            // 
            this.cboFilterItemType.Dock = System.Windows.Forms.DockStyle.Right;
            this.cboFilterItemType.Location = new System.Drawing.Point(467, 0);
            this.cboFilterItemType.Name = "cboFilterItemType";
            this.cboFilterItemType.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.cboFilterItemType.Properties.ItemHorzAlignment = DevExpress.XtraEditors.RadioItemHorzAlignment.Near;
            this.cboFilterItemType.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem("TODOS", "TODOS"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem("HOY", "HIOY"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem("AYER", "AYER"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem("ULTIMA SEMANA", "ULTIMA SEMANA"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem("FOLIO", "NUMERO DE FOLIO")});
            this.cboFilterItemType.Size = new System.Drawing.Size(405, 26);
            this.cboFilterItemType.TabIndex = 17;
            // 
            // separatorControl1
            // 
            this.toolTipController.SetAllowHtmlText(this.separatorControl1, DevExpress.Utils.DefaultBoolean.Default);
            this.separatorControl1.Dock = System.Windows.Forms.DockStyle.Left;
            this.separatorControl1.LineOrientation = System.Windows.Forms.Orientation.Vertical;
            this.separatorControl1.Location = new System.Drawing.Point(240, 0);
            this.separatorControl1.Name = "separatorControl1";
            this.separatorControl1.Size = new System.Drawing.Size(21, 26);
            this.separatorControl1.TabIndex = 3;
            // 
            // navigator
            // 
            this.navigator.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.navigator.Buttons.Append.Visible = false;
            this.navigator.Buttons.CancelEdit.Visible = false;
            this.navigator.Buttons.Edit.Visible = false;
            this.navigator.Buttons.EndEdit.Visible = false;
            this.navigator.Buttons.Remove.Visible = false;
            this.navigator.Dock = System.Windows.Forms.DockStyle.Left;
            this.navigator.Location = new System.Drawing.Point(73, 0);
            this.navigator.Name = "navigator";
            this.navigator.Size = new System.Drawing.Size(167, 26);
            this.navigator.TabIndex = 14;
            this.navigator.TextLocation = DevExpress.XtraEditors.NavigatorButtonsTextLocation.End;
            // 
            // cmdFilterReset
            // 
            this.cmdFilterReset.AllowFocus = false;
            this.cmdFilterReset.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.cmdFilterReset.Dock = System.Windows.Forms.DockStyle.Left;
            this.cmdFilterReset.ImageOptions.Image = global::LIS.Properties.Resources.reset_oclimg16;
            this.cmdFilterReset.Location = new System.Drawing.Point(49, 0);
            this.cmdFilterReset.Name = "cmdFilterReset";
            this.cmdFilterReset.Size = new System.Drawing.Size(24, 26);
            this.cmdFilterReset.TabIndex = 13;
            // 
            // cmdSortReset
            // 
            this.cmdSortReset.AllowFocus = false;
            this.cmdSortReset.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.cmdSortReset.Dock = System.Windows.Forms.DockStyle.Left;
            this.cmdSortReset.ImageOptions.Image = global::LIS.Properties.Resources.sort_oclimg16;
            this.cmdSortReset.Location = new System.Drawing.Point(22, 0);
            this.cmdSortReset.Name = "cmdSortReset";
            this.cmdSortReset.Size = new System.Drawing.Size(27, 26);
            this.cmdSortReset.TabIndex = 12;
            // 
            // cmdReload
            // 
            this.cmdReload.AllowFocus = false;
            this.cmdReload.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.cmdReload.Dock = System.Windows.Forms.DockStyle.Left;
            this.cmdReload.ImageOptions.Image = global::LIS.Properties.Resources.reload_oclimg16;
            this.cmdReload.Location = new System.Drawing.Point(0, 0);
            this.cmdReload.Name = "cmdReload";
            this.cmdReload.Size = new System.Drawing.Size(22, 26);
            this.cmdReload.TabIndex = 7;
            this.cmdReload.Visible = false;
            // 
            // topPanel
            // 
            this.toolTipController.SetAllowHtmlText(this.topPanel, DevExpress.Utils.DefaultBoolean.Default);
            this.topPanel.Controls.Add(this.gridControl);
            this.topPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.topPanel.Location = new System.Drawing.Point(0, 30);
            this.topPanel.Name = "topPanel";
            this.topPanel.Size = new System.Drawing.Size(872, 331);
            this.topPanel.TabIndex = 3;
            // 
            // gridControl
            // 
            this.gridControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridControl.Location = new System.Drawing.Point(2, 2);
            this.gridControl.MainView = this.gridView;
            this.gridControl.Name = "gridControl";
            this.gridControl.Size = new System.Drawing.Size(868, 327);
            this.gridControl.TabIndex = 0;
            this.gridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView});
            // 
            // gridView
            // 
            this.gridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumn1,
            this.columnCaseId,
            this.columnNumber,
            this.columnPatientFirstName,
            this.columnPatientLastName,
            this.columnLocationName,
            this.columnAcceptedOnDateTime,
            this.columnEditedOnDateTime,
            this.gridColumn2,
            this.gridColumn3});
            this.gridView.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.CellFocus;
            this.gridView.GridControl = this.gridControl;
            this.gridView.Name = "gridView";
            this.gridView.OptionsBehavior.Editable = false;
            this.gridView.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gridView.OptionsSelection.UseIndicatorForSelection = false;
            this.gridView.OptionsView.EnableAppearanceEvenRow = true;
            this.gridView.OptionsView.ShowGroupPanel = false;
            this.gridView.OptionsView.ShowIndicator = false;
            // 
            // gridColumn1
            // 
            this.gridColumn1.Caption = ResourceStrings.GetString2(330248);
            this.gridColumn1.FieldName = ResourceStrings.GetString2(329910);
            this.gridColumn1.Name = "gridColumn1";
            // 
            // columnCaseId
            // 
            this.columnCaseId.Caption = "ID";
            this.columnCaseId.FieldName = "Id";
            this.columnCaseId.Name = "columnCaseId";
            // 
            // columnNumber
            // 
            this.columnNumber.Caption = "Folio";
            this.columnNumber.FieldName = "Number";
            this.columnNumber.Name = "columnNumber";
            this.columnNumber.Visible = true;
            this.columnNumber.VisibleIndex = 0;
            // 
            // columnPatientFirstName
            // 
            this.columnPatientFirstName.Caption = "Nombre";
            this.columnPatientFirstName.FieldName = "PatientFirstName";
            this.columnPatientFirstName.Name = "columnPatientFirstName";
            this.columnPatientFirstName.Visible = true;
            this.columnPatientFirstName.VisibleIndex = 1;
            // 
            // columnPatientLastName
            // 
            this.columnPatientLastName.Caption = "Apellidos";
            this.columnPatientLastName.FieldName = "PatientLastName";
            this.columnPatientLastName.Name = "columnPatientLastName";
            this.columnPatientLastName.Visible = true;
            this.columnPatientLastName.VisibleIndex = 2;
            // 
            // columnLocationName
            // 
            this.columnLocationName.Caption = "Proveedor";
            this.columnLocationName.FieldName = "LocationName";
            this.columnLocationName.Name = "columnLocationName";
            this.columnLocationName.Visible = true;
            this.columnLocationName.VisibleIndex = 3;
            // 
            // columnAcceptedOnDateTime
            // 
            this.columnAcceptedOnDateTime.Caption = "Aceptado";
            this.columnAcceptedOnDateTime.FieldName = "AcceptedOnDateTime";
            this.columnAcceptedOnDateTime.Name = "columnAcceptedOnDateTime";
            this.columnAcceptedOnDateTime.Visible = true;
            this.columnAcceptedOnDateTime.VisibleIndex = 4;
            // 
            // columnEditedOnDateTime
            // 
            this.columnEditedOnDateTime.Caption = "Actualizado";
            this.columnEditedOnDateTime.FieldName = "EditedOnDateTime";
            this.columnEditedOnDateTime.Name = "columnEditedOnDateTime";
            this.columnEditedOnDateTime.Visible = true;
            this.columnEditedOnDateTime.VisibleIndex = 5;
            // 
            // gridColumn2
            // 
            this.gridColumn2.Caption = ResourceStrings.GetString2(147301);
            this.gridColumn2.FieldName = ResourceStrings.GetString2(147301);
            this.gridColumn2.Name = "gridColumn2";
            this.gridColumn2.Visible = true;
            this.gridColumn2.VisibleIndex = 6;
            // 
            // gridColumn3
            // 
            this.gridColumn3.Caption = ResourceStrings.GetString2(13842);
            this.gridColumn3.FieldName = ResourceStrings.GetString2(13842);
            this.gridColumn3.Name = "gridColumn3";
            this.gridColumn3.Visible = true;
            this.gridColumn3.VisibleIndex = 7;
            // 
            // pnSummary
            // 
            this.toolTipController.SetAllowHtmlText(this.pnSummary, DevExpress.Utils.DefaultBoolean.Default);
            this.pnSummary.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnSummary.Controls.Add(this.cmdClose);
            this.pnSummary.Controls.Add(this.cmdOk);
            this.pnSummary.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnSummary.Location = new System.Drawing.Point(0, 361);
            this.pnSummary.Name = "pnSummary";
            this.pnSummary.Size = new System.Drawing.Size(872, 35);
            this.pnSummary.TabIndex = 4;
            // 
            // cmdClose
            // 
            this.cmdClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdClose.Appearance.FontSizeDelta = 1;
            this.cmdClose.Appearance.Options.UseFont = true;
            this.cmdClose.Location = new System.Drawing.Point(763, 6);
            this.cmdClose.Name = "cmdClose";
            this.cmdClose.Size = new System.Drawing.Size(83, 23);
            this.cmdClose.TabIndex = 1;
            this.cmdClose.Text = "Cerrar";
            this.cmdClose.Click += new System.EventHandler(this.cmdClose_Clicked);
            // 
            // cmdOk
            // 
            this.cmdOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdOk.Appearance.FontSizeDelta = 1;
            this.cmdOk.Appearance.Options.UseFont = true;
            this.cmdOk.Location = new System.Drawing.Point(663, 6);
            this.cmdOk.Name = "cmdOk";
            this.cmdOk.Size = new System.Drawing.Size(83, 23);
            this.cmdOk.TabIndex = 0;
            this.cmdOk.Text = "Aceptar";
            this.cmdOk.Click += new System.EventHandler(this.cmdOk_Clicked);
            // 
            // TransactionCaseForm
            // 
            this.toolTipController.SetAllowHtmlText(this, DevExpress.Utils.DefaultBoolean.Default);
            this.Appearance.BackColor = System.Drawing.Color.White;
            this.Appearance.ForeColor = System.Drawing.Color.Black;
            this.Appearance.Options.UseBackColor = true;
            this.Appearance.Options.UseFont = true;
            this.Appearance.Options.UseForeColor = true;
            this.Appearance.Options.UseTextOptions = true;
            this.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(872, 396);
            this.Controls.Add(this.topPanel);
            this.Controls.Add(this.pnSummary);
            this.Controls.Add(this.pnGeneral);
            this.MinimumSize = new System.Drawing.Size(906, 458);
            this.Name = "TransactionCaseForm";
            this.Text = "Visor de transacciones";
            this.Controls.SetChildIndex(this.HeaderPanel, 0);
            this.Controls.SetChildIndex(this.pnGeneral, 0);
            this.Controls.SetChildIndex(this.pnSummary, 0);
            this.Controls.SetChildIndex(this.topPanel, 0);
            ((System.ComponentModel.ISupportInitialize)(this.RequiredErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.RecommendedErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.HeaderPanel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnGeneral)).EndInit();
            this.pnGeneral.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.separatorControl4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboFilterItemType.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.separatorControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.topPanel)).EndInit();
            this.topPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnSummary)).EndInit();
            this.pnSummary.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraEditors.PanelControl pnGeneral;
        private DevExpress.XtraEditors.SimpleButton cmdRemove;
        private DevExpress.XtraEditors.SimpleButton cmdEdit;
        private DevExpress.XtraEditors.SimpleButton cmdNew;
        private DevExpress.XtraEditors.SeparatorControl separatorControl4;
        private DevExpress.XtraEditors.SimpleButton cmdPrint;
        private DevExpress.XtraEditors.RadioGroup cboFilterItemType;
        private DevExpress.XtraEditors.SeparatorControl separatorControl1;
        private DevExpress.XtraEditors.ControlNavigator navigator;
        private DevExpress.XtraEditors.SimpleButton cmdFilterReset;
        private DevExpress.XtraEditors.SimpleButton cmdSortReset;
        private DevExpress.XtraEditors.SimpleButton cmdReload;
        private DevExpress.XtraEditors.PanelControl topPanel;
        private DevExpress.XtraGrid.GridControl gridControl;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn1;
        private DevExpress.XtraGrid.Columns.GridColumn columnCaseId;
        private DevExpress.XtraGrid.Columns.GridColumn columnNumber;
        private DevExpress.XtraGrid.Columns.GridColumn columnPatientFirstName;
        private DevExpress.XtraGrid.Columns.GridColumn columnPatientLastName;
        private DevExpress.XtraGrid.Columns.GridColumn columnLocationName;
        private DevExpress.XtraGrid.Columns.GridColumn columnAcceptedOnDateTime;
        private DevExpress.XtraGrid.Columns.GridColumn columnEditedOnDateTime;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn2;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn3;
        private DevExpress.Utils.DefaultToolTipController toolTipController;
        private DevExpress.XtraEditors.PanelControl pnSummary;
        private DevExpress.XtraEditors.SimpleButton cmdClose;
        private DevExpress.XtraEditors.SimpleButton cmdOk;
    }
}
