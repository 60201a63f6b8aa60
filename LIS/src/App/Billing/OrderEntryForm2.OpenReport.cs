/*
 * Prints label reports or the grid's current report, based on reportGrid's report type. For
 * specimen tube labels, filter dates are merged into the grid's reusable parameter dictionary and
 * sent with the grid's selected IDs. For specimen labels, one config bundles those IDs with
 * checked worksheet IDs. Both label paths show a splash while the report is built, close it before
 * the dialog opens, and dispose the report afterwards.
 */
using MIVITIX.LIS.Reports.Express.ReportConfig;
using System.Collections.Generic;
using MIVITIX.Core.Shared.Enums;
using DevExpress.XtraSplashScreen;
using System.Linq;


namespace App.Billing {
    internal partial class OrderEntryForm2 : GridForm {


        private void OpenReport(Dictionary<string, object> paramsDictionary) {



            if (reportGrid.ReportType == ReportTypeEnum.SpecimenTubeLabels) {
                // The parameter dictionary is created once and then reused, so a key set on an
                // earlier call is removed when its date is later cleared.
                if (reportGrid.OtherReportParams == null)
                    reportGrid.OtherReportParams = new Dictionary<string, object>();

                if (dateRangeFilter.StartDate.HasValue) {
                    reportGrid.OtherReportParams["worklistID"] = dateRangeFilter.StartDate.Value;
                }
                else {
                    reportGrid.OtherReportParams.Remove("worklistID");
                }
                if (dateRangeFilter.EndDate.HasValue) {
                    reportGrid.OtherReportParams["worklistTypeID"] = dateRangeFilter.EndDate.Value;
                }
                else {
                    reportGrid.OtherReportParams.Remove("worklistTypeID");
                }

                var agrOrderID = reportGrid.SelectedIds;
                // The splash covers only report creation; it is closed inside the using block once
                // the report exists, so it does not sit over the modal dialog.
                SplashHelper.ShowSplashForm(reportGrid.ParentForm, true, true, "Labels", "Printing ...", false, false, ParentFormState.Unlocked);
                // The using block disposes the report after the dialog returns.
                using (var labelPrintReport =
                    ReportFactory.Instance.CreateReport<int>(agrOrderID, reportGrid.ReportType, reportGrid.ReportFormat,
                        null, null, reportGrid.OtherReportParams)) {
                    SplashHelper.CloseSplash(true);
                    var printResult = WinFormsHelpers.ShowDialogTracked(labelPrintReport, reportGrid.ParentForm);
                }
            }
            else if (reportGrid.ReportType == ReportTypeEnum.SpecimenLabels) {
                // ToList takes a snapshot of the worksheet IDs checked at the moment of printing.
                var worksheetIds = WorksheetGrid.CheckedIds.ToList();
                var agrOrderID = reportGrid.SelectedIds;
                // The list holds a single config that carries both ID sets, and the factory is
                // called with this config type instead of int.
                List<WorkSheetReportConfig> parameters = new List<WorkSheetReportConfig> {
                    new WorkSheetReportConfig {
                        orderIds = agrOrderID,
                        worksheetIds = worksheetIds
                    }
                };

                SplashHelper.ShowSplashForm(reportGrid.ParentForm, true, true, "Labels", "Printing ...", false, false, ParentFormState.Unlocked);
                using (var labelPrintReport =
                    ReportFactory.Instance.CreateReport<WorkSheetReportConfig>(parameters, reportGrid.ReportType, reportGrid.ReportFormat,
                        null, null, reportGrid.OtherReportParams)) {
                    SplashHelper.CloseSplash(true);
                    var printResult = WinFormsHelpers.ShowDialogTracked(labelPrintReport, reportGrid.ParentForm);
                }
            }
            else {
                // Other report types go through the grid's own print path, and no filter dates or
                // worksheet IDs are added here.
                reportGrid.PrintCurrentReport();
            }
        }


        public System.Collections.Generic.HashSet<int> SelectedIds {
            get {
                // Each call builds a new set, so callers can change it without touching the grid;
                // a null grid, null CheckedIds or no checks gives an empty set, never null.
                // Checked 3, 5, 5 gives {3, 5}.
                return WorksheetGrid?.CheckedIds?.Any() == true ? new System.Collections.Generic.HashSet<int>(WorksheetGrid.CheckedIds) : new System.Collections.Generic.HashSet<int>();
            }
        }

        public System.Collections.Generic.HashSet<int> FallbackIds {
            get {
                // Same rules as SelectedIds, applied to the test grid's checked IDs.
                return TestGrid?.CheckedIds?.Any() == true ? new System.Collections.Generic.HashSet<int>(TestGrid.CheckedIds) : new System.Collections.Generic.HashSet<int>();
            }
        }

        public void SetSelectedIds(IList<int> worksheets) {
            orderIds = worksheets;
        }
    }



}
