/*
 * Supplies the column, lookup and query callbacks that TestDetailsForm hands to its grid and
 * lookup builders. The accessor methods read a TextEdit's Text or a SearchLookUpControl's
 * SelectedId. The TestGrid methods set captions, auto-size modes, widths and number formats on
 * column builders. The medication query methods order a MedicationBaseInfoDTO query descending by
 * one column set and then by another; each set adds Code, Name and StatusFormatted columns. The
 * callbacks for those nested steps are kept in static fields, created from Instance on first use
 * and reused afterwards, so every use of this class shares them.
 */
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using LIS.Express.Forms.MasterFiles.Tests;
using MIVITIX.Core.DataTransferObjects.Common.Medications;
using MIVITIX.Core.Shared.Enums;

namespace App.Billing
{
    internal partial class TestDetailsForm : EntityEditForm
    {
        private sealed partial class DelegateCache
        {
            /// <summary>
            /// Lazily filled delegate caches, each null until its first use below and then reused.
            /// Each field has a fixed target: MedicationRowAction holds AddMedicationColumns,
            /// MedicationClearAction holds AddMedicationColumns2, MedicationRemoveAction holds
            /// AddMedicationColumns3, MedicationResetAction holds AddMedicationColumns4, and the
            /// four setters hold the status-caption callbacks.
            /// </summary>
            public static System.Action<GridColumnConfigurator<MedicationModel2>> MedicationClearAction;
            public static System.Action<GridColumnBuilder2<MedicationModel2, string>> MedicationCodeSetter;
            public static System.Action<GridColumnBuilder2<MedicationModel2, string>> MedicationLabelSetter;
            public static System.Action<GridColumnBuilder2<MedicationModel2, string>> MedicationNameSetter;
            public static System.Action<GridColumnBuilder2<MedicationModel2, string>> MedicationNoteSetter;
            public static System.Action<GridColumnConfigurator<MedicationModel2>> MedicationRemoveAction;
            public static System.Action<GridColumnConfigurator<MedicationModel2>> MedicationResetAction;
            public static System.Action<GridColumnConfigurator<MedicationModel2>> MedicationRowAction;
            /// <summary>
            /// Returns the editor's Text unchanged, with no trimming or null handling; GetEditText2
            /// and GetEditText3 have the same body.
            /// </summary>
            internal string GetEditText(TextEdit edit)
            {
                return edit.Text;
            }

            internal string GetEditText2(TextEdit edit)
            {
                return edit.Text;
            }

            internal string GetEditText3(TextEdit edit)
            {
                return edit.Text;
            }

            /// <summary>
            /// Passes the nullable SelectedId through untouched; GetSelectedId2 and GetSelectedId3
            /// are identical.
            /// </summary>
            internal int? GetSelectedId(SearchLookUpControl lookUp)
            {
                return lookUp.SelectedId;
            }

            internal int? GetSelectedId2(SearchLookUpControl lookUp)
            {
                return lookUp.SelectedId;
            }

            internal int? GetSelectedId3(SearchLookUpControl lookUp)
            {
                return lookUp.SelectedId;
            }

            /// <summary>
            /// With DisplayedCells, the column width fits only the rows currently shown on screen
            /// plus the header, not every row.
            /// </summary>
            internal void SizeToDisplayedCells(GridColumnBuilder2<TestGrid, string> column)
            {
                column.WithAutoSizeMode(DataGridViewAutoSizeColumnMode.DisplayedCells);
            }

            /// <summary>
            /// With Fill, the column takes a share of whatever grid width the other columns leave
            /// free.
            /// </summary>
            internal void SizeToFill(GridColumnBuilder2<TestGrid, string> column)
            {
                column.WithAutoSizeMode(DataGridViewAutoSizeColumnMode.Fill);
            }

            /// <summary>
            /// Each With call returns the builder, so one chain sets the resource caption,
            /// DisplayedCells sizing, turns auto filtering off and requests a width of 120.
            /// </summary>
            internal void ConfigureTestTypeColumn(GridColumnBuilder2<TestGrid, TestType> column)
            {
                column.WithCaption(ResourceStrings.GetString2(172760))
                    .WithAutoSizeMode(DataGridViewAutoSizeColumnMode.DisplayedCells)
                    .WithAutoFilter(false)
                    .WithWidth(120);
            }

            /// <summary>
            /// Far alignment puts the header text at the right edge. Focus is disabled, so the cell
            /// cannot be entered. Values are formatted as numeric using a format string read from
            /// resources.
            /// </summary>
            internal void ConfigureDecimalColumn(GridColumnBuilder2<TestGrid, decimal> column)
            {
                column.WithCaption(ResourceStrings.GetString2(283215))
                    .WithHeaderAlignment(HorzAlignment.Far)
                    .WithAllowFocus(false)
                    .WithFormat(FormatType.Numeric, ResourceStrings.GetString2(340957))
                    .WithWidth(100);
            }

