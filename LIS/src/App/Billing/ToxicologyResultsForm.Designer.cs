using System;
using MIVITIX.Core.BusinessLogic.Utils;
using System.Linq;
using System.Windows.Forms;
using LinqKit;

namespace App.Billing {
    internal partial class ToxicologyResultsForm : ResultEntryForm3
    {
        [System.Serializable]
        private sealed partial class DelegateCache2
        {
            public static readonly DelegateCache2 Instance = new DelegateCache2();

            public static Func<EditableOrderResult, int> GroupIndexSelector;
            public static Func<EditableOrderResult, int> GroupIdSelector;
            public static Func<System.Linq.Expressions.Expression<Func<ToxicologyResult2, bool>>, System.Linq.Expressions.Expression<Func<ToxicologyResult2, bool>>, System.Linq.Expressions.Expression<Func<ToxicologyResult2, bool>>> AndPredicateCombiner;
            public static Func<ToxicologyResult2, int> OrderTestIdSelector;
            public static Func<ToxicologyResult2, int> OrderIdSelector;
            public static Func<EditableResult, bool> ResultTypeFilter;
            public static Func<EditableOrderResult, System.Collections.Generic.IEnumerable<EditableResult>> GroupResultsSelector;
            public static Func<ToxicologyResult2, int> TestIdSelector;
            public static Func<EditableResult, int> ResultIdSelector;
            public static Func<ToxicologyResult2, int> ParentOrderIdSelector;
            public static Func<ToxicologyResult2, int> OrderKeySelector;
            public static Func<ToxicologyResult2, bool> TestLockedFilter;
            public static Func<MIVITIX.Core.DataTransferObjects.Results.ClinicalRanges.ClinicalRangeAlphaDTO, bool> RangeEffectiveFilter;
            public static Func<MIVITIX.Core.DataTransferObjects.Results.ClinicalRanges.ClinicalRangeAlphaDTO, string> RangeResultSelector;
            public static Func<ToxicologyResult2, bool> UncommentedCriticalFilter;
            public static Func<ToxicologyResult2, bool> UncommentedReleasedChangeFilter;
            public static Func<ToxicologyResult2, bool> UncommentedAdditionalInfoFilter;
            public static Func<ToxicologyResult2, bool> HasDeltaFilter;
            public static Func<EditableOrderResult, System.Collections.Generic.IEnumerable<EditableResult>> GroupResultsAllSelector;
            public static Func<ToxicologyResult2, bool> ChangedResultFilter;
            public static Func<EditableOrderResult, System.Collections.Generic.IEnumerable<MIVITIX.Core.DataTransferObjects.Common.Comments.OrderInternalCommentDTO>> GroupCommentsSelector;
            public static Func<EditableOrderResult, int> GroupKeySelector;
            public static Func<EditableOrderResult, int> GroupNumberSelector;
            public static Func<EditableResult, int> ResultTestIdSelector;
            public static Func<ToxicologyResult2, bool> RestrictedTestFilter;
            public static Func<ToxicologyResult2, int> OrderNumberSelector;
            public static Func<ToxicologyResult2, bool> ReleasedFilter;

            public static EventHandler SelectAllHandler;

            public static Func<ToxicologyResult2, bool> HasResultFilter;

            public static KeyEventHandler ComboKeyHandler;
            public static Func<MIVITIX.Core.DataTransferObjects.Results.ClinicalRanges.ClinicalRangeAlphaDTO, bool> RangeActiveFilter;
            public static Func<MIVITIX.Core.DataTransferObjects.Results.ClinicalRanges.ClinicalRangeAlphaDTO, string> RangeTextSelector;

            public static Func<EditableOrderResult, System.Collections.Generic.IEnumerable<EditableResult>> GroupAllResultsSelector;
            public static Action<GridColumnBuilder2<EditableOrderResult, int>> HideColumnAction;
            public static Action<GridColumnBuilder2<EditableOrderResult, int>> SortColumnAction;
            public static Action<GridColumnBuilder2<EditableOrderResult, bool>> FlagColumnAction;
            public static Action<GridColumnBuilder2<EditableOrderResult, string>> TextColumnAction;
            public static Action<GridColumnBuilder2<EditableOrderResult, string>> CaptionColumnAction;
            public static Action<GridColumnBuilder2<EditableOrderResult, DateTime?>> DateColumnAction;
            public static Action<GridColumnBuilder2<EditableOrderResult, string>> NoteColumnAction;
            public static Action<GridColumnBuilder2<EditableOrderResult, DateTime>> DateTimeColumnAction;
            public static Action<GridColumnBuilder2<EditableOrderResult, string>> ResultColumnAction;
            public static Action<GridColumnBuilder2<EditableOrderResult, string>> CommentColumnAction;
            public static Action<GridColumnBuilder2<EditableOrderResult, MIVITIX.Core.Shared.Enums.OrderStatus>> StatusColumnAction;
            public static Func<MIVITIX.Core.Shared.Enums.OrderStatus, string> StatusTextSelector;
            public static Action<GridColumnBuilder2<EditableOrderResult, System.Collections.Generic.List<string>>> TagsColumnAction;
            public static Action<GridColumnBuilder2<EditableOrderResult, DateTime?>> NullableDateColumnAction;
            public static Func<EditableResult, int> ResultSortKeySelector;

