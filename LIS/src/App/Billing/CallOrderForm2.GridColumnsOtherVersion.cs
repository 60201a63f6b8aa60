/*
 * Builds the call-order result grid for CallOrderForm2. BuildCallOrderGrid binds an empty list,
 * applies the column setup and sets row highlighting. Static delegate fields hold method-group
 * delegates bound to the single Instance. Each is created on first use and reused by later builds.
 * ConfigureCallOrderColumns adds seven text columns, and each column's method sets a resource
 * caption and an auto-size mode. Other helpers read ids from results, set up name columns and
 * filters for client and staff lists, and turn order priorities into text. ClientQueryClosure
 * pairs the owning form with a projection from clients to NamedCodeDto rows.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using LIS.Express.Core.GridEntity2.Enum;
using MIVITIX.Core.DataTransferObjects;
using MIVITIX.Core.DataTransferObjects.Rules.Calls;
using MIVITIX.Core.DataTransferObjects.Rules.Calls.Results;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Clients;
using MIVITIX.Core.Shared.Enums;

namespace App.Billing {
    internal partial class CallOrderForm2 : ScannerForm {

        private sealed partial class CallOrderGridCallbacks {
            /// <summary>
            /// Each delegate field starts null and is filled by the "field ?? (field =
            /// Instance.Method)" pattern the first time it is needed. If a field was assigned
            /// earlier, that delegate is used instead of the default method.
            /// </summary>
            public static Action<GridColumnBuilder2<CallOrderResultDTO, object>> CallRulesColumnAction;
            public static Action<GridColumnBuilder2<CallOrderResultDTO, string>> CodeColumnAction;
            public static Action<GridColumnBuilder5<CallOrderResultDTO>> ConfigureCallOrderGridAction;
            public static Func<CallOrderResultDTO, bool> HasCallFilter;
            public static Action<GridColumnBuilder2<CallOrderResultDTO, string>> MeasuringUnitColumnAction;
            public static Action<GridColumnBuilder2<CallOrderResultDTO, string>> NameColumnAction;
            public static Action<GridColumnBuilder2<NamedCodeDto, string>> OrderRowTextHandler;
            public static Action<GridColumnBuilder2<CodeItem, string>> PriorityTextHandler;
            public static Action<GridColumnBuilder2<CallOrderResultDTO, object>> ReferenceRangeColumnAction;
            public static Action<GridColumnBuilder2<CallOrderResultDTO, string>> ResultNoteColumnHandler;
            public static Action<GridColumnBuilder2<CallOrderResultDTO, string>> ResultRemarkColumnHandler;
            public static Func<CallOrderResultDTO, Color> ResultRowColor;
            /// <summary>
            /// Instance is created when the type initializes, so the lazily cached delegates always
            /// have a non-null target to bind to.
            /// </summary>
            public static readonly CallOrderGridCallbacks Instance = new CallOrderGridCallbacks();


            /// <summary>
            /// The grid starts with an empty List as its data source, shows the group panel and has
            /// auto filter turned off. SetRowHighlight receives a predicate and a color. With the
            /// defaults, a row with HasCall set is paired with red.
            /// </summary>
            internal void BuildCallOrderGrid(IGridView<CallOrderResultDTO> gridView) {
                gridView.SetDataSourceWithType(GridDataSourceType.List, new List<CallOrderResultDTO>())
                    .ConfigureGrid(ConfigureCallOrderGridAction ?? (ConfigureCallOrderGridAction = Instance.ConfigureCallOrderColumns))
                    .SetShowGroupPanel(true)
                    .SetAutoFilter(false)
                    .SetRowHighlight(
                        HasCallFilter ?? (HasCallFilter = Instance.TestHasCall),
                        ResultRowColor ?? (ResultRowColor = Instance.ChooseRowColor));
            }

            /// <summary>
            /// Columns are added in this order: code, name, result text, RxVerificationOrFlag,
            /// measuring unit, reference range, call rules. Every call passes the same ten trailing
            /// arguments: four nulls, false, Priority2.None, null and false. The last two columns
            /// use the explicit type argument object, which matches the object-typed builders that
            /// their sizing methods take.
            /// </summary>
            internal void ConfigureCallOrderColumns(GridColumnBuilder5<CallOrderResultDTO> columns) {
                columns
                    .AddTextColumn(x => x.Code,
                        CodeColumnAction ?? (CodeColumnAction = Instance.SizeCodeColumn),
                        null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn(x => x.Name,
                        NameColumnAction ?? (NameColumnAction = Instance.FillNameColumn),
                        null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn(x => x.ResultText,
                        ResultNoteColumnHandler ?? (ResultNoteColumnHandler = Instance.ResetResultTextColumnSizing),
                        null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn(x => x.RxVerificationOrFlag,
                        ResultRemarkColumnHandler ?? (ResultRemarkColumnHandler = Instance.SizeRxFlagColumn),
                        null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn(x => x.MeasuringUnit,
                        MeasuringUnitColumnAction ?? (MeasuringUnitColumnAction = Instance.SizeMeasuringUnitColumn),
                        null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn<object>(x => x.ReferenceRangeOrCutOff,
                        ReferenceRangeColumnAction ?? (ReferenceRangeColumnAction = Instance.SizeReferenceRangeColumn),
                        null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn<object>(x => x.CallRulesText,
                        CallRulesColumnAction ?? (CallRulesColumnAction = Instance.SizeCallRulesColumn),
                        null, null, null, null, false, Priority2.None, null, false);
            }

            /// <summary>
            /// DisplayedCells sizes the column to the content of the rows currently shown. The
            /// caption is looked up by a numeric resource key.
            /// </summary>
            internal void SizeCodeColumn(GridColumnBuilder2<CallOrderResultDTO, string> column) {
                column.WithCaption(ResourceStrings.GetString2(172419))
                    .WithAutoSizeMode(DataGridViewAutoSizeColumnMode.DisplayedCells);
            }

            /// <summary>
            /// Fill gives the name column the width left over by the other columns, so it stretches
            /// and shrinks with the grid.
            /// </summary>
            internal void FillNameColumn(GridColumnBuilder2<CallOrderResultDTO, string> column) {
                column.WithCaption(ResourceStrings.GetString2(6776))
                    .WithAutoSizeMode(DataGridViewAutoSizeColumnMode.Fill);
            }

            /// <summary>
            /// NotSet sets no mode of its own for this column, so the column follows the grid-wide
            /// auto-size setting.
            /// </summary>
            internal void ResetResultTextColumnSizing(GridColumnBuilder2<CallOrderResultDTO, string> column) {
                column.WithCaption(ResourceStrings.GetString2(6419))
                    .WithAutoSizeMode(DataGridViewAutoSizeColumnMode.NotSet);
            }

            internal void SizeRxFlagColumn(GridColumnBuilder2<CallOrderResultDTO, string> column) {
                column.WithCaption(ResourceStrings.GetString2(398099))
                    .WithAutoSizeMode(DataGridViewAutoSizeColumnMode.DisplayedCells);
            }

            internal void SizeMeasuringUnitColumn(GridColumnBuilder2<CallOrderResultDTO, string> column) {
                column.WithCaption(ResourceStrings.GetString2(162451))
                    .WithAutoSizeMode(DataGridViewAutoSizeColumnMode.DisplayedCells);
            }

            internal void SizeReferenceRangeColumn(GridColumnBuilder2<CallOrderResultDTO, object> column) {
                column.WithCaption(ResourceStrings.GetString2(398142))
                    .WithAutoSizeMode(DataGridViewAutoSizeColumnMode.DisplayedCells);
            }

            internal void SizeCallRulesColumn(GridColumnBuilder2<CallOrderResultDTO, object> column) {
                column.WithCaption(ResourceStrings.GetString2(312353))
                    .WithAutoSizeMode(DataGridViewAutoSizeColumnMode.DisplayedCells);
            }

            /// <summary>
            /// This is the default highlight predicate: a row qualifies exactly when its HasCall
            /// flag is true.
            /// </summary>
            internal bool TestHasCall(CallOrderResultDTO result) {
                return result.HasCall;
            }

            /// <summary>
            /// Returns red no matter what the row holds. The result is given to SetRowHighlight
            /// together with the HasCall predicate.
            /// </summary>
            internal Color ChooseRowColor(CallOrderResultDTO result) {
                return Color.Red;
            }

            internal int GetOrderId(CallOrderResultDTO result) {
                return result.OrderId;
            }

            internal int GetLisDtoId(CallOrderDTO callOrder) {
                // Reads Id through the LISDTO type instead of through a member on CallOrderDTO.
                return ((LISDTO)callOrder).Id;
            }

            /// <summary>
            /// The client name column and the staff name column use the same caption key, and both
            /// fit their width to the content.
            /// </summary>
            internal void ApplyClientNameColumn(GridColumnBuilder2<NamedCodeDto, string> column) {
                column.WithCaption(ResourceStrings.GetString2(13842))
                    .FitToBestWidth();
            }

            /// <summary>
            /// Adds Name as an editable column, leaving all four optional arguments null.
            /// </summary>
            internal void AddClientNameFilter(GridBuilder4<NamedCodeDto> grid) {
                grid.AddEditableColumn(x => x.Name, null, null, null, null);
            }

            internal void ApplyStaffNameColumn(GridColumnBuilder2<CodeItem, string> column) {
                column.WithCaption(ResourceStrings.GetString2(13842))
                    .FitToBestWidth();
            }

            internal void AddStaffNameFilter(GridBuilder4<CodeItem> grid) {
                grid.AddEditableColumn(x => x.Name, null, null, null, null);
            }

            /// <summary>
            /// Returns true for every priority except Routine, which means Routine is treated as
            /// the default.
            /// </summary>
            internal bool IsNotDefaultPriority(OrderPriority priority) {
                return priority != OrderPriority.Routine;
            }

            /// <summary>
            /// Display text comes from EnumHelper.ValueToString, called with true as its second
            /// argument.
            /// </summary>
            internal string PriorityToText(OrderPriority priority) {
                return MIVITIX.Core.BusinessLogic.Utils.EnumHelper.ValueToString(priority, true);
            }
        }

        private sealed partial class ClientQueryClosure {
            /// <summary>
            /// Owner refers back to the form. ClientNameSelector turns a query over Client into a
            /// query over NamedCodeDto. Both fields are public and are assigned from outside this
            /// class.
            /// </summary>
            public CallOrderForm2 Owner;
            public Func<IQueryable<Client>, IQueryable<NamedCodeDto>> ClientNameSelector;
        }
    }
}
