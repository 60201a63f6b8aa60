using System.Collections.Generic;
using System.Linq;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using LIS.Express.Helpers;
using MIVITIX.Core.DataTransferObjects;

namespace App.Billing
{
    /// <summary>
    /// Writes grid rows with the view's visible columns to an Excel file (GridEditor.ExportReport,
    /// EntityGridController.ExportToFile).
    /// </summary>
    internal static class GridRowsExport
    {
        public static void ToExcel<T>(GridView view, IEnumerable<T> rows, string filePath) where T : LISDTO
        {
            List<GridColumn> columns = view.Columns.Where(c => c.Visible).ToList();
            OfficeFileApiHelper.ExcelExport<T>(rows.Cast<object>().ToList(), columns.Select(c => c.Caption).ToList(), columns.Select(c => c.FieldName).ToList(), filePath);
        }
    }
}