            public static Action<GridColumnBuilder2<ToxicologyResult2, int>> TestIntColumnAction;
            public static Action<GridColumnBuilder2<ToxicologyResult2, int>> TestNumberColumnAction;
            public static Action<GridColumnBuilder2<ToxicologyResult2, string>> TestTextColumnAction;
            public static Action<GridColumnBuilder2<ToxicologyResult2, string>> TestLabelColumnAction;
            public static Func<ToxicologyResult2, System.Drawing.Brush> TestBrushSelector;
            public static Action<GridColumnBuilder2<ToxicologyResult2, string>> TestNoteColumnAction;
            public static Action<GridColumnBuilder2<ToxicologyResult2, string>> TestCommentColumnAction;
            public static Action<GridColumnBuilder2<ToxicologyResult2, MIVITIX.Core.Shared.Enums.ToxicologyRxVerification>> TestVerificationColumnAction;
            public static Action<GridColumnBuilder2<ToxicologyResult2, string>> TestUnitColumnAction;
            public static Action<GridColumnBuilder2<ToxicologyResult2, string>> TestRangeColumnAction;
            public static Action<GridColumnBuilder2<ToxicologyResult2, int>> TestRankColumnAction;
            public static Action<GridColumnBuilder2<ToxicologyResult2, string>> TestSourceColumnAction;
            public static Func<ToxicologyResult2, bool> TestVisibleFilter;
            public static Func<ToxicologyResult2, bool> TestEnabledFilter;
            public static Func<ToxicologyResult2, bool> TestPinnedFilter;
            public static Func<ToxicologyResult2, bool> TestFlaggedFilter;
            public static Func<ToxicologyResult2, int> TestSortKeySelector;
            public static Func<ToxicologyResult2, bool> TestSelectedFilter;

            public static Func<PatientOrder, System.Collections.Generic.IEnumerable<EditableResult>> GroupTestResultsSelector;
            public static Func<PatientOrder, System.Collections.Generic.IEnumerable<EditableResult>> GroupTestAllResultsSelector;
            public static Func<ToxicologyResult2, bool> TestAvailableFilter;
            public static Func<EditableOrderResult, System.Collections.Generic.IEnumerable<EditableResult>> GroupResultsFlatSelector;
            public static Func<PatientOrder, int> TestGroupKeySelector;

