using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.Data.Filtering;
using DevExpress.Export;
using DevExpress.LookAndFeel;
using DevExpress.Printing.ExportHelpers;
using DevExpress.XtraEditors;
using DevExpress.XtraPivotGrid;
using DevExpress.XtraPrinting;
using DevExpress.XtraPrintingLinks;
using DevExpress.XtraSplashScreen;
using LIS.Express.Controls.ExpressCustomLayoutComBox;
using LIS.Express.Forms.Tools.Reports;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Interfaces.Services.Reports;
using MIVITIX.Core.BusinessLogic.Services.Results;
using MIVITIX.Core.DataTransferObjects.Billing.Reports.Volume;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Environment;
using LayoutEventArgs = LIS.Express.Controls.ExpressCustomLayoutComBox.LayoutEventArgs;

namespace App.Billing {
    [Area(typeof(ResourceEntry10))]
    internal class VolumeReportForm4 : ScannerForm {
        private readonly IVolumeReportServices volumeReportServices;
        private System.ComponentModel.IContainer components;
        private PivotGridControl pivotGridControl;
        private DevExpress.Data.Linq.LinqServerModeSource linqServerModeSource;
        private PivotGridField rowField;
        private PivotGridField dataField;
        private PivotGridField dateField;
        private PanelControl topPanel;
        private PanelControl pivotPanel;
        private PivotGridField filterDataField1;
        private DateRangeSelector dateRangeSelector;
        private SimpleButton printButton;
        private SimpleButton chartButton;
        private PivotGridField pivotField1;
        private PivotGridField pivotField2;
        private PivotGridField pivotField3;
        private SimpleButton exportButton;
        private SimpleButton searchButton;
        private PivotGridField pivotField4;
        private PivotGridField filterDataField2;
        private ExpressCustomLayoutComboBox layoutComboBox;
        private LabelControl layoutLabel;

        private VolumeReportForm4() {
            InitializeComponent();
            volumeReportServices = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<VolumenReportServices>();
            SetDefaultDateRange();
        }

        private void SetDefaultDateRange() {
            dateRangeSelector.StartDate = DateTime.Now.Date;
            dateRangeSelector.EndDate = DateTime.Now.Date.AddDays(1d).AddMinutes(-1d);
        }

        private void ResetDateRange() {
            SetDefaultDateRange();
        }

        public static async Task<VolumeReportForm4> CreateAsync() {
            VolumeReportForm4 form = new VolumeReportForm4();
            await form.BuildLayoutAsync();
            form.ResetDateRange();
            return form;
        }

        private async Task BuildLayoutAsync() {
            layoutComboBox.ApplyLayout += LayoutComboBox_ApplyLayout;
            layoutComboBox.GetLayout += LayoutComboBox_GetLayout;
            await layoutComboBox.Build(FormEnum.AdjustmentCodeVolume, GetLayoutData());
        }

        private void LayoutComboBox_GetLayout(object sender, LayoutEventArgs e) {
            e.Layout = GetLayoutData();
        }

        private void LayoutComboBox_ApplyLayout(object sender, LayoutEventArgs e) {
            using (MemoryStream stream = new MemoryStream()) {
                stream.Write(e.Layout, 0, e.Layout.Length);
                stream.Seek(0L, SeekOrigin.Begin);
                pivotGridControl.RestoreLayoutFromStream(stream);
                RefreshData();
            }
        }

        private byte[] GetLayoutData() {
            var liveCriteria = pivotGridControl.ActiveFilterCriteria;
            pivotGridControl.ActiveFilterCriteria = CriteriaPatcherSkipProperties.Patch(pivotGridControl.ActiveFilterCriteria, dateField.PrefilterColumnName ?? "");
            MemoryStream stream = new MemoryStream();
            pivotGridControl.SaveLayoutToStream(stream);
            pivotGridControl.ActiveFilterCriteria = liveCriteria;
            return stream.ToArray();
        }

        private Task<IList<AdjusmentCodeVolumeDTO>> LoadAdjustmentCodeVolumeAsync() {
            return Task.Run(() => volumeReportServices.GetAdjusmentCodeVolume());
        }

        protected override void Dispose(bool disposing) {
            if (disposing) {
                if (components != null) {
                    components.Dispose();
                }
                (volumeReportServices as IDisposable)?.Dispose();
            }
            base.Dispose(disposing);
        }

