using System.Windows.Forms;
using LIS.Express.Core.ExpressGridEditEntity;
using LIS.Express.Core.GridEntity2.Enum;
using MIVITIX.Core.DataTransferObjects.QC.QCControls;

namespace App.Billing
{
    internal partial class ControlResultGridBuilder
    {
        /// <summary>
        /// Columns of the control grid (counterpart of ConfigureResultColumns for the result grid):
        /// hidden id (newest first), code, short name, level, type, instruments, tests and lots —
        /// the same control columns as the QC results screen (QcResultsForm.AddControlColumns).
        /// </summary>
        private void BuildControlResultGrid(GridColumnBuilder5<QCControlResultDTO> columns)
        {
            columns
                .AddTextColumn(x => x.Id,
                    c => c.WithCaption("Id").WithVisible(false).HideFromCustomization()
                        .WithSortOrder(DevExpress.Data.ColumnSortOrder.Descending),
                    null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn(x => x.Code,
                    null,
                    null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn(x => x.ShortName,
                    c => c.WithAutoSizeMode(DataGridViewAutoSizeColumnMode.DisplayedCells),
                    null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn(x => x.LevelFormatted,
                    c => c.WithCaption(ResourceStrings.GetString2(265304))
                        .WithAutoSizeMode(DataGridViewAutoSizeColumnMode.DisplayedCells),
                    null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn(x => x.TypeFormatted,
                    c => c.WithCaption(ResourceStrings.GetString2(173449))
                        .WithAutoSizeMode(DataGridViewAutoSizeColumnMode.DisplayedCells),
                    null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn(x => x.InstrumentFormatted,
                    c => c.WithCaption(ResourceStrings.GetString2(17962))
                        .WithAutoSizeMode(DataGridViewAutoSizeColumnMode.Fill).WithAllowSort(false),
                    null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn(x => x.TestFormatted,
                    c => c.WithCaption(ResourceStrings.GetString2(18281))
                        .WithAutoSizeMode(DataGridViewAutoSizeColumnMode.Fill).WithAllowSort(false),
                    null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn(x => x.QCLotFormatted,
                    c => c.WithCaption(ResourceStrings.GetString2(265097))
                        .WithAutoSizeMode(DataGridViewAutoSizeColumnMode.Fill).WithAllowSort(false),
                    null, null, null, null, false, Priority2.None, null, false);
        }
    }
}