            internal int SelectGroupIndex(EditableOrderResult orderResult) => orderResult.Index;
            internal int SelectGroupId(EditableOrderResult orderResult) => orderResult.Id;
            internal System.Linq.Expressions.Expression<Func<ToxicologyResult2, bool>> CombineWithAnd(System.Linq.Expressions.Expression<Func<ToxicologyResult2, bool>> left, System.Linq.Expressions.Expression<Func<ToxicologyResult2, bool>> right) => left.And<ToxicologyResult2>(right);
            internal int SelectOrderId(ToxicologyResult2 result) => result.OrderId;
            internal int SelectItemId(ToxicologyResult2 result) => result.Id;
            internal System.Collections.Generic.IEnumerable<EditableResult> FilterResultsOfType(EditableOrderResult orderResult) => orderResult.Results.Where<EditableResult>(ResultTypeFilter ?? (ResultTypeFilter = new Func<EditableResult, bool>(Instance.HasRestrictedType)));
            internal bool HasRestrictedType(EditableResult result) => result.Type == MIVITIX.Core.Shared.Enums.TestType.Restricted;
            internal int SelectTestIdentifier(ToxicologyResult2 result) => result.TestId;
            internal int SelectResultId(EditableResult result) => result.Id;
            internal int SelectParentOrderId(ToxicologyResult2 result) => result.OrderId;
            internal int SelectOrderKey(ToxicologyResult2 result) => result.OrderId;
            internal bool IsTestLocked2(ToxicologyResult2 result) => result.IsLocked;
            internal bool IsRangeEffective(MIVITIX.Core.DataTransferObjects.Results.ClinicalRanges.ClinicalRangeAlphaDTO range) => range.Active && range.EffectiveDate <= DateTime.UtcNow;
            internal string SelectRangeResult(MIVITIX.Core.DataTransferObjects.Results.ClinicalRanges.ClinicalRangeAlphaDTO range) => range.Result;
            internal bool HasUncommentedCritical(ToxicologyResult2 result) => result.IsUncommentedCritical;
            internal bool HasUncommentedReleasedChange(ToxicologyResult2 result) => result.IsUncommentedReleasedChanged && result.Type != MIVITIX.Core.Shared.Enums.TestType.Restricted;
            internal bool HasUncommentedAdditionalInfo(ToxicologyResult2 result) => result.IsUncommentedWithAdditionalInfo;
            internal bool HasDeltaFlag(ToxicologyResult2 result) => result.HasDelta;
            internal System.Collections.Generic.IEnumerable<EditableResult> SelectResults(EditableOrderResult orderResult) => orderResult.Results;
            internal bool HasChangedResult(ToxicologyResult2 result) => result.HasChanges && result.HasResult;
            internal System.Collections.Generic.IEnumerable<MIVITIX.Core.DataTransferObjects.Common.Comments.OrderInternalCommentDTO> SelectInternalComments(EditableOrderResult orderResult) => orderResult.InternalComments;
            internal int SelectGroupKey(EditableOrderResult orderResult) => orderResult.Id;
            internal int SelectGroupNumber(EditableOrderResult orderResult) => orderResult.Id;
            internal int SelectResultTestId(EditableResult result) => result.TestId;
            internal bool IsRestrictedTest(ToxicologyResult2 result) => result.Type == MIVITIX.Core.Shared.Enums.TestType.Restricted;
            internal int SelectOrderNumber(ToxicologyResult2 result) => result.OrderId;
            internal bool IsReleased2(ToxicologyResult2 result) => result.Released;
            internal void SelectAllOnEnter(object sender, EventArgs e) { DevExpress.XtraEditors.TextEdit edit = sender as DevExpress.XtraEditors.TextEdit; if (edit != null) edit.SelectAll(); }
            internal bool HasResult(ToxicologyResult2 result) => result.HasResult;
            internal void CommitComboSelection(object sender, System.Windows.Forms.KeyEventArgs e) { if (e.KeyCode == System.Windows.Forms.Keys.Return) { DevExpress.XtraEditors.ComboBoxEdit edit = sender as DevExpress.XtraEditors.ComboBoxEdit; if (edit != null) { DevExpress.XtraEditors.Popup.ComboBoxPopupListBoxForm popup = edit.GetPopupEditForm(); if (popup != null) { edit.SelectedIndex = popup.SelectedItemIndex; } } } }
            internal bool IsRangeActive(MIVITIX.Core.DataTransferObjects.Results.ClinicalRanges.ClinicalRangeAlphaDTO range) => range.Active;
            internal string SelectRangeText(MIVITIX.Core.DataTransferObjects.Results.ClinicalRanges.ClinicalRangeAlphaDTO range) => range.Result;
            internal System.Collections.Generic.IEnumerable<EditableResult> SelectAllResults(EditableOrderResult orderResult) => orderResult.Results;
            internal void HideColumn(GridColumnBuilder2<EditableOrderResult, int> column) { column.WithCaption(ResourceStrings.GetString2(82514)).WithVisible(false); }
            internal void SortColumnAscending(GridColumnBuilder2<EditableOrderResult, int> column) { column.WithCaption(ResourceStrings.GetString2(145603)).WithVisible(false).HideFromCustomization().WithSortOrder(DevExpress.Data.ColumnSortOrder.Ascending); }
            internal void ConfigureFlagColumn(GridColumnBuilder2<EditableOrderResult, bool> column) { column.WithCaption(ResourceStrings.GetString2(396907)).WithWidth(90).WithVisible(false); }
            internal void ConfigureTextColumn(GridColumnBuilder2<EditableOrderResult, string> column) { column.WithCaption(ResourceStrings.GetString2(150837)).WithWidth(90); }
            internal void SetTextColumnWidth(GridColumnBuilder2<EditableOrderResult, string> column) { column.WithWidth(80); }
            internal void ConfigureDateColumn2(GridColumnBuilder2<EditableOrderResult, DateTime?> column) { column.WithCaption(ResourceStrings.GetString2(106938)).WithDisplayFormat(ResourceStrings.GetString2(13978)); }
            internal void ConfigureCaptionColumn(GridColumnBuilder2<EditableOrderResult, string> column) { column.WithCaption(ResourceStrings.GetString2(151094)); }
            internal void ConfigureDateTimeColumn(GridColumnBuilder2<EditableOrderResult, DateTime> column) { column.WithDisplayFormat(ResourceStrings.GetString2(13978)); }
            internal void ConfigureAutoSizeColumn(GridColumnBuilder2<EditableOrderResult, string> column) { column.WithCaption(ResourceStrings.GetString2(18281)).WithAllowFilter(false).WithAllowSort(false).WithAutoSizeMode(System.Windows.Forms.DataGridViewAutoSizeColumnMode.DisplayedCells); }
            internal void ConfigureResultColumn(GridColumnBuilder2<EditableOrderResult, string> column) { column.WithCaption(ResourceStrings.GetString2(109878)); }
            internal void AlignStatusColumn(GridColumnBuilder2<EditableOrderResult, MIVITIX.Core.Shared.Enums.OrderStatus> column) { column.WithHeaderAndCellAlignment(DevExpress.Utils.HorzAlignment.Near, DevExpress.Utils.VertAlignment.Center); }
            internal string StatusToText(MIVITIX.Core.Shared.Enums.OrderStatus status) => status.ValueToString<MIVITIX.Core.Shared.Enums.OrderStatus>(true);
        }
    }
}
