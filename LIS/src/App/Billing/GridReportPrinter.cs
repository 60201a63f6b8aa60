/*
 * Turns the rows of a DevExpress grid view into a report and shows it in a modal preview. Both
 * public methods follow the same order: ask the user for settings with CommentDialog3, show a
 * splash, give the report builder a layout generated from the grid view plus a list of DTOs,
 * build, close the splash, then preview. ShowGrid takes its DTOs from the grid's own data source,
 * either DataTable rows converted to DTOs or a typed list. PrintEntities takes them from the
 * caller. Cancelling the first dialog ends the call before any splash or builder exists.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Printing;
using DevExpress.XtraReports.UI;
using LIS.Express.Core.GridEntity2.Enum;
using MIVITIX.Core.DataTransferObjects;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.LIS.Environment;
using MIVITIX.LIS.Reports;
using MIVITIX.LIS.Reports.Core;

namespace App.Billing
{
    class GridReportPrinter<LISDTOType> : IGridLauncher where LISDTOType : LISDTO
    {
        /// <summary>
        /// The view serves twice: it is the layout source for every generated report and, in
        /// ShowGrid, the source of the rows.
        /// </summary>
        private readonly GridView _gridView;

        public GridReportPrinter(GridView gridView)
        {
            _gridView = gridView;
        }

        public void ShowGrid(Form parentFormForSplashScreen, GridDataSourceType gridDataSourceType = GridDataSourceType.DataTable, IEnumerable<int> lisDTOIds = null)
        {
            var orientationForm = new CommentDialog3();
            if (WinFormsHelpers.ShowDialogTracked(orientationForm, parentFormForSplashScreen) == DialogResult.Cancel)
            {
                orientationForm.Dispose();
                return;
            }

            // The dialog's IsIncluded becomes the landscape flag, EnteredTitle becomes the
            // DateString parameter and CommentLines becomes the FileName parameter; they are
            // copied to locals so the lambda below captures plain values, not the dialog disposed
            // next.
            var landscape = orientationForm.IsIncluded;
            var dateString = orientationForm.EnteredTitle;
            string[] fileNameParts = orientationForm.CommentLines;
            orientationForm.Dispose();
            
            // The splash stays up through data gathering and Build and is closed with
            // CloseSplash(true) right before the preview opens.
            SplashHelper.ShowSplashForm(parentFormForSplashScreen);
            
            var sqlProviderService = GlobalConfiguration.Current.Services.Get<ISqlProviderService>();

            // The builder receives a factory rather than a finished report; each call lays out a
            // fresh XtraReport from the grid view's columns in the chosen orientation.
            Func<XtraReport> f = () =>
            {
                var report = new XtraReport() { Landscape = landscape };
                report.Generate(new GridViewFactoryImplementer(_gridView));
                return report;
            };
            
            // The builder is disposed only after the preview dialog closes, so builder.Report
            // stays usable for as long as it is shown.
            using (var builder = ReportManager.Default.GetBuilderExpress<LISDTOType>(MIVITIX.Core.Shared.Enums.ReportTypeEnum.PivotGrid, MIVITIX.Core.Shared.Enums.ReportFormat.xlsx))
            {
                builder.AddOwnerParameter("DateString", dateString);
                builder.AddOwnerParameter("FileName", fileNameParts);
                builder.SetReport(f);

                if (gridDataSourceType == GridDataSourceType.DataTable)
                {
                    IEnumerable<DataRow> dataRows ;
                    // With a selection, only the selected rows are used, and handles whose
                    // GetDataRow yields null are dropped; for example, selected handles 2 and 5
                    // give two DataRows.
                    if (_gridView.SelectedRowsCount > 0)
                    {
                        dataRows = _gridView.GetSelectedRows().Select(i => _gridView.GetDataRow(i)).Where(r => r != null);
                    }
                    else
                    {
                        // With no selection, Select() with no filter reads every row of the bound
                        // DataTable itself, so the view's own filtering and sorting do not narrow
                        // the set.
                        dataRows = (_gridView.GridControl.DataSource as DataTable).Select();
                    }
                    List<LISDTOType> dataSource = DataRowConverter.ConvertRows<LISDTOType>(dataRows);
                    builder.ConfigureFor(dataSource, sqlProviderService);
                    builder.Build();
                    SplashHelper.CloseSplash(true);

                    // The preview is modal, so execution stays here until the user closes it.
                    using (var previewer = new ReportPreviewForm(builder.Report))
                    {
                        var result = WinFormsHelpers.ShowDialogTracked(previewer, parentFormForSplashScreen);
                    }
                }
                else if (gridDataSourceType == GridDataSourceType.List)
                {
                    List<LISDTOType> dataSource ;
                    // Null or empty ids mean the whole bound list. Otherwise only items whose Id
                    // is in lisDTOIds are kept, in list order; for example, ids {3, 7} keep just
                    // those two items.
                    if (lisDTOIds == null || !lisDTOIds.Any())
                    {
                        dataSource = _gridView.GridControl.DataSource as List<LISDTOType>;
                    }
                    else
                    {
                        dataSource = (_gridView.GridControl.DataSource as List<LISDTOType>).Where(m => lisDTOIds.Contains(m.Id)).ToList();
                    }
                    builder.ConfigureFor(dataSource, sqlProviderService);
                    builder.Build();
                    SplashHelper.CloseSplash(true);

                    using (var previewer = new ReportPreviewForm(builder.Report))
                    {
                        var result = WinFormsHelpers.ShowDialogTracked(previewer, parentFormForSplashScreen);
                    }
                }
            }
        }

        /// <summary>
        /// Same flow as ShowGrid, but the caller supplies the rows while the grid view still
        /// supplies the report layout.
        /// </summary>
        public void PrintEntities(Form parentFormForSplashScreen, IEnumerable<LISDTOType> lstDTOs)
        {
            var orientationForm = new CommentDialog3();
            if (WinFormsHelpers.ShowDialogTracked(orientationForm, parentFormForSplashScreen) == DialogResult.Cancel)
            {
                orientationForm.Dispose();
                return;
            }

            var landscape = orientationForm.IsIncluded;
            var dateString = orientationForm.EnteredTitle;
            string[] fileNameParts = orientationForm.CommentLines;
            orientationForm.Dispose();

            SplashHelper.ShowSplashForm(parentFormForSplashScreen);

            var sqlProviderService = GlobalConfiguration.Current.Services.Get<ISqlProviderService>();

            Func<XtraReport> f = () =>
            {
                var report = new XtraReport() { Landscape = landscape };
                report.Generate(new GridViewFactoryImplementer(_gridView));
                return report;
            };
            using (var builder = ReportManager.Default.GetBuilderExpress<LISDTOType>(MIVITIX.Core.Shared.Enums.ReportTypeEnum.PivotGrid, MIVITIX.Core.Shared.Enums.ReportFormat.xlsx))
            {
                builder.AddOwnerParameter("DateString", dateString);
                builder.AddOwnerParameter("FileName", fileNameParts);
                builder.SetReport(f);

                builder.ConfigureFor(lstDTOs, sqlProviderService);
                builder.Build();
                SplashHelper.CloseSplash(true);

                using (var previewer = new ReportPreviewForm(builder.Report))
                {
                    var result = WinFormsHelpers.ShowDialogTracked(previewer, parentFormForSplashScreen);
                }
            }
        }


    }
}
