/*
 * Loads payment-volume rows for a chosen date range into a DevExpress pivot grid, and lets the
 * user save and restore named pivot layouts, chart, print-preview and export to Excel. Instances
 * come only from CreateAsync, which wires the layout combo box, builds it and then sets the
 * default dates. RefreshData turns the local date range into UTC by a whole-hour offset, fetches
 * rows on a worker thread and binds them to the grid. Applying a saved layout from the combo box
 * also reloads the data.
 */
using LIS.Properties;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Interfaces.Services.Reports;
using MIVITIX.Core.BusinessLogic.Services.Results;
using MIVITIX.Core.DataTransferObjects;
using MIVITIX.Core.DataTransferObjects.Billing.Reports.Volume;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Environment;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.Data.Linq;
using DevExpress.Export;
using DevExpress.Printing.ExportHelpers;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraPivotGrid;
using DevExpress.XtraPrinting;
using DevExpress.XtraPrintingLinks;
using DevExpress.XtraSplashScreen;
using LIS.Express.Controls.ExpressCustomLayoutComBox;
using LIS.Express.Forms.Tools.Reports;
using MIVITIX.Core.Domain.Data;

namespace App.Billing
{
    [Area(typeof(ResourceEntry10))]
    internal class PaymentVolumeForm : ScannerForm
    {
        /// <summary>
        /// Created in the constructor and disposed together with the form's components in Dispose.
        /// </summary>
        private readonly MIVITIX.Core.BusinessLogic.Interfaces.Services.Reports.IVolumeReportServices _volumeServices;

        private System.ComponentModel.IContainer components = null;

        private PivotGridControl pivotGridControl1;
        private LinqServerModeSource serverModeSource;
        private PivotGridField fieldCompany;
        private PivotGridField fieldCaseNo;
        private PivotGridField fieldNumberOfAssay;
        private PanelControl panelControl1;
        private PanelControl panelControl2;
		private DateRangeSelector generalFilter1;
        private SimpleButton simpleButton1;
        private PivotGridField fieldCompanyPaymentMethod;
        private PivotGridField fieldCollectionBy;
        private PivotGridField fieldSampleLevel;
        private SimpleButton plblSearch;
        private SimpleButton plblPrint;
        private SimpleButton plblPreview;
        private LabelControl labelControl1;
        private ExpressCustomLayoutComboBox comboBoxReport;
        private PivotGridField fieldFileServiceCompanies;
        private LabelControl label1;
        private PivotGridField fieldPatientPaymentMethod;
        private PivotGridField fieldMethod;
        private PivotGridField fieldPackageCode;
        private PivotGridField fieldPatientInsurance;
        private PivotGridField fieldIdentifier;

        /// <summary>
        /// Private, so callers must go through CreateAsync and get a form whose layout combo box is
        /// already built.
        /// </summary>
        private PaymentVolumeForm()
        {
            InitializeComponent();
			_volumeServices = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<VolumenReportServices>();
        }

        private void FrmVolumeByPayment_Load()
        {
            InitializeDates();
        }

        /// <summary>
        /// The combo box is built and awaited before the default dates are set, so the form is
        /// returned fully initialised.
        /// </summary>
        public static async Task<PaymentVolumeForm> CreateAsync() {
            var frm = new PaymentVolumeForm();
            await frm.LoadLayoutFromLog();
            frm.FrmVolumeByPayment_Load();
			
			return frm;
		}

        private async Task LoadLayoutFromLog()
        {
			// The layout bytes are copied into a stream and rewound, because Write leaves the
			// position at the end and the restore would otherwise read nothing.
			comboBoxReport.ApplyLayout += (s, e) => {
				using (var memoryStream = new MemoryStream())
				{
					memoryStream.Write(e.Layout, 0, e.Layout.Length);
					memoryStream.Seek(0, SeekOrigin.Begin);
					pivotGridControl1.RestoreLayoutFromStream(memoryStream);
					RefreshData();
				}
			};

            // Supplies the grid's current layout whenever the combo box saves a report.
            comboBoxReport.GetLayout += (s, e) => {
				e.Layout = LayoutFromControl();
			};

			// The grid's initial layout is passed as the starting layout for this form's report
			// list.
			await comboBoxReport.Build(FormEnum.enumFormVolumeByPayment, LayoutFromControl());
		}

