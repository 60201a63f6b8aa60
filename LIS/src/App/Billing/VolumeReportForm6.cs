/*
 * Loads invoice volume rows from a report service into a pivot grid and narrows them to a date
 * range chosen in a selector, with print, chart and Excel export of the grid. Named grid layouts
 * come from a layout combo: on GetLayout the grid layout is saved to bytes, and on ApplyLayout
 * bytes are restored into the grid. Construction goes through CreateAsync, which runs
 * InitializeComponent, resolves the service, sets default dates, wires the combo and builds it,
 * then sets the dates again. The refresh button and every applied layout call OcultarFtrBasico,
 * which fetches data once and then rebuilds the date filter. The grid's DataSource and
 * ActiveFilterCriteria and the selector's two dates are shared by filtering, saving, printing and
 * export.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Threading.Tasks;
using System.Windows.Forms;

using DevExpress.Data.Filtering;
using DevExpress.Data.Linq;
using DevExpress.XtraEditors;
using DevExpress.XtraPivotGrid;
using DevExpress.XtraPrinting;
using DevExpress.XtraPrintingLinks;
using DevExpress.XtraSplashScreen;
using LIS.Express.Controls.ExpressCustomLayoutComBox;
using LIS.Express.Forms.Tools.Reports;
using MIVITIX.Core.BusinessLogic.Interfaces.Services.Reports;
using MIVITIX.Core.DataTransferObjects.Billing.Reports.Volume;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Environment;
using LayoutEventArgs = LIS.Express.Controls.ExpressCustomLayoutComBox.LayoutEventArgs;

namespace App.Billing
{
    /// <summary>
    /// Report form built on ScannerForm. The constructor is private, so instances come only from
    /// CreateAsync, which finishes the async layout setup first.
    /// </summary>
    [AreaAttribute(typeof(ResourceEntry10))]
    internal class VolumeReportForm6 : ScannerForm
    {
        /// <summary>
        /// Resolved once in the constructor. Dispose releases it when the resolved object
        /// implements IDisposable.
        /// </summary>
        private readonly IVolumeReportServices _volumenService;

        private System.ComponentModel.IContainer components;
        private PivotGridControl pivotGridControl;
        private LinqServerModeSource linqServerModeSource;
        private PivotGridField pivotGridField1;
        private PivotGridField pivotGridField2;
        /// <summary>
        /// Besides being a grid field, its PrefilterColumnName names the column used by the date
        /// filter in getNewFiltro and by the criteria patch in FilterToString.
        /// </summary>
        private PivotGridField feIdOrden;
        private PanelControl topPanel;
        private PanelControl gridPanel;
        private PivotGridField pivotGridField3;
        private DateRangeSelector dateRangeSelector;
        private SimpleButton btnPrint;
        private PivotGridField pivotGridField4;
        private SimpleButton btnChart;
        private PivotGridField pivotGridField5;
        private PivotGridField pivotGridField6;
        private PivotGridField pivotGridField12;
        private PivotGridField pivotGridField13;
        private PivotGridField pivotGridField7;
        private SimpleButton btnExportExcel;
        private SimpleButton btnRefresh;
        private PivotGridField pivotGridField8;
        private PivotGridField pivotGridField11;
        private PivotGridField pivotGridField9;
        private PivotGridField pivotGridField10;
        /// <summary>
        /// Layout combo whose ApplyLayout and GetLayout events are handled by applyLayout and
        /// getLayout, wired in LoadVolume.
        /// </summary>
        private ExpressCustomLayoutComboBox controlFormularioCargaEG;
        private LabelControl SeparatorLabel;
        private LabelControl FirstCaption;

        /// <summary>
        /// Called from the constructor and again through ResetControlVariables, so each call
        /// overwrites whatever dates the selector held.
        /// </summary>
        private void InitControlVariables()
        {		
			
			// Default range is today from 00:00; the end is one minute before midnight so the
			// selector shows 23:59 of the same day.
			this.dateRangeSelector.StartDate = DateTime.Now.Date;
            //Se pone un minuto antes del dia siguiente
			//Para que se muestre ej el 24/01/2012 23:59:00
			this.dateRangeSelector.EndDate = DateTime.Now.Date.AddDays(1).AddMinutes(-1);			
		}
		
		/// <summary>
		/// InitializeComponent must run first because it creates the selector and leaves both dates
		/// null. InitControlVariables then replaces those nulls with the default range.
		/// </summary>
		private VolumeReportForm6()
		{
			InitializeComponent();
			
			// The service comes from the provider registered in the global configuration. It is
			// created for this form alone and disposed with it.
			_volumenService = GlobalConfiguration.Current.Services.Get<MIVITIX.Core.BusinessLogic.Interfaces.IProviderService>().Create<MIVITIX.Core.BusinessLogic.Services.Results.VolumenReportServices>();
			
			InitControlVariables();
		}

		/// <summary>
		/// Construction is split so the async layout load can be awaited before the form is
		/// returned. Defaults are reapplied afterwards because a restored layout may have changed
		/// the selector values.
		/// </summary>
		public static async Task<VolumeReportForm6> CreateAsync()
		{
			var form = new VolumeReportForm6();
			// LoadVolume must finish before the dates are reset. ConfigureAwait(true) keeps the
			// reset on the UI thread, where the selector may be touched.
			await form.LoadVolume().ConfigureAwait(true);
			form.ResetControlVariables();
			return form;
		}

		/// <summary>
		/// Only delegates to InitControlVariables, reapplying the same default range.
		/// </summary>
		private void ResetControlVariables()
		{
            InitControlVariables();
		}
				

        /// <summary>
        /// async void because it runs from button and layout event handlers; an exception after the
        /// first await reaches the synchronization context, not the caller.
        /// </summary>
        private async void OcultarFtrBasico()
        {
            // The data is fetched only the first time; later refreshes reuse the loaded list and
            // only reapply the date filter.
            if (pivotGridControl.DataSource == null)
            {
                SplashHelper.ShowSplashForm(this, true, true, "Espere un momento...", null, false, false, ParentFormState.Unlocked);

                var pivotGrid = pivotGridControl;
                #pragma warning disable S6667
                // ConfigureAwait(true) resumes on the UI thread, which is required before
                // assigning DataSource and closing the splash.
                var dataSource = (await GetDataSource().ConfigureAwait(true));
                #pragma warning restore S6667
				pivotGrid.DataSource = dataSource;

				SplashHelper.CloseSplash(true);
            }

            // Both dates are read after the fetch, so values changed while the splash was shown
            // are the ones used.
            var fgfecha_desde = dateRangeSelector.StartDate;
            var fgfecha_hasta = dateRangeSelector.EndDate;
            // The start bound passes mayor = true and the end bound takes the default. With both
            // dates set, the text becomes "<column> >= '<start>' and <column> < '<end>'".
            var fcfecha_desde_value = fgfecha_desde.HasValue ?  getNewFiltro(fgfecha_desde.Value, true) : string.Empty;
			var fcfecha_hasta_value = fgfecha_hasta.HasValue ?  getNewFiltro(fgfecha_hasta.Value) : string.Empty;

			// Joins the two bounds with "and" only when both exist; otherwise the non-empty one,
			// or nothing, is parsed alone. Parsing an empty string is how an open range clears the
			// date filter.
			if (!string.IsNullOrEmpty(fcfecha_desde_value))
			{
				if (!string.IsNullOrEmpty(fcfecha_hasta_value))
				{
					pivotGridControl.ActiveFilterCriteria = CriteriaOperator.Parse(fcfecha_desde_value + " and " + fcfecha_hasta_value);
				}
				else
				{
					// Here the end part is empty, so the concatenation is just the start bound.
					pivotGridControl.ActiveFilterCriteria = CriteriaOperator.Parse(fcfecha_desde_value + fcfecha_hasta_value);
				}		
			}
			else
			{
				// With no start bound, this is the end bound alone, or an empty string when
				// neither date is set.
				pivotGridControl.ActiveFilterCriteria = CriteriaOperator.Parse(fcfecha_desde_value + fcfecha_hasta_value );
			}
        }
        
        private string getNewFiltro(DateTime value, bool mayor = false )
        {
			
			if (value != DateTime.MinValue)
			{
				// Builds one bound of the filter on the prefilter column of feIdOrden: ">=" for
				// the start date, "<" for the end date. The date is written in invariant culture
				// so the criteria text parses the same under any user locale. DateTime.MinValue
				// yields an empty string, which the caller treats as "no bound".
				return this.feIdOrden.PrefilterColumnName + (mayor ? " >= '" : " < '") + Convert.ToString(value, CultureInfo.InvariantCulture ) + "'"; 
			}
			else return string.Empty;
        }

		/// <summary>
		/// The service call runs on a thread-pool thread to keep the UI responsive while the splash
		/// is shown.
		/// </summary>
		private Task<IList<InvoiceVolumeDTO>> GetDataSource()
		{
             
			// Any exception thrown by GetInvoiceVolume is stored in the task and rethrown where
			// OcultarFtrBasico awaits it.
			return Task.Run(() =>				  
				_volumenService.GetInvoiceVolume()
				);
		}

		/// <summary>
		/// Called only from CreateAsync. The combo is built with the layout bytes that
		/// FilterToString produces from the grid as it stands right after InitializeComponent.
		/// </summary>
		private async Task LoadVolume()
		{
			// Handlers are attached before Build so a layout applied while building is restored
			// into the grid.
			this.controlFormularioCargaEG.ApplyLayout += applyLayout;
			this.controlFormularioCargaEG.GetLayout += getLayout;

            // The current grid layout is passed as the baseline layout for the combo.
            await this.controlFormularioCargaEG.Build(FormEnum.VolumeResultView, FilterToString()).ConfigureAwait(true);
		}

        /// <summary>
        /// When disposing is true, it releases the designer container and the service. The base
        /// class is disposed in both cases.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
                (_volumenService as IDisposable)?.Dispose();
            }
            base.Dispose(disposing);
        }

        private void exportExcel(object sender, EventArgs e)
        {
			using (var dialog = new SaveFileDialog()
            {
                Filter = "Excel files (*.xlsx)|*.xlsx"
            })
            {
                // A cancelled dialog returns before any export options are created, so no file is
                // written.
                if (dialog.ShowDialog() == System.Windows.Forms.DialogResult.Cancel)
                {
                    return;
                }


                var fileName = dialog.FileName;

				// Unbound expression fields are exported as Excel formulas instead of fixed
				// values.
				var options = new XlsxExportOptionsEx { UnboundExpressionExportMode = DevExpress.Export.UnboundExpressionExportMode.AsFormula };

				// The header row is only added when at least one date is set. A missing side
				// prints "Vacío".
				if (dateRangeSelector.StartDate.HasValue || dateRangeSelector.EndDate.HasValue)
					options.CustomizeSheetHeader += this.exportHeader;

				// Exports the pivot grid as it is shown, with its filter and layout applied, to
				// the chosen path.
				this.pivotGridControl.ExportToXlsx(fileName, options);

            }

        }

        /// <summary>
        /// Adds one row above the exported data: a label cell and a cell with both bounds in
        /// invariant culture. A missing bound is written as "Vacío".
        /// </summary>
        private void exportHeader(DevExpress.Export.ContextEventArgs e)
        {
            var helper = e.ExportContext;
            var desde = dateRangeSelector.StartDate.HasValue ? dateRangeSelector.StartDate.Value.ToString(CultureInfo.InvariantCulture) : "Vacío";
            var hasta = dateRangeSelector.EndDate.HasValue ? dateRangeSelector.EndDate.Value.ToString(CultureInfo.InvariantCulture) : "Vacío";
            helper.AddRow(new DevExpress.Printing.ExportHelpers.CellObject() { Value = "Fechas de gestión:" },
                new DevExpress.Printing.ExportHelpers.CellObject() { Value = desde + " and " + hasta });
		}
		
		
		/// <summary>
		/// Builds a print preview from a composite link. The grid is always included, and the date
		/// header link is included only when a date is set.
		/// </summary>
		private void printGrid(object sender, EventArgs e)
        {
			var compositeLink = new CompositeLink(new DevExpress.XtraPrinting.PrintingSystem());
			var printableComponentLink = new PrintableComponentLink
			{
				Component = this.pivotGridControl
			};
			var link1 = new DevExpress.XtraPrinting.Link();
			
			// The header link is added before the grid link so the date line prints above the
			// pivot table.
			if (dateRangeSelector.StartDate.HasValue || dateRangeSelector.EndDate.HasValue)
			{
				link1.CreateDetailArea += linkHeader;
				var linkIndex0 = compositeLink.Links.Add(link1);
			}   
			
			var linkIndex = compositeLink.Links.Add(printableComponentLink);
            // Opens the ribbon preview with the default look and feel. From there the user prints
            // or exports the composite document.
            compositeLink.ShowRibbonPreviewDialog(DevExpress.LookAndFeel.UserLookAndFeel.Default);
        }
		
		/// <summary>
		/// Draws the label and both bounds as a single string in a 400 by 20 rectangle at the
		/// top-left of the header area, with no border.
		/// </summary>
		private void linkHeader(object sender, CreateAreaEventArgs e)
        {
            e.Graph.BorderWidth = 0;
			var rectText = e.Graph;
			rectText.DrawString("Fechas de gestión:" + 
				(dateRangeSelector.StartDate.HasValue ? dateRangeSelector.StartDate.Value.ToString(CultureInfo.InvariantCulture) : "Vacío")
				+ " and " +
				(dateRangeSelector.EndDate.HasValue ? dateRangeSelector.EndDate.Value.ToString(CultureInfo.InvariantCulture) : "Vacío" ), 
				new RectangleF(0, 0, 400, 20)); 			
        }

        private void showChart(object sender, EventArgs e)
        {
            // The chart form receives the live pivot grid and is shown modally, owned by this
            // form.
            var result = new PivotChartForm(this.pivotGridControl).ShowDialog(this);
        }

        /// <summary>
        /// The refresh button runs the same load-and-filter path used after a layout is applied.
        /// </summary>
        private void feactualizar_Click(object sender, EventArgs e)
        {
            OcultarFtrBasico();
        }

        private void applyLayout(object sender, LayoutEventArgs e)
        {
            // e.Layout holds the bytes of the layout picked in the combo. They are copied into a
            // stream because the grid restores only from a stream.
            MemoryStream ms = new MemoryStream();
            try
            {
                ms.Write(e.Layout, 0, e.Layout.Length);
                long seek = ms.Seek(0, SeekOrigin.Begin);
                // The stream is rewound first because RestoreLayoutFromStream reads from the
                // current position. After restoring, the data load and date filter run again.
                this.pivotGridControl.RestoreLayoutFromStream(ms);
                OcultarFtrBasico();
            }
            finally
            {
                ms.Dispose();
            }
        }

        private byte[] FilterToString()
        {
            // Before saving, the criteria is patched with the prefilter column name, or "" when
            // that is null, so the stored layout does not carry the date filter set by
            // OcultarFtrBasico.
            var liveCriteria = this.pivotGridControl.ActiveFilterCriteria;
            this.pivotGridControl.ActiveFilterCriteria = CriteriaPatcherSkipProperties.Patch(this.pivotGridControl.ActiveFilterCriteria, this.feIdOrden.PrefilterColumnName ?? "");
            MemoryStream stream = new MemoryStream();
            this.pivotGridControl.SaveLayoutToStream(stream);
            // Restoring the live criteria after saving keeps the date filter on screen. Only the
            // saved bytes carry the patched criteria.
            this.pivotGridControl.ActiveFilterCriteria = liveCriteria;
            return stream.ToArray();
        }

        /// <summary>
        /// Answers the combo's request for the current layout with the bytes from FilterToString.
        /// </summary>
        private void getLayout(object sender, LayoutEventArgs e)
        {
            e.Layout = this.FilterToString();
        }

        /// <summary>
        /// Creates and places the controls and wires the four buttons to their handlers. Both
        /// selector dates start as null. The layout options stop a restored layout from adding
        /// fields it contains or removing fields it lacks. Async mode shows a loading panel after
        /// 100 ms.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(VolumeReportForm6));
            this.pivotGridControl = new PivotGridControl();
            this.pivotGridField1 = new PivotGridField();
            this.pivotGridField2 = new PivotGridField();
            this.feIdOrden = new PivotGridField();
            this.pivotGridField3 = new PivotGridField();
            this.pivotGridField4 = new PivotGridField();
            this.pivotGridField5 = new PivotGridField();
            this.pivotGridField6 = new PivotGridField();
            this.pivotGridField7 = new PivotGridField();
            this.pivotGridField8 = new PivotGridField();
            this.pivotGridField9 = new PivotGridField();
            this.pivotGridField10 = new PivotGridField();
            this.pivotGridField11 = new PivotGridField();
            this.linqServerModeSource = new LinqServerModeSource();
            this.topPanel = new PanelControl();
            this.dateRangeSelector = new DateRangeSelector();
            this.controlFormularioCargaEG = new ExpressCustomLayoutComboBox();
            this.SeparatorLabel = new LabelControl();
            this.btnExportExcel = new SimpleButton();
            this.btnRefresh = new SimpleButton();
            this.btnChart = new SimpleButton();
            this.btnPrint = new SimpleButton();
            this.gridPanel = new PanelControl();
            this.pivotGridField12 = new PivotGridField();
            this.pivotGridField13 = new PivotGridField();
            this.FirstCaption = new LabelControl();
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
            this.HeaderPanel.Appearance.BackColor = Color.FromArgb(204, 204, 204);
            this.HeaderPanel.Appearance.Options.UseBackColor = true;
            this.HeaderPanel.Size = new Size(1098, 4);
            // 
            // pivotGridControl
            // 
            this.pivotGridControl.Dock = DockStyle.Fill;
            this.pivotGridControl.Fields.AddRange(new PivotGridField[] {
            this.pivotGridField1,
            this.pivotGridField2,
            this.feIdOrden,
            this.pivotGridField3,
            this.pivotGridField4,
            this.pivotGridField5,
            this.pivotGridField6,
            this.pivotGridField7,
            this.pivotGridField8,
            this.pivotGridField9,
            this.pivotGridField10,
            this.pivotGridField11});
            this.pivotGridControl.Location = new Point(0, 0);
            this.pivotGridControl.Name = ResourceStrings.GetString2(168498);
            this.pivotGridControl.OptionsBehavior.LoadingPanelDelay = 100;
            this.pivotGridControl.OptionsBehavior.UseAsyncMode = true;
            this.pivotGridControl.OptionsChartDataSource.SelectionOnly = false;
            this.pivotGridControl.OptionsLayout.Columns.AddNewColumns = false;
            this.pivotGridControl.OptionsLayout.Columns.RemoveOldColumns = false;
            this.pivotGridControl.Size = new Size(1098, 536);
            this.pivotGridControl.TabIndex = 1;
            // 
            // pivotGridField1
            // 
            this.pivotGridField1.AllowedAreas = PivotGridAllowedAreas.RowArea | PivotGridAllowedAreas.FilterArea;
            this.pivotGridField1.AreaIndex = 1;
            this.pivotGridField1.Caption = ResourceStrings.GetString2(147337);
            this.pivotGridField1.FieldName = ResourceStrings.GetString2(147337);
            this.pivotGridField1.MinWidth = 100;
            this.pivotGridField1.Name = ResourceStrings.GetString2(168565);
            this.pivotGridField1.Visible = false;
            // 
            // pivotGridField2
            // 
            this.pivotGridField2.AllowedAreas = PivotGridAllowedAreas.DataArea;
            this.pivotGridField2.Area = PivotArea.DataArea;
            this.pivotGridField2.AreaIndex = 0;
            this.pivotGridField2.Caption = ResourceStrings.GetString2(170995);
            this.pivotGridField2.FieldName = ResourceStrings.GetString2(170995);
            this.pivotGridField2.Name = ResourceStrings.GetString2(168650);
            this.pivotGridField2.Width = 233;
            // 
            // feIdOrden
            // 
            this.feIdOrden.AllowedAreas = PivotGridAllowedAreas.RowArea | PivotGridAllowedAreas.FilterArea;
            this.feIdOrden.AreaIndex = 0;
            this.feIdOrden.Caption = ResourceStrings.GetString2(168681);
            this.feIdOrden.FieldName = ResourceStrings.GetString2(168681);
            this.feIdOrden.MinWidth = 100;
            this.feIdOrden.Name = ResourceStrings.GetString2(168690);
            this.feIdOrden.Width = 250;
            // 
            // pivotGridField3
            // 
            this.pivotGridField3.AllowedAreas = PivotGridAllowedAreas.RowArea | PivotGridAllowedAreas.FilterArea;
            this.pivotGridField3.AreaIndex = 2;
            this.pivotGridField3.Caption = ResourceStrings.GetString2(152077);
            this.pivotGridField3.FieldName = ResourceStrings.GetString2(152077);
            this.pivotGridField3.Name = ResourceStrings.GetString2(168779);
            this.pivotGridField3.Visible = false;
            // 
            // pivotGridField4
            // 
            this.pivotGridField4.AllowedAreas = PivotGridAllowedAreas.RowArea | PivotGridAllowedAreas.ColumnArea | PivotGridAllowedAreas.FilterArea;
            this.pivotGridField4.AreaIndex = 1;
            this.pivotGridField4.Caption = ResourceStrings.GetString2(13842);
            this.pivotGridField4.FieldName = ResourceStrings.GetString2(13842);
            this.pivotGridField4.Name = ResourceStrings.GetString2(171008);
            this.pivotGridField4.Options.FieldFilterPopupMode = FieldFilterPopupMode.Excel;
            // 
            // pivotGridField5
            // 
            this.pivotGridField5.AllowedAreas = PivotGridAllowedAreas.RowArea | PivotGridAllowedAreas.ColumnArea | PivotGridAllowedAreas.FilterArea;
            this.pivotGridField5.AreaIndex = 2;
            this.pivotGridField5.Caption = ResourceStrings.GetString2(168822);
            this.pivotGridField5.FieldName = ResourceStrings.GetString2(168822);
            this.pivotGridField5.Name = ResourceStrings.GetString2(168839);
            // 
            // pivotGridField6
            // 
            this.pivotGridField6.AllowedAreas = PivotGridAllowedAreas.RowArea | PivotGridAllowedAreas.ColumnArea | PivotGridAllowedAreas.FilterArea;
            this.pivotGridField6.AreaIndex = 3;
            this.pivotGridField6.Caption = ResourceStrings.GetString2(168884);
            this.pivotGridField6.FieldName = ResourceStrings.GetString2(171049);
            this.pivotGridField6.Name = ResourceStrings.GetString2(168895);
            // 
            // pivotGridField7
            // 
            this.pivotGridField7.AllowedAreas = PivotGridAllowedAreas.RowArea | PivotGridAllowedAreas.ColumnArea | PivotGridAllowedAreas.FilterArea;
            this.pivotGridField7.AreaIndex = 4;
            this.pivotGridField7.Caption = ResourceStrings.GetString2(151131);
            this.pivotGridField7.FieldName = ResourceStrings.GetString2(171078);
            this.pivotGridField7.Name = ResourceStrings.GetString2(168990);
            this.pivotGridField7.Options.FieldFilterPopupMode = FieldFilterPopupMode.Excel;
            // 
            // pivotGridField8
            // 
            this.pivotGridField8.AllowedAreas = PivotGridAllowedAreas.RowArea | PivotGridAllowedAreas.ColumnArea | PivotGridAllowedAreas.FilterArea;
            this.pivotGridField8.AreaIndex = 6;
            this.pivotGridField8.Caption = ResourceStrings.GetString2(160893);
            this.pivotGridField8.FieldName = ResourceStrings.GetString2(160893);
            this.pivotGridField8.Name = ResourceStrings.GetString2(169079);
            // 
            // pivotGridField9
            // 
            this.pivotGridField9.AllowedAreas = PivotGridAllowedAreas.RowArea | PivotGridAllowedAreas.ColumnArea | PivotGridAllowedAreas.FilterArea;
            this.pivotGridField9.AreaIndex = 5;
            this.pivotGridField9.Caption = ResourceStrings.GetString2(169798);
            this.pivotGridField9.FieldName = ResourceStrings.GetString2(169798);
            this.pivotGridField9.Name = ResourceStrings.GetString2(169809);
            // 
            // pivotGridField10
            // 
            this.pivotGridField10.AllowedAreas = PivotGridAllowedAreas.RowArea | PivotGridAllowedAreas.ColumnArea | PivotGridAllowedAreas.FilterArea;
            this.pivotGridField10.AreaIndex = 7;
            this.pivotGridField10.Caption = ResourceStrings.GetString2(169848);
            this.pivotGridField10.FieldName = ResourceStrings.GetString2(169848);
            this.pivotGridField10.Name = ResourceStrings.GetString2(169857);
            // 
            // pivotGridField11
            // 
            this.pivotGridField11.AllowedAreas = PivotGridAllowedAreas.FilterArea | PivotGridAllowedAreas.DataArea;
            this.pivotGridField11.AreaIndex = 8;
            this.pivotGridField11.Caption = ResourceStrings.GetString2(171091);
            this.pivotGridField11.FieldName = ResourceStrings.GetString2(171128);
            this.pivotGridField11.Name = ResourceStrings.GetString2(169184);
            // 
            // topPanel
            // 
            this.topPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.topPanel.Controls.Add(this.FirstCaption);
            this.topPanel.Controls.Add(this.dateRangeSelector);
            this.topPanel.Controls.Add(this.controlFormularioCargaEG);
            this.topPanel.Controls.Add(this.SeparatorLabel);
            this.topPanel.Controls.Add(this.btnExportExcel);
            this.topPanel.Controls.Add(this.btnRefresh);
            this.topPanel.Controls.Add(this.btnChart);
            this.topPanel.Controls.Add(this.btnPrint);
            this.topPanel.Dock = DockStyle.Top;
            this.topPanel.Location = new Point(0, 4);
            this.topPanel.Name = ResourceStrings.GetString2(105724);
            this.topPanel.Size = new Size(1098, 106);
            this.topPanel.TabIndex = 2;
            // 
            // dateRangeSelector
            // 
            this.dateRangeSelector.LabelWidth = 90;
            this.dateRangeSelector.EndDate = null;
            this.dateRangeSelector.Location = new Point(12, 27);
            this.dateRangeSelector.Margin = new Padding(0);
            this.dateRangeSelector.Name = ResourceStrings.GetString2(169223);
            this.dateRangeSelector.Size = new Size(268, 50);
            this.dateRangeSelector.StartDate = null;
            this.dateRangeSelector.TabIndex = 0;
            // 
            // controlFormularioCargaEG
            // 
            this.controlFormularioCargaEG.Location = new Point(373, 27);
            this.controlFormularioCargaEG.Name = ResourceStrings.GetString2(169258);
            this.controlFormularioCargaEG.Size = new Size(301, 22);
            this.controlFormularioCargaEG.TabIndex = 97;
            // 
            // SeparatorLabel
            // 
            this.SeparatorLabel.Appearance.Font = new Font(ResourceStrings.GetString2(89793), 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.SeparatorLabel.Appearance.Options.UseFont = true;
            this.SeparatorLabel.Location = new Point(300, 31);
            this.SeparatorLabel.Name = ResourceStrings.GetString2(160634);
            this.SeparatorLabel.Size = new Size(61, 13);
            this.SeparatorLabel.TabIndex = 96;
            this.SeparatorLabel.Text = ResourceStrings.GetString2(169287);
            // 
            // btnExportExcel
            // 
            this.btnExportExcel.ImageOptions.Image = LIS.Properties.Resources.Excel;
            this.btnExportExcel.Location = new Point(802, 57);
            this.btnExportExcel.Name = ResourceStrings.GetString2(169310);
            this.btnExportExcel.Size = new Size(134, 23);
            this.btnExportExcel.TabIndex = 91;
            this.btnExportExcel.Text = ResourceStrings.GetString2(169327);
            this.btnExportExcel.Click += new EventHandler(this.exportExcel);
            // 
            // btnRefresh
            // 
            this.btnRefresh.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btnRefresh.Appearance.Font = new Font(ResourceStrings.GetString2(89793), 9.25F);
            this.btnRefresh.Appearance.Options.UseFont = true;
            this.btnRefresh.ImageOptions.Image = LIS.Properties.Resources.search_oclimg16;
            this.btnRefresh.Location = new Point(802, 28);
            this.btnRefresh.Name = ResourceStrings.GetString2(169358);
            this.btnRefresh.Size = new Size(134, 23);
            this.btnRefresh.TabIndex = 90;
            this.btnRefresh.Text = ResourceStrings.GetString2(61887);
            this.btnRefresh.Click += new EventHandler(this.feactualizar_Click);
            // 
            // btnChart
            // 
            this.btnChart.ImageOptions.Image = LIS.Properties.Resources.bar_graph;
            this.btnChart.Location = new Point(942, 57);
            this.btnChart.Name = ResourceStrings.GetString2(169377);
            this.btnChart.Size = new Size(134, 23);
            this.btnChart.TabIndex = 89;
            this.btnChart.Text = ResourceStrings.GetString2(169402);
            this.btnChart.Click += new EventHandler(this.showChart);
            // 
            // btnPrint
            // 
            this.btnPrint.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btnPrint.Appearance.Font = new Font(ResourceStrings.GetString2(89793), 9.25F);
            this.btnPrint.Appearance.Options.UseFont = true;
            this.btnPrint.ImageOptions.Image = LIS.Properties.Resources.print_oclimg16;
            this.btnPrint.Location = new Point(942, 28);
            this.btnPrint.Name = ResourceStrings.GetString2(167520);
            this.btnPrint.Size = new Size(134, 23);
            this.btnPrint.TabIndex = 88;
            this.btnPrint.Text = ResourceStrings.GetString2(169423);
            this.btnPrint.Click += new EventHandler(this.printGrid);
            // 
            // gridPanel
            // 
            this.gridPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.gridPanel.Controls.Add(this.pivotGridControl);
            this.gridPanel.Dock = DockStyle.Fill;
            this.gridPanel.Location = new Point(0, 110);
            this.gridPanel.Name = ResourceStrings.GetString2(169448);
            this.gridPanel.Size = new Size(1098, 536);
            this.gridPanel.TabIndex = 3;
            // 
            // pivotGridField12
            // 
            this.pivotGridField12.AreaIndex = 5;
            this.pivotGridField12.Name = ResourceStrings.GetString2(170416);
            // 
            // pivotGridField13
            // 
            this.pivotGridField13.AreaIndex = 5;
            this.pivotGridField13.Name = ResourceStrings.GetString2(171161);
            // 
            // FirstCaption
            // 
            this.FirstCaption.Location = new Point(12, 8);
            this.FirstCaption.Name = ResourceStrings.GetString2(160096);
            this.FirstCaption.Size = new Size(61, 13);
            this.FirstCaption.TabIndex = 98;
            this.FirstCaption.Text = ResourceStrings.GetString2(169644);
            // 
            // VolumeReportForm6
            // 
            this.Appearance.BackColor = Color.White;
            this.Appearance.ForeColor = Color.Black;
            this.Appearance.Options.UseBackColor = true;
            this.Appearance.Options.UseFont = true;
            this.Appearance.Options.UseForeColor = true;
            this.Appearance.Options.UseTextOptions = true;
            this.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.ClientSize = new Size(1098, 646);
            this.Controls.Add(this.gridPanel);
            this.Controls.Add(this.topPanel);
            this.IconOptions.Icon = ((Icon)(resources.GetObject(ResourceStrings.GetString2(171192))));
            this.IconOptions.ShowIcon = false;
            this.Name = ResourceStrings.GetString2(171271);
            this.Text = ResourceStrings.GetString2(128641);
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
