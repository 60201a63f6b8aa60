/*
 * Shows remark-code volume data in a pivot grid. The data is loaded once from the volume report
 * service and then narrowed by the request-date range chosen in the picker. CreateAsync is the
 * only way to get an instance: it builds the form, wires and builds the layout selector with the
 * current serialized layout, and resets the range to today. The search button and applying a saved
 * layout both go through ReloadData, which fetches data only on first use and rebuilds the date
 * filter each time. Print, Excel and chart work on the grid as currently filtered, and print and
 * Excel add a date heading when either bound is set.
 */
namespace App.Billing
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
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
    using DevExpress.XtraPrinting.Preview;
    using DevExpress.XtraPrintingLinks;
    using DevExpress.XtraSplashScreen;
    using LIS.Express.Controls.ExpressCustomLayoutComBox;
    using LIS.Express.Forms.Tools.Reports;
    using LIS.Properties;
    using MIVITIX.Core.BusinessLogic.Interfaces;
    using MIVITIX.Core.BusinessLogic.Interfaces.Services.Reports;
    using MIVITIX.Core.BusinessLogic.Services.Results;
    using MIVITIX.Core.DataTransferObjects.Billing.Reports.Volume;
    using MIVITIX.Core.Shared.Enums;
    using MIVITIX.LIS.Environment;

    [AreaAttribute(typeof(ResourceEntry10))]
    /// <summary>
    /// Class VolumeReportForm5.
    /// </summary>
    /// <seealso cref="ScannerForm" />
    internal class VolumeReportForm5 : ScannerForm
    {
        #region Private Members

        /// <summary>
        /// The volume report services
        /// </summary>
        private readonly IVolumeReportServices _volumeReportServices;

        #endregion

        /// <summary>
        /// Initializes a new instance of the <see cref="VolumeReportForm5"/> class.
        /// </summary>
        private VolumeReportForm5()
        {
            this.InitializeComponent();

            // The service instance is held for the form's lifetime and is released in Dispose, in
            // the same branch as components.
            this._volumeReportServices = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<VolumenReportServices>();

            // Must run after InitializeComponent, which leaves both picker bounds null; this
            // replaces them with today's range.
            this.InitializeControls();
        }

        /// <summary>
        /// Creates the form and builds its layout selector.
        /// </summary>
        /// <returns>Task&lt;VolumeReportForm5&gt;.</returns>
        public static async Task<VolumeReportForm5> CreateAsync()
        {
            // The constructor is private, so callers must await CreateAsync and get a form whose
            // layout selector is already built.
            var form = new VolumeReportForm5();
            await form.BuildLayoutAsync();
            // The range is reset to today after the layout selector is built, so the returned form
            // starts with the same default range the constructor set.
            form.ResetDateRange();
            return form;
        }

        #region Private Methods

        /// <summary>
        /// Initializes the controls.
        /// </summary>
        private void InitializeControls()
        {
            this.dtpRequestDate.StartDate = DateTime.Now.Date;

            // Midnight today plus one day minus one minute gives 23:59:00 today, so a <=
            // comparison keeps values up to that minute of the current day.
            this.dtpRequestDate.EndDate = DateTime.Now.Date.AddDays(1).AddMinutes(-1);
        }

        /// <summary>
        /// Resets the date range to the current day.
        /// </summary>
        private void ResetDateRange()
        {
            this.InitializeControls();
        }

        /// <summary>
        /// Wires the layout selector and builds it.
        /// </summary>
        /// <returns>Task.</returns>
        private async Task BuildLayoutAsync()
        {
            // The handlers are attached before Build, so any ApplyLayout or GetLayout raised while
            // building is already handled.
            this.layout.ApplyLayout += this.HandleApplyLayout;
            this.layout.GetLayout += this.HandleGetLayout;
            // The current layout is serialized through GetLayout before any data is loaded; it
            // reads only the grid's layout and filter, not its data.
            await this.layout.Build(FormEnum.LisRemarkCodeVolume, this.GetLayout());
        }

        #endregion

        /// <summary>
        /// Gets the name of the property.
        /// </summary>
        /// <param name="date">The date.</param>
        /// <param name="greaterThan">if set to <c>true</c> [greater than].</param>
        /// <returns>System.String.</returns>
        private string GetFilterExpressionDateDayByPropertyNameFilter(DateTime date, bool greaterThan = false)
        {
            // A zero-tick value is DateTime.MinValue, and returning empty adds no clause for that
            // bound.
            if (date.Ticks == 0)
            {
                return string.Empty;
            }

            // The result is the date field's prefilter column name, then " >= " or " <= ", then
            // the date in invariant-culture form wrapped in # signs, the date-literal form
            // CriteriaOperator.Parse reads; the extra space before the operator is harmless to the
            // parser.
            return this.dateTimePickerDateType1.PrefilterColumnName + " " +
                   (greaterThan ? " >= " : " <= ") + "#" +
                   Convert.ToString(date, CultureInfo.InvariantCulture)
                   + "#";
        }

        /// <summary>
        /// Reloads the data.
        /// </summary>
        private async void ReloadData()
        {
            // Data is fetched only while the grid has no data source, so later searches only
            // change the filter over rows already loaded.
            if (this.pivotGridControl1.DataSource == null)
            {
                // The splash locks the parent form so no other button can act while the fetch is
                // running.
                SplashHelper.ShowSplashForm(this, true, true, "Cargando...", null, false, false, ParentFormState.Locked);

                try
                {
                    // The await resumes on the UI thread, so assigning DataSource afterwards
                    // happens on the thread that owns the grid.
                    var list = await this.GetRemarkCodeVolume();

                    this.pivotGridControl1.DataSource = list;
                }
                finally
                {
                    // The splash is closed also when GetRemarkCodeVolume throws.
                    SplashHelper.CloseSplash(true);
                }
            }

            // Either bound may be null, and each missing bound becomes an empty clause below.
            var requestDateFrom = this.dtpRequestDate.StartDate;
            var requestDateTill = this.dtpRequestDate.EndDate;

            string originalRequestDateFromFilter = requestDateFrom.HasValue ?
                this.GetFilterExpressionDateDayByPropertyNameFilter(requestDateFrom.Value, true) : string.Empty;

            string originalRequestDateTillFilter = requestDateTill.HasValue ?
                this.GetFilterExpressionDateDayByPropertyNameFilter(requestDateTill.Value, false) : string.Empty;

            // With both clauses present they are joined by AND, for example "from <= and >= till"
            // bounds on the same column.
            if (!string.IsNullOrEmpty(originalRequestDateFromFilter) && !string.IsNullOrEmpty(originalRequestDateTillFilter))
            {
                this.pivotGridControl1.ActiveFilterCriteria =
                    CriteriaOperator.Parse(originalRequestDateFromFilter + " AND " + originalRequestDateTillFilter);
            }
            else
            {
                // At most one part is non-empty here, so plain concatenation yields that single
                // clause, or an empty string when neither bound is set.
                this.pivotGridControl1.ActiveFilterCriteria =
                    CriteriaOperator.Parse(originalRequestDateFromFilter + originalRequestDateTillFilter);
            }
        }

        /// <summary>
        /// Handles the Click event of the search button.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void SimpleButton1Click1(object sender, EventArgs e)
        {
            this.ReloadData();
        }

        /// <summary>
        /// Handles the Click event of the print button.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void SimpleButton1Click(object sender, EventArgs e)
        {
            // Links in a CompositeLink print in the order they are added, so the heading link is
            // added before the grid link to appear above it.
            var compositeLink = new CompositeLink(new PrintingSystem());
            var gridLink = new PrintableComponentLink { Component = this.pivotGridControl1 };
            var headerLink = new DevExpress.XtraPrinting.Link();

            // The heading is included only when at least one bound is set; the Excel export
            // applies the same rule.
            if (this.dtpRequestDate.StartDate.HasValue || this.dtpRequestDate.EndDate.HasValue)
            {
                headerLink.CreateDetailArea += this.LinkCreateDetailArea;
                compositeLink.Links.Add(headerLink);
            }

            compositeLink.Links.Add(gridLink);
            compositeLink.ShowRibbonPreviewDialog(UserLookAndFeel.Default);
        }

        /// <summary>
        /// Draws the date range heading of the printout.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="CreateAreaEventArgs"/> instance containing the event data.</param>
        private void LinkCreateDetailArea(object sender, CreateAreaEventArgs e)
        {
            // A zero border width keeps the heading text free of a frame.
            e.Graph.BorderWidth = 0f;

            // A missing bound is shown as a fixed placeholder text instead of a date.
            var from = this.dtpRequestDate.StartDate.HasValue
                ? this.dtpRequestDate.StartDate.Value.ToString(CultureInfo.InvariantCulture)
                : "(sin inicio)";

            var till = this.dtpRequestDate.EndDate.HasValue
                ? this.dtpRequestDate.EndDate.Value.ToString(CultureInfo.InvariantCulture)
                : "(sin fin)";

            // The heading is drawn at the top-left in a fixed 400 by 20 rectangle.
            e.Graph.DrawString("Fecha Solicitud: " + from + " - " + till, new RectangleF(0f, 0f, 400f, 20f));
        }

        /// <summary>
        /// Handles the Click event of the chart button.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void SimpleButton2Click(object sender, EventArgs e)
        {
            // The chart dialog is modal and owned by this form, and it receives the pivot grid
            // itself, so it reflects the current filter and layout.
            new PivotChartForm(this.pivotGridControl1).ShowDialog(this);
        }

        /// <summary>
        /// Handles the Click event of the Excel button.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void SimpleButtonExcelClick(object sender, EventArgs e)
        {
            var saveFileDialog = new SaveFileDialog();
            saveFileDialog.Filter = "Excel (*.xlsx)|*.xlsx";

            // The using block disposes the dialog after the export, including on the early return.
            using (saveFileDialog)
            {
                // Only Cancel stops the export; any other result proceeds with the chosen file
                // name.
                if (saveFileDialog.ShowDialog() == DialogResult.Cancel)
                {
                    return;
                }

                var fileName = saveFileDialog.FileName;
                // Unbound pivot expressions are written as Excel formulas rather than as computed
                // values.
                var options = new XlsxExportOptionsEx { UnboundExpressionExportMode = UnboundExpressionExportMode.AsFormula };

                if (this.dtpRequestDate.StartDate.HasValue || this.dtpRequestDate.EndDate.HasValue)
                {
                    // The header handler is added only when a bound is set, matching the print
                    // heading rule.
                    options.CustomizeSheetHeader += this.OptionsCustomizeSheetHeader;
                }

                this.pivotGridControl1.ExportToXlsx(fileName, options);
            }
        }

        /// <summary>
        /// Adds the date range heading to the exported sheet.
        /// </summary>
        /// <param name="e">The <see cref="ContextEventArgs"/> instance containing the event data.</param>
        private void OptionsCustomizeSheetHeader(ContextEventArgs e)
        {
            // The export context adds the heading row to the sheet header, above the pivot data.
            var context = e.ExportContext;

            var from = this.dtpRequestDate.StartDate.HasValue
                ? this.dtpRequestDate.StartDate.Value.ToString(CultureInfo.InvariantCulture)
                : "(sin inicio)";

            var till = this.dtpRequestDate.EndDate.HasValue
                ? this.dtpRequestDate.EndDate.Value.ToString(CultureInfo.InvariantCulture)
                : "(sin fin)";

            // The row has two cells, a label and the "from - till" text, with the same
            // placeholders for missing bounds as the print heading.
            var cells = new CellObject[2];
            cells[0] = new CellObject { Value = "Fecha Solicitud: " };
            cells[1] = new CellObject { Value = string.Concat(from, " - ", till) };

            context.AddRow(cells);
        }

        /// <summary>
        /// Initializes the component.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(VolumeReportForm5));
            this.pivotGridControl1 = new DevExpress.XtraPivotGrid.PivotGridControl();
            this.pivotGridFieldPatient = new DevExpress.XtraPivotGrid.PivotGridField();
            this.dateTimePickerDateType1 = new DevExpress.XtraPivotGrid.PivotGridField();
            this.pivotGridFieldDepartment = new DevExpress.XtraPivotGrid.PivotGridField();
            this.contractPaymentDateField = new DevExpress.XtraPivotGrid.PivotGridField();
            this.pivotGridFieldSamplingInformation = new DevExpress.XtraPivotGrid.PivotGridField();
            this.pivotGridFieldLocation = new DevExpress.XtraPivotGrid.PivotGridField();
            this.pivotGridFieldOriginSample = new DevExpress.XtraPivotGrid.PivotGridField();
            this.pivotGridFieldOsPanel = new DevExpress.XtraPivotGrid.PivotGridField();
            this.pivotGridFieldOsPrimarySampleType = new DevExpress.XtraPivotGrid.PivotGridField();
            this.linqServerModeSourceBills = new DevExpress.Data.Linq.LinqServerModeSource();
            this.panelControl2 = new DevExpress.XtraEditors.PanelControl();
            this.layout = new LIS.Express.Controls.ExpressCustomLayoutComBox.ExpressCustomLayoutComboBox();
            this.label9 = new DevExpress.XtraEditors.LabelControl();
            this.simpleButtonExcel = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonSearch = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButton2 = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButton1 = new DevExpress.XtraEditors.SimpleButton();
            this.dtpRequestDate = new DateRangeSelector();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            ((System.ComponentModel.ISupportInitialize)(this.RequiredErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.RecommendedErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.HeaderPanel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pivotGridControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.linqServerModeSourceBills)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).BeginInit();
            panelControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            panelControl1.SuspendLayout();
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
            this.pivotGridFieldPatient,
            this.dateTimePickerDateType1,
            this.pivotGridFieldDepartment,
            this.contractPaymentDateField,
            this.pivotGridFieldSamplingInformation,
            this.pivotGridFieldLocation,
            this.pivotGridFieldOriginSample,
            this.pivotGridFieldOsPanel,
            this.pivotGridFieldOsPrimarySampleType});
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
            // pivotGridFieldPatient
            // 
            this.pivotGridFieldPatient.AllowedAreas = DevExpress.XtraPivotGrid.PivotGridAllowedAreas.RowArea | DevExpress.XtraPivotGrid.PivotGridAllowedAreas.FilterArea;
            this.pivotGridFieldPatient.AreaIndex = 1;
            this.pivotGridFieldPatient.Caption = "Paciente";
            this.pivotGridFieldPatient.FieldName = "Patient.StrFullName";
            this.pivotGridFieldPatient.MinWidth = 100;
            this.pivotGridFieldPatient.Name = "pivotGridFieldPatient";
            // 
            // dateTimePickerDateType1
            // 
            this.dateTimePickerDateType1.AllowedAreas = DevExpress.XtraPivotGrid.PivotGridAllowedAreas.DataArea;
            this.dateTimePickerDateType1.Area = DevExpress.XtraPivotGrid.PivotArea.DataArea;
            this.dateTimePickerDateType1.AreaIndex = 0;
            this.dateTimePickerDateType1.Caption = "Fecha Solicitud";
            this.dateTimePickerDateType1.FieldName = "RequestDate";
            this.dateTimePickerDateType1.Name = "dateTimePickerDateType1";
            // 
            // pivotGridFieldDepartment
            // 
            this.pivotGridFieldDepartment.AllowedAreas = DevExpress.XtraPivotGrid.PivotGridAllowedAreas.RowArea | DevExpress.XtraPivotGrid.PivotGridAllowedAreas.FilterArea;
            this.pivotGridFieldDepartment.AreaIndex = 0;
            this.pivotGridFieldDepartment.Caption = "Department";
            this.pivotGridFieldDepartment.FieldName = "Department";
            this.pivotGridFieldDepartment.MinWidth = 100;
            this.pivotGridFieldDepartment.Name = "pivotGridFieldDepartment";
            this.pivotGridFieldDepartment.Width = 250;
            // 
            // contractPaymentDateField
            // 
            this.contractPaymentDateField.AllowedAreas = DevExpress.XtraPivotGrid.PivotGridAllowedAreas.FilterArea | DevExpress.XtraPivotGrid.PivotGridAllowedAreas.DataArea;
            this.contractPaymentDateField.AreaIndex = 2;
            this.contractPaymentDateField.Caption = "Fecha Contrato";
            this.contractPaymentDateField.FieldName = "PatientPayer.CurrentContract.ContractPaymentDate";
            this.contractPaymentDateField.Name = "contractPaymentDateField";
            // 
            // pivotGridFieldSamplingInformation
            // 
            this.pivotGridFieldSamplingInformation.AllowedAreas = DevExpress.XtraPivotGrid.PivotGridAllowedAreas.RowArea | DevExpress.XtraPivotGrid.PivotGridAllowedAreas.ColumnArea | DevExpress.XtraPivotGrid.PivotGridAllowedAreas.FilterArea;
            this.pivotGridFieldSamplingInformation.AreaIndex = 3;
            this.pivotGridFieldSamplingInformation.Caption = "SamplingInformation";
            this.pivotGridFieldSamplingInformation.FieldName = "SamplingInformation";
            this.pivotGridFieldSamplingInformation.Name = "pivotGridFieldSamplingInformation";
            // 
            // pivotGridFieldLocation
            // 
            this.pivotGridFieldLocation.AllowedAreas = DevExpress.XtraPivotGrid.PivotGridAllowedAreas.RowArea | DevExpress.XtraPivotGrid.PivotGridAllowedAreas.ColumnArea | DevExpress.XtraPivotGrid.PivotGridAllowedAreas.FilterArea;
            this.pivotGridFieldLocation.AreaIndex = 4;
            this.pivotGridFieldLocation.Caption = "Location";
            this.pivotGridFieldLocation.FieldName = "Location";
            this.pivotGridFieldLocation.Name = "pivotGridFieldLocation";
            // 
            // pivotGridFieldOriginSample
            // 
            this.pivotGridFieldOriginSample.AllowedAreas = DevExpress.XtraPivotGrid.PivotGridAllowedAreas.RowArea | DevExpress.XtraPivotGrid.PivotGridAllowedAreas.ColumnArea | DevExpress.XtraPivotGrid.PivotGridAllowedAreas.FilterArea;
            this.pivotGridFieldOriginSample.AreaIndex = 5;
            this.pivotGridFieldOriginSample.Caption = "Origen Muestra";
            this.pivotGridFieldOriginSample.FieldName = "OriginSample";
            this.pivotGridFieldOriginSample.Name = "pivotGridFieldOriginSample";
            this.pivotGridFieldOriginSample.Options.FieldFilterPopupMode = DevExpress.XtraPivotGrid.FieldFilterPopupMode.Excel;
            // 
            // pivotGridFieldOsPanel
            // 
            this.pivotGridFieldOsPanel.AllowedAreas = DevExpress.XtraPivotGrid.PivotGridAllowedAreas.RowArea | DevExpress.XtraPivotGrid.PivotGridAllowedAreas.ColumnArea | DevExpress.XtraPivotGrid.PivotGridAllowedAreas.FilterArea;
            this.pivotGridFieldOsPanel.AreaIndex = 6;
            this.pivotGridFieldOsPanel.Caption = "Perfil";
            this.pivotGridFieldOsPanel.FieldName = "OsPanel";
            this.pivotGridFieldOsPanel.Name = "pivotGridFieldOsPanel";
            // 
            // pivotGridFieldOsPrimarySampleType
            // 
            this.pivotGridFieldOsPrimarySampleType.AllowedAreas = DevExpress.XtraPivotGrid.PivotGridAllowedAreas.FilterArea | DevExpress.XtraPivotGrid.PivotGridAllowedAreas.DataArea;
            this.pivotGridFieldOsPrimarySampleType.AreaIndex = 7;
            this.pivotGridFieldOsPrimarySampleType.Caption = "Contenedor";
            this.pivotGridFieldOsPrimarySampleType.FieldName = "OsPrimarySampleType";
            this.pivotGridFieldOsPrimarySampleType.Name = "pivotGridFieldOsPrimarySampleType";
            // 
            // panelControl2
            // 
            this.panelControl2.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            panelControl2.Controls.Add(dtpRequestDate);
            panelControl2.Controls.Add(layout);
            panelControl2.Controls.Add(label9);
            panelControl2.Controls.Add(simpleButtonExcel);
            panelControl2.Controls.Add(simpleButtonSearch);
            panelControl2.Controls.Add(simpleButton2);
            panelControl2.Controls.Add(simpleButton1);
            panelControl2.Dock = System.Windows.Forms.DockStyle.Top;
            panelControl2.Location = new System.Drawing.Point(0, 4);
            panelControl2.Name = "panelControl2";
            panelControl2.Size = new System.Drawing.Size(1098, 106);
            panelControl2.TabIndex = 2;
            // 
            // layout
            // 
            layout.Location = new System.Drawing.Point(373, 27);
            layout.Name = "layout";
            layout.Size = new System.Drawing.Size(301, 22);
            layout.TabIndex = 97;
            // 
            // label9
            // 
            this.label9.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.label9.Appearance.Options.UseFont = true;
            label9.Location = new System.Drawing.Point(300, 31);
            label9.Name = "label9";
            label9.Size = new System.Drawing.Size(61, 13);
            label9.TabIndex = 96;
            this.label9.Text = "Predefinido:";
            // 
            // simpleButtonExcel
            // 
            this.simpleButtonExcel.ImageOptions.Image = Resources.Excel;
            simpleButtonExcel.Location = new System.Drawing.Point(802, 55);
            simpleButtonExcel.Name = "simpleButtonExcel";
            simpleButtonExcel.Size = new System.Drawing.Size(134, 23);
            simpleButtonExcel.TabIndex = 91;
            this.simpleButtonExcel.Text = "Excel";
            this.simpleButtonExcel.Click += new System.EventHandler(this.SimpleButtonExcelClick);
            // 
            // simpleButtonSearch
            // 
            this.simpleButtonSearch.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right));
            this.simpleButtonSearch.Appearance.Font = new System.Drawing.Font("Tahoma", 9.25F);
            this.simpleButtonSearch.Appearance.Options.UseFont = true;
            this.simpleButtonSearch.ImageOptions.Image = Resources.search_oclimg16;
            simpleButtonSearch.Location = new System.Drawing.Point(802, 26);
            simpleButtonSearch.Name = "simpleButtonSearch";
            simpleButtonSearch.Size = new System.Drawing.Size(134, 23);
            simpleButtonSearch.TabIndex = 90;
            this.simpleButtonSearch.Text = "Buscar";
            this.simpleButtonSearch.Click += new System.EventHandler(this.SimpleButton1Click1);
            // 
            // simpleButton2
            // 
            this.simpleButton2.ImageOptions.Image = Resources.bar_graph;
            simpleButton2.Location = new System.Drawing.Point(942, 55);
            simpleButton2.Name = "simpleButton2";
            simpleButton2.Size = new System.Drawing.Size(134, 23);
            simpleButton2.TabIndex = 89;
            this.simpleButton2.Text = "Grafica";
            this.simpleButton2.Click += new System.EventHandler(this.SimpleButton2Click);
            // 
            // simpleButton1
            // 
            this.simpleButton1.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right));
            this.simpleButton1.Appearance.Font = new System.Drawing.Font("Tahoma", 9.25F);
            this.simpleButton1.Appearance.Options.UseFont = true;
            this.simpleButton1.ImageOptions.Image = Resources.print_oclimg16;
            simpleButton1.Location = new System.Drawing.Point(942, 26);
            simpleButton1.Name = "simpleButton1";
            simpleButton1.Size = new System.Drawing.Size(134, 23);
            simpleButton1.TabIndex = 88;
            this.simpleButton1.Text = "Imprimir";
            this.simpleButton1.Click += new System.EventHandler(this.SimpleButton1Click);
            // 
            // dtpRequestDate
            // 
            this.dtpRequestDate.LabelWidth = 90;
            this.dtpRequestDate.EndDate = null;
            dtpRequestDate.Location = new System.Drawing.Point(12, 27);
            dtpRequestDate.Margin = new System.Windows.Forms.Padding(0);
            dtpRequestDate.Name = "dtpRequestDate";
            dtpRequestDate.Size = new System.Drawing.Size(268, 50);
            this.dtpRequestDate.StartDate = null;
            this.dtpRequestDate.TabIndex = 0;
            // 
            // panelControl1
            // 
            this.panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            panelControl1.Controls.Add(pivotGridControl1);
            panelControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            panelControl1.Location = new System.Drawing.Point(0, 110);
            panelControl1.Name = "panelControl1";
            panelControl1.Size = new System.Drawing.Size(1098, 536);
            panelControl1.TabIndex = 3;
            // 
            // VolumeReportForm5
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
            this.Controls.Add(panelControl1);
            this.Controls.Add(panelControl2);
            this.IconOptions.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.IconOptions.Icon")));
            this.IconOptions.ShowIcon = false;
            this.Name = "RemarkCodeVolumeForm";
            this.Text = "Volumen por Comentario";
            this.Controls.SetChildIndex(HeaderPanel, 0);
            this.Controls.SetChildIndex(panelControl2, 0);
            this.Controls.SetChildIndex(panelControl1, 0);
            ((System.ComponentModel.ISupportInitialize)(this.RequiredErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.RecommendedErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.HeaderPanel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pivotGridControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.linqServerModeSourceBills)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).EndInit();
            panelControl2.ResumeLayout(false);
            panelControl2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            panelControl1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Handles the ApplyLayout event of the Layout control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="layoutEventArgs">The <see cref="LIS.Express.Controls.ExpressCustomLayoutComBox.LayoutEventArgs" /> instance containing the event data.</param>
        private void HandleApplyLayout(object sender, LIS.Express.Controls.ExpressCustomLayoutComBox.LayoutEventArgs layoutEventArgs)
        {
            using (var stream = new MemoryStream())
            {
                // The saved layout bytes are copied into a memory stream that the grid can read
                // from.
                stream.Write(layoutEventArgs.Layout, 0, layoutEventArgs.Layout.Length);
                // Writing leaves the position at the end, so the stream is rewound to the start;
                // otherwise the restore would read from the end.
                var result = stream.Seek(0, SeekOrigin.Begin);
                this.pivotGridControl1.RestoreLayoutFromStream(stream);
                // Restoring replaces the grid's layout, so ReloadData rebuilds the date filter
                // from the picker and loads data if none is loaded yet.
                this.ReloadData();
            }
        }

        /// <summary>
        /// Handles the GetLayout event of the Layout control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="layoutEventArgs">The <see cref="LIS.Express.Controls.ExpressCustomLayoutComBox.LayoutEventArgs" /> instance containing the event data.</param>
        private void HandleGetLayout(object sender, LIS.Express.Controls.ExpressCustomLayoutComBox.LayoutEventArgs layoutEventArgs)
        {
            // Supplies the selector with the grid's current layout, serialized the same way as the
            // initial Build.
            layoutEventArgs.Layout = this.GetLayout();
        }

        /// <summary>
        /// Gets the layout.
        /// </summary>
        /// <returns>System.Byte[].</returns>
        private byte[] GetLayout()
        {
            // The live filter is stashed so it can be put back after saving.
            var liveCriteria = this.pivotGridControl1.ActiveFilterCriteria;
            // For the duration of the save, the filter is replaced by the criteria Patch returns
            // for the date field's prefilter column; a null column name is passed as an empty
            // string.
            this.pivotGridControl1.ActiveFilterCriteria = CriteriaPatcherSkipProperties.Patch(this.pivotGridControl1.ActiveFilterCriteria, this.dateTimePickerDateType1.PrefilterColumnName ?? "");
            MemoryStream stream = new MemoryStream();
            this.pivotGridControl1.SaveLayoutToStream(stream);
            // Restoring the stashed criteria leaves the on-screen filter unchanged after the
            // layout is serialized.
            this.pivotGridControl1.ActiveFilterCriteria = liveCriteria;
            return stream.ToArray();
        }

        /// <summary>
        /// Gets the remark code volume.
        /// </summary>
        /// <returns>Task&lt;IList&lt;RemarkCodeVolumeDTO&gt;&gt;.</returns>
        private Task<IList<RemarkCodeVolumeDTO>> GetRemarkCodeVolume()
        {
            // Task.Run moves the synchronous service call off the UI thread, so the splash can
            // keep painting while it runs.
            return Task.Run(() => this._volumeReportServices.GetRemarkCodeVolume());
        }

        /// <summary>
        /// Releases unmanaged and - optionally - managed resources.
        /// </summary>
        /// <param name="disposing"><c>true</c> to release both managed and unmanaged resources; <c>false</c> to release only unmanaged resources.</param>
        protected override void Dispose(bool disposing)
        {
            // Components and the report service are released only on an explicit dispose with a
            // non-null container; the base class is disposed in every case.
            if (disposing && this.components != null)
            {
                this.components.Dispose();
                _volumeReportServices.Dispose();
            }

            base.Dispose(disposing);
        }

        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Its data source is assigned once by ReloadData and then only filtered.
        /// </summary>
        private PivotGridControl pivotGridControl1;
        private PivotGridField pivotGridFieldPatient;
        /// <summary>
        /// Despite its name this is a pivot field bound to RequestDate; its PrefilterColumnName
        /// drives both the date filter text and the criteria saved with layouts.
        /// </summary>
        private PivotGridField dateTimePickerDateType1;
        private PivotGridField pivotGridFieldDepartment;
        private PivotGridField contractPaymentDateField;
        private PivotGridField pivotGridFieldSamplingInformation;
        private PivotGridField pivotGridFieldLocation;
        private PivotGridField pivotGridFieldOriginSample;
        private PivotGridField pivotGridFieldOsPanel;
        private PivotGridField pivotGridFieldOsPrimarySampleType;
        private DevExpress.Data.Linq.LinqServerModeSource linqServerModeSourceBills;
        private DevExpress.XtraEditors.PanelControl panelControl2;
        /// <summary>
        /// The range in this picker is read by the filter, the print heading and the Excel heading,
        /// so all three follow the same bounds.
        /// </summary>
        private DateRangeSelector dtpRequestDate;
        private ExpressCustomLayoutComboBox layout;
        private LabelControl label9;
        private SimpleButton simpleButtonExcel;
        private SimpleButton simpleButtonSearch;
        private SimpleButton simpleButton2;
        private SimpleButton simpleButton1;
        private PanelControl panelControl1;
    }
}
