using System;
using System.Windows.Forms;
using DevExpress.Utils;
using MIVITIX.Core.DataTransferObjects.QC.QCResult;

namespace App.Billing
{
    internal partial class ControlResultGridBuilder
    {
        /// <summary>
        /// The result grid's column setups (ConfigureResultColumns), one per column; they match the alpha result
        /// grid's (AlphaResultsForm) for the columns both grids show.
        /// </summary>
        private sealed class DelegateCache
        {
            public static readonly DelegateCache Instance = new DelegateCache();

            /// <summary>Hidden, like the alpha grid's id column.</summary>
            internal void SortResultsById(GridColumnBuilder2<QCResultDTO, int> column)
            {
                column.WithCaption(ResourceStrings.GetString2(82514)).WithVisible(false).HideFromCustomization();
            }

            internal void ResolveResultNameColumn(GridColumnBuilder2<QCResultDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(400186));
            }

            internal void CenterResultIdCells(GridColumnBuilder2<QCResultDTO, int> column)
            {
                column.FitToBestWidth().WithHeaderAndCellAlignment(HorzAlignment.Center, VertAlignment.Center);
            }

            internal void ResolveResultCodeColumn(GridColumnBuilder2<QCResultDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(264022));
            }

            internal void ConfigureAutoSizeColumn(GridColumnBuilder2<QCResultDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(128173)).WithAutoSizeMode(DataGridViewAutoSizeColumnMode.DisplayedCells);
            }

            /// <summary>The instrument lookup lists instruments by code, then name.</summary>
            internal void BuildInstrumentSortExpressions(IQueryBuilder2<QCControlInstrumentDTO> query)
            {
                query.Include(instrument => instrument.Code, null).Include(instrument => instrument.Name, null);
            }

            /// <summary>The result is the one column edited in the grid.</summary>
            internal void ConfigureDisplayColumn(GridColumnBuilder2<QCResultDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(6419)).WithAllowEdit(true).WithReadOnly(false).WithAllowFocus(true);
            }

            internal void ConfigureValueColumn(GridColumnBuilder2<QCResultDTO, string> column)
            {
                column.FitToBestWidth();
            }

            internal void ConfigureCenteredColumn(GridColumnBuilder2<QCResultDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(264961)).WithHeaderAndCellAlignment(HorzAlignment.Center, VertAlignment.Center);
            }

            internal void ConfigureSimpleColumn(GridColumnBuilder2<QCResultDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(145293));
            }

            internal void ConfigureDateColumn(GridColumnBuilder2<QCResultDTO, DateTime> column)
            {
                column.WithCaption(ResourceStrings.GetString2(262896)).WithAutoFilter(false);
            }
        }
    }
}
