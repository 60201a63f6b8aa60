/*
 * Collects order and test ids from the form's grids and loaders and opens them in an HTML
 * result-report preview dialog. Two helpers find which ids of a result set are absent from the
 * releasable review orders, passing the releasable ids to ExecuteOnUiThread before returning the
 * difference. Each preview method follows one sequence: show a locked splash, build preview
 * configs, create the report form through ReportFactory, close the splash, then show the form
 * modally. GetSelectedGridEntity maps the selected tab to its grid control.
 */
using System.Collections.Generic;
using System.Linq;
using DevExpress.XtraSplashScreen;
using LIS.Express.Core.ExpressGridEditEntity;
using MIVITIX.Core.DataTransferObjects.Results.Inquiry;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Reports.Express.Enums;
using MIVITIX.LIS.Reports.Express.ReportConfig.Preview;

namespace App.Billing
{
  internal partial class ReviewReleaseForm : ScannerForm
  {
    /// <summary>
    /// Returns the order ids of the given results that are not among the releasable review orders.
    /// </summary>
    private List<int> GetUnreleasedOrderIds(IEnumerable<OrderResultDTO> orderResults)
    {
      var eligibility = new ReleaseEligibility();
      // Distinct keeps each order id once, so results for orders 5, 5 and 7 give ReviewIds [5, 7].
      eligibility.ReviewIds = orderResults.Select(DelegateCache.Instance.GetResultOrderId).Distinct().ToList();

      // ToList runs the query once, so the same releasable ids feed both ExecuteOnUiThread and the
      // Except below.
      var rels = reviewOrders.Where(eligibility.CanReleaseOrder).Select(DelegateCache.Instance.GetReleaseOrderId).ToList();

      ExecuteOnUiThread(rels);

      // Except is a set difference: ReviewIds [5, 7, 9] with rels [7] gives [5, 9]; if no review
      // order is releasable, every id is returned.
      return eligibility.ReviewIds.Except(rels).ToList();
    }

    /// <summary>
    /// Returns the order ids of the given microbiology results that are not among the releasable review orders.
    /// </summary>
    private List<int> GetUnreleasedMicrobiologyOrderIds(IEnumerable<OrderMicrobiologyResultDTO> microbiologyResults)
    {
      var filter = new MicrobiologyIdFilter();
      // Distinct ids, as in GetUnreleasedOrderIds, so the returned list holds no duplicates.
      filter.Ids = microbiologyResults.Select(DelegateCache.Instance.GetMicrobiologyOrderId).Distinct().ToList();

      var rels = reviewOrders.Where(filter.IsReleasable).Select(DelegateCache.Instance.GetReleaseOrderId).ToList();

      ExecuteOnUiThread(rels);

      // Same difference as above, on the microbiology order ids.
      return filter.Ids.Except(rels).ToList();
    }

    /// <summary>
    /// Retrieve active ExpressGridEditEntity control from active tab.
    /// </summary>
    private ExpressGridEditEntity GetSelectedGridEntity()
    {
      // Cases follow the tab page order, so reordering tabs requires reordering these cases; any
      // index outside 0 to 5 yields null, which callers must handle.
      switch (resultsTabControl.SelectedTabPageIndex)
      {
        case 0: return casesGrid;
        case 1: return documentsGrid;
        case 2: return editorC;
        case 3: return editorE;
        case 4: return editorF;
        case 5: return editResultsGrid;
        default:
          return null;
      }
    }

    private void PrintPendingOrderPreviews(Dictionary<string, object> arguments)
    {
      // Returning on an empty review grid avoids showing the splash and an empty preview.
      var tstIds = reviewGrid.GetRowIds().ToList();

      if (!tstIds.Any())
        return;

      SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(82519), false, false, ParentFormState.Locked);
      IEnumerable<IPreviewResultConfig> previewResult = tstIds.Select(x => new OrderPreviewResultConfig { OrderId = x });

      using (ScannerForm form = ReportFactory.Instance.CreateReport<IPreviewResultConfig>(previewResult, ReportTypeEnum.ResultReport, ReportFormat.Html, null, null, null))
      {
        // The splash is closed once the report form exists and before the modal dialog opens, so
        // it does not stay over the dialog.
        SplashHelper.CloseSplash(true);
        // The form is disposed when the using block ends, after the dialog closes.
        var result = WinFormsHelpers.ShowDialogTracked(form, this);
      }
    }

    private void PrintReports(Dictionary<string, object> arguments)
    {
        // The arguments are ignored; this overload only forwards to the parameterless version.
        PrintReports();
    }

    private void PreviewMicrobiologyReport(IEnumerable<OrderResultDTO> testsOrderResult)
    {
      SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(82519), false, false, ParentFormState.Locked);
      // One config per result row, pairing its OrderId and TestId, in input order.
      IEnumerable<IPreviewResultConfig> previewResult = testsOrderResult.Select(x => new TestPreviewResultConfig { OrderId = x.OrderId, TestId = x.TestId });

      using (ScannerForm form = ReportFactory.Instance.CreateReport<IPreviewResultConfig>(previewResult, ReportTypeEnum.ResultReport, ReportFormat.Html, null, null, null))
      {
        SplashHelper.CloseSplash(true);
        WinFormsHelpers.ShowDialogTracked(form, this);
      }
    }

    private void PrintReports()
    {
      // Results from all six sources go into a single preview, in this fixed order; the
      // suppressed/cancelled and pending loaders hold standard results.
      List<TestPreviewResultConfig> previewResult = new List<TestPreviewResultConfig>();

      var rstOps = orderResultsQuinary.GetVisibleRows().ToList();
      // Each call appends, so configs from earlier sources come before later ones in the preview
      // list.
      previewResult.AddRange(BuildTestPreviewResults(rstOps, ReportCategory.Standard));

      var rstMicro = microbiologyGrid.GetVisibleRows().ToList();
      previewResult.AddRange(BuildTestPreviewResults(rstMicro, ReportCategory.Microbiology));

      var rstPrimary = orderResultsPrimary.GetVisibleRows().ToList();
      previewResult.AddRange(BuildTestPreviewResults(rstPrimary, ReportCategory.Standard));

      var rstOpiat = editResultsLoader.GetVisibleRows().ToList();
      previewResult.AddRange(BuildTestPreviewResults(rstOpiat, ReportCategory.Toxicology));

      var rstAud = casesLoader.GetVisibleRows().ToList();
      previewResult.AddRange(BuildTestPreviewResults(rstAud, ReportCategory.Standard));

      var rstLdc = documentsLoader.GetVisibleRows().ToList();
      previewResult.AddRange(BuildTestPreviewResults(rstLdc, ReportCategory.Standard));

      // The splash appears only after all rows are gathered; no empty check here, so an empty list
      // still reaches CreateReport.
      SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(82519), false, false, ParentFormState.Locked);
      // The List of TestPreviewResultConfig is accepted as IEnumerable of IPreviewResultConfig
      // through interface covariance, without copying.
      using (ScannerForm form = ReportFactory.Instance.CreateReport<IPreviewResultConfig>(previewResult, ReportTypeEnum.ResultReport, ReportFormat.Html, null, null, null))
      {
        SplashHelper.CloseSplash(true);
        var result = WinFormsHelpers.ShowDialogTracked(form, this);
      }
    }

  }
}
