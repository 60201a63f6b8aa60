/*
 * Supplies the small callbacks that TestDetailsForm passes to grid-building and query helpers:
 * column layouts for source and question grids, test-type predicates, id selectors, and closure
 * objects that carry a captured test or id list into filter predicates. DelegateCache keeps
 * several callbacks in static fields that are filled from Instance on first use, so later grid
 * setups reuse the same delegate objects. Each closure class exposes public fields that must be
 * set before its predicate runs, and the predicates only read them.
 */
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraEditors.Mask;
using LIS.Express.Forms.MasterFiles.Tests;
using MIVITIX.Core.BusinessLogic.Archive.Helpers;
using MIVITIX.Core.BusinessLogic.Interfaces.Services.OrderEntry.Tests;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Questions;
using MIVITIX.Core.DataTransferObjects.Results.Microbiology;
using MIVITIX.Core.Shared.Enums;
using System.Collections.Generic;

namespace App.Billing
{
    internal partial class TestDetailsForm : EntityEditForm
    {
        private sealed partial class DelegateCache
        {
            /// <summary>
            /// Despite its name, this holds AddQuestionColumnsWithStatus once SortQuestions has
            /// run; it stays null until then.
            /// </summary>
            public static System.Action<GridColumnConfigurator<QuestionDTO>> QuestionClearAction;
            /// <summary>
            /// Filled with SetQuestionStatusCaption the first time AddQuestionColumnsWithStatus
            /// builds its status column.
            /// </summary>
            public static System.Action<GridColumnBuilder2<QuestionDTO, string>> QuestionNameSetter;
            /// <summary>
            /// Holds AddQuestionColumns after the first SortQuestions call.
            /// </summary>
            public static System.Action<GridColumnConfigurator<QuestionDTO>> QuestionResetAction;
            /// <summary>
            /// Filled with SetSourceStatusCaption on the first call to AddSourceColumnsWithStatus.
            /// </summary>
            public static System.Action<GridColumnBuilder2<SourceDTO, string>> SourceNameSetter;
            internal void AddSourceColumnsWithStatus(GridColumnConfigurator<SourceDTO> columns)
            {
                // Adds the Code, Name and ActiveDisplay columns in that order. Only the status
                // column gets a builder callback, which sets its caption, and the ?? assignment
                // creates that delegate once and reuses it afterwards.
                columns
                    .AddEditableColumn<string>(source => source.Code, null, null, null, null, null, false, Priority2.None, null, default(FormatType?), default(MaskType?), null, false)
                    .AddEditableColumn<string>(source => source.Name, null, null, null, null, null, false, Priority2.None, null, default(FormatType?), default(MaskType?), null, false)
                    .AddEditableColumn<string>(source => source.ActiveDisplay, SourceNameSetter ?? (SourceNameSetter = Instance.SetSourceStatusCaption), null, null, null, null, false, Priority2.None, null, default(FormatType?), default(MaskType?), null, false);
            }

            internal void SetSourceStatusCaption(GridColumnBuilder2<SourceDTO, string> column)
            {
                // Uses resource id 13842, the same id the question status column uses, so both
                // grids show the same header text. The returned builder is discarded.
                _ = column.WithCaption(ResourceStrings.GetString2(13842));
            }

            internal void AddSourceColumns(GridColumnConfigurator<SourceDTO> columns)
            {
                columns
                    .AddEditableColumn<string>(source => source.Code, null, null, null, null, null, false, Priority2.None, null, default(FormatType?), default(MaskType?), null, false)
                    .AddEditableColumn<string>(source => source.Name, null, null, null, null, null, false, Priority2.None, null, default(FormatType?), default(MaskType?), null, false);
            }

            /// <summary>
            /// Any type other than TestPanel counts as standalone. IsStandaloneCandidate applies
            /// the identical test.
            /// </summary>
            internal bool IsStandaloneTest(TestTestViewModel test)
            {
                return test.Type != TestType.TestPanel;
            }

            /// <summary>
            /// IsPanelCandidate and IsPanelTarget apply this same check, so the three always agree.
            /// </summary>
            internal bool IsPanel(TestTestViewModel test)
            {
                return test.Type == TestType.TestPanel;
            }

            internal int GetTestId(TestTestViewModel test)
            {
                return test.Id;
            }

            internal bool IsPanelCandidate(TestTestViewModel test)
            {
                return test.Type == TestType.TestPanel;
            }

            internal bool IsStandaloneCandidate(TestTestViewModel test)
            {
                return test.Type != TestType.TestPanel;
            }

            internal bool IsPanelTarget(TestTestViewModel test)
            {
                return test.Type == TestType.TestPanel;
            }

            internal int GetQuestionId(QuestionDTO question)
            {
                return question.Id;
            }

            internal void SortQuestions(IDtoQuery2<QuestionDTO> query)
            {
                // Passes the two question column-configurator delegates as the primary and
                // secondary sort keys, both descending. The first call caches each delegate in its
                // static field.
                var sorted = query
                    .SortBy(QuestionClearAction ?? (QuestionClearAction = Instance.AddQuestionColumnsWithStatus), ColumnSortOrder.Descending)
                    .ThenSortBy(QuestionResetAction ?? (QuestionResetAction = Instance.AddQuestionColumns), ColumnSortOrder.Descending);
            }

