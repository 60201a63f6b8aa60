/*
 * Configures the grid columns and reads the control values for the QC control editor. The outer
 * partial class adds helpers that fetch the selected control's comment from qcControlService and
 * open three quantity buttons. The nested ColumnDelegates class keeps static delegate fields that
 * point at methods of its single Instance. Each field is filled the first time it is read, through
 * the `field ?? (field = Instance.Method)` pattern, and that same delegate is reused afterwards.
 * ConfigureQCLevelGrid builds a two-level descending sort on TestItem queries, and
 * BuildQCLevelFilter adds the code, short name and name columns. The remaining builders set
 * localized captions, size modes and sort flags on QC control and unit columns.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.XtraEditors;
using LIS.Express.Controls.AdvancedTextEdit;
using MIVITIX.Core.BusinessLogic.Utils;
using MIVITIX.Core.DataTransferObjects.Common;
using MIVITIX.Core.DataTransferObjects.QC.QCControls;
using MIVITIX.Core.DataTransferObjects.QC.QCLots;
using MIVITIX.Core.DataTransferObjects.Vendors.Instruments;
using MIVITIX.Core.Domain.Data.Entities.QC;
using MIVITIX.Core.Shared.Enums;

namespace App.Billing
{
    internal partial class QCControlEditor : GridForm
    {
        /// <summary>
        /// Returns the comment for the current row by passing SelectedId.Value to qcControlService,
        /// so the result depends on which row is selected when this is called.
        /// </summary>
        private string GetCommentText()
        {
            return qcControlService.GetCommentById(SelectedId.Value);
        }

        /// <summary>
        /// Each of the three Show methods calls ShowUIManager(true) on a different button: this one
        /// on quantityButtonThird, and the next two on instrumentQuantityButton and
        /// lotQuantityButton.
        /// </summary>
        private void ShowQuantityButtonThird()
        {
            quantityButtonThird.ShowUIManager(true);
        }

        private void ShowQuantityButtonSecond()
        {
            instrumentQuantityButton.ShowUIManager(true);
        }

        private void ShowQuantityButtonFirst()
        {
            lotQuantityButton.ShowUIManager(true);
        }

        [Serializable]
        private sealed partial class ColumnDelegates
        {
            /// <summary>
            /// These static fields are shared by every use of the class and start out null. Methods
            /// below assign them on first use, and code that reads a field before then gets null.
            /// </summary>
            public static Func<IQueryable<QCControl>, IQueryable<QCControl>> ControlQueryFilter;
            public static Func<AdvancedTextEdit, string> EditorTextReader;
            public static Func<AdvancedTextEdit, string> EditorTextSource;
            public static Func<AdvancedTextEdit, string> EditorTextValue;
            public static Func<RadioGroup, object> RadioGroupValueReader;
            public static Func<ComboBoxEdit, QCLevel> LevelComboSelector;
            public static Action<GridColumnBuilder2<QCControlDTO, string>> QCControlNameColumn;
            public static Action<GridColumnBuilder2<QCControlDTO, string>> QCControlDescriptionColumn;
            public static Action<GridColumnBuilder2<QCControlDTO, QCLevel>> QCControlLevelColumn;
            public static Action<GridColumnBuilder2<QCControlDTO, QCResultType>> QCControlResultColumn;
            public static Action<GridColumnBuilder2<QCControlDTO, string>> QCControlTextColumn;
            public static Action<GridColumnBuilder2<QCControlDTO, string>> QCControlCommentColumn;
            public static Action<GridColumnBuilder2<QCControlDTO, string>> QCControlUnitColumn;
            public static Action<GridColumnBuilder2<UnitOfMeasureDTO, string>> UnitOfMeasureNameColumn;
            public static Func<QCLevel, EnumItem> LevelItemFactory;
            public static Action<GridColumnBuilder2<TestItem, string>> MeasureCodeColumn;
            public static Action<GridColumnBuilder2<TestItem, string>> MeasureShortNameColumn;
            public static Action<GridColumnBuilder2<TestItem, string>> MeasureExtraColumn;
            public static Action<GridColumnConfigurator<TestItem>> MeasureSortAction;
            public static Action<GridColumnBuilder2<TestItem, string>> MeasureTextColumn;
            public static Action<GridColumnBuilder2<TestItem, string>> MeasureDisplayColumn;
            public static Action<GridColumnBuilder2<TestItem, string>> MeasureNameColumn;
            public static Action<GridColumnConfigurator<TestItem>> MeasureSortHandler;
            public static Action<IDtoQuery2<TestItem>> MeasureRowAction;
            public static Action<GridColumnBuilder2<InstrumentDTO, string>> InstrumentNameColumn;
            public static Action<GridColumnBuilder2<InstrumentDTO, string>> InstrumentCodeColumn;
            public static Action<GridColumnConfigurator<InstrumentDTO>> InstrumentSortAction;
            public static Action<GridColumnBuilder2<InstrumentDTO, string>> InstrumentTextColumn;
            public static Action<GridColumnBuilder2<InstrumentDTO, string>> InstrumentDescriptionColumn;
            public static Action<GridColumnConfigurator<InstrumentDTO>> InstrumentSortHandler;
            public static Action<IDtoQuery2<InstrumentDTO>> InstrumentRowAction;
            public static Action<GridColumnBuilder2<QCLotDTO, string>> QCLotCodeColumn;
            public static Action<GridColumnBuilder2<QCLotDTO, string>> QCLotNameColumn;
            public static Action<GridColumnBuilder2<QCLotDTO, DateTime>> QCLotDateColumn;
            public static Action<GridColumnConfigurator<QCLotDTO>> QCLotSortAction;
            public static Action<GridColumnBuilder2<QCLotDTO, string>> NameColumnInit;
            public static Action<GridColumnBuilder2<QCLotDTO, string>> LotNumberColumnInit;
            public static Action<GridColumnBuilder2<QCLotDTO, DateTime>> ExpirationColumnInit;
            public static Action<GridColumnBuilder2<QCLotDTO, string>> ActiveDisplayColumnInit;
            public static Action<GridColumnConfigurator<QCLotDTO>> QCLotSortHandler;
            public static Action<IDtoQuery2<QCLotDTO>> QCLotRowAction;

            /// <summary>
            /// The single instance that every cached delegate is bound to. It holds no state of its
            /// own, so all the delegates act as stateless helpers.
            /// </summary>
            public static readonly ColumnDelegates Instance = new ColumnDelegates();

            /// <summary>
            /// An identity filter: it returns the query unchanged and adds no conditions.
            /// </summary>
            internal IQueryable<QCControl> PassThroughQuery(IQueryable<QCControl> query)
            {
                return query;
            }

            /// <summary>
            /// This method and the two readers after it all return ctl.Text, so any of them can
            /// serve where a string reader for an AdvancedTextEdit is expected.
            /// </summary>
            internal string GetEditorText(AdvancedTextEdit ctl)
            {
                return ctl.Text;
            }

            internal string ReadEditorText(AdvancedTextEdit ctl)
            {
                return ctl.Text;
            }

            internal string ReadEditorContent(AdvancedTextEdit ctl)
            {
                return ctl.Text;
            }

            /// <summary>
            /// Returns EditValue untyped as object, so the caller must cast it to the type the
            /// radio group items carry.
            /// </summary>
            internal object GetRadioGroupValue(RadioGroup ctl)
            {
                return ctl.EditValue;
            }

            /// <summary>
            /// Converts the position in the list straight into the enum, so the combo items must
            /// appear in the same order as the numeric QCLevel values. For example, index 2 becomes
            /// (QCLevel)2. With nothing selected, SelectedIndex is -1 and the cast still succeeds,
            /// producing -1.
            /// </summary>
            internal QCLevel GetSelectedLevel(ComboBoxEdit ctl)
            {
                return (QCLevel)ctl.SelectedIndex;
            }

            /// <summary>
            /// DisplayedCells sizes the column to the cells currently visible, so its width can
            /// change as the user scrolls.
            /// </summary>
            internal void AutoSizeQCControlNameColumn(GridColumnBuilder2<QCControlDTO, string> column)
            {
                column.WithAutoSizeMode(DataGridViewAutoSizeColumnMode.DisplayedCells);
            }

            internal void AutoSizeQCControlDescriptionColumn(GridColumnBuilder2<QCControlDTO, string> column)
            {
                column.WithAutoSizeMode(DataGridViewAutoSizeColumnMode.DisplayedCells);
            }

            internal void AutoSizeQCControlLevelColumn(GridColumnBuilder2<QCControlDTO, QCLevel> column)
            {
                column.WithAutoSizeMode(DataGridViewAutoSizeColumnMode.DisplayedCells);
            }

            /// <summary>
            /// Unlike the name, description and level columns, this one also gets a localized
            /// caption from ResourceStrings before autosizing.
            /// </summary>
            internal void AutoSizeQCControlResultColumn(GridColumnBuilder2<QCControlDTO, QCResultType> column)
            {
                column.WithCaption(ResourceStrings.GetString2(173449))
                      .WithAutoSizeMode(DataGridViewAutoSizeColumnMode.DisplayedCells);
            }

            /// <summary>
            /// Fill lets this column take up the grid's leftover width. Sorting is turned off so
            /// clicking the header does not reorder rows by this text.
            /// </summary>
            internal void FillQCControlTextColumn(GridColumnBuilder2<QCControlDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(17962))
                      .WithAutoSizeMode(DataGridViewAutoSizeColumnMode.Fill)
                      .WithAllowSort(false);
            }

            internal void FillQCControlCommentColumn(GridColumnBuilder2<QCControlDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(265097))
                      .WithAutoSizeMode(DataGridViewAutoSizeColumnMode.Fill)
                      .WithAllowSort(false);
            }

            /// <summary>
            /// Reuses the same resource caption as the UnitOfMeasureDTO name column below, so both
            /// grids show the same header.
            /// </summary>
            internal void AutoSizeQCControlUnitColumn(GridColumnBuilder2<QCControlDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(13842))
                      .WithAutoSizeMode(DataGridViewAutoSizeColumnMode.DisplayedCells);
            }

            /// <summary>
            /// Sets only the caption and leaves the size mode at the builder's default.
            /// </summary>
            internal void AutoSizeUnitOfMeasureColumn(GridColumnBuilder2<UnitOfMeasureDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(13842));
            }

            /// <summary>
            /// Pairs the display string from EnumHelper.ValueToString (called with its second
            /// argument true) with the level itself, so a list can show text while keeping the enum
            /// value.
            /// </summary>
            internal EnumItem CreateLevelItem(QCLevel level)
            {
                return new EnumItem(EnumHelper.ValueToString<QCLevel>(level, true), level);
            }

            /// <summary>
            /// Sorts descending first by the columns from BuildQCLevelFilter, then by
            /// ApplyCodeAndShortNameFilters. The first call stores both delegates in the static
            /// fields, and later calls reuse them.
            /// </summary>
            internal void ConfigureQCLevelGrid(IDtoQuery2<TestItem> query)
            {
                query.SortBy(MeasureSortAction ?? (MeasureSortAction = Instance.BuildQCLevelFilter), ColumnSortOrder.Descending)
                     .ThenSortBy(MeasureSortHandler ?? (MeasureSortHandler = Instance.ApplyCodeAndShortNameFilters), ColumnSortOrder.Descending);
            }

            internal void BuildQCLevelFilter(GridColumnConfigurator<TestItem> columns)
            {
                // Adds three editable columns for Code, ShortName and Name, each with its caption
                // delegate cached in its own static field. Every other argument is the same across
                // the three, so only the property and the caption differ.
                columns.AddEditableColumn<string>(x => x.Code, MeasureCodeColumn ?? (MeasureCodeColumn = Instance.ReadMeasureCode), null, null, null, null, false, Priority2.None, null, null, null, null, false)
                       .AddEditableColumn<string>(x => x.ShortName, MeasureShortNameColumn ?? (MeasureShortNameColumn = Instance.ReadMeasureShortName), null, null, null, null, false, Priority2.None, null, null, null, null, false)
                       .AddEditableColumn<string>(x => x.Name, MeasureExtraColumn ?? (MeasureExtraColumn = Instance.ReadMeasureExtra), null, null, null, null, false, Priority2.None, null, null, null, null, false);
            }

            /// <summary>
            /// Sets the Code column caption. The two methods after it caption ShortName and Name
            /// the same way, each from its own resource id.
            /// </summary>
            internal void ReadMeasureCode(GridColumnBuilder2<TestItem, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(160893));
            }

            internal void ReadMeasureShortName(GridColumnBuilder2<TestItem, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(160931));
            }

            internal void ReadMeasureExtra(GridColumnBuilder2<TestItem, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(172760));
            }
        }
    }
}
