/*
 * Supplies the grid column and sort delegates that the QC control editor uses for test items,
 * instruments and QC lots. Each configuration method adds columns to a GridColumnConfigurator. It
 * gives every column a setup method that sets the column's caption, its auto-size mode, or both.
 * Setup delegates are created from Instance on first use and kept in fields, so later calls reuse
 * the same delegate object. The two sort methods hand whole column-configuring methods to SortBy
 * and ThenSortBy, so sorting and column layout go through the same cached delegates.
 */
using System;
using System.Windows.Forms;

using DevExpress.Data;

using MIVITIX.Core.DataTransferObjects.QC.QCLots;
using MIVITIX.Core.DataTransferObjects.Vendors.Instruments;

namespace App.Billing
{
    internal partial class QCControlEditor : GridForm
    {
        private sealed partial class ColumnDelegates
        {
            /// <summary>
            /// Adds three string columns in this order: Code, ShortName, then Name, each with its
            /// own caption setter from the methods below.
            /// </summary>
            internal void ApplyCodeAndShortNameFilters(GridColumnConfigurator<TestItem> configurator)
            {
                // The ?? assignment stores the method-group delegate on the first call; later
                // calls reuse the stored delegate instead of allocating a new one each time the
                // grid is configured.
                configurator
                    .AddEditableColumn<string>(item => item.Code, MeasureTextColumn ?? (MeasureTextColumn = Instance.SetCodeHeader),
                        null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn<string>(item => item.ShortName, MeasureDisplayColumn ?? (MeasureDisplayColumn = Instance.SetShortNameHeader),
                        null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn<string>(item => item.Name, MeasureNameColumn ?? (MeasureNameColumn = Instance.SetDescriptionHeader),
                        null, null, null, null, false, Priority2.None, null, null, null, null, false);
            }

            internal void SetCodeHeader(GridColumnBuilder2<TestItem, string> column)
            {
                // Captions are looked up from ResourceStrings by numeric id, so the visible text
                // depends on the loaded resources, not on this code.
                column.WithCaption(ResourceStrings.GetString2(160893));
            }

            internal void SetShortNameHeader(GridColumnBuilder2<TestItem, string> column)
            {
                // Id 160931 is also used for both instrument Name captions below, so changing that
                // resource changes all three headers.
                column.WithCaption(ResourceStrings.GetString2(160931));
            }

            internal void SetDescriptionHeader(GridColumnBuilder2<TestItem, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(172760));
            }

            internal void SortInstrumentsByCode(IDtoQuery2<InstrumentDTO> query)
            {
                // The primary and secondary sort are both descending. Each receives a method that
                // adds Code then Name columns for InstrumentDTO, cached the same way as the column
                // setters.
                query
                    .SortBy(InstrumentSortAction ?? (InstrumentSortAction = Instance.FilterInstrumentsByCodeAndName), ColumnSortOrder.Descending)
                    .ThenSortBy(InstrumentSortHandler ?? (InstrumentSortHandler = Instance.FilterInstrumentsByCodeOrName), ColumnSortOrder.Descending);
            }

            /// <summary>
            /// Adds Code then Name with the same caption ids as FilterInstrumentsByCodeOrName, but
            /// through its own pair of cached fields.
            /// </summary>
            internal void FilterInstrumentsByCodeAndName(GridColumnConfigurator<InstrumentDTO> configurator)
            {
                configurator
                    .AddEditableColumn<string>(instrument => instrument.Code, InstrumentNameColumn ?? (InstrumentNameColumn = Instance.SetInstrumentCodeHeader),
                        null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn<string>(instrument => instrument.Name, InstrumentCodeColumn ?? (InstrumentCodeColumn = Instance.SetInstrumentNameHeader),
                        null, null, null, null, false, Priority2.None, null, null, null, null, false);
            }

            internal void SetInstrumentCodeHeader(GridColumnBuilder2<InstrumentDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(400283));
            }

            internal void SetInstrumentNameHeader(GridColumnBuilder2<InstrumentDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(160931));
            }

            /// <summary>
            /// Serves as the ThenSortBy step of SortInstrumentsByCode. Its columns and captions
            /// match FilterInstrumentsByCodeAndName, so both sort levels build identical layouts.
            /// </summary>
            internal void FilterInstrumentsByCodeOrName(GridColumnConfigurator<InstrumentDTO> configurator)
            {
                configurator
                    .AddEditableColumn<string>(instrument => instrument.Code, InstrumentTextColumn ?? (InstrumentTextColumn = Instance.ApplyInstrumentCodeCaption),
                        null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn<string>(instrument => instrument.Name, InstrumentDescriptionColumn ?? (InstrumentDescriptionColumn = Instance.ApplyInstrumentNameCaption),
                        null, null, null, null, false, Priority2.None, null, null, null, null, false);
            }

            internal void ApplyInstrumentCodeCaption(GridColumnBuilder2<InstrumentDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(400283));
            }

            internal void ApplyInstrumentNameCaption(GridColumnBuilder2<InstrumentDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(160931));
            }

            internal void SortQcLotsByName(IDtoQuery2<QCLotDTO> query)
            {
                // The primary sort uses the name, lot number and expiry layout, and the secondary
                // sort uses ConfigureLotColumns; both are descending.
                query
                    .SortBy(QCLotSortAction ?? (QCLotSortAction = Instance.FilterQcLotsByNameLotNumberExpiry), ColumnSortOrder.Descending)
                    .ThenSortBy(QCLotSortHandler ?? (QCLotSortHandler = Instance.ConfigureLotColumns), ColumnSortOrder.Descending);
            }

            internal void FilterQcLotsByNameLotNumberExpiry(GridColumnConfigurator<QCLotDTO> configurator)
            {
                configurator
                    .AddEditableColumn<string>(lot => lot.Name, QCLotCodeColumn ?? (QCLotCodeColumn = Instance.SetQcLotNameAutoSize),
                        null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn<string>(lot => lot.LotNumber, QCLotNameColumn ?? (QCLotNameColumn = Instance.SetQcLotNumberAutoSize),
                        null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn<DateTime>(lot => lot.ExpirationDate, QCLotDateColumn ?? (QCLotDateColumn = Instance.SetQcLotExpirationFill),
                        null, null, null, null, false, Priority2.None, null, null, null, null, false);
            }

            internal void SetQcLotNameAutoSize(GridColumnBuilder2<QCLotDTO, string> column)
            {
                // Only sets the width mode: the column fits its currently displayed cells, and no
                // caption is set here, unlike the other two lot columns.
                column.WithAutoSizeMode(DataGridViewAutoSizeColumnMode.DisplayedCells);
            }

            internal void SetQcLotNumberAutoSize(GridColumnBuilder2<QCLotDTO, string> column)
            {
                // Caption first, then width fitted to the visible cells, so long lot numbers widen
                // the column as they scroll into view.
                column.WithCaption(ResourceStrings.GetString2(265633)).WithAutoSizeMode(DataGridViewAutoSizeColumnMode.DisplayedCells);
            }

            internal void SetQcLotExpirationFill(GridColumnBuilder2<QCLotDTO, DateTime> column)
            {
                // Fill makes the expiry column take whatever grid width remains after the two
                // DisplayedCells columns are sized.
                column.WithCaption(ResourceStrings.GetString2(265721)).WithAutoSizeMode(DataGridViewAutoSizeColumnMode.Fill);
            }
        }
    }
}
