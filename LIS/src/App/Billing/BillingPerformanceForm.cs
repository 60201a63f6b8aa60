/*
 * Shows billing performance items for a chosen date range in a pivot grid, lets the user
 * recalculate payments for that range, and prints, charts or exports the grid to Excel.
 * CreateAsync is the only way to build the form: it runs the constructor, then builds the
 * saved-layout combo box from the form's current layout, and only then sets the default dates.
 * Service calls run on the thread pool while a splash screen locks the form. The layout combo box
 * calls back into GetLayoutBytes and LayoutComboBox_ApplyLayout, and applying a layout always
 * reloads the grid data.
 */
namespace App.Billing
{
    using System;
    using System.IO;
    using System.Windows.Forms;
    using System.Threading.Tasks;
    using DevExpress.Data.Filtering;
    using MIVITIX.LIS.Environment;
    using MIVITIX.Core.BusinessLogic.Interfaces.Services.Reports;
    using MIVITIX.Core.BusinessLogic.Services.Billing.Reports;
    using MIVITIX.Core.DataTransferObjects.Billing.Reports;
    using System.Collections.Generic;

    using DevExpressPivotGrid = DevExpress.XtraPivotGrid;
    using LIS.Express.Controls.ExpressCustomLayoutComBox;
    using MIVITIX.Core.Shared.Enums;
    using System.Linq;
    using System.Globalization;
    using LIS.Express.Forms.Tools.Reports;
    using DevExpress.XtraSplashScreen;
    using LayoutEventArgs = LIS.Express.Controls.ExpressCustomLayoutComBox.LayoutEventArgs;

    [Area(typeof(ResourceEntry10))]
    internal partial class BillingPerformanceForm : ScannerForm
    {
        /// <summary>
        /// Created in the constructor and released in Dispose, but only when the instance
        /// implements IDisposable.
        /// </summary>
        private readonly IOrderTransactionServices orderTransactionServices;

        #region Create
        private BillingPerformanceForm()

        {
            InitializeComponent();
            orderTransactionServices = GlobalConfiguration.Current.Services.Get<MIVITIX.Core.BusinessLogic.Interfaces.IProviderService>().Create<OrderTransactionServices>();
        }
        private void InitializeDefaults()

        {
            SetDefaultDates();
        }
        public static async Task<BillingPerformanceForm> CreateAsync()

        {
            BillingPerformanceForm form = new BillingPerformanceForm();
            // Runs before InitializeDefaults, so the layout bytes passed to Build are taken before
            // the default dates are set.
            await form.InitializeLayoutAsync();
            form.InitializeDefaults();
            return form;
        }

        private async Task InitializeLayoutAsync()

        {
            // The handlers are attached before Build runs, so they are in place while the combo
            // box is being built.
            layoutComboBox.ApplyLayout += LayoutComboBox_ApplyLayout;
            layoutComboBox.GetLayout += LayoutComboBox_GetLayout;
            await layoutComboBox.Build(FormEnum.BillingPerformance, GetLayoutBytes());
        }
        #endregion Create

        #region Private and protected methods

        private void SetDefaultDates()

        {
            // Starts on January 1 of the current year at midnight.
            dateRangeSelector.StartDate = new DateTime(DateTime.Now.Year, 1, 1);
            // Ends at 23:59 today: AddDays(1) moves to next midnight, and AddMinutes(-1) steps
            // back one minute so the range stays within today.
            dateRangeSelector.EndDate = DateTime.Now.Date.AddDays(1).AddMinutes(-1);
        }
        private Task<List<BillingPerfomanceDTO>> GetPerformanceItemsAsync(DateTime? startDate, DateTime? endDate)

        {
            // Task.Run keeps the UI thread free during the fetch; null dates are passed to the
            // service unchanged.
            Task<List<BillingPerfomanceDTO>> task = Task.Run(() => orderTransactionServices.GetBillingOrderPerformanceItems(startDate, endDate));
            return task;
        }
        private Task RecalculatePaymentsAsync(DateTime? startDate, DateTime? endDate)

        {
            return Task.Run(() => orderTransactionServices.RecalculateOrderPaymentDataFull(startDate, endDate));
        }
        private byte[] GetLayoutBytes()

        {
            // The live filter is saved here so the patched criteria only apply while the layout is
            // being written.
            var liveCriteria = pivotGridControl.ActiveFilterCriteria;
            pivotGridControl.ActiveFilterCriteria = CriteriaPatcherSkipProperties.Patch(pivotGridControl.ActiveFilterCriteria, fieldIndex.PrefilterColumnName ?? "");
            using (MemoryStream stream = new MemoryStream())
            {
                pivotGridControl.SaveLayoutToStream(stream);
                // Puts the user's live filter back before the bytes are returned, so saving a
                // layout leaves the grid's filter as it was.
                pivotGridControl.ActiveFilterCriteria = liveCriteria;
                return stream.ToArray();
            }
        }
        private async void LoadData()

