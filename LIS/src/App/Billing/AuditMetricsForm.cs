/*
 * Shows audit entry metrics in a server-mode pivot grid where the user filters by a date range,
 * saves and restores pivot layouts, exports to Excel, prints with a date header and opens a chart
 * view. The public way in is CreateAsync: the private constructor gets the audit service, sets
 * default dates and assigns the query, then InternalInitialization wires and builds the layout
 * selector, and Loaded resets the dates. The grid is bound to its data source only when
 * BuildFilter first runs, from the search button or after a layout is applied, and each run
 * rebuilds the whole filter from the date selector plus a fixed subtype condition.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.Data.Filtering;
using DevExpress.Data.Linq;
using DevExpress.Export;
using DevExpress.LookAndFeel;
using DevExpress.Printing.ExportHelpers;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraPivotGrid;
using DevExpress.XtraPrinting;
using DevExpress.XtraPrintingLinks;
using DevExpress.XtraSplashScreen;
using LIS.Express.Controls.ExpressCustomLayoutComBox;
using LIS.Express.Forms.Tools.Reports;
using LIS.Properties;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.Audit;
using MIVITIX.Core.DataTransferObjects.Audit;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Environment;
using LayoutEventArgs = LIS.Express.Controls.ExpressCustomLayoutComBox.LayoutEventArgs;

namespace App.Billing;

[Area(typeof(ResourceEntry10))]
internal class AuditMetricsForm : ScannerForm
{
	private readonly AuditEntryServices _auditEntryServices;

	private IContainer components;

	private PivotGridControl pivotGridControl1;

	private PanelControl topPanel;

	private PanelControl panelControl2;

	private LinqServerModeSource _linqServerModeSource;

	private ExpressCustomLayoutComboBox lookUpEditChangeLayout;

	private LabelControl SeparatorLabel;

	private SimpleButton exportItem;

	private SimpleButton simpleButton3;

	private SimpleButton simpleButton2;

	private SimpleButton simpleButton1;

	private DateRangeSelector dateTimeRange;

	private PivotGridField flaggedFields;

	private PivotGridField subtypeFields;

	private PivotGridField userFields;

	private PivotGridField modifiedFields;

	private PivotGridField propertiesFields;

	private PivotGridField flaggedFields2;

	private PivotGridField trasnactionidFields;

	private AuditMetricsForm()
	{
		InitializeComponent();
		// Obtained from the global provider service; the form disposes it in Dispose.
		_auditEntryServices = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<AuditEntryServices>();
		SetDefaultDateRange();
		// Only assigns the query to the server-mode source; the grid itself stays unbound until
		// BuildFilter.
		SetupPivotData();
	}

	/// <summary>
	/// Creates the form and initializes its layout selector.
	/// </summary>
	/// <returns></returns>
	public static async Task<AuditMetricsForm> CreateAsync()
	{
		AuditMetricsForm form = new AuditMetricsForm();
		// Layout handlers are attached before Build, which also receives the grid's current
		// serialized layout.
		await form.InternalInitialization();
		// Resets the date range to today again after the asynchronous initialization.
		form.Loaded();
		return form;
	}

	private void Loaded()
	{
		SetDefaultDateRange();
	}

	private async Task InternalInitialization()
	{
		lookUpEditChangeLayout.ApplyLayout += ApplyCustomLayoutEvent;
		lookUpEditChangeLayout.GetLayout += GetCustomLayoutEvent;
		await lookUpEditChangeLayout.Build(FormEnum.Audit, GetCustomLayout());
	}

	private void GetCustomLayoutEvent(object sender, LayoutEventArgs args)
	{
		// Lets the selector fetch the grid's current layout, for example when storing one.
		args.Layout = GetCustomLayout();
	}

	private void ApplyCustomLayoutEvent(object sender, LayoutEventArgs args)
	{
		using MemoryStream memoryStream = new MemoryStream();
		// Writing leaves the position at the end, so the seek below is needed for
		// RestoreLayoutFromStream to read from the first byte.
		memoryStream.Write(args.Layout, 0, args.Layout.Length);
		memoryStream.Seek(0L, SeekOrigin.Begin);
		pivotGridControl1.RestoreLayoutFromStream(memoryStream);
		// Replaces any filter that came with the restored layout with one built from the date
		// selector, and binds the data source on first use.
		BuildFilter();
	}

	private byte[] GetCustomLayout()
	{
		var liveCriteria = pivotGridControl1.ActiveFilterCriteria;
		// The patched criteria are swapped in only for the save, then the live criteria are put
		// back, so the visible grid keeps its filter. A null column name is passed as an empty
		// string.
		pivotGridControl1.ActiveFilterCriteria = CriteriaPatcherSkipProperties.Patch(pivotGridControl1.ActiveFilterCriteria, propertiesFields.PrefilterColumnName ?? "");
		MemoryStream memoryStream = new MemoryStream();
		pivotGridControl1.SaveLayoutToStream(memoryStream);
		pivotGridControl1.ActiveFilterCriteria = liveCriteria;
		return memoryStream.ToArray();
	}

	private void SetDefaultDateRange()
	{
		dateTimeRange.StartDate = DateTime.Now.Date;
		// Covers the whole current day: midnight to one minute before the next midnight, i.e.
		// 00:00 to 23:59.
		dateTimeRange.EndDate = DateTime.Now.Date.AddDays(1d).AddMinutes(-1d);
	}

	private void SetupPivotData()
	{
		// The offset in whole hours is passed to the service, which builds the metric query from
		// it.
		int minutes = GetCurrentTimeZoneOffset();
		IQueryable<AuditEntryMetricDTO> query = _auditEntryServices.GetAuditEntryMetric(minutes);
		_linqServerModeSource.QueryableSource = query;
	}

	private int GetCurrentTimeZoneOffset()
	{
		// The int cast truncates toward zero, so an offset of +5:30 gives 5 and -3:30 gives -3.
		return (int)TimeZoneInfo.Local.GetUtcOffset(DateTime.UtcNow).TotalHours;
	}

	private void BuildFilter()
	{
		// The first call binds the grid to the server-mode source; later calls reuse it.
		if (pivotGridControl1.DataSource == null)
		{
			pivotGridControl1.DataSource = _linqServerModeSource;
		}
		DateTime? dateFrom = dateTimeRange.StartDate;
		DateTime? dateTo = dateTimeRange.EndDate;
		List<CriteriaOperator> initialsFilter = new List<CriteriaOperator>();
		if (dateFrom.HasValue)
		{
			// Dates are written with the invariant culture so the parsed criteria text doesn't
			// depend on the user's locale.
			initialsFilter.Add(CriteriaOperator.Parse(propertiesFields.PrefilterColumnName + " >= " + Convert.ToString(dateFrom.Value, CultureInfo.InvariantCulture) + ""));
		}
		if (dateTo.HasValue)
		{
			initialsFilter.Add(CriteriaOperator.Parse(propertiesFields.PrefilterColumnName + " <= " + Convert.ToString(dateTo.Value, CultureInfo.InvariantCulture) + ""));
		}
		// This condition is always added, so the list is never empty.
		initialsFilter.Add(CriteriaOperator.Parse(TrasnactionProductName));
		// With neither date set the list holds one item and it is used directly; with both dates
		// set, the three conditions are joined with AND.
		CriteriaOperator activeFilterCriteria = ((initialsFilter.Count != 1) ? new GroupOperator(GroupOperatorType.And, initialsFilter) : initialsFilter[0]);
		pivotGridControl1.ActiveFilterCriteria = activeFilterCriteria;
	}

	private string BetweenByBuilder(DateTime date, bool isFrom)
	{
		// A date with zero ticks yields an empty string; otherwise it yields, for example, "column
		// >= date" when isFrom is true.
		return ((date.Ticks == 0) ? "" : (propertiesFields.PrefilterColumnName + " " + (isFrom ? ">=" : "<=") + " " + Convert.ToString(date, CultureInfo.InvariantCulture) + ""));
	}

	/// <summary>
	/// Condition requiring the subtype column to equal the empty string.
	/// </summary>
	private string TrasnactionProductName => " " + subtypeFields.PrefilterColumnName + " = ''";

	private void simpleButton1_Click(object sender, EventArgs e)
	{
		// A splash is shown while the filter is applied and closed once BuildFilter returns.
		SplashHelper.ShowSplashForm(this, true, true, "Espera un moment", null, false, false, ParentFormState.Unlocked);
		BuildFilter();
		SplashHelper.CloseSplash(true);
	}

	private void simpleButton2_Click(object sender, EventArgs e)
	{
		using (SaveFileDialog saveFileDialog = new SaveFileDialog())
		{
			saveFileDialog.Filter = "Excel (2007)|*.xlsx";
			if (saveFileDialog.ShowDialog() == DialogResult.Cancel)
			{
				// Cancelling the dialog skips the export entirely.
				return;
			}
			string fileName = saveFileDialog.FileName;
			XlsxExportOptionsEx exportOptions = new XlsxExportOptionsEx();
			// Unbound expression fields are exported as Excel formulas instead of fixed values.
			exportOptions.UnboundExpressionExportMode = UnboundExpressionExportMode.AsFormula;
			// A header row is added only when at least one date is set.
			if (dateTimeRange.StartDate.HasValue || dateTimeRange.EndDate.HasValue)
			{
				exportOptions.CustomizeSheetHeader += Pivot_CustomizeSheetHeader;
			}
			pivotGridControl1.ExportToXlsx(fileName, exportOptions);
		}
	}

	private void Pivot_CustomizeSheetHeader(ContextEventArgs e)
	{
		ISheetHeaderFooterExportContext exportContext = e.ExportContext;
		// One row of two cells: a label, then "start - end", with an empty side for an unset date.
		exportContext.AddRow(new CellObject[2]
		{
			new CellObject
			{
				Value = "Rango De Fecha"
			},
			new CellObject
			{
				Value = (string.Concat(dateTimeRange.StartDate.HasValue ? dateTimeRange.StartDate.Value.ToString(CultureInfo.InvariantCulture) : "", " - ", dateTimeRange.EndDate.HasValue ? dateTimeRange.EndDate.Value.ToString(CultureInfo.InvariantCulture) : ""))
			}
		});
	}

	private void simpleButton3_Click(object sender, EventArgs e)
	{
		// The header link is added before the pivot link, so the date text prints above the grid.
		CompositeLink compositeLink = new CompositeLink(new PrintingSystem());
		PrintableComponentLink pivotLink = new PrintableComponentLink();
		pivotLink.Component = pivotGridControl1;
		Link headerLink = new Link();
		if (dateTimeRange.StartDate.HasValue || dateTimeRange.EndDate.HasValue)
		{
			headerLink.CreateDetailArea += PrintCompositeLink_CreateDetailArea;
			compositeLink.Links.Add(headerLink);
		}
		compositeLink.Links.Add(pivotLink);
		compositeLink.ShowRibbonPreviewDialog(UserLookAndFeel.Default);
	}

	private void PrintCompositeLink_CreateDetailArea(object sender, CreateAreaEventArgs e)
	{
		e.Graph.BorderWidth = 0f;
		// Drawn in a 400 by 20 box at the top left of the detail area; an unset date leaves its
		// side blank.
		e.Graph.DrawString("Rango De Fecha" + (dateTimeRange.StartDate.HasValue ? dateTimeRange.StartDate.Value.ToString(CultureInfo.InvariantCulture) : "") + " - " + (dateTimeRange.EndDate.HasValue ? dateTimeRange.EndDate.Value.ToString(CultureInfo.InvariantCulture) : ""), new RectangleF(0f, 0f, 400f, 20f));
	}

	private void viewChartData_Click(object sender, EventArgs e)
	{
		SplashHelper.ShowSplashForm(this, true, true, "Espera un moment", null, false, false, ParentFormState.Unlocked);
		// The splash covers building the chart form and is closed before the modal dialog opens.
		PivotChartForm chartForm = new PivotChartForm(pivotGridControl1);
		SplashHelper.CloseSplash(true);
		chartForm.ShowDialog(this);
	}

	/// <summary>
	/// Clean up any resources being used.
	/// </summary>
	/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
	protected override void Dispose(bool disposing)
	{
		if (disposing && components != null)
		{
			components.Dispose();
		}
		if (disposing)
		{
			// Disposes the service obtained in the constructor.
			_auditEntryServices?.Dispose();
		}
		base.Dispose(disposing);
	}

	/// <summary>
	/// Required method for Designer support - do not modify
	/// the contents of this method with the code editor.
	/// </summary>
	private void InitializeComponent()
	{
		ComponentResourceManager resources = new ComponentResourceManager(typeof(AuditMetricsForm));
		pivotGridControl1 = new PivotGridControl();
		userFields = new PivotGridField();
		modifiedFields = new PivotGridField();
		flaggedFields = new PivotGridField();
		propertiesFields = new PivotGridField();
		subtypeFields = new PivotGridField();
		_linqServerModeSource = new LinqServerModeSource();
		topPanel = new PanelControl();
		dateTimeRange = new DateRangeSelector();
		lookUpEditChangeLayout = new ExpressCustomLayoutComboBox();
		SeparatorLabel = new LabelControl();
		simpleButton3 = new SimpleButton();
		simpleButton2 = new SimpleButton();
		exportItem = new SimpleButton();
		simpleButton1 = new SimpleButton();
		panelControl2 = new PanelControl();
		flaggedFields2 = new PivotGridField();
		trasnactionidFields = new PivotGridField();
		((ISupportInitialize)RequiredErrorProvider).BeginInit();
		((ISupportInitialize)RecommendedErrorProvider).BeginInit();
		((ISupportInitialize)HeaderPanel).BeginInit();
		((ISupportInitialize)pivotGridControl1).BeginInit();
		((ISupportInitialize)_linqServerModeSource).BeginInit();
		((ISupportInitialize)topPanel).BeginInit();
		topPanel.SuspendLayout();
		((ISupportInitialize)panelControl2).BeginInit();
		panelControl2.SuspendLayout();
		SuspendLayout();
		HeaderPanel.Appearance.BackColor = Color.FromArgb(204, 204, 204);
		HeaderPanel.Appearance.Options.UseBackColor = true;
		HeaderPanel.Size = new Size(1098, 4);
		pivotGridControl1.Dock = DockStyle.Fill;
		pivotGridControl1.Fields.AddRange(new PivotGridField[7] { userFields, modifiedFields, flaggedFields, propertiesFields, subtypeFields, flaggedFields2, trasnactionidFields });
		pivotGridControl1.Location = new Point(0, 0);
		pivotGridControl1.Name = "_pivotGridControl";
		pivotGridControl1.OptionsBehavior.LoadingPanelDelay = 100;
		pivotGridControl1.OptionsBehavior.UseAsyncMode = true;
		pivotGridControl1.OptionsChartDataSource.SelectionOnly = false;
		pivotGridControl1.OptionsLayout.Columns.AddNewColumns = false;
		pivotGridControl1.OptionsLayout.Columns.RemoveOldColumns = false;
		pivotGridControl1.Size = new Size(1098, 536);
		pivotGridControl1.TabIndex = 1;
		userFields.AllowedAreas = PivotGridAllowedAreas.DataArea;
		userFields.Area = PivotArea.DataArea;
		userFields.AreaIndex = 0;
		userFields.Caption = "User";
		userFields.FieldName = "User";
		userFields.Name = "userFields";
		userFields.Width = 233;
		modifiedFields.AllowedAreas = PivotGridAllowedAreas.RowArea | PivotGridAllowedAreas.FilterArea;
		modifiedFields.Area = PivotArea.RowArea;
		modifiedFields.AreaIndex = 0;
		modifiedFields.Caption = "Modificador";
		modifiedFields.FieldName = "Modifier";
		modifiedFields.MinWidth = 100;
		modifiedFields.Name = "modifiedFields";
		modifiedFields.Width = 250;
		flaggedFields.AllowedAreas = PivotGridAllowedAreas.RowArea | PivotGridAllowedAreas.ColumnArea | PivotGridAllowedAreas.FilterArea;
		flaggedFields.AreaIndex = 0;
		flaggedFields.Caption = "Marcado Lote";
		flaggedFields.FieldName = "Actionflag";
		flaggedFields.Name = "flaggedFields";
		flaggedFields.Options.FieldFilterPopupMode = FieldFilterPopupMode.Excel;
		propertiesFields.AreaIndex = 1;
		propertiesFields.Caption = "Propiedad";
		propertiesFields.FieldName = "Propiedad";
		propertiesFields.Name = "propertiesFields";
		subtypeFields.AreaIndex = 2;
		subtypeFields.Caption = "SubTipo";
		subtypeFields.FieldName = "Subtype";
		subtypeFields.Name = "subtypeFields";
		topPanel.BorderStyle = BorderStyles.NoBorder;
		topPanel.Controls.Add(dateTimeRange);
		topPanel.Controls.Add(lookUpEditChangeLayout);
		topPanel.Controls.Add(SeparatorLabel);
		topPanel.Controls.Add(simpleButton3);
		topPanel.Controls.Add(simpleButton2);
		topPanel.Controls.Add(exportItem);
		topPanel.Controls.Add(simpleButton1);
		topPanel.Dock = DockStyle.Top;
		topPanel.Location = new Point(0, 4);
		topPanel.Name = "panelControl1";
		topPanel.Size = new Size(1098, 106);
		topPanel.TabIndex = 2;
		dateTimeRange.LabelWidth = 90;
		dateTimeRange.EndDate = null;
		dateTimeRange.Location = new Point(12, 27);
		dateTimeRange.Margin = new Padding(0);
		dateTimeRange.Name = "dateTimeRange";
		dateTimeRange.Size = new Size(268, 50);
		dateTimeRange.StartDate = null;
		dateTimeRange.TabIndex = 0;
		lookUpEditChangeLayout.Location = new Point(373, 27);
		lookUpEditChangeLayout.Name = "lookUpEditChangeLayout";
		lookUpEditChangeLayout.Size = new Size(301, 22);
		lookUpEditChangeLayout.TabIndex = 97;
		SeparatorLabel.Appearance.Font = new Font("Tahoma", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
		SeparatorLabel.Appearance.Options.UseFont = true;
		SeparatorLabel.Location = new Point(300, 31);
		SeparatorLabel.Name = "labelControl1";
		SeparatorLabel.Size = new Size(61, 13);
		SeparatorLabel.TabIndex = 96;
		SeparatorLabel.Text = "Tipo de layout";
		simpleButton3.ImageOptions.Image = Resources.bar_graph;
		simpleButton3.Location = new Point(921, 55);
		simpleButton3.Name = "simpleButton1";
		simpleButton3.Size = new Size(134, 23);
		simpleButton3.TabIndex = 91;
		simpleButton3.Text = "Vista Previa";
		simpleButton3.Click += viewChartData_Click;
		simpleButton2.Anchor = AnchorStyles.Top | AnchorStyles.Right;
		simpleButton2.Appearance.Font = new Font("Tahoma", 9.25f);
		simpleButton2.Appearance.Options.UseFont = true;
		simpleButton2.ImageOptions.Image = Resources.print_oclimg16;
		simpleButton2.Location = new Point(921, 26);
		simpleButton2.Name = "simpleButton2";
		simpleButton2.Size = new Size(134, 23);
		simpleButton2.TabIndex = 90;
		simpleButton2.Text = "Imprimir";
		simpleButton2.Click += simpleButton3_Click;
		exportItem.ImageOptions.Image = Resources.Excel;
		exportItem.Location = new Point(769, 55);
		exportItem.Name = "simpleButton4";
		exportItem.Size = new Size(134, 23);
		exportItem.TabIndex = 89;
		exportItem.Text = "Excel";
		exportItem.Click += simpleButton2_Click;
		simpleButton1.Anchor = AnchorStyles.Top | AnchorStyles.Right;
		simpleButton1.Appearance.Font = new Font("Tahoma", 9.25f);
		simpleButton1.Appearance.Options.UseFont = true;
		simpleButton1.ImageOptions.Image = Resources.search_oclimg16;
		simpleButton1.Location = new Point(769, 26);
		simpleButton1.Name = "simpleButton3";
		simpleButton1.Size = new Size(134, 23);
		simpleButton1.TabIndex = 88;
		simpleButton1.Text = "Buscar";
		simpleButton1.Click += simpleButton1_Click;
		panelControl2.BorderStyle = BorderStyles.NoBorder;
		panelControl2.Controls.Add(pivotGridControl1);
		panelControl2.Dock = DockStyle.Fill;
		panelControl2.Location = new Point(0, 110);
		panelControl2.Name = "panelControl2";
		panelControl2.Size = new Size(1098, 536);
		panelControl2.TabIndex = 3;
		flaggedFields2.AllowedAreas = PivotGridAllowedAreas.RowArea | PivotGridAllowedAreas.ColumnArea | PivotGridAllowedAreas.FilterArea;
		flaggedFields2.AreaIndex = 3;
		flaggedFields2.Caption = "Flagged";
		flaggedFields2.FieldName = "Flagged";
		flaggedFields2.Name = "flaggedFields2";
		trasnactionidFields.AllowedAreas = PivotGridAllowedAreas.RowArea | PivotGridAllowedAreas.ColumnArea | PivotGridAllowedAreas.FilterArea;
		trasnactionidFields.AreaIndex = 4;
		trasnactionidFields.Caption = "TrasnactionId";
		trasnactionidFields.FieldName = "TrasnactionId";
		trasnactionidFields.Name = "trasnactionidFields";
		Appearance.BackColor = Color.White;
		Appearance.ForeColor = Color.Black;
		Appearance.Options.UseBackColor = true;
		Appearance.Options.UseFont = true;
		Appearance.Options.UseForeColor = true;
		Appearance.Options.UseTextOptions = true;
		Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
		AutoScaleDimensions = new SizeF(6f, 13f);
		ClientSize = new Size(1098, 646);
		Controls.Add(panelControl2);
		Controls.Add(topPanel);
		IconOptions.Icon = (Icon)resources.GetObject("AuditEntryCommand.IconOptions.Icon");
		IconOptions.ShowIcon = false;
		Name = "Analysis";
		Text = "Auditoria de Analysis";
		Controls.SetChildIndex(HeaderPanel, 0);
		Controls.SetChildIndex(topPanel, 0);
		Controls.SetChildIndex(panelControl2, 0);
		((ISupportInitialize)RequiredErrorProvider).EndInit();
		((ISupportInitialize)RecommendedErrorProvider).EndInit();
		((ISupportInitialize)HeaderPanel).EndInit();
		((ISupportInitialize)pivotGridControl1).EndInit();
		((ISupportInitialize)_linqServerModeSource).EndInit();
		((ISupportInitialize)topPanel).EndInit();
		topPanel.ResumeLayout(false);
		topPanel.PerformLayout();
		((ISupportInitialize)panelControl2).EndInit();
		panelControl2.ResumeLayout(false);
		ResumeLayout(false);
	}
}
