namespace App.Billing
{
    using DevExpress.XtraPivotGrid;
    using DevExpress.XtraEditors;

    partial class BillingPerformanceForm
    {
        /// <summary> 
        /// Требуется переменная конструктора.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Освободить все используемые ресурсы.
        /// </summary>
        /// <param name="disposing">истинно, если управляемый ресурс должен быть удален; иначе ложно.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                    components.Dispose();
                (orderTransactionServices as System.IDisposable)?.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Код, автоматически созданный конструктором форм Windows

        /// <summary> 
        /// Обязательный метод для поддержки конструктора - не изменяйте 
        /// содержимое данного метода при помощи редактора кода.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BillingPerformanceForm));
            this.pivotGridControl = new DevExpress.XtraPivotGrid.PivotGridControl();
            this.fieldOrganization = new DevExpress.XtraPivotGrid.PivotGridField();
            this.fieldCompany = new DevExpress.XtraPivotGrid.PivotGridField();
            this.fieldIndex = new DevExpress.XtraPivotGrid.PivotGridField();
            this.fieldPaymentAccount = new DevExpress.XtraPivotGrid.PivotGridField();
            this.fieldEnvironment = new DevExpress.XtraPivotGrid.PivotGridField();
            this.fieldId = new DevExpress.XtraPivotGrid.PivotGridField();
            this.fieldParticipateInReportsAutomation = new DevExpress.XtraPivotGrid.PivotGridField();
            this.fieldClinic = new DevExpress.XtraPivotGrid.PivotGridField();
            this.fieldImport = new DevExpress.XtraPivotGrid.PivotGridField();
            this.fieldExport = new DevExpress.XtraPivotGrid.PivotGridField();
            this.fieldSpecialTariffCalculationRule = new DevExpress.XtraPivotGrid.PivotGridField();
            this.fieldCreatedBy = new DevExpress.XtraPivotGrid.PivotGridField();
            this.fieldCreatedAt = new DevExpress.XtraPivotGrid.PivotGridField();
            this.fieldPerformanceDate = new DevExpress.XtraPivotGrid.PivotGridField();
            this.linqServerModeSource = new DevExpress.Data.Linq.LinqServerModeSource();
            this.topPanel = new DevExpress.XtraEditors.PanelControl();
            this.btnShowAll = new DevExpress.XtraEditors.SimpleButton();
            this.btnFilter = new DevExpress.XtraEditors.SimpleButton();
            this.dateRangeSelector = new App.Billing.DateRangeSelector();
            this.layoutComboBox = new LIS.Express.Controls.ExpressCustomLayoutComBox.ExpressCustomLayoutComboBox();
            this.SeparatorLabel = new DevExpress.XtraEditors.LabelControl();
            this.excelExportToButton = new DevExpress.XtraEditors.SimpleButton();
            this.btnAutofit = new DevExpress.XtraEditors.SimpleButton();
            this.chartButton = new DevExpress.XtraEditors.SimpleButton();
            this.btnPrint = new DevExpress.XtraEditors.SimpleButton();
            this.gridPanel = new DevExpress.XtraEditors.PanelControl();
            this.fieldClinicPrice = new DevExpress.XtraPivotGrid.PivotGridField();
            this.FirstCaption = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.RequiredErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.RecommendedErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.HeaderPanel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pivotGridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.linqServerModeSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.topPanel)).BeginInit();
            this.topPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridPanel)).BeginInit();
            this.gridPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // HeaderPanel
            // 
            this.HeaderPanel.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.HeaderPanel.Appearance.Options.UseBackColor = true;
            this.HeaderPanel.Size = new System.Drawing.Size(1098, 4);
            // 
            // pivotGridControl1
            // 
            this.pivotGridControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pivotGridControl.Fields.AddRange(new DevExpress.XtraPivotGrid.PivotGridField[] {
            this.fieldOrganization,
            this.fieldCompany,
            this.fieldIndex,
            this.fieldPaymentAccount,
            this.fieldEnvironment,
            this.fieldId,
            this.fieldParticipateInReportsAutomation,
            this.fieldClinic,
            this.fieldImport,
            this.fieldExport,
            this.fieldSpecialTariffCalculationRule,
            this.fieldCreatedBy,
            this.fieldCreatedAt,
            this.fieldPerformanceDate});
            this.pivotGridControl.Location = new System.Drawing.Point(0, 0);
            this.pivotGridControl.Name = "pivotGridControl1";
            this.pivotGridControl.OptionsBehavior.LoadingPanelDelay = 100;
            this.pivotGridControl.OptionsBehavior.UseAsyncMode = true;
            this.pivotGridControl.OptionsChartDataSource.SelectionOnly = false;
            this.pivotGridControl.OptionsLayout.Columns.AddNewColumns = false;
            this.pivotGridControl.OptionsLayout.Columns.RemoveOldColumns = false;
            this.pivotGridControl.Size = new System.Drawing.Size(1098, 536);
            this.pivotGridControl.TabIndex = 1;
            // 
            // pivotGridField_OrganizationDetailsId
            // 
            this.fieldOrganization.AllowedAreas = ((DevExpress.XtraPivotGrid.PivotGridAllowedAreas)(((DevExpress.XtraPivotGrid.PivotGridAllowedAreas.RowArea | DevExpress.XtraPivotGrid.PivotGridAllowedAreas.ColumnArea) 
            | DevExpress.XtraPivotGrid.PivotGridAllowedAreas.FilterArea)));
            this.fieldOrganization.AreaIndex = 7;
            this.fieldOrganization.Caption = "Organization";
            this.fieldOrganization.FieldName = "OrganizationDetailsName";
            this.fieldOrganization.MinWidth = 100;
            this.fieldOrganization.Name = "pivotGridField_OrganizationDetailsId";
            // 
            // pivotGridField_PriceGroupName
            // 
            this.fieldCompany.AllowedAreas = DevExpress.XtraPivotGrid.PivotGridAllowedAreas.DataArea;
            this.fieldCompany.Area = DevExpress.XtraPivotGrid.PivotArea.DataArea;
            this.fieldCompany.AreaIndex = 1;
            this.fieldCompany.Caption = "Company";
            this.fieldCompany.FieldName = "CompanyName";
            this.fieldCompany.Name = "pivotGridField_PriceGroupName";
            // 
            // pivotGridField_CompositePrice
            // 
            this.fieldIndex.AllowedAreas = ((DevExpress.XtraPivotGrid.PivotGridAllowedAreas)(((DevExpress.XtraPivotGrid.PivotGridAllowedAreas.RowArea | DevExpress.XtraPivotGrid.PivotGridAllowedAreas.ColumnArea) 
            | DevExpress.XtraPivotGrid.PivotGridAllowedAreas.FilterArea)));
            this.fieldIndex.AreaIndex = 3;
            this.fieldIndex.Caption = "Index";
            this.fieldIndex.FieldName = "PrefilterColumnName";
            this.fieldIndex.MinWidth = 100;
            this.fieldIndex.Name = "pivotGridField_CompositePrice";
            this.fieldIndex.Width = 250;
            // 
            // pivotGridField_PaymentAccountName
            // 
            this.fieldPaymentAccount.AllowedAreas = DevExpress.XtraPivotGrid.PivotGridAllowedAreas.DataArea;
            this.fieldPaymentAccount.Area = DevExpress.XtraPivotGrid.PivotArea.DataArea;
            this.fieldPaymentAccount.AreaIndex = 0;
            this.fieldPaymentAccount.Caption = "Payment account";
            this.fieldPaymentAccount.FieldName = "PaymentAccountName";
            this.fieldPaymentAccount.Name = "pivotGridField_PaymentAccountName";
            // 
            // pivotGridField_Environment
            // 
            this.fieldEnvironment.AllowedAreas = ((DevExpress.XtraPivotGrid.PivotGridAllowedAreas)(((DevExpress.XtraPivotGrid.PivotGridAllowedAreas.RowArea | DevExpress.XtraPivotGrid.PivotGridAllowedAreas.ColumnArea) 
            | DevExpress.XtraPivotGrid.PivotGridAllowedAreas.FilterArea)));
            this.fieldEnvironment.AreaIndex = 8;
            this.fieldEnvironment.Caption = "Environment";
            this.fieldEnvironment.FieldName = "Environment";
            this.fieldEnvironment.Name = "pivotGridField_Environment";
            // 
            // pivotGridField_Id
            // 
            this.fieldId.AllowedAreas = ((DevExpress.XtraPivotGrid.PivotGridAllowedAreas)(((DevExpress.XtraPivotGrid.PivotGridAllowedAreas.RowArea | DevExpress.XtraPivotGrid.PivotGridAllowedAreas.ColumnArea) 
            | DevExpress.XtraPivotGrid.PivotGridAllowedAreas.FilterArea)));
            this.fieldId.AreaIndex = 0;
            this.fieldId.Caption = "Id";
            this.fieldId.FieldName = "PrimaryKey";
            this.fieldId.Name = "pivotGridField_Id";
            this.fieldId.Options.FieldFilterPopupMode = DevExpress.XtraPivotGrid.FieldFilterPopupMode.Classic;
            // 
            // pivotGridField_ParticipateInReportsAutomation
            // 
            this.fieldParticipateInReportsAutomation.AllowedAreas = DevExpress.XtraPivotGrid.PivotGridAllowedAreas.DataArea;
            this.fieldParticipateInReportsAutomation.Area = DevExpress.XtraPivotGrid.PivotArea.DataArea;
            this.fieldParticipateInReportsAutomation.AreaIndex = 3;
            this.fieldParticipateInReportsAutomation.Caption = "Participate In Reports Automation";
            this.fieldParticipateInReportsAutomation.FieldName = "ParticipateInReportsAutomationField";
            this.fieldParticipateInReportsAutomation.Name = "pivotGridField_ParticipateInReportsAutomation";
            // 
            // pivotGridField_PricingAccountName
            // 
            this.fieldClinic.AllowedAreas = ((DevExpress.XtraPivotGrid.PivotGridAllowedAreas)(((DevExpress.XtraPivotGrid.PivotGridAllowedAreas.RowArea | DevExpress.XtraPivotGrid.PivotGridAllowedAreas.ColumnArea) 
            | DevExpress.XtraPivotGrid.PivotGridAllowedAreas.FilterArea)));
            this.fieldClinic.AreaIndex = 1;
            this.fieldClinic.Caption = "Clinic";
            this.fieldClinic.FieldName = "Clinic";
            this.fieldClinic.Name = "pivotGridField_PricingAccountName";
            // 
            // pivotGridField_ReportsAutomationImportFormatName
            // 
            this.fieldImport.AllowedAreas = ((DevExpress.XtraPivotGrid.PivotGridAllowedAreas)(((DevExpress.XtraPivotGrid.PivotGridAllowedAreas.RowArea | DevExpress.XtraPivotGrid.PivotGridAllowedAreas.ColumnArea) 
            | DevExpress.XtraPivotGrid.PivotGridAllowedAreas.FilterArea)));
            this.fieldImport.AreaIndex = 2;
            this.fieldImport.Caption = "Import";
            this.fieldImport.FieldName = "Import";
            this.fieldImport.Name = "pivotGridField_ReportsAutomationImportFormatName";
            // 
            // pivotGridField_ReportsAutomationExportFormatName
            // 
            this.fieldExport.AllowedAreas = ((DevExpress.XtraPivotGrid.PivotGridAllowedAreas)(((DevExpress.XtraPivotGrid.PivotGridAllowedAreas.RowArea | DevExpress.XtraPivotGrid.PivotGridAllowedAreas.ColumnArea) 
            | DevExpress.XtraPivotGrid.PivotGridAllowedAreas.FilterArea)));
            this.fieldExport.AreaIndex = 4;
            this.fieldExport.Caption = "Export";
            this.fieldExport.FieldName = "Export";
            this.fieldExport.Name = "pivotGridField_ReportsAutomationExportFormatName";
            // 
            // pivotGridField_SpecialTariffCalculationRuleName
            // 
            this.fieldSpecialTariffCalculationRule.AllowedAreas = DevExpress.XtraPivotGrid.PivotGridAllowedAreas.DataArea;
            this.fieldSpecialTariffCalculationRule.Area = DevExpress.XtraPivotGrid.PivotArea.DataArea;
            this.fieldSpecialTariffCalculationRule.AreaIndex = 2;
            this.fieldSpecialTariffCalculationRule.Caption = "Special tariff calculation manual";
            this.fieldSpecialTariffCalculationRule.FieldName = "SpecialTariffCalculationsRuleName";
            this.fieldSpecialTariffCalculationRule.Name = "pivotGridField_SpecialTariffCalculationRuleName";
            // 
            // pivotGridField_OrderTransactionCreatedBy
            // 
            this.fieldCreatedBy.AllowedAreas = ((DevExpress.XtraPivotGrid.PivotGridAllowedAreas)(((DevExpress.XtraPivotGrid.PivotGridAllowedAreas.RowArea | DevExpress.XtraPivotGrid.PivotGridAllowedAreas.ColumnArea) 
            | DevExpress.XtraPivotGrid.PivotGridAllowedAreas.FilterArea)));
            this.fieldCreatedBy.AreaIndex = 5;
            this.fieldCreatedBy.Caption = "Created by";
            this.fieldCreatedBy.FieldName = "OrderTransactionCreatedBy";
            this.fieldCreatedBy.Name = "pivotGridField_OrderTransactionCreatedBy";
            // 
            // pivotGridField_OrderTransactionCreatedAt
            // 
            this.fieldCreatedAt.AllowedAreas = ((DevExpress.XtraPivotGrid.PivotGridAllowedAreas)(((DevExpress.XtraPivotGrid.PivotGridAllowedAreas.RowArea | DevExpress.XtraPivotGrid.PivotGridAllowedAreas.ColumnArea) 
            | DevExpress.XtraPivotGrid.PivotGridAllowedAreas.FilterArea)));
            this.fieldCreatedAt.AreaIndex = 6;
            this.fieldCreatedAt.Caption = "Date of creation";
            this.fieldCreatedAt.FieldName = "OrderTransactionCreatedAt";
            this.fieldCreatedAt.Name = "pivotGridField_OrderTransactionCreatedAt";
            // 
            // pivotGridField_PerfomanceDate
            // 
            this.fieldPerformanceDate.AllowedAreas = ((DevExpress.XtraPivotGrid.PivotGridAllowedAreas)(((DevExpress.XtraPivotGrid.PivotGridAllowedAreas.RowArea | DevExpress.XtraPivotGrid.PivotGridAllowedAreas.ColumnArea) 
            | DevExpress.XtraPivotGrid.PivotGridAllowedAreas.FilterArea)));
            this.fieldPerformanceDate.AreaIndex = 9;
            this.fieldPerformanceDate.Caption = "Date";
            this.fieldPerformanceDate.FieldName = "PerfomanceDate";
            this.fieldPerformanceDate.Name = "pivotGridField_PerfomanceDate";
            // 
            // panel1
            // 
            this.topPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.topPanel.Controls.Add(this.FirstCaption);
            this.topPanel.Controls.Add(this.btnShowAll);
            this.topPanel.Controls.Add(this.btnFilter);
            this.topPanel.Controls.Add(this.dateRangeSelector);
            this.topPanel.Controls.Add(this.layoutComboBox);
            this.topPanel.Controls.Add(this.SeparatorLabel);
            this.topPanel.Controls.Add(this.excelExportToButton);
            this.topPanel.Controls.Add(this.btnAutofit);
            this.topPanel.Controls.Add(this.chartButton);
            this.topPanel.Controls.Add(this.btnPrint);
            this.topPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.topPanel.Location = new System.Drawing.Point(0, 4);
            this.topPanel.Name = "panel1";
            this.topPanel.Size = new System.Drawing.Size(1098, 106);
            this.topPanel.TabIndex = 2;
            // 
            // btnShowAll
            // 
            this.btnShowAll.Location = new System.Drawing.Point(172, 80);
            this.btnShowAll.Name = "btnShowAll";
            this.btnShowAll.Size = new System.Drawing.Size(108, 23);
            this.btnShowAll.TabIndex = 97;
            this.btnShowAll.Text = "Show All";
            this.btnShowAll.Click += new System.EventHandler(this.BtnShowAll_Click);
            // 
            // btnFilter
            // 
            this.btnFilter.ImageOptions.Image = global::LIS.Properties.Resources.Filter;
            this.btnFilter.Location = new System.Drawing.Point(373, 54);
            this.btnFilter.Name = "btnFilter";
            this.btnFilter.Size = new System.Drawing.Size(156, 23);
            this.btnFilter.TabIndex = 96;
            this.btnFilter.Text = "Show selected data only";
            this.btnFilter.Click += new System.EventHandler(this.BtnFilter_Click);
            // 
            // dateRangeSelector
            // 
            this.dateRangeSelector.LabelWidth = 90;
            this.dateRangeSelector.EndDate = null;
            this.dateRangeSelector.Location = new System.Drawing.Point(12, 27);
            this.dateRangeSelector.Margin = new System.Windows.Forms.Padding(0);
            this.dateRangeSelector.Name = "dateRangeSelector";
            this.dateRangeSelector.Size = new System.Drawing.Size(268, 50);
            this.dateRangeSelector.StartDate = null;
            this.dateRangeSelector.TabIndex = 0;
            // 
            // layoutComboBox
            // 
            this.layoutComboBox.Location = new System.Drawing.Point(373, 27);
            this.layoutComboBox.Name = "layoutComboBox";
            this.layoutComboBox.Size = new System.Drawing.Size(301, 22);
            this.layoutComboBox.TabIndex = 95;
            // 
            // lbVariable
            // 
            this.SeparatorLabel.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.SeparatorLabel.Appearance.Options.UseFont = true;
            this.SeparatorLabel.Location = new System.Drawing.Point(300, 31);
            this.SeparatorLabel.Name = "lbVariable";
            this.SeparatorLabel.Size = new System.Drawing.Size(61, 13);
            this.SeparatorLabel.TabIndex = 93;
            this.SeparatorLabel.Text = "Use library:";
            // 
            // excelExportToButton
            // 
            this.excelExportToButton.ImageOptions.Image = global::LIS.Properties.Resources.Excel;
            this.excelExportToButton.Location = new System.Drawing.Point(802, 55);
            this.excelExportToButton.Name = "excelExportToButton";
            this.excelExportToButton.Size = new System.Drawing.Size(134, 23);
            this.excelExportToButton.TabIndex = 91;
            this.excelExportToButton.Text = "Copy to Excel";
            this.excelExportToButton.Click += new System.EventHandler(this.ExcelExportToButton_Click);
            // 
            // btnAutofit
            // 
            this.btnAutofit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnAutofit.Appearance.Font = new System.Drawing.Font("Tahoma", 9.25F);
            this.btnAutofit.Appearance.Options.UseFont = true;
            this.btnAutofit.ImageOptions.Image = global::LIS.Properties.Resources.search_oclimg16;
            this.btnAutofit.Location = new System.Drawing.Point(802, 26);
            this.btnAutofit.Name = "btnAutofit";
            this.btnAutofit.Size = new System.Drawing.Size(134, 23);
            this.btnAutofit.TabIndex = 90;
            this.btnAutofit.Text = "Autofit";
            this.btnAutofit.Click += new System.EventHandler(this.BtnAutofit_Click);
            // 
            // chartButton
            // 
            this.chartButton.ImageOptions.Image = global::LIS.Properties.Resources.bar_graph;
            this.chartButton.Location = new System.Drawing.Point(942, 55);
            this.chartButton.Name = "chartButton";
            this.chartButton.Size = new System.Drawing.Size(134, 23);
            this.chartButton.TabIndex = 89;
            this.chartButton.Text = "Chart";
            this.chartButton.Click += new System.EventHandler(this.ChartButton_Click);
            // 
            // btnPrint
            // 
            this.btnPrint.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnPrint.Appearance.Font = new System.Drawing.Font("Tahoma", 9.25F);
            this.btnPrint.Appearance.Options.UseFont = true;
            this.btnPrint.ImageOptions.Image = global::LIS.Properties.Resources.print_oclimg16;
            this.btnPrint.Location = new System.Drawing.Point(942, 26);
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.Size = new System.Drawing.Size(134, 23);
            this.btnPrint.TabIndex = 88;
            this.btnPrint.Text = "Print";
            this.btnPrint.Click += new System.EventHandler(this.BtnPrint_Click);
            // 
            // panel2
            // 
            this.gridPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.gridPanel.Controls.Add(this.pivotGridControl);
            this.gridPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridPanel.Location = new System.Drawing.Point(0, 110);
            this.gridPanel.Name = "panel2";
            this.gridPanel.Size = new System.Drawing.Size(1098, 536);
            this.gridPanel.TabIndex = 3;
            // 
            // pivotGridField_ClinicPriceName
            // 
            this.fieldClinicPrice.AllowedAreas = ((DevExpress.XtraPivotGrid.PivotGridAllowedAreas)(((DevExpress.XtraPivotGrid.PivotGridAllowedAreas.RowArea | DevExpress.XtraPivotGrid.PivotGridAllowedAreas.ColumnArea) 
            | DevExpress.XtraPivotGrid.PivotGridAllowedAreas.FilterArea)));
            this.fieldClinicPrice.AreaIndex = 8;
            this.fieldClinicPrice.Caption = "Environment";
            this.fieldClinicPrice.FieldName = "Environment";
            this.fieldClinicPrice.Name = "pivotGridField_ClinicPriceName";
            // 
            // labelControl1
            // 
            this.FirstCaption.Location = new System.Drawing.Point(12, 7);
            this.FirstCaption.Name = "labelControl1";
            this.FirstCaption.Size = new System.Drawing.Size(52, 13);
            this.FirstCaption.TabIndex = 98;
            this.FirstCaption.Text = "Create by:";
            // 
            // PerfomanceBillingForm
            // 
            this.Appearance.BackColor = System.Drawing.Color.White;
            this.Appearance.ForeColor = System.Drawing.Color.Black;
            this.Appearance.Options.UseBackColor = true;
            this.Appearance.Options.UseFont = true;
            this.Appearance.Options.UseForeColor = true;
            this.Appearance.Options.UseTextOptions = true;
            this.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(1098, 646);
            this.Controls.Add(this.gridPanel);
            this.Controls.Add(this.topPanel);
            this.IconOptions.Icon = ((System.Drawing.Icon)(resources.GetObject("PerfomanceBillingForm.IconOptions.LargeIcon")));
            this.IconOptions.ShowIcon = false;
            this.Name = "PerfomanceBillingForm";
            this.Text = "Billing Performance";
            this.Controls.SetChildIndex(this.HeaderPanel, 0);
            this.Controls.SetChildIndex(this.topPanel, 0);
            this.Controls.SetChildIndex(this.gridPanel, 0);
            ((System.ComponentModel.ISupportInitialize)(this.RequiredErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.RecommendedErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.HeaderPanel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pivotGridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.linqServerModeSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.topPanel)).EndInit();
            this.topPanel.ResumeLayout(false);
            this.topPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridPanel)).EndInit();
            this.gridPanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
        private DevExpress.XtraPivotGrid.PivotGridControl pivotGridControl;
        private DevExpress.Data.Linq.LinqServerModeSource linqServerModeSource;
        private DevExpress.XtraPivotGrid.PivotGridField fieldOrganization;
        private DevExpress.XtraPivotGrid.PivotGridField fieldCompany;
        private DevExpress.XtraPivotGrid.PivotGridField fieldIndex;
        private DevExpress.XtraEditors.PanelControl topPanel;
        private DevExpress.XtraEditors.PanelControl gridPanel;
        private DevExpress.XtraPivotGrid.PivotGridField fieldPaymentAccount;
        private DevExpress.XtraPivotGrid.PivotGridField fieldEnvironment;
        private DevExpress.XtraPivotGrid.PivotGridField fieldId;
        private DevExpress.XtraPivotGrid.PivotGridField fieldParticipateInReportsAutomation;
        private DevExpress.XtraPivotGrid.PivotGridField fieldClinic;
        private DevExpress.XtraPivotGrid.PivotGridField fieldImport;
        private DevExpress.XtraPivotGrid.PivotGridField fieldExport;
        private DevExpress.XtraPivotGrid.PivotGridField fieldSpecialTariffCalculationRule;
        private DevExpress.XtraPivotGrid.PivotGridField fieldCreatedBy;
        private DevExpress.XtraPivotGrid.PivotGridField fieldCreatedAt;
        private DevExpress.XtraPivotGrid.PivotGridField fieldPerformanceDate;
        private DevExpress.XtraPivotGrid.PivotGridField fieldClinicPrice;
        private LabelControl SeparatorLabel;
        private DevExpress.XtraEditors.SimpleButton excelExportToButton;
        private DevExpress.XtraEditors.SimpleButton btnAutofit;
        private DevExpress.XtraEditors.SimpleButton chartButton;
        private DevExpress.XtraEditors.SimpleButton btnPrint;
        private DateRangeSelector dateRangeSelector;
        private LIS.Express.Controls.ExpressCustomLayoutComBox.ExpressCustomLayoutComboBox layoutComboBox;
        private SimpleButton btnFilter;
        private SimpleButton btnShowAll;
        private LabelControl FirstCaption;
    }
}
