/*
 * Shows order volume as a pivot report over a chosen date range, backed by a server-mode query
 * that the form's service builds for that range. The async factory builds the form, loads the
 * query for today's range, attaches saved-layout handlers, and resets the range. Reloading runs on
 * Refresh. Filtering runs on Refresh and whenever a layout is applied: it replaces the grid's
 * active filter with criteria built from the selected start and end dates on the period column.
 * Print and Excel export add a period header row only when at least one date is set.
 */
using MIVITIX.Core.BusinessLogic.Interfaces;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.Printing;
using MIVITIX.Core.Shared.Enums;
using LIS.Express.Forms.Tools.Reports;
using LIS.Properties;
using MIVITIX.LIS.Environment;
using MIVITIX.Core.BusinessLogic.Services.Billing.Reports;
using MIVITIX.Core.Domain.Data.Entities;
using MIVITIX.Core.BusinessLogic.Services;
using DevExpress.XtraPivotGrid;
using DevExpress.Data.Linq;
using MIVITIX.Core.Domain.Data;
using DevExpress.Data.Filtering;
using MIVITIX.Core.DataTransferObjects.Billing.Reports.Volume;
using System.IO;

namespace App.Billing
{
    /// <summary>
    /// The constructor is private, so callers obtain the form through CreateAsync, which also wires
    /// up layouts.
    /// </summary>
    [Area(typeof(ResourceEntry10))]
    internal class OrderVolumeReportForm : ScannerForm
    {

        /// <summary>
        /// Created in the constructor and disposed together with the form.
        /// </summary>
        private readonly OrderVolumeService orderVolumeService;
        private System.ComponentModel.IContainer components;
        private PivotGridControl pivotGridControl;
        /// <summary>
        /// Holds the query built by LoadData; the pivot grid is bound to it the first time
        /// ApplyFilter runs.
        /// </summary>
        private LinqServerModeSource linqServerModeSource;
        private PivotGridField statusField;
        private PivotGridField headlineField;
        /// <summary>
        /// Its prefilter column name keys both the date criteria and the patch applied to saved
        /// layouts.
        /// </summary>
        private PivotGridField periodField;

        private DevExpress.XtraEditors.PanelControl topPanel;
        private DevExpress.XtraEditors.PanelControl gridPanel;
        
        private PivotGridField checkField;
        /// <summary>
        /// Nullable start and end dates read by loading, filtering, printing and export alike.
        /// </summary>
        private DateRangeSelector dateRangeSelector;
        private DevExpress.XtraEditors.SimpleButton printButton;
        private PivotGridField noteField;
        private PivotGridField armadaCoveredField;
        private DevExpress.XtraEditors.SimpleButton chartButton;
        private PivotGridField makingField;
        private PivotGridField printoutField;
        private PivotGridField unusedField1;
        private PivotGridField unusedField2;
        private PivotGridField refundField;
        private DevExpress.XtraEditors.SimpleButton exportExcelButton;
        private DevExpress.XtraEditors.SimpleButton refreshButton;
        private PivotGridField barcodeField;
        private PivotGridField orderIdField;
        private LIS.Express.Controls.ExpressCustomLayoutComBox.ExpressCustomLayoutComboBox layoutComboBox;
        private DevExpress.XtraEditors.LabelControl layoutLabel;
        private PivotGridField armadaStorageField;
        private PivotGridField hemolysisField;
        private PivotGridField labelPrintedField;
        private PivotGridField sentAutomaticallyField;

		/// <summary>
		/// The query is loaded here with the default period and reloaded on refresh. Layout changes
		/// only change the grid filter, not this query.
		/// </summary>
		private OrderVolumeReportForm()
        {
			InitializeComponent();
            orderVolumeService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<OrderVolumeService>();
			// The period must be set before LoadData, because the designer leaves both dates null.
			SetDefaultPeriod();
            LoadData();
        }

