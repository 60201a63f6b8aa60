using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.Utils;
using MIVITIX.Core.DataTransferObjects.Common.Cases;
using MIVITIX.Core.DataTransferObjects.Results.Inquiry;
using MIVITIX.Core.Shared.Enums;

namespace App.Billing
{
    internal partial class ReviewReleaseForm
        : global::App.Billing.ScannerForm
    {
        [Serializable]
        private sealed partial class DelegateCache
        {
            public static readonly ReviewReleaseForm.DelegateCache Instance = new ReviewReleaseForm.DelegateCache();

            internal object[] GetOrderStatusValues()
            {
                return Enum.GetValues(typeof(OrderStatus)).Cast<object>().ToArray();
            }

            internal void ConfigureDefaultSort(GridColumnBuilder2<ReviewReleaseOrderDTO, int> column)
            {
                column.WithCaption(ResourceStrings.GetString2(82514))
                    .WithVisible(false)
                    .HideFromCustomization()
                    .WithSortOrder(ColumnSortOrder.Descending);
            }

            internal void ConfigureColumnWidth(GridColumnBuilder2<ReviewReleaseOrderDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(150837))
                    .WithWidth(90);
            }

            internal void ConfigureSmallColumnWidth(GridColumnBuilder2<ReviewReleaseOrderDTO, string> column)
            {
                column.WithWidth(80);
            }

            internal void ConfigureOptionalDateColumn(GridColumnBuilder2<ReviewReleaseOrderDTO, DateTime?> column)
            {
                column.WithCaption(ResourceStrings.GetString2(106938))
                    .WithDisplayFormat(ResourceStrings.GetString2(13978));
            }

            internal void ConfigureDateColumn(GridColumnBuilder2<ReviewReleaseOrderDTO, DateTime> column)
            {
                column.WithDisplayFormat(ResourceStrings.GetString2(13978));
            }

            internal void ConfigureAutoSizeColumn(GridColumnBuilder2<ReviewReleaseOrderDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(18281))
                    .WithAllowFilter(false)
                    .WithAutoFilter(false)
                    .WithAllowSort(false)
                    .WithAutoSizeMode(DataGridViewAutoSizeColumnMode.DisplayedCells);
            }