            internal void AddQuestionColumnsWithStatus(GridColumnConfigurator<QuestionDTO> columns)
            {
                // Builds the same Code, Name and Text columns as AddQuestionColumns, plus a fourth
                // ActiveDisplay column whose caption comes from SetQuestionStatusCaption.
                columns
                    .AddEditableColumn<string>(question => question.Code, null, null, null, null, null, false, Priority2.None, null, default(FormatType?), default(MaskType?), null, false)
                    .AddEditableColumn<string>(question => question.Name, null, null, null, null, null, false, Priority2.None, null, default(FormatType?), default(MaskType?), null, false)
                    .AddEditableColumn<string>(question => question.Text, null, null, null, null, null, false, Priority2.None, null, default(FormatType?), default(MaskType?), null, false)
                    .AddEditableColumn<string>(question => question.ActiveDisplay, QuestionNameSetter ?? (QuestionNameSetter = Instance.SetQuestionStatusCaption), null, null, null, null, false, Priority2.None, null, default(FormatType?), default(MaskType?), null, false);
            }

            internal void SetQuestionStatusCaption(GridColumnBuilder2<QuestionDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(13842));
            }

            internal void AddQuestionColumns(GridColumnConfigurator<QuestionDTO> columns)
            {
                // This is the three-column layout without the status column.
                columns
                    .AddEditableColumn<string>(question => question.Code, null, null, null, null, null, false, Priority2.None, null, default(FormatType?), default(MaskType?), null, false)
                    .AddEditableColumn<string>(question => question.Name, null, null, null, null, null, false, Priority2.None, null, default(FormatType?), default(MaskType?), null, false)
                    .AddEditableColumn<string>(question => question.Text, null, null, null, null, null, false, Priority2.None, null, default(FormatType?), default(MaskType?), null, false);
            }

            internal string FormatRatio(RatioConfiguration ratio)
            {
                // Concatenates the display form, a resource-defined separator, and the math
                // formula. For example, display "A/B" and formula "x/y" give "A/B", then the
                // separator, then "x/y".
                return ratio.RatioFormulaDisplay + ResourceStrings.GetString2(403460) + ratio.MathFormula;
            }

            internal string JoinItemTexts(TagEditorControl tags)
            {
                // Joins the tag texts with a resource-defined separator. An empty item list yields
                // an empty string.
                return string.Join(ResourceStrings.GetString2(214132), tags.ItemTexts);
            }
        }

        private sealed class MoveClosure
        {
            /// <summary>
            /// This must be assigned before ContainsTest is used. Membership is checked with
            /// List.Contains, which scans the list linearly.
            /// </summary>
            public List<int> TestIds;

            internal bool ContainsTest(TestTestViewModel test)
            {
                return TestIds.Contains(test.Id);
            }
        }

        private sealed class ParentClosure
        {
            public TestTestViewModel Parent;

            public System.Func<TestTestViewModel, bool> ChildFilter;

            internal bool IsChildOfParent(TestTestViewModel test)
            {
                var parentId = test.ParentId;
                int id = Parent.Id;
                // The HasValue check keeps parentless tests from matching. For example, with
                // ParentId null and Parent.Id 0, GetValueOrDefault gives 0, so 0 == 0 is true, but
                // true & false is false. The non-short-circuit & evaluates both sides, which has
                // no side effect here.
                return parentId.GetValueOrDefault() == id & parentId.HasValue;
            }
        }

        private sealed class ChildClosure
        {
            public TestTestViewModel Child;

            internal bool IsSameTest(TestTestViewModel test)
            {
                // Tests are matched by Id only, so a different object with the same id also
                // matches.
                return test.Id == Child.Id;
            }
        }

        private sealed class AllMatchClosure
        {
            public TestTestViewModel Parent;

            internal bool IsNotChildOfParent(TestTestViewModel test)
            {
                var parentId = test.ParentId;
                int id = Parent.Id;
                // This is the negation of IsChildOfParent, so a test with a null ParentId always
                // counts as not a child of Parent.
                return !(parentId.GetValueOrDefault() == id & parentId.HasValue);
            }
        }

        private sealed class RelationMoveClosure
        {
            public TestTestViewModel Parent;

            public System.Func<TestTestViewModel, bool> RelationFilter;

            internal bool IsListedChild(TestTestViewModel test)
            {
                // Membership comes from the parent's own Children id list rather than from the
                // test's ParentId. The two can disagree if those records differ.
                return Parent.Children.Contains(test.Id);
            }
        }

        private sealed class ChildAssignClosure
        {
            public TestTestViewModel Child;

            internal bool IsSameTest(TestTestViewModel test)
            {
                // Same id-only match as ChildClosure.IsSameTest, for the child being assigned.
                return test.Id == Child.Id;
            }
        }

        private sealed partial class QuestionSelection
        {
            /// <summary>
            /// Holds the service, the owning form and the selected question ids for one
            /// question-selection operation.
            /// </summary>
            public ITestService TestService;

            public TestDetailsForm Owner;

            public int[] QuestionIds;
        }
    }
}
