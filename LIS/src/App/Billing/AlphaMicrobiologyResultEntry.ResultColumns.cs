/*
 * Sets up the microbiology results grid. It binds the grid to resultItems, defines twelve columns
 * in a fixed sequence and adds six toolbar items, each wired to a click handler on this form. Most
 * columns take their setup delegate from the shared DelegateCache instance. The Result column
 * instead uses FormatResultCell and ConfigureCellEditor, which are instance methods, so its
 * validation, saving and border logic can reach this form's state. ApplySettings copies one
 * preference onto a single result.
 */
using LIS.Express.Core.BarItems;
using MIVITIX.Core.Shared.Enums;

namespace App.Billing
{
    partial class AlphaMicrobiologyResultEntry : ResultEntryForm3
    {
        private sealed partial class DelegateCache
        {
            /// <summary>
            /// The one instance the cached column and selector delegates are bound to.
            /// </summary>
            public static readonly DelegateCache Instance = new DelegateCache();
        }

        /// <summary>
        /// Everything is applied to the editor passed in through one fluent chain, in the order
        /// written. For Comments and Status, null fills the third argument, where Result passes
        /// ConfigureCellEditor, and a fourth delegate is added: GetResultCommentText or
        /// GetTestStatusText.
        /// </summary>
        private void ConfigureColumns(GridEditor2<MicrobiologyTestResult> resultsBindingList)
        {
            // WithDataSource(resultItems) comes first in the chain, and every later AddColumn
            // selector reads a property of MicrobiologyTestResult.
            resultsBindingList
                .WithDataSource(resultItems)
                .AddColumn<int>(x => x.Id, DelegateCache.Instance.ConfigureIdColumn)
                .AddColumn<string>(x => x.TestCode, DelegateCache.Instance.ConfigureCommentColumn)
                .AddColumn<string>(x => x.TestName, DelegateCache.Instance.ConfigureNotesColumn)
                .AddColumn<string>(x => x.Result, FormatResultCell, ConfigureCellEditor)
                .AddColumn<string>(x => x.Flag, DelegateCache.Instance.ConfigureHiddenColumn)
                .AddColumn<string>(x => x.MeasuringUnit, DelegateCache.Instance.ConfigureResultColumn)
                .AddColumn<string>(x => x.ReferenceRange, DelegateCache.Instance.ConfigureUnitColumn)
                .AddColumn<string>(x => x.Comments, DelegateCache.Instance.ConfigureRangeColumn, null, GetResultCommentText)
                .AddColumn<TestStatus>(x => x.Status, DelegateCache.Instance.ConfigureStatusColumn, null, GetTestStatusText)
                .AddColumn<int>(x => x.OrderId, DelegateCache.Instance.ConfigureSortableIdColumn)
                .AddColumn<string>(x => x.OrderCode, DelegateCache.Instance.ConfigureLabelColumn)
                .AddColumn<int>(x => x.Sort, DelegateCache.Instance.ConfigureSortedColumn)
                .AddBarItem(new LISBarItem()
                {
                    Name = "remove",
                    Caption = "Remove",
                    Image = LIS.Properties.Resources.Minus,
                    ClickEvent = OnEditResultClick
                })
                .AddBarItem(new LISBarItem()
                {
                    Name = "EditResult",
                    Caption = "Edit Result/Add Comment",
                    Image = LIS.Properties.Resources.edit_oclimg16,
                    ClickEvent = OnEditOrderClick
                })
                .AddBarItem(new LISBarItem()
                {
                    Name = HeaderText,
                    Caption = "See Comments",
                    ClickEvent = TestItem_ItemClick
                })
                .AddBarItem(new LISBarItem()
                {
                    Name = EmptyText,
                    Caption = "See Results History",
                    ClickEvent = OpenCases
                })
                .AddBarItem(new LISBarItem()
                {
                    Name = PromptText,
                    Caption = "Drill Down",
                    ClickEvent = OnCriticalResultClicked
                })
                .AddBarItem(new LISBarItem()
                {
                    Name = WarningText,
                    Caption = "See Order Details",
                    ClickEvent = OpenDocuments
                });
        }

        /// <summary>
        /// Only the Result column uses this method. Editing, focus and ReadOnly(false) are set when
        /// the column is built. From then on, whether the cell is read-only depends only on the
        /// IsEditableResult predicate at the end of the chain.
        /// </summary>
        private void FormatResultCell(GridColumnBuilder2<MicrobiologyTestResult, string> column)
        {
            // The validator carries the result column's validation message, and every committed
            // edit calls SaveSingleResult. The border uses CanAddComment with GetHighlightBrush
            // and GetMissingCommentsMessage, and IsEditableResult decides when the cell becomes
            // read-only.
            column
                .WithCaption(nameof(MicrobiologyTestResult.Result))
                .WithAllowEdit(true)
                .WithReadOnly(false)
                .WithAllowFocus(true)
                .WithValidator(ValidateResultComment, ResourceStrings.GetString2(216374))
                .WithPostEdit(SaveSingleResult, true)
                .WithBorder(
                    CanAddComment,
                    DelegateCache.Instance.GetHighlightBrush, GetMissingCommentsMessage)
                .WithReadOnlyWhen(IsEditableResult);
        }

        /// <summary>
        /// Takes one result at a time, so it must be called for each result that should carry the
        /// preference.
        /// </summary>
        private void ApplySettings(MicrobiologyTestResult result)
        {
            // The bool is copied when this line runs. A later change to
            // Preferences.AllowCriticalAdditionalInfo does not reach this result until
            // ApplySettings is called again.
            result.AllowCriticalAdditionalInfo = Preferences.AllowCriticalAdditionalInfo;
        }
    }
}