        private void PrintButton_Click(object sender, EventArgs e) {
            CompositeLink compositeLink = new CompositeLink(new PrintingSystem());
            PrintableComponentLink pivotLink = new PrintableComponentLink() {
                Component = pivotGridControl
            };
            Link headerLink = new Link();
            if (dateRangeSelector.StartDate.HasValue || dateRangeSelector.EndDate.HasValue) {
                headerLink.CreateDetailArea += HeaderLink_CreateDetailArea;
                compositeLink.Links.Add(headerLink);
            }
            compositeLink.Links.Add(pivotLink);
            compositeLink.ShowRibbonPreviewDialog(UserLookAndFeel.Default);
        }

        private void HeaderLink_CreateDetailArea(object sender, CreateAreaEventArgs e) {
            e.Graph.BorderWidth = 0f;
            e.Graph.DrawString(
                ResourceStrings.GetString2(168338)
                + (dateRangeSelector.StartDate.HasValue ? dateRangeSelector.StartDate.Value.ToString(CultureInfo.InvariantCulture) : ResourceStrings.GetString2(168363))
                + ResourceStrings.GetString2(112334)
                + (dateRangeSelector.EndDate.HasValue ? dateRangeSelector.EndDate.Value.ToString(CultureInfo.InvariantCulture) : ResourceStrings.GetString2(168408)),
                new RectangleF(0f, 0f, 400f, 20f));
        }

        private void ChartButton_Click(object sender, EventArgs e) {
            new PivotChartForm(pivotGridControl).ShowDialog(this);
        }

        private async void RefreshData() {
            if (pivotGridControl.DataSource == null) {
                SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);
                try {
                    pivotGridControl.DataSource = await LoadAdjustmentCodeVolumeAsync();
                } finally {
                    SplashHelper.CloseSplash(true);
                }
            }

            DateTime? startDate = dateRangeSelector.StartDate;
            DateTime? endDate = dateRangeSelector.EndDate;
            string startFilter = startDate.HasValue ? BuildDateFilter(startDate.Value, true) : string.Empty;
            string endFilter = endDate.HasValue ? BuildDateFilter(endDate.Value, false) : string.Empty;
            if (!string.IsNullOrEmpty(startFilter) && !string.IsNullOrEmpty(endFilter)) {
                pivotGridControl.ActiveFilterCriteria = CriteriaOperator.Parse(startFilter + ResourceStrings.GetString2(171791) + endFilter);
            } else {
                pivotGridControl.ActiveFilterCriteria = CriteriaOperator.Parse(startFilter + endFilter);
            }
        }

        private string BuildDateFilter(DateTime date, bool isStartDate) {
            if (date.Ticks != 0L) {
                return dateField.PrefilterColumnName
                    + ResourceStrings.GetString2(6227)
                    + (isStartDate ? ResourceStrings.GetString2(6438) : ResourceStrings.GetString2(6443))
                    + ResourceStrings.GetString2(168449)
                    + Convert.ToString(date, CultureInfo.InvariantCulture)
                    + ResourceStrings.GetString2(168454);
            }
            return "";
        }

        private void SearchButton_Click(object sender, EventArgs e) {
            RefreshData();
        }

        private void ExportButton_Click(object sender, EventArgs e) {
            using (SaveFileDialog saveFileDialog = new SaveFileDialog()) {
                saveFileDialog.Filter = ResourceStrings.GetString2(168457);
                if (saveFileDialog.ShowDialog() == DialogResult.Cancel) {
                    return;
                }
                string exportFilePath = saveFileDialog.FileName;
                XlsxExportOptionsEx options = new XlsxExportOptionsEx { UnboundExpressionExportMode = UnboundExpressionExportMode.AsFormula };
                if (dateRangeSelector.StartDate.HasValue || dateRangeSelector.EndDate.HasValue) {
                    options.CustomizeSheetHeader += Options_CustomizeSheetHeader;
                }
                pivotGridControl.ExportToXlsx(exportFilePath, options);
            }
        }