        private void SetDefaultPeriod()
        {
			dateRangeSelector.StartDate = DateTime.Now.Date;
            // Midnight tomorrow minus one minute, so the range ends at 23:59 today.
            dateRangeSelector.EndDate = DateTime.Now.Date.AddDays(1).AddMinutes(-1);
        }

        private void ResetPeriod()
        {
			SetDefaultPeriod();
        }

        /// <summary>
        /// Loads data for the default period, builds the layout list, then sets the default period
        /// again once layouts are built.
        /// </summary>
        public static async Task<OrderVolumeReportForm> CreateAsync()
        {
            var form = new OrderVolumeReportForm();
            await form.InitializeLayoutAsync();
            form.ResetPeriod();
            return form;
        }

        private async Task InitializeLayoutAsync()
        {
            // Handlers are attached before Build so any layout request or apply made while
            // building reaches this form.
            layoutComboBox.ApplyLayout += OnApplyLayout;
            layoutComboBox.GetLayout += OnGetLayout;
            await layoutComboBox.Build(FormEnum.OrdersVolume, GetLayoutData());
        }

        private void OnGetLayout(object sender, LIS.Express.Controls.ExpressCustomLayoutComBox.LayoutEventArgs e)
        {
			e.Layout = GetLayoutData();
        }

        private void OnApplyLayout(object sender, LIS.Express.Controls.ExpressCustomLayoutComBox.LayoutEventArgs e)
        {
            using (var memoryStream = new MemoryStream())
            {
				memoryStream.Write(e.Layout, 0, e.Layout.Length);
                // Write leaves the position at the end, and the restore reads from the current
                // position, so the stream must be rewound first.
                var position = memoryStream.Seek(0, SeekOrigin.Begin);
                pivotGridControl.RestoreLayoutFromStream(memoryStream);
                // A restored layout may carry its own filter; this overwrites it with criteria
                // from the current date range.
                ApplyFilter();
            }
        }

        private byte[] GetLayoutData()
        {
            // Before serializing, the active filter is replaced by its patched form keyed on the
            // period column, and the live filter is put back after saving. This keeps the period
            // criteria handled separately from the saved layout. A null column name is passed as
            // an empty string.
            var liveCriteria = pivotGridControl.ActiveFilterCriteria;
            pivotGridControl.ActiveFilterCriteria = CriteriaPatcherSkipProperties.Patch(pivotGridControl.ActiveFilterCriteria, periodField.PrefilterColumnName ?? "");

            using (var memoryStream = new MemoryStream())
            {
                pivotGridControl.SaveLayoutToStream(memoryStream);
                pivotGridControl.ActiveFilterCriteria = liveCriteria;
                return memoryStream.ToArray();
            }
        }

        private void LoadData()
        {
            var startDate = dateRangeSelector.StartDate;
            var endDate = dateRangeSelector.EndDate;
            // The nullable selector dates go to the service as they are, and the projection
            // delegate is applied to the result.
            var orders = orderVolumeService.GetValidPivotOrder(startDate, endDate);
            var projection = orderVolumeService.GridProjection().Invoke(orders);
            // LinqServerModeSource runs the query on demand as the grid asks for data, not here.
            linqServerModeSource.QueryableSource = projection;
        }

        private void BindDataSource()
        {
			pivotGridControl.DataSource = linqServerModeSource;
        }

