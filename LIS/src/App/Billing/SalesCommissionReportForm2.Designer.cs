using DevExpress.XtraEditors;
using MIVITIX.Core.Shared.Languages;

namespace App.Billing
{
    partial class SalesCommissionReportForm2
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SalesCommissionReportForm2));
            this.pivotGrid = new DevExpress.XtraPivotGrid.PivotGridControl();
            this.fdtExamDate = new DevExpress.XtraPivotGrid.PivotGridField();
            this.fdnInvoiceNumber = new DevExpress.XtraPivotGrid.PivotGridField();
            this.fdtPeriod = new DevExpress.XtraPivotGrid.PivotGridField();
            this.fdtSalesPerson = new DevExpress.XtraPivotGrid.PivotGridField();
            this.fdtMonth = new DevExpress.XtraPivotGrid.PivotGridField();
            this.fdtYear = new DevExpress.XtraPivotGrid.PivotGridField();
            this.fdnSalesOrderAmount = new DevExpress.XtraPivotGrid.PivotGridField();
            this.linqServerModeSource = new DevExpress.Data.Linq.LinqServerModeSource();
            this.topPanel = new DevExpress.XtraEditors.PanelControl();
            this.dtePeriod = new DateRangeSelector();
            this.cboLayouts = new LIS.Express.Controls.ExpressCustomLayoutComBox.ExpressCustomLayoutComboBox();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.btnShare = new DevExpress.XtraEditors.SimpleButton();
            this.btnApply = new DevExpress.XtraEditors.SimpleButton();
            this.pnlExcel = new DevExpress.XtraEditors.SimpleButton();
            this.pnlGraph = new DevExpress.XtraEditors.SimpleButton();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.fdnSupplyCenter = new DevExpress.XtraPivotGrid.PivotGridField();
            this.fdnSupplyBranch = new DevExpress.XtraPivotGrid.PivotGridField();
            this.fdnQuoteBranch = new DevExpress.XtraPivotGrid.PivotGridField();
            this.fdnQuoteCenter = new DevExpress.XtraPivotGrid.PivotGridField();
            this.fdsRk_Seq = new DevExpress.XtraPivotGrid.PivotGridField();
            this.fdsRk_Spl = new DevExpress.XtraPivotGrid.PivotGridField();
            ((System.ComponentModel.ISupportInitialize)(this.RequiredErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.RecommendedErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.HeaderPanel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pivotGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.linqServerModeSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.topPanel)).BeginInit();
            this.topPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            this.SuspendLayout();
            // 
            // HeaderPanel
            // 
            this.HeaderPanel.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.HeaderPanel.Appearance.Options.UseBackColor = true;
            this.HeaderPanel.Size = new System.Drawing.Size(1098, 4);
            // 
            // pivotGrid
            // 
            this.pivotGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pivotGrid.Fields.AddRange(new DevExpress.XtraPivotGrid.PivotGridField[] {
            this.fdtExamDate,
            this.fdnInvoiceNumber,
            this.fdtPeriod,
            this.fdtSalesPerson,
            this.fdtMonth,
            this.fdtYear,
            this.fdnSalesOrderAmount,
            this.fdnSupplyCenter,
            this.fdnSupplyBranch,
            this.fdnQuoteBranch,
            this.fdnQuoteCenter,
            this.fdsRk_Seq,
            this.fdsRk_Spl});
            this.pivotGrid.Location = new System.Drawing.Point(0, 0);
            this.pivotGrid.Name = "pivotGrid";
            this.pivotGrid.OptionsBehavior.LoadingPanelDelay = 100;
            this.pivotGrid.OptionsBehavior.UseAsyncMode = true;
            this.pivotGrid.OptionsChartDataSource.SelectionOnly = false;
            this.pivotGrid.OptionsLayout.Columns.AddNewColumns = false;
            this.pivotGrid.OptionsLayout.Columns.RemoveOldColumns = false;
            this.pivotGrid.Size = new System.Drawing.Size(1098, 536);
            this.pivotGrid.TabIndex = 0;
            // 
            // fdtExamDate
            // 
            this.fdtExamDate.AllowedAreas = DevExpress.XtraPivotGrid.PivotGridAllowedAreas.DataArea | DevExpress.XtraPivotGrid.PivotGridAllowedAreas.FilterArea | DevExpress.XtraPivotGrid.PivotGridAllowedAreas.RowArea;
            this.fdtExamDate.AreaIndex = 1;
            this.fdtExamDate.Caption = DevExpressConfigurationsTranslatorForm.Date;
            this.fdtExamDate.FieldName = "ExamDate";
            this.fdtExamDate.MinWidth = 100;
            this.fdtExamDate.Name = "fdtExamDate";
            // 
            // fdnInvoiceNumber
            // 
            this.fdnInvoiceNumber.AllowedAreas = ((DevExpress.XtraPivotGrid.PivotGridAllowedAreas)(((DevExpress.XtraPivotGrid.PivotGridAllowedAreas.ColumnArea | DevExpress.XtraPivotGrid.PivotGridAllowedAreas.FilterArea) 
            | DevExpress.XtraPivotGrid.PivotGridAllowedAreas.RowArea)));
            this.fdnInvoiceNumber.Area = DevExpress.XtraPivotGrid.PivotArea.ColumnArea;
            this.fdnInvoiceNumber.AreaIndex = 0;
            this.fdnInvoiceNumber.Caption = DevExpressConfigurationsTranslatorForm.InvoiceNumber;
            this.fdnInvoiceNumber.FieldName = "INVOICE_NUMBER";
            this.fdnInvoiceNumber.Name = "fdnInvoiceNumber";
            this.fdnInvoiceNumber.Width = 233;
            // 
            // fdtPeriod
            // 
            this.fdtPeriod.AllowedAreas = DevExpress.XtraPivotGrid.PivotGridAllowedAreas.DataArea | DevExpress.XtraPivotGrid.PivotGridAllowedAreas.FilterArea | DevExpress.XtraPivotGrid.PivotGridAllowedAreas.RowArea;
            this.fdtPeriod.AreaIndex = 0;
            this.fdtPeriod.Caption = "Period";
            this.fdtPeriod.FieldName = "PeriodKey";
            this.fdtPeriod.MinWidth = 100;
            this.fdtPeriod.Name = "fdtPeriod";
            this.fdtPeriod.Width = 250;
            // 
            // fdtSalesPerson
            // 
            this.fdtSalesPerson.AllowedAreas = DevExpress.XtraPivotGrid.PivotGridAllowedAreas.DataArea | DevExpress.XtraPivotGrid.PivotGridAllowedAreas.FilterArea | DevExpress.XtraPivotGrid.PivotGridAllowedAreas.RowArea;
            this.fdtSalesPerson.Area = DevExpress.XtraPivotGrid.PivotArea.RowArea;
            this.fdtSalesPerson.AreaIndex = 0;
            this.fdtSalesPerson.Caption = DevExpressConfigurationsTranslatorForm.SalesPerson;
            this.fdtSalesPerson.FieldName = "FULL_NAME";
            this.fdtSalesPerson.Name = "fdtSalesPerson";
            this.fdtSalesPerson.Width = 201;
            // 
            // fdtMonth
            // 
            this.fdtMonth.AllowedAreas = DevExpress.XtraPivotGrid.PivotGridAllowedAreas.DataArea | DevExpress.XtraPivotGrid.PivotGridAllowedAreas.FilterArea | DevExpress.XtraPivotGrid.PivotGridAllowedAreas.RowArea;
            this.fdtMonth.AreaIndex = 2;
            this.fdtMonth.Caption = DevExpressConfigurationsTranslatorForm.Month;
            this.fdtMonth.FieldName = "Month";
            this.fdtMonth.Name = "fdtMonth";
            this.fdtMonth.Options.FieldFilterPopupMode = DevExpress.XtraPivotGrid.FieldFilterPopupMode.List;
            // 
            // fdtYear
            // 
            this.fdtYear.AllowedAreas = DevExpress.XtraPivotGrid.PivotGridAllowedAreas.DataArea | DevExpress.XtraPivotGrid.PivotGridAllowedAreas.FilterArea | DevExpress.XtraPivotGrid.PivotGridAllowedAreas.RowArea;
            this.fdtYear.AreaIndex = 3;
            this.fdtYear.Caption = DevExpressConfigurationsTranslatorForm.Year;
            this.fdtYear.FieldName = "Year";
            this.fdtYear.Name = "fdtYear";
            this.fdtYear.Options.FieldFilterPopupMode = DevExpress.XtraPivotGrid.FieldFilterPopupMode.List;
            // 
            // fdnSalesOrderAmount
            // 
            this.fdnSalesOrderAmount.AllowedAreas = DevExpress.XtraPivotGrid.PivotGridAllowedAreas.DataArea | DevExpress.XtraPivotGrid.PivotGridAllowedAreas.FilterArea | DevExpress.XtraPivotGrid.PivotGridAllowedAreas.RowArea;
            this.fdnSalesOrderAmount.Area = DevExpress.XtraPivotGrid.PivotArea.DataArea;
            this.fdnSalesOrderAmount.AreaIndex = 4;
            this.fdnSalesOrderAmount.Caption = DevExpressConfigurationsTranslatorForm.SalesOrdersAmount;
            this.fdnSalesOrderAmount.FieldName = "AMOUNT";
            this.fdnSalesOrderAmount.Name = "fdnSalesOrderAmount";
            // 
            // topPanel
            // 
            this.topPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.topPanel.Controls.Add(this.dtePeriod);
            this.topPanel.Controls.Add(this.cboLayouts);
            this.topPanel.Controls.Add(this.labelControl2);
            this.topPanel.Controls.Add(this.btnShare);
            this.topPanel.Controls.Add(this.btnApply);
            this.topPanel.Controls.Add(this.pnlExcel);
            this.topPanel.Controls.Add(this.pnlGraph);
            this.topPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.topPanel.Location = new System.Drawing.Point(0, 4);
            this.topPanel.Name = "panelControl";
            this.topPanel.Size = new System.Drawing.Size(1098, 106);
            this.topPanel.TabIndex = 2;
            // 
            // dtePeriod
            // 
            this.dtePeriod.LabelWidth = 90;
            this.dtePeriod.StartDate = null;
            this.dtePeriod.Location = new System.Drawing.Point(12, 27);
            this.dtePeriod.Margin = new System.Windows.Forms.Padding(0);
            this.dtePeriod.Name = "dtePeriod";
            this.dtePeriod.EndDate = null;
            this.dtePeriod.Size = new System.Drawing.Size(268, 50);
            this.dtePeriod.TabIndex = 0;
            // 
            // cboLayouts
            // 
            this.cboLayouts.Location = new System.Drawing.Point(373, 27);
            this.cboLayouts.Name = "cboLayouts";
            this.cboLayouts.Size = new System.Drawing.Size(301, 22);
            this.cboLayouts.TabIndex = 97;
            // 
            // labelControl2
            // 
            this.labelControl2.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.labelControl2.Appearance.Options.UseFont = true;
            this.labelControl2.Location = new System.Drawing.Point(300, 31);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(61, 13);
            this.labelControl2.TabIndex = 96;
            this.labelControl2.Text = DevExpressConfigurationsTranslatorForm.Layout;
            // 
            // btnShare
            // 
            this.btnShare.ImageOptions.Image = global::LIS.Properties.Resources.Excel;
            this.btnShare.Location = new System.Drawing.Point(802, 56);
            this.btnShare.Name = "btnShare";
            this.btnShare.Size = new System.Drawing.Size(134, 23);
            this.btnShare.TabIndex = 91;
            this.btnShare.Text = DevExpressConfigurationsTranslatorForm.ExportToExcel;
            this.btnShare.Click += new System.EventHandler(this.BtnExport_Click);
            // 
            // btnApply
            // 
            this.btnApply.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnApply.Appearance.Font = new System.Drawing.Font("Tahoma", 9.25F);
            this.btnApply.Appearance.Options.UseFont = true;
            this.btnApply.ImageOptions.Image = global::LIS.Properties.Resources.search_oclimg16;
            this.btnApply.Location = new System.Drawing.Point(802, 27);
            this.btnApply.Name = "btnApply";
            this.btnApply.Size = new System.Drawing.Size(134, 23);
            this.btnApply.TabIndex = 90;
            this.btnApply.Text = DevExpressTranslatorForm.Search;
            this.btnApply.Click += new System.EventHandler(this.BtnApply_Click);
            // 
            // pnlExcel
            // 
            this.pnlExcel.ImageOptions.Image = global::LIS.Properties.Resources.bar_graph;
            this.pnlExcel.Location = new System.Drawing.Point(942, 56);
            this.pnlExcel.Name = "pnlExcel";
            this.pnlExcel.Size = new System.Drawing.Size(134, 23);
            this.pnlExcel.TabIndex = 89;
            this.pnlExcel.Text = DevExpressTranslatorForm.Graph;
            this.pnlExcel.Click += new System.EventHandler(this.BtnGraph_Click);
            // 
            // pnlGraph
            // 
            this.pnlGraph.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlGraph.Appearance.Font = new System.Drawing.Font("Tahoma", 9.25F);
            this.pnlGraph.Appearance.Options.UseFont = true;
            this.pnlGraph.ImageOptions.Image = global::LIS.Properties.Resources.print_oclimg16;
            this.pnlGraph.Location = new System.Drawing.Point(942, 27);
            this.pnlGraph.Name = "pnlGraph";
            this.pnlGraph.Size = new System.Drawing.Size(134, 23);
            this.pnlGraph.TabIndex = 88;
            this.pnlGraph.Text = DevExpressTranslatorForm.Preview;
            this.pnlGraph.Click += new System.EventHandler(this.BtnPreview_Click);
            // 
            // panelControl1
            // 
            this.panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl1.Controls.Add(this.pivotGrid);
            this.panelControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelControl1.Location = new System.Drawing.Point(0, 110);
            this.panelControl1.Name = "panelControl1";
            this.panelControl1.Size = new System.Drawing.Size(1098, 536);
            this.panelControl1.TabIndex = 3;
            // 
            // fdnSupplyCenter
            // 
            this.fdnSupplyCenter.AreaIndex = 5;
            this.fdnSupplyCenter.Name = "fdnSupplyCenter";
            // 
            // fdnSupplyBranch
            // 
            this.fdnSupplyBranch.AreaIndex = 5;
            this.fdnSupplyBranch.Name = "fdnSupplyBranch";
            // 
            // fdnQuoteBranch
            // 
            this.fdnQuoteBranch.AllowedAreas = DevExpress.XtraPivotGrid.PivotGridAllowedAreas.DataArea | DevExpress.XtraPivotGrid.PivotGridAllowedAreas.FilterArea | DevExpress.XtraPivotGrid.PivotGridAllowedAreas.RowArea;
            this.fdnQuoteBranch.AreaIndex = 5;
            this.fdnQuoteBranch.Caption = DevExpressConfigurationsTranslatorForm.QuotationBranch;
            this.fdnQuoteBranch.FieldName = "QuotationBranch";
            this.fdnQuoteBranch.Name = "fdnQuoteBranch";
            // 
            // fdnQuoteCenter
            // 
            this.fdnQuoteCenter.AllowedAreas = DevExpress.XtraPivotGrid.PivotGridAllowedAreas.DataArea | DevExpress.XtraPivotGrid.PivotGridAllowedAreas.FilterArea | DevExpress.XtraPivotGrid.PivotGridAllowedAreas.RowArea;
            this.fdnQuoteCenter.AreaIndex = 6;
            this.fdnQuoteCenter.Caption = DevExpressConfigurationsTranslatorForm.QuotationCenter;
            this.fdnQuoteCenter.FieldName = "QuotationCenter";
            this.fdnQuoteCenter.Name = "fdnQuoteCenter";
            // 
            // fdsRk_Seq
            // 
            this.fdsRk_Seq.AllowedAreas = DevExpress.XtraPivotGrid.PivotGridAllowedAreas.DataArea | DevExpress.XtraPivotGrid.PivotGridAllowedAreas.FilterArea | DevExpress.XtraPivotGrid.PivotGridAllowedAreas.RowArea;
            this.fdsRk_Seq.AreaIndex = 7;
            this.fdsRk_Seq.Caption = "--";
            this.fdsRk_Seq.FieldName = "RK_ALS_START";
            this.fdsRk_Seq.Name = "fdsRk_Seq";
            // 
            // fdsRk_Spl
            // 
            this.fdsRk_Spl.AllowedAreas = DevExpress.XtraPivotGrid.PivotGridAllowedAreas.DataArea | DevExpress.XtraPivotGrid.PivotGridAllowedAreas.FilterArea | DevExpress.XtraPivotGrid.PivotGridAllowedAreas.RowArea;
            this.fdsRk_Spl.AreaIndex = 8;
            this.fdsRk_Spl.Caption = DevExpressConfigurationsTranslatorForm.PriceLevel;
            this.fdsRk_Spl.FieldName = "PRICE_LEVEL";
            this.fdsRk_Spl.Name = "fdsRk_Spl";
            // 
            // SalesCommissionReportForm2
            // 
            this.Appearance.BackColor = System.Drawing.Color.White;
            this.Appearance.ForeColor = System.Drawing.Color.Black;
            this.Appearance.Options.UseBackColor = true;
            this.Appearance.Options.UseFont = true;
            this.Appearance.Options.UseForeColor = true;
            this.Appearance.Options.UseTextOptions = true;
            this.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(1098, 646);
            this.Controls.Add(this.panelControl1);
            this.Controls.Add(this.topPanel);
            this.IconOptions.Icon = ((System.Drawing.Icon)(resources.GetObject("SalesComissionReportForm.IconOptions.Icon")));
            this.IconOptions.ShowIcon = false;
            this.Name = "SalesComissionReportForm";
            this.Text = DevExpressConfigurationsTranslatorForm.IncomeMadeBySales;
            this.Controls.SetChildIndex(this.HeaderPanel, 0);
            this.Controls.SetChildIndex(this.topPanel, 0);
            this.Controls.SetChildIndex(this.panelControl1, 0);
            ((System.ComponentModel.ISupportInitialize)(this.RequiredErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.RecommendedErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.HeaderPanel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pivotGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.linqServerModeSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.topPanel)).EndInit();
            this.topPanel.ResumeLayout(false);
            this.topPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraPivotGrid.PivotGridControl pivotGrid;
        private DevExpress.Data.Linq.LinqServerModeSource linqServerModeSource;
        private DevExpress.XtraPivotGrid.PivotGridField fdsRk_Seq;
        private DevExpress.XtraPivotGrid.PivotGridField fdsRk_Spl;
        private DevExpress.XtraEditors.PanelControl topPanel;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DateRangeSelector dtePeriod;
        private DevExpress.XtraPivotGrid.PivotGridField fdnSupplyCenter;
        private DevExpress.XtraPivotGrid.PivotGridField fdnSupplyBranch;
        private DevExpress.XtraPivotGrid.PivotGridField fdtExamDate;
        private DevExpress.XtraPivotGrid.PivotGridField fdnInvoiceNumber;
        private DevExpress.XtraPivotGrid.PivotGridField fdtSalesPerson;
        private DevExpress.XtraPivotGrid.PivotGridField fdnQuoteBranch;
        private DevExpress.XtraPivotGrid.PivotGridField fdnQuoteCenter;
        private DevExpress.XtraEditors.SimpleButton pnlGraph;
        private DevExpress.XtraEditors.SimpleButton pnlExcel;
        private DevExpress.XtraEditors.SimpleButton btnShare;
        private DevExpress.XtraEditors.SimpleButton btnApply;
        private LIS.Express.Controls.ExpressCustomLayoutComBox.ExpressCustomLayoutComboBox cboLayouts;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraPivotGrid.PivotGridField fdtPeriod;
        private DevExpress.XtraPivotGrid.PivotGridField fdtMonth;
        private DevExpress.XtraPivotGrid.PivotGridField fdtYear;
        private DevExpress.XtraPivotGrid.PivotGridField fdnSalesOrderAmount;
    }
}