        private void Options_CustomizeSheetHeader(ContextEventArgs e) {
            ISheetHeaderFooterExportContext exportContext = e.ExportContext;
            exportContext.AddRow(new CellObject[] {
                new CellObject() { Value = ResourceStrings.GetString2(168338) },
                new CellObject() {
                    Value = (dateRangeSelector.StartDate.HasValue ? dateRangeSelector.StartDate.Value.ToString(CultureInfo.InvariantCulture) : ResourceStrings.GetString2(168363))
                        + ResourceStrings.GetString2(112334)
                        + (dateRangeSelector.EndDate.HasValue ? dateRangeSelector.EndDate.Value.ToString(CultureInfo.InvariantCulture) : ResourceStrings.GetString2(168408))
                }
            });
        }

        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(VolumeReportForm4));
            pivotGridControl = new PivotGridControl();
            rowField = new PivotGridField();
            dataField = new PivotGridField();
            dateField = new PivotGridField();
            filterDataField1 = new PivotGridField();
            pivotField1 = new PivotGridField();
            pivotField2 = new PivotGridField();
            pivotField3 = new PivotGridField();
            pivotField4 = new PivotGridField();
            filterDataField2 = new PivotGridField();
            linqServerModeSource = new DevExpress.Data.Linq.LinqServerModeSource();
            topPanel = new PanelControl();
            dateRangeSelector = new DateRangeSelector();
            layoutComboBox = new ExpressCustomLayoutComboBox();
            layoutLabel = new LabelControl();
            exportButton = new SimpleButton();
            searchButton = new SimpleButton();
            chartButton = new SimpleButton();
            printButton = new SimpleButton();
            pivotPanel = new PanelControl();
            ((System.ComponentModel.ISupportInitialize)(RequiredErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(RecommendedErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(HeaderPanel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(pivotGridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(linqServerModeSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(topPanel)).BeginInit();
            topPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(pivotPanel)).BeginInit();
            pivotPanel.SuspendLayout();
            SuspendLayout();
            // 
            // HeaderPanel
            // 
            HeaderPanel.Appearance.BackColor = Color.FromArgb(204, 204, 204);
            HeaderPanel.Appearance.Options.UseBackColor = true;
            HeaderPanel.Size = new Size(1098, 4);
            // 
            // pivotGridControl
            // 
            pivotGridControl.Dock = DockStyle.Fill;
            pivotGridControl.Fields.AddRange(new PivotGridField[] {
            rowField,
            dataField,
            dateField,
            filterDataField1,
            pivotField1,
            pivotField2,
            pivotField3,
            pivotField4,
            filterDataField2});
            pivotGridControl.Location = new Point(0, 0);
            pivotGridControl.Name = ResourceStrings.GetString2(168498);
            pivotGridControl.OptionsBehavior.LoadingPanelDelay = 100;
            pivotGridControl.OptionsBehavior.UseAsyncMode = true;
            pivotGridControl.OptionsChartDataSource.SelectionOnly = false;
            pivotGridControl.OptionsLayout.Columns.AddNewColumns = false;
            pivotGridControl.OptionsLayout.Columns.RemoveOldColumns = false;
            pivotGridControl.Size = new Size(1098, 536);
            pivotGridControl.TabIndex = 1;
            // 
            // rowField
            // 
            rowField.AllowedAreas = PivotGridAllowedAreas.RowArea | PivotGridAllowedAreas.FilterArea;
            rowField.AreaIndex = 1;
            rowField.Caption = ResourceStrings.GetString2(168517);
            rowField.FieldName = ResourceStrings.GetString2(168542);
            rowField.MinWidth = 100;
            rowField.Name = ResourceStrings.GetString2(168565);
            // 
            // dataField
            // 
            dataField.AllowedAreas = PivotGridAllowedAreas.DataArea;
            dataField.Area = PivotArea.DataArea;
            dataField.AreaIndex = 0;
            dataField.Caption = ResourceStrings.GetString2(168606);
            dataField.FieldName = ResourceStrings.GetString2(168629);
            dataField.Name = ResourceStrings.GetString2(168650);
            // 
            // dateField
            // 
            dateField.AllowedAreas = PivotGridAllowedAreas.RowArea | PivotGridAllowedAreas.FilterArea;
            dateField.AreaIndex = 0;
            dateField.Caption = ResourceStrings.GetString2(168681);
            dateField.FieldName = ResourceStrings.GetString2(168681);
            dateField.MinWidth = 100;
            dateField.Name = ResourceStrings.GetString2(168690);
            dateField.Width = 250;
            // 
            // filterDataField1
            // 
            filterDataField1.AllowedAreas = PivotGridAllowedAreas.FilterArea | PivotGridAllowedAreas.DataArea;
            filterDataField1.AreaIndex = 2;
            filterDataField1.Caption = ResourceStrings.GetString2(168727);
            filterDataField1.FieldName = ResourceStrings.GetString2(168754);
            filterDataField1.Name = ResourceStrings.GetString2(168779);
            // 
            // pivotField1
            // 
            pivotField1.AllowedAreas = PivotGridAllowedAreas.RowArea | PivotGridAllowedAreas.ColumnArea | PivotGridAllowedAreas.FilterArea;
            pivotField1.AreaIndex = 3;
            pivotField1.Caption = ResourceStrings.GetString2(168822);
            pivotField1.FieldName = ResourceStrings.GetString2(168822);
            pivotField1.Name = ResourceStrings.GetString2(168839);
            // 
            // pivotField2
            // 
            pivotField2.AllowedAreas = PivotGridAllowedAreas.RowArea | PivotGridAllowedAreas.ColumnArea | PivotGridAllowedAreas.FilterArea;
            pivotField2.AreaIndex = 4;
            pivotField2.Caption = ResourceStrings.GetString2(168884);
            pivotField2.FieldName = ResourceStrings.GetString2(168884);
            pivotField2.Name = ResourceStrings.GetString2(168895);
            // 
            // pivotField3
            // 
            pivotField3.AllowedAreas = PivotGridAllowedAreas.RowArea | PivotGridAllowedAreas.ColumnArea | PivotGridAllowedAreas.FilterArea;
            pivotField3.AreaIndex = 5;
            pivotField3.Caption = ResourceStrings.GetString2(168934);
            pivotField3.FieldName = ResourceStrings.GetString2(168963);
            pivotField3.Name = ResourceStrings.GetString2(168990);
            pivotField3.Options.FieldFilterPopupMode = FieldFilterPopupMode.Excel;
            // 
            // pivotField4
            // 
            pivotField4.AllowedAreas = PivotGridAllowedAreas.RowArea | PivotGridAllowedAreas.ColumnArea | PivotGridAllowedAreas.FilterArea;
            pivotField4.AreaIndex = 6;
            pivotField4.Caption = ResourceStrings.GetString2(169031);
            pivotField4.FieldName = ResourceStrings.GetString2(169056);
            pivotField4.Name = ResourceStrings.GetString2(169079);
            // 
            // filterDataField2
            // 
            filterDataField2.AllowedAreas = PivotGridAllowedAreas.FilterArea | PivotGridAllowedAreas.DataArea;
            filterDataField2.AreaIndex = 7;
            filterDataField2.Caption = ResourceStrings.GetString2(169116);
            filterDataField2.FieldName = ResourceStrings.GetString2(169153);
            filterDataField2.Name = ResourceStrings.GetString2(169184);
            // 
            // topPanel
            // 
            topPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            topPanel.Controls.Add(dateRangeSelector);
            topPanel.Controls.Add(layoutComboBox);
            topPanel.Controls.Add(layoutLabel);
            topPanel.Controls.Add(exportButton);
            topPanel.Controls.Add(searchButton);
            topPanel.Controls.Add(chartButton);
            topPanel.Controls.Add(printButton);
            topPanel.Dock = DockStyle.Top;
            topPanel.Location = new Point(0, 4);
            topPanel.Name = ResourceStrings.GetString2(105724);
            topPanel.Size = new Size(1098, 106);
            topPanel.TabIndex = 2;
            // 
            // dateRangeSelector
            // 
            dateRangeSelector.LabelWidth = 90;
            dateRangeSelector.EndDate = null;
            dateRangeSelector.Location = new Point(12, 27);
            dateRangeSelector.Margin = new System.Windows.Forms.Padding(0);
            dateRangeSelector.Name = ResourceStrings.GetString2(169223);
            dateRangeSelector.Size = new Size(268, 50);
            dateRangeSelector.StartDate = null;
            dateRangeSelector.TabIndex = 0;
            // 
            // layoutComboBox
            // 
            layoutComboBox.Location = new Point(373, 27);
            layoutComboBox.Name = ResourceStrings.GetString2(169258);
            layoutComboBox.Size = new Size(301, 22);
            layoutComboBox.TabIndex = 97;
            // 
            // layoutLabel
            // 
            layoutLabel.Appearance.Font = new Font(ResourceStrings.GetString2(89793), 8.25f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            layoutLabel.Appearance.Options.UseFont = true;
            layoutLabel.Location = new Point(300, 31);
            layoutLabel.Name = ResourceStrings.GetString2(160634);
            layoutLabel.Size = new Size(61, 13);
            layoutLabel.TabIndex = 96;
            layoutLabel.Text = ResourceStrings.GetString2(169287);
            // 
            // exportButton
            // 
            exportButton.ImageOptions.Image = LIS.Properties.Resources.Excel;
            exportButton.Location = new Point(802, 55);
            exportButton.Name = ResourceStrings.GetString2(169310);
            exportButton.Size = new Size(134, 23);
            exportButton.TabIndex = 91;
            exportButton.Text = ResourceStrings.GetString2(169327);
            exportButton.Click += new EventHandler(ExportButton_Click);
            // 
            // searchButton
            // 
            searchButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            searchButton.Appearance.Font = new Font(ResourceStrings.GetString2(89793), 9.25f);
            searchButton.Appearance.Options.UseFont = true;
            searchButton.ImageOptions.Image = LIS.Properties.Resources.search_oclimg16;
            searchButton.Location = new Point(802, 26);
            searchButton.Name = ResourceStrings.GetString2(169358);
            searchButton.Size = new Size(134, 23);
            searchButton.TabIndex = 90;
            searchButton.Text = ResourceStrings.GetString2(61887);
            searchButton.Click += new EventHandler(SearchButton_Click);
            // 
            // chartButton
            // 
            chartButton.ImageOptions.Image = LIS.Properties.Resources.bar_graph;
            chartButton.Location = new Point(942, 55);
            chartButton.Name = ResourceStrings.GetString2(169377);
            chartButton.Size = new Size(134, 23);
            chartButton.TabIndex = 89;
            chartButton.Text = ResourceStrings.GetString2(169402);
            chartButton.Click += new EventHandler(ChartButton_Click);
            // 
            // printButton
            // 
            printButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            printButton.Appearance.Font = new Font(ResourceStrings.GetString2(89793), 9.25f);
            printButton.Appearance.Options.UseFont = true;
            printButton.ImageOptions.Image = LIS.Properties.Resources.print_oclimg16;
            printButton.Location = new Point(942, 26);
            printButton.Name = ResourceStrings.GetString2(167520);
            printButton.Size = new Size(134, 23);
            printButton.TabIndex = 88;
            printButton.Text = ResourceStrings.GetString2(169423);
            printButton.Click += new EventHandler(PrintButton_Click);
            // 
            // pivotPanel
            // 
            pivotPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            pivotPanel.Controls.Add(pivotGridControl);
            pivotPanel.Dock = DockStyle.Fill;
            pivotPanel.Location = new Point(0, 110);
            pivotPanel.Name = ResourceStrings.GetString2(169448);
            pivotPanel.Size = new Size(1098, 536);
            pivotPanel.TabIndex = 3;
            // 
            // VolumeReportForm4
            // 
            Appearance.BackColor = Color.White;
            Appearance.ForeColor = Color.Black;
            Appearance.Options.UseBackColor = true;
            Appearance.Options.UseFont = true;
            Appearance.Options.UseForeColor = true;
            Appearance.Options.UseTextOptions = true;
            Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            AutoScaleDimensions = new SizeF(6f, 13f);
            ClientSize = new Size(1098, 646);
            Controls.Add(pivotPanel);
            Controls.Add(topPanel);
            IconOptions.Icon = ((Icon)(resources.GetObject(ResourceStrings.GetString2(169475))));
            IconOptions.ShowIcon = false;
            Name = ResourceStrings.GetString2(169558);
            Text = ResourceStrings.GetString2(128869);
            Controls.SetChildIndex(HeaderPanel, 0);
            Controls.SetChildIndex(topPanel, 0);
            Controls.SetChildIndex(pivotPanel, 0);
            ((System.ComponentModel.ISupportInitialize)(RequiredErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(RecommendedErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(HeaderPanel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(pivotGridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(linqServerModeSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(topPanel)).EndInit();
            topPanel.ResumeLayout(false);
            topPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(pivotPanel)).EndInit();
            pivotPanel.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
