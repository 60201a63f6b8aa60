/*
 * Sets up the columns of the QC result grid and reports the current selection of the control and
 * result grids to their row-selected handlers. ConfigureResultColumns chains one builder call per
 * column, while NotifyRowSelection reads the controlResults and results grids that the rest of the
 * partial class also uses.
 */
using LIS.Express.Core.ExpressGridEditEntity;
using MIVITIX.Core.DataTransferObjects.QC.QCControls;
using MIVITIX.Core.DataTransferObjects.QC.QCResult;
using System.Collections.Generic;

namespace App.Billing
{
    internal partial class ControlResultGridBuilder
    {
        #region Methods

        /// <summary>
        /// Columns appear in the order of the chain, and each text column is styled by a delegate
        /// from the shared DelegateCache instance. Instrument is a search look-up that stores the
        /// instrument Id and shows its Name. EntryDate is the only column given a change handler,
        /// OnCellValueChanged, and Comment gets no configuration delegate.
        /// </summary>
        private void ConfigureResultColumns(GridColumnBuilder5<QCResultDTO> builder)
        {
            builder
              .AddTextColumn(c => c.Id, DelegateCache.Instance.SortResultsById, null, null, null, null, false, Priority2.None, null, false)
              .AddTextColumn(c => c.ControlName, DelegateCache.Instance.ResolveResultNameColumn, null, null, null, null, false, Priority2.None, null, false)
              .AddTextColumn(c => c.Run, DelegateCache.Instance.CenterResultIdCells, null, null, null, null, false, Priority2.None, null, false)
              .AddTextColumn(c => c.QcLotDto.LotNumber, DelegateCache.Instance.ResolveResultCodeColumn, null, null, null, null, false, Priority2.None, null, false)
              .AddTextColumn(c => c.TestName, DelegateCache.Instance.ConfigureAutoSizeColumn, null, null, null, null, false, Priority2.None, null, false)
              .AddSearchLookUpColumn<QCControlInstrumentDTO>(c => c.Instrument, i => i.Id, i => i.Name,
                DelegateCache.Instance.BuildInstrumentSortExpressions, null, null, null, null)
              .AddFormattedTextColumn(c => c.Result, DelegateCache.Instance.ConfigureDisplayColumn, null, null, null)
              .AddTextColumn(c => c.MeasuringUnit, DelegateCache.Instance.ConfigureValueColumn, null, null, null, null, false, Priority2.None, null, false)
              .AddTextColumn(c => c.PreviewExpectedResult, DelegateCache.Instance.ConfigureCenteredColumn, null, null, null, null, false, Priority2.None, null, false)
              .AddTextColumn(c => c.PreviewResultFlag, DelegateCache.Instance.ConfigureSimpleColumn, null, null, null, null, false, Priority2.None, null, false)
              .AddDateColumn(c => c.EntryDate, DelegateCache.Instance.ConfigureDateColumn, OnCellValueChanged, null, null)
              .AddRichTextColumn(c => c.Comment, null, null, null, null)
              ;
        }

        /// <summary>
        /// Controls are reported before results. Each event uses that grid's view as sender and
        /// carries its selected count plus every row from GetRows, with the first event-args value
        /// left null.
        /// </summary>
        private void NotifyRowSelection()
        {
            int controlsCount = controlResults.GetSelectedCount();
            IEnumerable<QCControlResultDTO> controlRows = controlResults.GetRows();
            OnControlsRowSelected(controlResults.GetGridView(), new RowselectedEventArgs(null, controlsCount, controlRows));

            int resultsCount = results.GetSelectedCount();
            IEnumerable<QCResultDTO> resultRows = results.GetRows();
            OnResultsRowSelected(results.GetGridView(), new RowselectedEventArgs(null, resultsCount, resultRows));
        }

        #endregion
    }
}