            internal void ConfigureCaptionedColumn(GridColumnBuilder2<TestGrid, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(275202))
                    .WithAutoSizeMode(DataGridViewAutoSizeColumnMode.DisplayedCells);
            }

            /// <summary>
            /// Uses caption key 13842, the same key as the status captions of the medication
            /// columns, and requests a width of 60.
            /// </summary>
            internal void ConfigureNarrowColumn(GridColumnBuilder2<TestGrid, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(13842))
                    .WithAutoSizeMode(DataGridViewAutoSizeColumnMode.DisplayedCells)
                    .WithWidth(60);
            }

            /// <summary>
            /// Key selector that projects the DTO's Id; GetMedicationId2 does the same.
            /// </summary>
            internal int GetMedicationId(MedicationBaseInfoDTO medication)
            {
                return medication.Id;
            }

            internal void ConfigureMedicationQuery(IDtoQuery<MedicationBaseInfoDTO, MedicationModel2> query)
            {
                // The primary ordering uses the AddMedicationColumns set and the secondary
                // ordering uses AddMedicationColumns2, both descending. Each ?? builds its
                // delegate from Instance only once and stores it, so later calls reuse the cached
                // objects.
                query.OrderBy(MedicationRowAction ?? (MedicationRowAction = Instance.AddMedicationColumns), ColumnSortOrder.Descending)
                    .ThenOrderBy(MedicationClearAction ?? (MedicationClearAction = Instance.AddMedicationColumns2), ColumnSortOrder.Descending);
            }

            /// <summary>
            /// Adds Code, Name and then StatusFormatted. Only the status column receives a
            /// configure callback; every other optional argument is null, false or Priority2.None.
            /// </summary>
            internal void AddMedicationColumns(GridColumnConfigurator<MedicationModel2> columns)
            {
                columns
                    .AddEditableColumn(m => m.Code, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn(m => m.Name, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn(m => m.StatusFormatted, MedicationNameSetter ?? (MedicationNameSetter = Instance.SetStatusCaption), null, null, null, null, false, Priority2.None, null, null, null, null, false);
            }

            /// <summary>
            /// Sets only the caption, leaving sizing at the builder's defaults; SetStatusCaption2
            /// and SetStatusCaption3 use the same key.
            /// </summary>
            internal void SetStatusCaption(GridColumnBuilder2<MedicationModel2, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(13842));
            }

            /// <summary>
            /// Builds the same three columns as AddMedicationColumns, except that the status
            /// callback is cached in MedicationCodeSetter.
            /// </summary>
            internal void AddMedicationColumns2(GridColumnConfigurator<MedicationModel2> columns)
            {
                columns
                    .AddEditableColumn(m => m.Code, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn(m => m.Name, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn(m => m.StatusFormatted, MedicationCodeSetter ?? (MedicationCodeSetter = Instance.SetStatusCaption2), null, null, null, null, false, Priority2.None, null, null, null, null, false);
            }

            internal void SetStatusCaption2(GridColumnBuilder2<MedicationModel2, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(13842));
            }

            internal int GetMedicationId2(MedicationBaseInfoDTO medication)
            {
                return medication.Id;
            }

            internal void ConfigureMedicationQuery2(IDtoQuery<MedicationBaseInfoDTO, MedicationModel2> query)
            {
                // Mirrors ConfigureMedicationQuery with AddMedicationColumns3 and
                // AddMedicationColumns4. These are cached in MedicationRemoveAction and
                // MedicationResetAction, so the two queries keep separate delegates.
                query.OrderBy(MedicationRemoveAction ?? (MedicationRemoveAction = Instance.AddMedicationColumns3), ColumnSortOrder.Descending)
                    .ThenOrderBy(MedicationResetAction ?? (MedicationResetAction = Instance.AddMedicationColumns4), ColumnSortOrder.Descending);
            }

            /// <summary>
            /// Builds the same three columns again, with the status callback cached in
            /// MedicationNoteSetter.
            /// </summary>
            internal void AddMedicationColumns3(GridColumnConfigurator<MedicationModel2> columns)
            {
                columns
                    .AddEditableColumn(m => m.Code, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn(m => m.Name, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn(m => m.StatusFormatted, MedicationNoteSetter ?? (MedicationNoteSetter = Instance.SetStatusCaption3), null, null, null, null, false, Priority2.None, null, null, null, null, false);
            }

            internal void SetStatusCaption3(GridColumnBuilder2<MedicationModel2, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(13842));
            }

            /// <summary>
            /// Unlike the other three sets, the status column's callback here is ApplyCaption
            /// rather than a SetStatusCaption method; it is cached in MedicationLabelSetter.
            /// </summary>
            internal void AddMedicationColumns4(GridColumnConfigurator<MedicationModel2> columns)
            {
                columns
                    .AddEditableColumn(m => m.Code, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn(m => m.Name, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn(m => m.StatusFormatted, MedicationLabelSetter ?? (MedicationLabelSetter = Instance.ApplyCaption), null, null, null, null, false, Priority2.None, null, null, null, null, false);
            }
        }
    }
}