        {
            // The dates are read on the UI thread before the await, so later edits to the selector
            // do not affect a request that is already running.
            DateTime? startDate = dateRangeSelector.StartDate;
            DateTime? endDate = dateRangeSelector.EndDate;
            SplashHelper.ShowSplashForm(this, true, true, "Loading...", null, false, false, ParentFormState.Locked);
            DevExpressPivotGrid.PivotGridControl pivotGrid = pivotGridControl;
            // If the fetch throws, the splash is still closed.
            try
            {
                pivotGrid.DataSource = await GetPerformanceItemsAsync(startDate, endDate);
            }
            finally
            {
                SplashHelper.CloseSplash(true);
            }
        }
        private string BuildDateCriterion(DateTime date, bool isStart)

        {
            string criterion;
            if (DateTime.MinValue != date)
                criterion = fieldIndex.PrefilterColumnName + " " + (isStart ? ">=" : "<=") + @" '" + Convert.ToString(date, CultureInfo.InvariantCulture) + @"'";
            else
                criterion = "";
            return criterion;
        }
        private void LayoutComboBox_GetLayout(object sender, LayoutEventArgs e)

        {
            e.Layout = GetLayoutBytes();
        }
        private void LayoutComboBox_ApplyLayout(object sender, LayoutEventArgs e)

        {
            using (Stream stream = new MemoryStream())
            {
                // Write leaves the stream position at the end, so the Seek back to 0 is needed or
                // RestoreLayoutFromStream would find nothing to read.
                stream.Write(e.Layout, 0, e.Layout.Length);
                stream.Seek(0, SeekOrigin.Begin);
                pivotGridControl.RestoreLayoutFromStream(stream);
                // Starts the async reload without waiting for it; the stream is disposed while the
                // fetch may still be running.
                LoadData();
            }
        }
        private async void BtnShowAll_Click(object sender, System.EventArgs e)

        {
            DateTime? startDate = dateRangeSelector.StartDate;
            DateTime? endDate = dateRangeSelector.EndDate;
            // Both dates are required. For example, a start date with no end date shows the
            // message and stops before any service call.
            if (!startDate.HasValue || !endDate.HasValue)
            {
                MessageDialogs.ShowMessage("Please select the start and end dates.", ReviewStage.Approved, MessageBoxButtons.OK, "", this);
                return;
            }
            if (startDate > endDate)
            {
                MessageDialogs.ShowMessage("The start date must not be later than the end date.", ReviewStage.Approved, MessageBoxButtons.OK, "", this);
                return;
            }
            SplashHelper.ShowSplashForm(this, true, true, "Loading...", null, false, false, ParentFormState.Locked);
            try
            {
                // Only recalculates payments for the range. It does not reload the grid; LoadData
                // does that.
                await RecalculatePaymentsAsync(startDate, endDate);
            }
            finally
            {
                SplashHelper.CloseSplash(true);
            }
        }
        private void BtnPrint_Click(object sender, System.EventArgs e)

        {
            DevExpress.XtraPrintingLinks.CompositeLink compositeLink = new DevExpress.XtraPrintingLinks.CompositeLink(new DevExpress.XtraPrinting.PrintingSystem());
            global::DevExpress.XtraPrinting.PrintableComponentLink gridLink = new global::DevExpress.XtraPrinting.PrintableComponentLink { Component = pivotGridControl };
            DevExpress.XtraPrinting.Link filterLink = new DevExpress.XtraPrinting.Link();
            // The filter header is added only when at least one date is set, and it is added
            // before the grid link so it prints above the grid.
            if (dateRangeSelector.StartDate.HasValue || dateRangeSelector.EndDate.HasValue)
            {
                filterLink.CreateDetailArea += FilterLink_CreateDetailArea;
                compositeLink.Links.Add(filterLink);

            }
            compositeLink.Links.Add(gridLink);
            compositeLink.ShowRibbonPreviewDialog(DevExpress.LookAndFeel.UserLookAndFeel.Default);
        }

        private void FilterLink_CreateDetailArea(object sender, DevExpress.XtraPrinting.CreateAreaEventArgs e)
        {
            e.Graph.BorderWidth = 0;
            // A missing date prints as "-". Invariant culture keeps the text format the same
            // whatever the machine's regional settings are.
            e.Graph.DrawString(
                "Filter from: " +
                (dateRangeSelector.StartDate.HasValue ? dateRangeSelector.StartDate.Value.ToString(CultureInfo.InvariantCulture) : "-") +
                " to: " +
                (dateRangeSelector.EndDate.HasValue ? dateRangeSelector.EndDate.Value.ToString(CultureInfo.InvariantCulture) : "-"),
                new System.Drawing.RectangleF(0, 0, 400, 20));
        }