            internal void ConfigureTextColumn(GridColumnBuilder2<ReviewReleaseOrderDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(17804))
                    .WithAllowSort(false)
                    .WithAllowFilter(false)
                    .WithAutoFilter(false);
            }

            internal void ConfigureColumnOptions(GridColumnBuilder2<ReviewReleaseOrderDTO, string> column)
            {
                column.WithVisible(false)
                    .WithAllowFilter(false)
                    .WithAutoFilter(false)
                    .WithAllowSort(false);
            }

            internal void ConfigureStatusColumn(GridColumnBuilder2<ReviewReleaseOrderDTO, OrderStatus> column)
            {
                column.WithHeaderAndCellAlignment(HorzAlignment.Near, VertAlignment.Center)
                    .WithAutoFilter(false);
            }

            internal void ConfigureReleaseDateColumn(GridColumnBuilder2<ReviewReleaseOrderDTO, DateTime?> column)
            {
                column.WithVisible(false)
                    .WithDisplayFormat(ResourceStrings.GetString2(13978))
                    .WithAllowFilter(false)
                    .WithAutoFilter(false)
                    .WithAllowSort(false);
            }

            internal bool IsNotLoaded(ReviewReleaseOrderDTO order)
            {
                return !order.IsLoaded;
            }

            internal int GetReleaseOrderId(ReviewReleaseOrderDTO order)
            {
                return order.Id;
            }

            internal int Identity(int id)
            {
                return id;
            }

            internal bool IsNotOnHoldOrder(ReviewReleaseOrderDTO order)
            {
                return !order.IsOnHoldResult;
            }

            internal int GetReleaseOrderIdForHold(ReviewReleaseOrderDTO order)
            {
                return order.Id;
            }

            internal bool IsOnHoldOrder(ReviewReleaseOrderDTO order)
            {
                return order.IsOnHoldResult;
            }

            internal bool IsMicroReleasedCheck(OrderMicrobiologyResultDTO result)
            {
                return result.Released;
            }

            internal MIVITIX.LIS.Reports.Express.ReportConfig.Preview.IPreviewResultConfig CreateResultTestPreviewConfig(OrderResultDTO result)
            {
                return new MIVITIX.LIS.Reports.Express.ReportConfig.Preview.TestPreviewResultConfig { OrderId = result.OrderId, TestId = result.TestId };
            }

            internal MIVITIX.LIS.Reports.Express.ReportConfig.Preview.IPreviewResultConfig CreateMicroTestPreviewConfig(OrderMicrobiologyResultDTO result)
            {
                return new MIVITIX.LIS.Reports.Express.ReportConfig.Preview.TestPreviewResultConfig { OrderId = result.OrderId };
            }

            internal bool IsResultReleasedCheck(OrderResultDTO result)
            {
                return result.Released;
            }

            internal bool IsMicroReviewedCheck(OrderMicrobiologyResultDTO result)
            {
                return result.Reviewed;
            }

            internal bool IsResultReviewedCheck(OrderResultDTO result)
            {
                return result.Reviewed;
            }

            internal string GetOrderCode(ReviewReleaseOrderDTO order)
            {
                return order.Code;
            }

            internal string JoinOrderKey(string first, string second)
            {
                return first + ResourceStrings.GetString2(6584) + second;
            }

            internal IEnumerable<CaseReleaseDTO> GetCases(ReviewReleaseOrderDTO order)
            {
                return order.Cases;
            }

            internal bool IsCaseOnHold(CaseReleaseDTO caseItem)
            {
                return caseItem.IsOnHoldResult;
            }

            internal string GetCaseCode(CaseReleaseDTO caseItem)
            {
                return caseItem.Code;
            }

            internal string JoinCaseKey(string first, string second)
            {
                return first + ResourceStrings.GetString2(6584) + second;
            }

            internal int GetCaseId(CaseReleaseDTO caseItem)
            {
                return caseItem.Id;
            }

            internal IEnumerable<OrderResultDTO> GetOrderResults(ReviewReleaseOrderDTO order)
            {
                return order.Results;
            }

            internal bool IsSelectedResultType(OrderResultDTO result)
            {
                if (result.TestType != TestType.Standard)
                {
                    if (result.TestType != TestType.Calculated)
                    {
                        return result.TestType == TestType.Toxicology && result.ResultType == ResultType.Quantitative;
                    }
                }
                return true;
            }

            internal int GetOrderResultId(OrderResultDTO result)
            {
                return result.Id;
            }

            internal IEnumerable<OrderMicrobiologyResultDTO> GetMicrobiologyResults2(ReviewReleaseOrderDTO order)
            {
                return order.MicrobiologyResults;
            }

            internal int GetMicrobiologyResultId(OrderMicrobiologyResultDTO result)
            {
                return result.Id;
            }

            internal bool IsPanelTest(OrderResultDTO result)
            {
                return result.TestType == TestType.Panel;
            }

            internal int GetPanelResultId(OrderResultDTO result)
            {
                return result.Id;
            }

            internal bool IsSpecialTestType(OrderResultDTO result)
            {
                if (result.TestType != TestType.Molecular)
                {
                    return result.TestType == TestType.Pathology;
                }
                return true;
            }

            internal int GetSpecialResultId(OrderResultDTO result)
            {
                return result.Id;
            }

            internal IEnumerable<OrderResultDTO> GetResultsForSpecialTests(ReviewReleaseOrderDTO order)
            {
                return order.Results;
            }

            internal int GetSpecialTestResultId(OrderResultDTO result)
            {
                return result.Id;
            }

            internal IEnumerable<OrderResultDTO> GetResultsForRerun(ReviewReleaseOrderDTO order)
            {
                return order.Results;
            }

            internal int GetRerunResultId(OrderResultDTO result)
            {
                return result.Id;
            }

            internal IEnumerable<OrderMicrobiologyResultDTO> GetMicrobiologyResultsForRerun(ReviewReleaseOrderDTO order)
            {
                return order.MicrobiologyResults;
            }

            internal bool IsMicrobiologyMarkedForReRun(OrderMicrobiologyResultDTO result)
            {
                return result.MarkedForReRun;
            }

            internal string GetMicrobiologyTestName(OrderMicrobiologyResultDTO result)
            {
                return result.TestName;
            }

            internal string JoinMicrobiologyKey(string first, string second)
            {
                return first + ResourceStrings.GetString2(6584) + second;
            }

            internal int GetMicrobiologyRowId(OrderMicrobiologyResultDTO result)
            {
                return result.Id;
            }

            internal IEnumerable<OrderResultDTO> GetResultsForMarkedRerun(ReviewReleaseOrderDTO order)
            {
                return order.Results;
            }

            internal bool IsResultMarkedForReRun(OrderResultDTO result)
            {
                return result.MarkedForReRun;
            }

            internal string GetResultTestName(OrderResultDTO result)
            {
                return result.TestName;
            }

            internal string JoinResultKey(string first, string second)
            {
                return first + ResourceStrings.GetString2(6584) + second;
            }

            internal int GetResultRowId(OrderResultDTO result)
            {
                return result.Id;
            }

            internal int GetMicrobiologyRowKey(OrderMicrobiologyResultDTO result)
            {
                return result.Id;
            }

            internal int GetMicrobiologyOrderId(OrderMicrobiologyResultDTO result)
            {
                return result.OrderId;
            }

            internal int GetResultRowKey(OrderResultDTO result)
            {
                return result.Id;
            }

            internal int GetResultOrderId(OrderResultDTO result)
            {
                return result.OrderId;
            }

            internal bool IsNotOnHoldForResults(ReviewReleaseOrderDTO order)
            {
                return !order.IsOnHoldResult;
            }

            internal IEnumerable<OrderResultDTO> GetResultsForDisplay(ReviewReleaseOrderDTO order)
            {
                return order.Results;
            }

            internal int GetDisplayResultId(OrderResultDTO result)
            {
                return result.Id;
            }

            internal bool IsSelectedResultTypeForExport(OrderResultDTO result)
            {
                if (result.TestType != TestType.Standard)
                {
                    if (result.TestType != TestType.Calculated)
                    {
                        return result.TestType == TestType.Toxicology && result.ResultType == ResultType.Quantitative;
                    }
                }
                return true;
            }

            internal int GetExportResultId(OrderResultDTO result)
            {
                return result.Id;
            }

            internal IEnumerable<OrderMicrobiologyResultDTO> GetMicrobiologyResultsForExport(ReviewReleaseOrderDTO order)
            {
                return order.MicrobiologyResults;
            }

            internal int GetMicrobiologyExportId(OrderMicrobiologyResultDTO result)
            {
                return result.Id;
            }

            internal bool IsPanelTestForExport(OrderResultDTO result)
            {
                return result.TestType == TestType.Panel;
            }

            internal int GetPanelExportId(OrderResultDTO result)
            {
                return result.Id;
            }

            internal bool IsSpecialTestTypeForExport(OrderResultDTO result)
            {
                if (result.TestType != TestType.Molecular)
                {
                    return result.TestType == TestType.Pathology;
                }
                return true;
            }

            internal int GetSpecialExportId(OrderResultDTO result)
            {
                return result.Id;
            }

            internal bool IsOnHoldForExport(ReviewReleaseOrderDTO order)
            {
                return order.IsOnHoldResult;
            }

            internal string GetExportOrderCode(ReviewReleaseOrderDTO order)
            {
                return order.Code;
            }

            internal string JoinExportKey(string first, string second)
            {
                return first + ResourceStrings.GetString2(6584) + second;
            }

            internal IEnumerable<OrderResultDTO> GetResultsForPrint(ReviewReleaseOrderDTO order)
            {
                return order.Results;
            }

            internal string GetPrintTestName(OrderResultDTO result)
            {
                return result.TestName;
            }

            internal string JoinPrintKey(string first, string second)
            {
                return first + ResourceStrings.GetString2(6584) + second;
            }

            internal IEnumerable<CaseReleaseDTO> GetCasesForPrint(ReviewReleaseOrderDTO order)
            {
                return order.Cases;
            }

            internal bool IsCaseOnHoldForPrint(CaseReleaseDTO caseItem)
            {
                return caseItem.IsOnHoldResult;
            }

            internal string GetCasePrintCode(CaseReleaseDTO caseItem)
            {
                return caseItem.Code;
            }

            internal string JoinCasePrintKey(string first, string second)
            {
                return first + ResourceStrings.GetString2(6584) + second;
            }
        }
    }
}