        /// <summary>
        /// Serializes the layout with the criteria patched against the samples field's prefilter
        /// column (an empty name if it has none), then puts the live criteria back, so the grid on
        /// screen keeps its own filter.
        /// </summary>
        private byte[] LayoutFromControl()
        {
            var liveCriteria = pivotGridControl1.ActiveFilterCriteria;
            pivotGridControl1.ActiveFilterCriteria = CriteriaPatcherSkipProperties.Patch(pivotGridControl1.ActiveFilterCriteria, fieldNumberOfAssay.PrefilterColumnName ?? "");
            var memoryStream = new MemoryStream();
            pivotGridControl1.SaveLayoutToStream(memoryStream);
            pivotGridControl1.ActiveFilterCriteria = liveCriteria;
            return memoryStream.ToArray();
        }

        private void InitializeDates()
        {
			// The default range covers today from 00:00 to 23:59.
			generalFilter1.StartDate = DateTime.Now.Date;
			generalFilter1.EndDate = DateTime.Now.Date.AddDays(1).AddMinutes(-1);
        }

        /// <summary>
        /// Runs the synchronous service call on the thread pool so the UI stays responsive while it
        /// loads.
        /// </summary>
        private Task<IList<PaymentVolumeDTO>> GetVolumeByPayment(DateTime? dateFrom, DateTime? dateTo)
			=> Task.Run(() => _volumeServices.GetPaymentVolume(dateFrom, dateTo));

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // The service is disposed only when components is non-null.
            if (disposing && (components != null))
            {
                components.Dispose();
				_volumeServices.Dispose();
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PaymentVolumeForm));
			this.pivotGridControl1 = new DevExpress.XtraPivotGrid.PivotGridControl();
			this.fieldCompany = new DevExpress.XtraPivotGrid.PivotGridField();
			this.fieldCaseNo = new DevExpress.XtraPivotGrid.PivotGridField();
			this.fieldNumberOfAssay = new DevExpress.XtraPivotGrid.PivotGridField();
			this.fieldCollectionBy = new DevExpress.XtraPivotGrid.PivotGridField();
			this.fieldSampleLevel = new DevExpress.XtraPivotGrid.PivotGridField();
			this.fieldCompanyPaymentMethod = new DevExpress.XtraPivotGrid.PivotGridField();
			this.fieldFileServiceCompanies = new DevExpress.XtraPivotGrid.PivotGridField();
			this.fieldPatientPaymentMethod = new DevExpress.XtraPivotGrid.PivotGridField();
			this.fieldMethod = new DevExpress.XtraPivotGrid.PivotGridField();
			this.fieldPackageCode = new DevExpress.XtraPivotGrid.PivotGridField();
			this.fieldPatientInsurance = new DevExpress.XtraPivotGrid.PivotGridField();
			this.fieldIdentifier = new DevExpress.XtraPivotGrid.PivotGridField();
			this.serverModeSource = new DevExpress.Data.Linq.LinqServerModeSource();
			this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
			this.label1 = new DevExpress.XtraEditors.LabelControl();
			this.generalFilter1 = new DateRangeSelector();
			this.comboBoxReport = new LIS.Express.Controls.ExpressCustomLayoutComBox.ExpressCustomLayoutComboBox();
			this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
			this.simpleButton1 = new DevExpress.XtraEditors.SimpleButton();
			this.plblPrint = new DevExpress.XtraEditors.SimpleButton();
			this.plblSearch = new DevExpress.XtraEditors.SimpleButton();
			this.plblPreview = new DevExpress.XtraEditors.SimpleButton();
			this.panelControl2 = new DevExpress.XtraEditors.PanelControl();
			((System.ComponentModel.ISupportInitialize)(this.RequiredErrorProvider)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.RecommendedErrorProvider)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.HeaderPanel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pivotGridControl1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.serverModeSource)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
			this.panelControl1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.panelControl2)).BeginInit();
			this.panelControl2.SuspendLayout();
			this.SuspendLayout();
			// 
			// HeaderPanel
			// 
			this.HeaderPanel.Appearance.BackColor = System.Drawing.Color.FromArgb(((byte)(204)), ((byte)(204)), ((byte)(204)));
			this.HeaderPanel.Appearance.Options.UseBackColor = true;
			this.HeaderPanel.Size = new System.Drawing.Size(1098, 4);
			// 
			// pivotGridControl1
			// 
			this.pivotGridControl1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pivotGridControl1.Fields.AddRange(new DevExpress.XtraPivotGrid.PivotGridField[] {
            this.fieldCompany,
            this.fieldCaseNo,
            this.fieldNumberOfAssay,
            this.fieldCollectionBy,
            this.fieldSampleLevel,
            this.fieldCompanyPaymentMethod,
            this.fieldFileServiceCompanies,
            this.fieldPatientPaymentMethod,
            this.fieldMethod,
            this.fieldPackageCode,
            this.fieldPatientInsurance,
            this.fieldIdentifier});
			this.pivotGridControl1.Location = new System.Drawing.Point(0, 0);
			this.pivotGridControl1.Name = "pivotGridControl1";
			this.pivotGridControl1.OptionsBehavior.LoadingPanelDelay = 100;
			this.pivotGridControl1.OptionsBehavior.UseAsyncMode = true;
			this.pivotGridControl1.OptionsChartDataSource.SelectionOnly = false;
			this.pivotGridControl1.OptionsLayout.Columns.AddNewColumns = false;
			this.pivotGridControl1.OptionsLayout.Columns.RemoveOldColumns = false;
			this.pivotGridControl1.Size = new System.Drawing.Size(1098, 536);
			this.pivotGridControl1.TabIndex = 1;
			// 
			// fieldCompany
			// 
			this.fieldCompany.AllowedAreas = (DevExpress.XtraPivotGrid.PivotGridAllowedAreas.RowArea | DevExpress.XtraPivotGrid.PivotGridAllowedAreas.FilterArea);
			this.fieldCompany.AreaIndex = 1;
			this.fieldCompany.Caption = "Client";
			this.fieldCompany.FieldName = "Company.NameInSystem";
			this.fieldCompany.MinWidth = 100;
			this.fieldCompany.Name = "fieldCompany";
			// 
			// fieldCaseNo
			// 
			this.fieldCaseNo.AllowedAreas = DevExpress.XtraPivotGrid.PivotGridAllowedAreas.DataArea;
			this.fieldCaseNo.Area = DevExpress.XtraPivotGrid.PivotArea.DataArea;
			this.fieldCaseNo.AreaIndex = 0;
			this.fieldCaseNo.Caption = "Service Code";
			this.fieldCaseNo.FieldName = "Case.CaseNo";
			this.fieldCaseNo.Name = "fieldCaseNo";
			// 
			// fieldNumberOfAssay
			// 
			this.fieldNumberOfAssay.AllowedAreas = (DevExpress.XtraPivotGrid.PivotGridAllowedAreas.RowArea | DevExpress.XtraPivotGrid.PivotGridAllowedAreas.FilterArea);
			this.fieldNumberOfAssay.AreaIndex = 0;
			this.fieldNumberOfAssay.Caption = "Samples";
			this.fieldNumberOfAssay.FieldName = "NumberOfAssay";
			this.fieldNumberOfAssay.MinWidth = 100;
			this.fieldNumberOfAssay.Name = "fieldNumberOfAssay";
			this.fieldNumberOfAssay.Width = 250;
			// 
			// fieldCollectionBy
			// 
			this.fieldCollectionBy.AllowedAreas = ((DevExpress.XtraPivotGrid.PivotGridAllowedAreas.RowArea | DevExpress.XtraPivotGrid.PivotGridAllowedAreas.ColumnArea)
            | DevExpress.XtraPivotGrid.PivotGridAllowedAreas.FilterArea);
			this.fieldCollectionBy.AreaIndex = 2;
			this.fieldCollectionBy.Caption = "Primary Payments / Secondary Payments";
			this.fieldCollectionBy.FieldName = "PaymentMethod_1";
			this.fieldCollectionBy.Name = "fieldCollectionBy";
			// 
			// fieldSampleLevel
			// 
			this.fieldSampleLevel.AllowedAreas = ((DevExpress.XtraPivotGrid.PivotGridAllowedAreas.RowArea | DevExpress.XtraPivotGrid.PivotGridAllowedAreas.ColumnArea)
            | DevExpress.XtraPivotGrid.PivotGridAllowedAreas.FilterArea);
			this.fieldSampleLevel.AreaIndex = 3;
			this.fieldSampleLevel.Caption = "Currency";
			this.fieldSampleLevel.FieldName = "Currency";
			this.fieldSampleLevel.Name = "fieldSampleLevel";
			// 
			// fieldCompanyPaymentMethod
			// 
			this.fieldCompanyPaymentMethod.AllowedAreas = ((DevExpress.XtraPivotGrid.PivotGridAllowedAreas.RowArea | DevExpress.XtraPivotGrid.PivotGridAllowedAreas.ColumnArea)
            | DevExpress.XtraPivotGrid.PivotGridAllowedAreas.FilterArea);
			this.fieldCompanyPaymentMethod.AreaIndex = 4;
			this.fieldCompanyPaymentMethod.Caption = "Company Payment Method";
			this.fieldCompanyPaymentMethod.FieldName = "CompanyPaymentMethod";
			this.fieldCompanyPaymentMethod.Name = "fieldCompanyPaymentMethod";
			this.fieldCompanyPaymentMethod.Options.FieldFilterPopupMode = DevExpress.XtraPivotGrid.FieldFilterPopupMode.Excel;
			// 
			// fieldFileServiceCompanies
			// 
			this.fieldFileServiceCompanies.AllowedAreas = ((DevExpress.XtraPivotGrid.PivotGridAllowedAreas.RowArea | DevExpress.XtraPivotGrid.PivotGridAllowedAreas.ColumnArea)
            | DevExpress.XtraPivotGrid.PivotGridAllowedAreas.FilterArea);
			this.fieldFileServiceCompanies.AreaIndex = 7;
			this.fieldFileServiceCompanies.Caption = "File Service Companies";
			this.fieldFileServiceCompanies.FieldName = "FileServiceCompanies";
			this.fieldFileServiceCompanies.Name = "fieldFileServiceCompanies";
			// 
			// fieldPatientPaymentMethod
			// 
			this.fieldPatientPaymentMethod.AllowedAreas = ((DevExpress.XtraPivotGrid.PivotGridAllowedAreas.RowArea | DevExpress.XtraPivotGrid.PivotGridAllowedAreas.ColumnArea)
            | DevExpress.XtraPivotGrid.PivotGridAllowedAreas.FilterArea);
			this.fieldPatientPaymentMethod.AreaIndex = 5;
			this.fieldPatientPaymentMethod.Caption = "Patient Payment Method";
			this.fieldPatientPaymentMethod.FieldName = "PacientPaymentMethod";
			this.fieldPatientPaymentMethod.Name = "fieldPatientPaymentMethod";
			// 
			// fieldMethod
			// 
			this.fieldMethod.AllowedAreas = ((DevExpress.XtraPivotGrid.PivotGridAllowedAreas.RowArea | DevExpress.XtraPivotGrid.PivotGridAllowedAreas.ColumnArea)
            | DevExpress.XtraPivotGrid.PivotGridAllowedAreas.FilterArea);
			this.fieldMethod.AreaIndex = 6;
			this.fieldMethod.Caption = "Hospital Payment Method";
			this.fieldMethod.FieldName = "HospitalPaymentMethod";
			this.fieldMethod.Name = "fieldMethod";
			// 
			// fieldPackageCode
			// 
			this.fieldPackageCode.AllowedAreas = (DevExpress.XtraPivotGrid.PivotGridAllowedAreas.FilterArea | DevExpress.XtraPivotGrid.PivotGridAllowedAreas.DataArea);
			this.fieldPackageCode.AreaIndex = 8;
			this.fieldPackageCode.Caption = "Package Code";
			this.fieldPackageCode.FieldName = "PackageCode";
			this.fieldPackageCode.Name = "fieldPackageCode";
			// 
			// fieldPatientInsurance
			// 
			this.fieldPatientInsurance.AllowedAreas = ((DevExpress.XtraPivotGrid.PivotGridAllowedAreas.RowArea | DevExpress.XtraPivotGrid.PivotGridAllowedAreas.ColumnArea)
            | DevExpress.XtraPivotGrid.PivotGridAllowedAreas.FilterArea);
			this.fieldPatientInsurance.AreaIndex = 9;
			this.fieldPatientInsurance.Caption = "Patient Insurance";
			this.fieldPatientInsurance.FieldName = "PatientInsurance";
			this.fieldPatientInsurance.Name = "fieldPatientInsurance";
			// 
			// fieldIdentifier
			// 
			this.fieldIdentifier.AllowedAreas = ((DevExpress.XtraPivotGrid.PivotGridAllowedAreas.RowArea | DevExpress.XtraPivotGrid.PivotGridAllowedAreas.ColumnArea)
            | DevExpress.XtraPivotGrid.PivotGridAllowedAreas.FilterArea);
			this.fieldIdentifier.AreaIndex = 10;
			this.fieldIdentifier.Caption = "Identifier";
			this.fieldIdentifier.FieldName = "Identifier";
			this.fieldIdentifier.Name = "fieldIdentifier";
			// 
			// panelControl1
			// 
			this.panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.panelControl1.Controls.Add(this.label1);
			this.panelControl1.Controls.Add(this.generalFilter1);
			this.panelControl1.Controls.Add(this.comboBoxReport);
			this.panelControl1.Controls.Add(this.labelControl1);
			this.panelControl1.Controls.Add(this.simpleButton1);
			this.panelControl1.Controls.Add(this.plblPrint);
			this.panelControl1.Controls.Add(this.plblSearch);
			this.panelControl1.Controls.Add(this.plblPreview);
			this.panelControl1.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelControl1.Location = new System.Drawing.Point(0, 4);
			this.panelControl1.Name = "panelControl1";
			this.panelControl1.Size = new System.Drawing.Size(1098, 106);
			this.panelControl1.TabIndex = 2;
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(12, 8);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(67, 13);
			this.label1.TabIndex = 96;
			this.label1.Text = "Report Dates";
			// 
			// generalFilter1
			// 
			this.generalFilter1.LabelWidth = 90;
			this.generalFilter1.StartDate = null;
			this.generalFilter1.EndDate = null;
			this.generalFilter1.Location = new System.Drawing.Point(12, 27);
			this.generalFilter1.Margin = new System.Windows.Forms.Padding(0);
			this.generalFilter1.Name = "generalFilter1";
			this.generalFilter1.Size = new System.Drawing.Size(268, 50);
			this.generalFilter1.TabIndex = 0;
			// 
			// comboBoxReport
			// 
			this.comboBoxReport.Location = new System.Drawing.Point(373, 27);
			this.comboBoxReport.Name = "comboBoxReport";
			this.comboBoxReport.Size = new System.Drawing.Size(301, 22);
			this.comboBoxReport.TabIndex = 95;
			// 
			// labelControl1
			// 
			this.labelControl1.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.labelControl1.Appearance.Options.UseFont = true;
			this.labelControl1.Location = new System.Drawing.Point(300, 31);
			this.labelControl1.Name = "labelControl1";
			this.labelControl1.Size = new System.Drawing.Size(61, 13);
			this.labelControl1.TabIndex = 93;
			this.labelControl1.Text = "Report Name";
			// 
			// simpleButton1
			// 
			this.simpleButton1.ImageOptions.Image = global::LIS.Properties.Resources.Excel;
			this.simpleButton1.Location = new System.Drawing.Point(802, 55);
			this.simpleButton1.Name = "simpleButton1";
			this.simpleButton1.Size = new System.Drawing.Size(134, 23);
			this.simpleButton1.TabIndex = 91;
			this.simpleButton1.Text = "Export";
			this.simpleButton1.Click += new System.EventHandler(this.simpleButton1_Click);
			// 
			// plblPrint
			// 
			this.plblPrint.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
			this.plblPrint.Appearance.Font = new System.Drawing.Font("Tahoma", 9.25F);
			this.plblPrint.Appearance.Options.UseFont = true;
			this.plblPrint.ImageOptions.Image = global::LIS.Properties.Resources.search_oclimg16;
			this.plblPrint.Location = new System.Drawing.Point(802, 26);
			this.plblPrint.Name = "plblPrint";
			this.plblPrint.Size = new System.Drawing.Size(134, 23);
			this.plblPrint.TabIndex = 90;
			this.plblPrint.Text = "Print";
			this.plblPrint.Click += new System.EventHandler(this.plblSearch_Click);
			// 
			// plblSearch
			// 
			this.plblSearch.ImageOptions.Image = global::LIS.Properties.Resources.bar_graph;
			this.plblSearch.Location = new System.Drawing.Point(942, 55);
			this.plblSearch.Name = "plblSearch";
			this.plblSearch.Size = new System.Drawing.Size(134, 23);
			this.plblSearch.TabIndex = 89;
			this.plblSearch.Text = "Generate Report";
			this.plblSearch.Click += new System.EventHandler(this.ShowChart_Click);
			// 
			// plblPreview
			// 
			this.plblPreview.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
			this.plblPreview.Appearance.Font = new System.Drawing.Font("Tahoma", 9.25F);
			this.plblPreview.Appearance.Options.UseFont = true;
			this.plblPreview.ImageOptions.Image = global::LIS.Properties.Resources.print_oclimg16;
			this.plblPreview.Location = new System.Drawing.Point(942, 26);
			this.plblPreview.Name = "plblPreview";
			this.plblPreview.Size = new System.Drawing.Size(134, 23);
			this.plblPreview.TabIndex = 88;
			this.plblPreview.Text = "Print Preview";
			this.plblPreview.Click += new System.EventHandler(this.plblPrint_Click);
			// 
			// panelControl2
			// 
			this.panelControl2.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.panelControl2.Controls.Add(this.pivotGridControl1);
			this.panelControl2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelControl2.Location = new System.Drawing.Point(0, 110);
			this.panelControl2.Name = "panelControl2";
			this.panelControl2.Size = new System.Drawing.Size(1098, 536);
			this.panelControl2.TabIndex = 3;
			// 
			// PaymentVolumeForm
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
			this.Controls.Add(this.panelControl2);
			this.Controls.Add(this.panelControl1);
			this.IconOptions.Icon = ((System.Drawing.Icon)(resources.GetObject("$Icon")));
			this.IconOptions.ShowIcon = false;
			this.Name = "FrmVolumeByPayment";
			this.Text = "Volume by Payment";
			this.Controls.SetChildIndex(this.HeaderPanel, 0);
			this.Controls.SetChildIndex(this.panelControl1, 0);
			this.Controls.SetChildIndex(this.panelControl2, 0);
			((System.ComponentModel.ISupportInitialize)(this.RequiredErrorProvider)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.RecommendedErrorProvider)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.HeaderPanel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pivotGridControl1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.serverModeSource)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
			this.panelControl1.ResumeLayout(false);
			this.panelControl1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.panelControl2)).EndInit();
			this.panelControl2.ResumeLayout(false);
			this.ResumeLayout(false);

        }

        #endregion

        private void plblSearch_Click(object sender, EventArgs e)
        {
			RefreshData();
        }

        private void ShowChart_Click(object sender, EventArgs e)
        {
			// The splash covers the time spent building the chart form, and it is closed before
			// the modal dialog opens.
			SplashHelper.ShowSplashForm(this, true, true, "Working...", null, false, false, ParentFormState.Unlocked);
			var chartForm = new PivotChartForm(pivotGridControl1);
			SplashHelper.CloseSplash(true);
			chartForm.ShowDialog(this);
        }

        private int GetUtcOffsetHours()
        {
			// Truncates to whole hours: an offset of +5:30 gives 5, and -3:30 gives -3.
			return (int)TimeZoneInfo.Local.GetUtcOffset(DateTime.UtcNow).TotalHours;
        }

        private async void RefreshData()
        {
			SplashHelper.ShowSplashForm(this, true, true, "Working...", null, false, false, ParentFormState.Unlocked);
			try
			{
				var localTimeZone = GetUtcOffsetHours();

				// Only the date part is used. A missing start falls back to a fixed early date.
				var fromDate = generalFilter1.StartDate?.Date ?? new DateTime(2023, 1, 1).Date;
				// The end bound is exclusive: midnight after the end day. The default 23:59 end
				// becomes the next day at 00:00, and a missing end means tomorrow at 00:00.
				var toDate = generalFilter1.EndDate?.Date.AddDays(1) ?? DateTime.Today.Date.AddDays(1);

				// Shifts local midnights to UTC. At UTC-5 the offset is -5, so local 00:00 becomes
				// 05:00 UTC.
				var utcFromDate = fromDate.AddHours(-localTimeZone);
				var utcToDate = toDate.AddHours(-localTimeZone);
				// After the await, execution continues on the UI thread, so assigning DataSource
				// there is allowed.
				pivotGridControl1.DataSource = await GetVolumeByPayment(utcFromDate, utcToDate);
			}
			finally
			{
				SplashHelper.CloseSplash(true);
			}
		}

        private void plblPrint_Click(object sender, EventArgs e)
        {
			// Builds a preview from a composite link. A date header is added ahead of the grid
			// only when at least one date is set.
			var link = new CompositeLink(new PrintingSystem());
            var l = new PrintableComponentLink() { Component = pivotGridControl1 };

            var header = new Link();

            if (generalFilter1.StartDate != null || generalFilter1.EndDate != null)
            {
                header.CreateDetailArea += Header_CreateDetailArea;
                link.Links.Add(header);
            }
            link.Links.Add(l);
            link.ShowRibbonPreviewDialog(DevExpress.LookAndFeel.UserLookAndFeel.Default);
        }

        private void Header_CreateDetailArea(object sender, CreateAreaEventArgs e)
        {
			e.Graph.BorderWidth = 0;
			// Dates are formatted with the invariant culture, and a missing bound prints as "All".
			var brick = e.Graph.DrawString($"Collection from: " +
										   $"{generalFilter1.StartDate?.ToString(System.Globalization.CultureInfo.InvariantCulture) ?? "All"} " +
                                           "to " +
										   $"{generalFilter1.EndDate?.ToString(System.Globalization.CultureInfo.InvariantCulture) ?? "All"}", new RectangleF(0, 0, 400, 20));
        }

        private void simpleButton1_Click(object sender, EventArgs e)
        {
			using (var openFileDialog = new SaveFileDialog { Filter = "Archivos excel (*.xlsx)|*.xlsx" })
			{
				// Any result other than Cancel goes on to the export.
				if (openFileDialog.ShowDialog() != DialogResult.Cancel)
				{

					string path = openFileDialog.FileName;
					// Unbound expression fields are written as Excel formulas instead of computed
					// values.
					var xlsxOptions = new XlsxExportOptionsEx { UnboundExpressionExportMode = DevExpress.Export.UnboundExpressionExportMode.AsFormula };

					if (generalFilter1.StartDate != null || generalFilter1.EndDate != null)
					{
						// Adds one two-cell header row, a label and then the range text, formatted
						// the same way as the print header.
						xlsxOptions.CustomizeSheetHeader += delegate (DevExpress.Export.ContextEventArgs args)
						{
							ISheetHeaderFooterExportContext context = args.ExportContext;
							CellObject[] row1 = new CellObject[2];
							row1[0] = new CellObject() { Value = $"Collection from: " };
							int i = 1;
							row1[i] = new CellObject()
							{
								Value = $"{generalFilter1.StartDate?.ToString(System.Globalization.CultureInfo.InvariantCulture) ?? "All"}" +
															   " to " +
															   $"{generalFilter1.EndDate?.ToString(System.Globalization.CultureInfo.InvariantCulture) ?? "All"}"
							};

							context.AddRow(row1);
						};
					}

					pivotGridControl1.ExportToXlsx(path, xlsxOptions);
				}
			}
		}
    }
}