        private void ChartButton_Click(object sender, System.EventArgs e)

        {
            SplashHelper.ShowSplashForm(this, true, true, "Loading...", null, false, false, ParentFormState.Locked);
            PivotChartForm chartForm = new PivotChartForm(pivotGridControl);
            // The splash covers only the building of the chart form and is closed before
            // ShowDialog, so it does not stay over the modal chart.
            SplashHelper.CloseSplash(true);
            chartForm.ShowDialog(this);
        }
        private void BtnAutofit_Click(object sender, System.EventArgs e)

        {
            LoadData();
        }
        private void ExcelExportToButton_Click(object sender, System.EventArgs e)

        {
            using (SaveFileDialog saveFileDialog = new SaveFileDialog())
            {
                saveFileDialog.Filter = @"Excel 2007-2010 Document|*.xlsx";
                // Any result other than Cancel counts as confirmation.
                if (saveFileDialog.ShowDialog() != System.Windows.Forms.DialogResult.Cancel)
                {
                    string fileName = saveFileDialog.FileName;
                    DevExpress.XtraPrinting.XlsxExportOptionsEx exportOptions = new DevExpress.XtraPrinting.XlsxExportOptionsEx();
                    // Unbound expression fields are written as Excel formulas instead of fixed
                    // values.
                    exportOptions.UnboundExpressionExportMode = DevExpress.Export.UnboundExpressionExportMode.AsFormula;
                    if (dateRangeSelector.StartDate.HasValue || dateRangeSelector.EndDate.HasValue)
                    {
                        // The handler is attached to this export's options object only, so each
                        // export adds its header row once.
                        exportOptions.CustomizeSheetHeader += this.ExportOptions_CustomizeSheetHeader;
                    }
                    pivotGridControl.ExportToXlsx(fileName, exportOptions);
                }
            }
        }
        private void ExportOptions_CustomizeSheetHeader(DevExpress.Export.ContextEventArgs e)

        {
            DevExpress.Printing.ExportHelpers.ISheetHeaderFooterExportContext exportContext = e.ExportContext;
            // Adds one row with two cells: the label, then the range text, with "-" for a missing
            // date.
            exportContext.AddRow(
                new DevExpress.Printing.ExportHelpers.CellObject() { Value = "Filter from: " },
                new DevExpress.Printing.ExportHelpers.CellObject() { Value = "" + (dateRangeSelector.StartDate.HasValue ? dateRangeSelector.StartDate.Value.ToString(CultureInfo.InvariantCulture) : "-") + " to: " + (dateRangeSelector.EndDate.HasValue ? dateRangeSelector.EndDate.Value.ToString(CultureInfo.InvariantCulture) : "-") }
            );
        }
        private void BtnFilter_Click(object sender, System.EventArgs e)

        {
            // Patches the existing prefilter using the organization field's name. This is the
            // prefilter that the new code filter is ANDed with.
            CriteriaOperator currentCriteria = CriteriaPatcherSkipProperties.Patch(pivotGridControl.Prefilter.Criteria, fieldOrganization.FieldName);
            var codes = LIS.Utils.CsvUtils.GetCsvCodes();
            if (codes == null || !codes.Any())
                return;
            // Removes blank codes, trims the rest and drops duplicates ignoring case, keeping the
            // first one seen. For example, " A1", "a1", "" and "B2" become "A1" and "B2".
            codes = codes.Where(code => !string.IsNullOrWhiteSpace(code)).Select(code => code.Trim()).Distinct(StringComparer.OrdinalIgnoreCase).ToList();
            if (!codes.Any())
                return;
            // Builds one "= ?" test per code, joined with OR, and passes the codes as parameters
            // rather than putting them into the text. For two codes this gives
            // "[OrganizationDetailsName] = ? OR [OrganizationDetailsName] = ?" with the values A1
            // and B2.
            CriteriaOperator codesCriteria = CriteriaOperator.Parse(string.Join(" OR ", codes.Select(code => "[" + fieldOrganization.FieldName + "] = ?")), codes.Cast<object>().ToArray());
            // If the patched criteria are null, the code filter alone becomes the prefilter;
            // otherwise both must match.
            pivotGridControl.Prefilter.Criteria = !ReferenceEquals(currentCriteria, null) ? new GroupOperator(GroupOperatorType.And, currentCriteria, codesCriteria) : codesCriteria;
            pivotGridControl.Prefilter.Enabled = true;
        }


        #endregion Private methods
    }
}
