using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using LIS.Express.Core.ExpressGridEditEntity;
using MIVITIX.Core.DataTransferObjects;

namespace App.Billing
{
    internal partial class EntityGridController<TEntity, TDTO> : IReportableGrid, System.IDisposable, IGridController<TDTO>
        where TEntity : LISDTO
        where TDTO : LISDTO
    {
        /// <summary>
        /// Asks where to write the Excel file and exports the rows with the given ids (every row
        /// passing the active filter when none are given); a cancelled dialog exports nothing.
        /// </summary>
        private void HandleExcelReport(Form form, IEnumerable<int> ids)
        {
            using (var sfd = new SaveFileDialog())
            {
                sfd.Filter = ResourceStrings.GetString2(168457);
                if (sfd.ShowDialog(form) == DialogResult.Cancel)
                {
                    return;
                }

                ExportGridToExcelAndOpen(ids ?? Enumerable.Empty<int>(), sfd.FileName, form);
            }
        }

        /// <summary>
        /// No row selected: the detail fields are emptied by raising RowSelected with no rows.
        /// </summary>
        private void ClearFields()
        {
            rowSelectedHandler?.Invoke(this, new RowselectedEventArgs(null, 0, new List<LISDTO>()));
        }

        /// <summary>
        /// Several rows selected: RowSelected is raised with every selected record.
        /// </summary>
        private void FillFieldsWithMeny()
        {
            var rows = GridView.GetSelectedRows().Select(h => GridView.GetRow(h)).OfType<TDTO>().ToList();
            rowSelectedHandler?.Invoke(this, new RowselectedEventArgs(null, rows.Count, rows));
        }

        /// <summary>
        /// One row selected (SelectedEntityId set): the registered async loaders run one after
        /// another, then RowSelected is raised with the selected record.
        /// </summary>
        private async Task FillFields()
        {
            await RunAllTasksAsync();
            FillFieldsWithMeny();
        }
    }
}