        private void OnFilterChanged(object sender, EventArgs e)
        {
            ApplyFilter();
        }

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
                if (components != null)
				{
					components.Dispose();
				}
				// The null-conditional call lets Dispose finish even if the service was never
				// created.
				orderVolumeService?.Dispose();
			}
			base.Dispose(disposing);
		}

        private void OnPrintClick(object sender, EventArgs e)
        {
			var compositeLink = new DevExpress.XtraPrintingLinks.CompositeLink(new DevExpress.XtraPrinting.PrintingSystem());

            var pivotLink = new DevExpress.XtraPrinting.PrintableComponentLink()
            {
                Component = pivotGridControl
            };

            var headerLink = new DevExpress.XtraPrinting.Link();

			// The header link is added before the pivot link so the period prints above the grid,
			// and only when a date is set.
			if (dateRangeSelector.StartDate.HasValue || dateRangeSelector.EndDate.HasValue)
            {
                headerLink.CreateDetailArea += OnCreatePeriodArea;
                var index = compositeLink.Links.Add(headerLink);
            }

            var index2 = compositeLink.Links.Add(pivotLink);

            compositeLink.ShowRibbonPreviewDialog(DevExpress.LookAndFeel.UserLookAndFeel.Default);
        }

        private void OnCreatePeriodArea(object sender, DevExpress.XtraPrinting.CreateAreaEventArgs e)
        {
			e.Graph.BorderWidth = 0;

            var graph = e.Graph;
            var prefix = "Visa periode: ";
            // A missing date leaves its side blank, for example only a start date gives "Visa
            // periode: <start> til ".
            var startText = (dateRangeSelector.StartDate.HasValue ? dateRangeSelector.StartDate.Value.ToString(CultureInfo.InvariantCulture) : "");
            var separator = " til ";
            var endText = (dateRangeSelector.EndDate.HasValue ? dateRangeSelector.EndDate.Value.ToString(CultureInfo.InvariantCulture) : "");
            var brick = graph.DrawString(prefix + startText + separator + endText, new RectangleF(0, 0, 400, 20));
        }

        private void OnShowChartClick(object sender, EventArgs e)
        {
			var result = new PivotChartForm(pivotGridControl).ShowDialog(this);
        }

        private void ApplyFilter()
        {
			// The grid is attached to the data source here on first use rather than at
			// construction.
			if (pivotGridControl.DataSource == null)
            {
                pivotGridControl.DataSource = linqServerModeSource;
            }

            var startDate = dateRangeSelector.StartDate;
            var endDate = dateRangeSelector.EndDate;
            var startCriteria = startDate.HasValue ? BuildDateCriteria(startDate.Value, true) : String.Empty;
            var endCriteria = endDate.HasValue ? BuildDateCriteria(endDate.Value, false) : String.Empty;

            // With both dates the result is "A and B"; with one, that criterion alone; with
            // neither, an empty string is parsed.
            if (!String.IsNullOrEmpty(startCriteria) && !String.IsNullOrEmpty(endCriteria))
            {
                pivotGridControl.ActiveFilterCriteria = CriteriaOperator.Parse(startCriteria + " and " + endCriteria);
            }
            else
            {
                pivotGridControl.ActiveFilterCriteria = CriteriaOperator.Parse(startCriteria + endCriteria);
            }
        }

        private string BuildDateCriteria(DateTime date, bool isStart)
        {
            // DateTime.MinValue counts as no date, which drops that bound from the filter.
            if (date != DateTime.MinValue)
            {
                // For a start date this gives the prefilter column name, then " >= ", then the
                // date in invariant-culture format inside single quotes.
                return periodField.PrefilterColumnName + (isStart ? " >= " : " <= ") + "'" + Convert.ToString(date, CultureInfo.InvariantCulture) + "'";
            }
            return "";
        }

        private void OnRefreshClick(object sender, EventArgs e)
        {
            // The query is rebuilt for the current range first, then the date filter is imposed
            // again, which also binds the grid if needed.
            LoadData();
            ApplyFilter();
        }

        private void OnExportExcelClick(object sender, EventArgs e)
        {
			var dialog = new SaveFileDialog
            {
                Filter = "xlsx files (*.xlsx),xlsm files (*.xlsm)|*.xlsx;*.xlsm"
            };

            using (SaveFileDialog saveFileDialog = dialog)
            {
                // Any result other than Cancel goes on to export.
                if (saveFileDialog.ShowDialog() == DialogResult.Cancel)
                {
                    return;
                }

                var fileName = saveFileDialog.FileName;
                // Unbound expression fields are written as Excel formulas instead of computed
                // values.
                var exportOptions = new DevExpress.XtraPrinting.XlsxExportOptionsEx { UnboundExpressionExportMode = DevExpress.Export.UnboundExpressionExportMode.AsFormula };

				// The header row is added only when at least one date is set, matching the print
				// header.
				if (dateRangeSelector.StartDate.HasValue || dateRangeSelector.EndDate.HasValue)
                {
                    exportOptions.CustomizeSheetHeader += OnCustomizeSheetHeader;
                }

                pivotGridControl.ExportToXlsx(fileName, exportOptions);
            }
        }

        private void OnCustomizeSheetHeader(DevExpress.Export.ContextEventArgs e)
        {
			var exportContext = e.ExportContext;
            // Adds one row with two cells: the label and the period text built as in the print
            // header.
            exportContext.AddRow
            (
                new[]
                {
                    new DevExpress.Printing.ExportHelpers.CellObject { Value = "Visa periode: " },
                    new DevExpress.Printing.ExportHelpers.CellObject { Value = (dateRangeSelector.StartDate.HasValue ? dateRangeSelector.StartDate.Value.ToString(CultureInfo.InvariantCulture) : "") + " til " + (dateRangeSelector.EndDate.HasValue ? dateRangeSelector.EndDate.Value.ToString(CultureInfo.InvariantCulture) : "") }
                }
            );
        }

		/// <summary>
		/// Builds a top panel holding the date range selector, the layout combo and four buttons
		/// wired to the handlers above, plus a fill-docked pivot grid with fifteen fields in async
		/// mode. Of these fields, Headline alone is placed in the data area, and the date range
		/// starts null.
		/// </summary>
		private void InitializeComponent()
        {
			var resources = new System.ComponentModel.ComponentResourceManager(typeof(OrderVolumeReportForm));
            this.pivotGridControl = new DevExpress.XtraPivotGrid.PivotGridControl();
            this.statusField = new DevExpress.XtraPivotGrid.PivotGridField();
            this.headlineField = new DevExpress.XtraPivotGrid.PivotGridField();
            this.periodField = new DevExpress.XtraPivotGrid.PivotGridField();
            this.checkField = new DevExpress.XtraPivotGrid.PivotGridField();
            this.noteField = new DevExpress.XtraPivotGrid.PivotGridField();
            this.armadaCoveredField = new DevExpress.XtraPivotGrid.PivotGridField();
            this.makingField = new DevExpress.XtraPivotGrid.PivotGridField();
            this.printoutField = new DevExpress.XtraPivotGrid.PivotGridField();
            this.refundField = new DevExpress.XtraPivotGrid.PivotGridField();
            this.barcodeField = new DevExpress.XtraPivotGrid.PivotGridField();
            this.orderIdField = new DevExpress.XtraPivotGrid.PivotGridField();
            this.linqServerModeSource = new DevExpress.Data.Linq.LinqServerModeSource();
            this.topPanel = new DevExpress.XtraEditors.PanelControl();
            this.dateRangeSelector = new DateRangeSelector();
            this.layoutComboBox = new LIS.Express.Controls.ExpressCustomLayoutComBox.ExpressCustomLayoutComboBox();
            this.layoutLabel = new DevExpress.XtraEditors.LabelControl();
            this.exportExcelButton = new DevExpress.XtraEditors.SimpleButton();
            this.refreshButton = new DevExpress.XtraEditors.SimpleButton();
            this.chartButton = new DevExpress.XtraEditors.SimpleButton();
            this.printButton = new DevExpress.XtraEditors.SimpleButton();
            this.gridPanel = new DevExpress.XtraEditors.PanelControl();
            this.unusedField1 = new DevExpress.XtraPivotGrid.PivotGridField();
            this.unusedField2 = new DevExpress.XtraPivotGrid.PivotGridField();
            this.armadaStorageField = new DevExpress.XtraPivotGrid.PivotGridField();
            this.hemolysisField = new DevExpress.XtraPivotGrid.PivotGridField();
            this.labelPrintedField = new DevExpress.XtraPivotGrid.PivotGridField();
            this.sentAutomaticallyField = new DevExpress.XtraPivotGrid.PivotGridField();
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
            this.HeaderPanel.Appearance.BackColor = System.Drawing.Color.FromArgb(((byte)(204)), ((byte)(204)), ((byte)(204)));
            this.HeaderPanel.Appearance.Options.UseBackColor = true;
            this.HeaderPanel.Size = new System.Drawing.Size(1098, 4);
            // 
            // pivotGridControl
            // 
            this.pivotGridControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pivotGridControl.Fields.AddRange(new DevExpress.XtraPivotGrid.PivotGridField[] {
            this.statusField,
            this.headlineField,
            this.periodField,
            this.checkField,
            this.noteField,
            this.armadaCoveredField,
            this.makingField,
            this.printoutField,
            this.refundField,
            this.barcodeField,
            this.orderIdField,
            this.armadaStorageField,
            this.hemolysisField,
            this.labelPrintedField,
            this.sentAutomaticallyField});
            this.pivotGridControl.Location = new System.Drawing.Point(0, 0);
            this.pivotGridControl.Name = "pivotGridControl";
            this.pivotGridControl.OptionsBehavior.LoadingPanelDelay = 100;
            this.pivotGridControl.OptionsBehavior.UseAsyncMode = true;
            this.pivotGridControl.OptionsChartDataSource.SelectionOnly = false;
            this.pivotGridControl.OptionsLayout.Columns.AddNewColumns = false;
            this.pivotGridControl.OptionsLayout.Columns.RemoveOldColumns = false;
            this.pivotGridControl.Size = new System.Drawing.Size(1098, 536);
            this.pivotGridControl.TabIndex = 1;
            // 
            // statusField
            // 
            this.statusField.AllowedAreas = (DevExpress.XtraPivotGrid.PivotGridAllowedAreas.RowArea | DevExpress.XtraPivotGrid.PivotGridAllowedAreas.FilterArea);
            this.statusField.AreaIndex = 1;
            this.statusField.Caption = "Status";
            this.statusField.FieldName = "Status";
            this.statusField.MinWidth = 100;
            this.statusField.Name = "statusField";
            // 
            // headlineField
            // 
            this.headlineField.AllowedAreas = DevExpress.XtraPivotGrid.PivotGridAllowedAreas.DataArea;
            this.headlineField.Area = DevExpress.XtraPivotGrid.PivotArea.DataArea;
            this.headlineField.AreaIndex = 0;
            this.headlineField.Caption = "Headline";
            this.headlineField.FieldName = "Headline";
            this.headlineField.Name = "headlineField";
            this.headlineField.Width = 233;
            // 
            // periodField
            // 
            this.periodField.AllowedAreas = (DevExpress.XtraPivotGrid.PivotGridAllowedAreas.RowArea | DevExpress.XtraPivotGrid.PivotGridAllowedAreas.FilterArea);
            this.periodField.AreaIndex = 0;
            this.periodField.Caption = "Periode";
            this.periodField.FieldName = "InvoicePeriodStart";
            this.periodField.MinWidth = 100;
            this.periodField.Name = "periodField";
            this.periodField.Width = 250;
            // 
            // checkField
            // 
            this.checkField.AllowedAreas = (DevExpress.XtraPivotGrid.PivotGridAllowedAreas.RowArea | DevExpress.XtraPivotGrid.PivotGridAllowedAreas.FilterArea);
            this.checkField.AreaIndex = 2;
            this.checkField.Caption = "Tjek";
            this.checkField.FieldName = "Tjek";
            this.checkField.Name = "checkField";
            // 
            // noteField
            // 
            this.noteField.AllowedAreas = (DevExpress.XtraPivotGrid.PivotGridAllowedAreas.ColumnArea | DevExpress.XtraPivotGrid.PivotGridAllowedAreas.RowArea | DevExpress.XtraPivotGrid.PivotGridAllowedAreas.FilterArea);
            this.noteField.AreaIndex = 3;
            this.noteField.Caption = "Notat";
            this.noteField.FieldName = "Note";
            this.noteField.Name = "noteField";
            this.noteField.Options.FieldFilterPopupMode = DevExpress.XtraPivotGrid.FieldFilterPopupMode.Classic;
            // 
            // armadaCoveredField
            // 
            this.armadaCoveredField.AllowedAreas = (DevExpress.XtraPivotGrid.PivotGridAllowedAreas.ColumnArea | DevExpress.XtraPivotGrid.PivotGridAllowedAreas.RowArea | DevExpress.XtraPivotGrid.PivotGridAllowedAreas.FilterArea);
            this.armadaCoveredField.AreaIndex = 4;
            this.armadaCoveredField.Caption = "Armadækket";
            this.armadaCoveredField.FieldName = "Armadaekket";
            this.armadaCoveredField.Name = "armadaCoveredField";
            this.armadaCoveredField.Options.FieldFilterPopupMode = DevExpress.XtraPivotGrid.FieldFilterPopupMode.Classic;
            // 
            // makingField
            // 
            this.makingField.AllowedAreas = (DevExpress.XtraPivotGrid.PivotGridAllowedAreas.ColumnArea | DevExpress.XtraPivotGrid.PivotGridAllowedAreas.RowArea | DevExpress.XtraPivotGrid.PivotGridAllowedAreas.FilterArea);
            this.makingField.AreaIndex = 5;
            this.makingField.Caption = "Making";
            this.makingField.FieldName = "Making";
            this.makingField.Name = "makingField";
            // 
            // printoutField
            // 
            this.printoutField.AllowedAreas = (DevExpress.XtraPivotGrid.PivotGridAllowedAreas.ColumnArea | DevExpress.XtraPivotGrid.PivotGridAllowedAreas.RowArea | DevExpress.XtraPivotGrid.PivotGridAllowedAreas.FilterArea);
            this.printoutField.AreaIndex = 6;
            this.printoutField.Caption = "Udskrivning";
            this.printoutField.FieldName = "Udskrivning";
            this.printoutField.Name = "printoutField";
            // 
            // refundField
            // 
            this.refundField.AllowedAreas = (DevExpress.XtraPivotGrid.PivotGridAllowedAreas.ColumnArea | DevExpress.XtraPivotGrid.PivotGridAllowedAreas.RowArea | DevExpress.XtraPivotGrid.PivotGridAllowedAreas.FilterArea);
            this.refundField.AreaIndex = 7;
            this.refundField.Caption = "Erstattet";
            this.refundField.FieldName = "Refund";
            this.refundField.Name = "refundField";
            this.refundField.Options.FieldFilterPopupMode = DevExpress.XtraPivotGrid.FieldFilterPopupMode.Classic;
            // 
            // barcodeField
            // 
            this.barcodeField.AllowedAreas = (DevExpress.XtraPivotGrid.PivotGridAllowedAreas.ColumnArea | DevExpress.XtraPivotGrid.PivotGridAllowedAreas.RowArea | DevExpress.XtraPivotGrid.PivotGridAllowedAreas.FilterArea);
            this.barcodeField.AreaIndex = 8;
            this.barcodeField.Caption = "Barcode";
            this.barcodeField.FieldName = "Barcode";
            this.barcodeField.Name = "barcodeField";
            // 
            // orderIdField
            // 
            this.orderIdField.AllowedAreas = (DevExpress.XtraPivotGrid.PivotGridAllowedAreas.RowArea | DevExpress.XtraPivotGrid.PivotGridAllowedAreas.FilterArea);
            this.orderIdField.AreaIndex = 9;
            this.orderIdField.Caption = "Bestil Id";
            this.orderIdField.FieldName = "OrderId";
            this.orderIdField.Name = "orderIdField";
            // 
            // topPanel
            // 
            this.topPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.topPanel.Controls.Add(this.dateRangeSelector);
            this.topPanel.Controls.Add(this.layoutComboBox);
            this.topPanel.Controls.Add(this.layoutLabel);
            this.topPanel.Controls.Add(this.exportExcelButton);
            this.topPanel.Controls.Add(this.refreshButton);
            this.topPanel.Controls.Add(this.chartButton);
            this.topPanel.Controls.Add(this.printButton);
            this.topPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.topPanel.Location = new System.Drawing.Point(0, 4);
            this.topPanel.Name = "topPanel";
            this.topPanel.Size = new System.Drawing.Size(1098, 106);
            this.topPanel.TabIndex = 2;
            // 
            // dateRangeSelector
            // 
            this.dateRangeSelector.LabelWidth = 90;
            this.dateRangeSelector.EndDate = new System.Nullable<System.DateTime>();
            this.dateRangeSelector.Location = new System.Drawing.Point(12, 27);
            this.dateRangeSelector.Margin = new System.Windows.Forms.Padding(0);
            this.dateRangeSelector.Name = "dateRangeSelector";
            this.dateRangeSelector.Size = new System.Drawing.Size(268, 50);
            this.dateRangeSelector.StartDate = new System.Nullable<System.DateTime>();
            this.dateRangeSelector.TabIndex = 0;
            // 
            // layoutComboBox
            // 
            this.layoutComboBox.Location = new System.Drawing.Point(373, 27);
            this.layoutComboBox.Name = "layoutComboBox";
            this.layoutComboBox.Size = new System.Drawing.Size(301, 22);
            this.layoutComboBox.TabIndex = 97;
            // 
            // layoutLabel
            // 
            this.layoutLabel.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.layoutLabel.Appearance.Options.UseFont = true;
            this.layoutLabel.Location = new System.Drawing.Point(300, 31);
            this.layoutLabel.Name = "layoutLabel";
            this.layoutLabel.Size = new System.Drawing.Size(61, 13);
            this.layoutLabel.TabIndex = 96;
            this.layoutLabel.Text = "Standardvisning";
            // 
            // exportExcelButton
            // 
            this.exportExcelButton.ImageOptions.Image = global::LIS.Properties.Resources.Excel;
            this.exportExcelButton.Location = new System.Drawing.Point(802, 56);
            this.exportExcelButton.Name = "exportExcelButton";
            this.exportExcelButton.Size = new System.Drawing.Size(134, 23);
            this.exportExcelButton.TabIndex = 91;
            this.exportExcelButton.Text = "Eksporter til Excel";
            this.exportExcelButton.Click += new System.EventHandler(this.OnExportExcelClick);
            // 
            // refreshButton
            // 
            this.refreshButton.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.refreshButton.Appearance.Font = new System.Drawing.Font("Tahoma", 9.25F);
            this.refreshButton.Appearance.Options.UseFont = true;
            this.refreshButton.ImageOptions.Image = global::LIS.Properties.Resources.search_oclimg16;
            this.refreshButton.Location = new System.Drawing.Point(802, 27);
            this.refreshButton.Name = "refreshButton";
            this.refreshButton.Size = new System.Drawing.Size(134, 23);
            this.refreshButton.TabIndex = 90;
            this.refreshButton.Text = "Opdater";
            this.refreshButton.Click += new System.EventHandler(this.OnRefreshClick);
            // 
            // chartButton
            // 
            this.chartButton.ImageOptions.Image = global::LIS.Properties.Resources.bar_graph;
            this.chartButton.Location = new System.Drawing.Point(942, 56);
            this.chartButton.Name = "chartButton";
            this.chartButton.Size = new System.Drawing.Size(134, 23);
            this.chartButton.TabIndex = 89;
            this.chartButton.Text = "Vis som søjlediagram";
            this.chartButton.Click += new System.EventHandler(this.OnShowChartClick);
            // 
            // printButton
            // 
            this.printButton.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.printButton.Appearance.Font = new System.Drawing.Font("Tahoma", 9.25F);
            this.printButton.Appearance.Options.UseFont = true;
            this.printButton.ImageOptions.Image = global::LIS.Properties.Resources.print_oclimg16;
            this.printButton.Location = new System.Drawing.Point(942, 27);
            this.printButton.Name = "printButton";
            this.printButton.Size = new System.Drawing.Size(134, 23);
            this.printButton.TabIndex = 88;
            this.printButton.Text = "Udskriv";
            this.printButton.Click += new System.EventHandler(this.OnPrintClick);
            // 
            // gridPanel
            // 
            this.gridPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.gridPanel.Controls.Add(this.pivotGridControl);
            this.gridPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridPanel.Location = new System.Drawing.Point(0, 110);
            this.gridPanel.Name = "gridPanel";
            this.gridPanel.Size = new System.Drawing.Size(1098, 536);
            this.gridPanel.TabIndex = 3;
            // 
            // unusedField1
            // 
            this.unusedField1.AreaIndex = 5;
            this.unusedField1.Name = "unusedField1";
            // 
            // unusedField2
            // 
            this.unusedField2.AreaIndex = 5;
            this.unusedField2.Name = "unusedField2";
            // 
            // armadaStorageField
            // 
            this.armadaStorageField.AllowedAreas = (DevExpress.XtraPivotGrid.PivotGridAllowedAreas.ColumnArea | DevExpress.XtraPivotGrid.PivotGridAllowedAreas.RowArea | DevExpress.XtraPivotGrid.PivotGridAllowedAreas.FilterArea);
            this.armadaStorageField.AreaIndex = 10;
            this.armadaStorageField.Caption = "Armadalejer";
            this.armadaStorageField.FieldName = "Armadalejer";
            this.armadaStorageField.Name = "armadaStorageField";
            // 
            // hemolysisField
            // 
            this.hemolysisField.AllowedAreas = (DevExpress.XtraPivotGrid.PivotGridAllowedAreas.ColumnArea | DevExpress.XtraPivotGrid.PivotGridAllowedAreas.RowArea | DevExpress.XtraPivotGrid.PivotGridAllowedAreas.FilterArea);
            this.hemolysisField.AreaIndex = 11;
            this.hemolysisField.Caption = "Hemolyse";
            this.hemolysisField.FieldName = "Hemolyse";
            this.hemolysisField.Name = "hemolysisField";
            // 
            // labelPrintedField
            // 
            this.labelPrintedField.AllowedAreas = (DevExpress.XtraPivotGrid.PivotGridAllowedAreas.ColumnArea | DevExpress.XtraPivotGrid.PivotGridAllowedAreas.RowArea | DevExpress.XtraPivotGrid.PivotGridAllowedAreas.FilterArea);
            this.labelPrintedField.AreaIndex = 12;
            this.labelPrintedField.Caption = "Label Printet";
            this.labelPrintedField.FieldName = "LabelPrinted";
            this.labelPrintedField.Name = "labelPrintedField";
            // 
            // sentAutomaticallyField
            // 
            this.sentAutomaticallyField.AllowedAreas = (DevExpress.XtraPivotGrid.PivotGridAllowedAreas.ColumnArea | DevExpress.XtraPivotGrid.PivotGridAllowedAreas.RowArea | DevExpress.XtraPivotGrid.PivotGridAllowedAreas.FilterArea);
            this.sentAutomaticallyField.AreaIndex = 13;
            this.sentAutomaticallyField.Caption = "IsInterfaceLIS";
            this.sentAutomaticallyField.FieldName = "IsInterfaceLIS";
            this.sentAutomaticallyField.Name = "sentAutomaticallyField";
            // 
            // OrderVolumeReportForm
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
            this.IconOptions.Icon = ((System.Drawing.Icon)(resources.GetObject("OrderVolume.IconOptions.Icon")));
            this.IconOptions.ShowIcon = false;
            this.Name = "OrderVolume";
            this.Text = "Ordre Mængde";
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
    }
}
