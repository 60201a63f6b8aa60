/*
 * Exports the editor's grid rows to an Excel file while a splash form is shown. The rows come from
 * the editor's base query, narrowed to the selected ids when any are given and then to the grid
 * view's active filter criteria. Running the query and writing the file both happen inside
 * Task.Run, and the method resumes after that task ends. File access errors are shown on the owner
 * form, and the finally block closes the splash whether the export task succeeds or throws.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.IO;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.Data.Linq;
using DevExpress.Data.Linq.Helpers;
using DevExpress.XtraSplashScreen;
using LIS.Express.Core.GridEditEntities;
using LIS.Express.Helpers;
using LIS.Properties;
using MIVITIX.Core.DataTransferObjects;

namespace App.Billing
{
    internal partial class GridEditor2<TDto> : IReportableGrid, IDisposable, IGridIndexable, IGridController<TDto> where TDto : LISDTO
    {
        /// <summary>
        /// Handler signature that pairs a sender with a ColumnDescriptor.
        /// </summary>
        public delegate void ExportEventHandler(object sender, ColumnDescriptor args);

        /// <summary>
        /// Выгрузка строк таблицы с учетом активного фильтра в файл Excel
        /// </summary>
        /// <param name="selectedIds">Идентификаторы выбранных объектов данных; если их нет, выгружаются все строки</param>
        /// <param name="filePath">Путь к файлу</param>
        /// <param name="ownerForm">Родительская форма</param>
        public async void ExportToExcel(IEnumerable<int> selectedIds, string filePath, Form ownerForm)
        {
            SplashHelper.ShowSplashForm(ownerForm, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(413070), false, false, ParentFormState.Unlocked);

            // Starts as a match-all predicate, so an empty selectedIds exports every row that
            // passes the grid filter, while ids {5, 7} limit the export to those two rows.
            Expression<Func<TDto, bool>> filter = p => true;
            if (selectedIds.Any())
            {
                filter = p => selectedIds.Contains(p.Id);
            }

            var converter = new CriteriaToExpressionConverter();
            using (var operationService = CreateOperationService())
            {
                // The id predicate is applied first, then the grid's active filter criteria are
                // converted and appended, so only rows passing both end up in the file.
                var query = BuildQuery().Where(filter).AppendWhere(converter, GridView.ActiveFilterCriteria);

                try
                {
                    await Task.Run(async () =>
                    {
                        var rows = await query.ToListAsync();
                        // Both lists take the columns not used for grouping (GroupIndex below
                        // zero); this one holds captions, falling back to the field name when the
                        // caption is null, the next holds field names.
                        var hiddenColumns = GridView.Columns.Where(c => c.GroupIndex < 0).Select(c => c.Caption ?? c.FieldName).ToList();
                        var mergeColumns = GridView.Columns.Where(c => c.GroupIndex < 0).Select(c => c.FieldName).ToList();
                        OfficeFileApiHelper.ExcelExport<TDto>(rows, hiddenColumns, mergeColumns, filePath, 150, cellFormatFactory);
                    });
                }
                catch (IOException)
                {
                    MessageDialogs.ShowMessage(Resources.OpenFileError, ReviewStage.Submitted, MessageBoxButtons.OK, "", ownerForm, Array.Empty<object>());
                }
                catch (UnauthorizedAccessException)
                {
                    MessageDialogs.ShowMessage(Resources.UnauthorizedAccess, ReviewStage.Submitted, MessageBoxButtons.OK, "", ownerForm, Array.Empty<object>());
                }
                finally
                {
                    // The splash is closed here, after the export finishes or fails.
                    SplashHelper.CloseSplash(true);
                }
            }
        }
    }
}
