/*
 * Sets up the columns of the alpha result grid and passes selection state from two grids on to
 * their handlers. BuildAlphaResultColumns chains column definitions on a fluent builder. Each
 * column is bound to a QCAlphaResultDTO property and given its own setup callback.
 * NotifySelectedRows reads a selected count and a row set from controlResults, then from
 * alphaResults, and passes each pair to a separate handler along with that grid's view.
 */
using System.Collections.Generic;
using DevExpress.XtraEditors.Repository;
using LIS.Express.Core.ExpressGridEditEntity;
using MIVITIX.Core.DataTransferObjects.QC.QCControls;
using MIVITIX.Core.DataTransferObjects.QC.QCResult;
namespace App.Billing
{
    internal partial class AlphaResultsForm : ScannerForm
    {
        private void BuildAlphaResultColumns(GridColumnBuilder5<QCAlphaResultDTO> columns)
        {
            // Only the Instrument, Result and EntryDate columns get a second callback for cell
            // edits or value changes, and the Comment rich-text column is added with every
            // callback null.
            columns
                .AddTextColumn(c => c.Id, SortResultsById, null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn(c => c.ControlName, ConfigureResultLot, null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn(c => c.Run, CenterAlignIntColumn, null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn(c => c.QcLotDto.LotNumber, CreateResultColumn, null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn(c => c.TestName, AutoSizeColumnToDisplayed, null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn(c => c.Instrument, ConfigureReadOnlyIntColumn, OnAlphaResultCellEdit, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn(c => c.Result, ConfigureEditableTextColumn, OnResultComboCellEdit, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn(c => c.PreviewExpectedResult, CenterAlignTextColumn, null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn(c => c.PreviewResultFlag, ConfigureResultColumn, null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn(c => c.PreviewReferenceRange, CreateRemarksColumn, null, null, null, null, false, Priority2.None, null, false)
                .AddDateColumn(c => c.EntryDate, ConfigureDateColumn, OnApplyAllCellValueChanged, null, null)
                .AddRichTextColumn(c => c.Comment, null, null, null, null)
                ;
        }

        private void NotifySelectedRows()
        {
            int controlCount = controlResults.GetSelectedCount();
            IEnumerable<QCControlAlphaResultDTO> controls = controlResults.GetRows();
            // The control grid's handler runs before the result grid's handler. Each event args
            // object carries null as its first argument, the grid's selected count and the rows
            // from GetRows.
            OnResultsRowSelected(controlResults.GetGridView(),
                new RowselectedEventArgs(null, controlCount, controls));

            int resultCount = alphaResults.GetSelectedCount();
            IEnumerable<QCAlphaResultDTO> results = alphaResults.GetRows();
            OnCommentRowSelected(alphaResults.GetGridView(),
                new RowselectedEventArgs(null, resultCount, results));
        }
    }
}
