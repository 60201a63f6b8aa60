/*
 * Provides a form for entering microbiology results across several patient orders at once, built
 * on ResultEntryForm3, which reads the order and result lists through OrderDataSource and
 * ResultDataSource. CreateAsync builds the form and awaits LoadResultsAsync before returning it,
 * so callers receive a form that is already loaded. BuildResultFilter turns the checkbox state and
 * the id lists into one expression predicate over results. RefreshResultDetails decides which
 * comment and code controls are usable for the current selection and fills the group selector from
 * the test's clinical ranges. SaveSingleResult and SaveResults map orders and results to DTOs,
 * post them through a microbiology result service and queue a UI-thread refresh or rebuild for the
 * affected ids.
 */
#nullable enable
#pragma warning disable CS1591
namespace App.Billing
{   
    using System;
    using MIVITIX.Core.BusinessLogic.Interfaces;
    using MIVITIX.LIS.Environment;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq;
    using System.Linq.Expressions;
    using System.Threading.Tasks;
    using DevExpress.XtraEditors;
    using LIS.Automapper;
    using LIS.Express.Controls;
    using MIVITIX.Core.BusinessLogic.Services.Results.Microbiology;
    using MIVITIX.Core.DataTransferObjects.Results;
    using MIVITIX.Core.DataTransferObjects.Results.MicrobiologyAlphas;
    using MIVITIX.Core.Shared.Enums;
    using MIVITIX.Core.BusinessLogic.Interfaces.Services.Results.Microbiology;
    using DevExpress.XtraEditors.Repository;

    [AreaAttribute(typeof(ResourceEntry53))]
    internal partial class AlphaMicrobiologyResultEntry : ResultEntryForm3
    {
        private readonly Dictionary<string, RepositoryItem> comboBoxCache;
        /// <summary>
        /// Backs OrderDataSource; both save methods look orders up here by id to build the order
        /// DTO.
        /// </summary>
        private BindingList<PatientOrder> orderItems;
        /// <summary>
        /// Backs ResultDataSource.
        /// </summary>
        private BindingList<MicrobiologyTestResult> resultItems;
        /// <summary>
        /// Set to Final whenever a microbiology selection repopulates the group selector.
        /// </summary>
        private ReviewStatus displayMode;
        private IContainer components;
        private GroupControl codeGroup;
        private ComboBoxEdit pageSelector;
        private SimpleButton actionButton;
        private LabelControl filterLabel;
        private FilterHelpIcon commentViewModel;
        private LabelControl statusLabel;
        protected ExpressCommentPanel CommentPanel;
        /// <summary>
        /// These four texts are resolved from resource ids once per form instance, at construction.
        /// </summary>
        private readonly string HeaderText = ResourceStrings.GetString2(216397);
        private readonly string EmptyText = ResourceStrings.GetString2(213274);
        private readonly string PromptText = ResourceStrings.GetString2(216434);
        private readonly string WarningText = ResourceStrings.GetString2(213315);

        public AlphaMicrobiologyResultEntry(SelectionOptions options = SelectionOptions.None)
        {
            // InitializeComponent must run first because the following lines touch
            // designer-created controls.
            InitializeComponent();
            SearchFilter = OrderSearchFilter.OwnOrders;
            comboBoxCache = new Dictionary<string, RepositoryItem>();
            // Stays disabled until RefreshResultDetails finds a selection that allows editing a
            // shared result value.
            codeGroup.Enabled = false;
            commentViewModel.TooltipText = LIS.Properties.Resources.MassResultEntryText;
            ApplyButtonOptions(options);
        }

        protected override ConcurrenceArea ConcurrenceArea => ConcurrenceArea.MassResultEntry;

        protected override IEnumerable<PatientOrder> OrderDataSource
        {
            get { return orderItems; }
        }

        protected override IEnumerable<EditableResult> ResultDataSource
        {
            get { return resultItems; }
        }

        public static async Task<AlphaMicrobiologyResultEntry> CreateAsync(IEnumerable<int> orderIds, IEnumerable<int>? extraIds=null, IEnumerable<int>? otherIds=null, SelectionOptions options=SelectionOptions.None)
        {
            AlphaMicrobiologyResultEntry microInfoForm = new(options);
            // Null extra or other id sequences become empty ones. ConfigureAwait(true) resumes on
            // the captured context, so a caller on the UI thread gets the form back on that
            // thread.
            await (microInfoForm.LoadResultsAsync(orderIds, extraIds ?? Enumerable.Empty<int>(), otherIds ?? Enumerable.Empty<int>())).ConfigureAwait(true);
            return microInfoForm;
        }
        
        private void ClearResultSelection()
        {
            // An index of -1 leaves no group selected.
            pageSelector.SelectedIndex = -1;
        }
        
        /// <summary>
        /// Returns null when neither checkbox adds a predicate, so callers can tell no filter apart
        /// from a filter that rejects everything.
        /// </summary>
        private Expression<Func<MicrobiologyTestResult, bool>>? BuildResultFilter()
        {
            var filterPredicates = new List<Expression<Func<MicrobiologyTestResult, bool>>>();

            if (IncludeOrdersCheck.Checked)
            {
                // Predicate representing the predicate 'x => x.Status == TestStatus.Entered'
                ParameterExpression parameter = Expression.Parameter(typeof(MicrobiologyTestResult));
                // Status is converted to int on both sides, so the test is an integer equality.
                // Each reflection lookup throws InvalidOperationException if the member is not
                // found, instead of building an expression on a null member.
                filterPredicates.Add(
                    Expression.Lambda<Func<MicrobiologyTestResult, bool>>(
                        Expression.Equal(
                            Expression.Convert(
                                Expression.Property(parameter,
                                    typeof(EditableResult).GetMethod("get_Status") ?? throw new InvalidOperationException()),
                                typeof(int)),
                            Expression.Constant((int)TestStatus.Entered, typeof(int))),
                        parameter));
            }

            if (IncludeResultsCheck.Checked)
            {
                // An empty SelectedIds adds no predicate, so an empty selection does not exclude
                // every result.
                if (SelectedIds.Any())
                {

                    // Predicate representing the predicate 'x => SelectedIds.Contains(x.WorkSheetId)'
                    ParameterExpression parameter = Expression.Parameter(typeof(MicrobiologyTestResult));
                    // The list is reached through a constant reference to this form, so it is read
                    // each time the predicate runs; later changes to SelectedIds change what
                    // matches.
                    filterPredicates.Add(
                        Expression.Lambda<Func<MicrobiologyTestResult, bool>>(
                            Expression.Call(
                                Expression.Field(Expression.Constant(this), 
                                    typeof(ResultEntryForm3)
                                        .GetField(nameof(SelectedIds), System.Reflection.BindingFlags.Instance
                                                                                                               | System.Reflection.BindingFlags.NonPublic) ??
                                    throw new InvalidOperationException()),
                                typeof(List<int>).GetMethod("Contains", new[] { typeof(int) }) ?? throw new InvalidOperationException(),
                                Expression.Property(parameter,
                                    typeof(EditableResult).GetMethod("get_WorkSheetId") ?? throw new InvalidOperationException())),
                            parameter));
                }

                // Built the same way against TestId; when both lists are non-empty a result must
                // match both.
                if (FilteredIds.Any())
                {

                    // Predicate representing the predicate 'x => FilteredIds.Contains(x.TestId)'
                    ParameterExpression parameter = Expression.Parameter(typeof(MicrobiologyTestResult));
                    filterPredicates.Add(
                        Expression.Lambda<Func<MicrobiologyTestResult, bool>>(
                            Expression.Call(
                                Expression.Field(Expression.Constant(this), 
                                    typeof(ResultEntryForm3)
                                        .GetField(nameof(FilteredIds), System.Reflection.BindingFlags.Instance
                                                                                                               | System.Reflection.BindingFlags.NonPublic) ??
                                    throw new InvalidOperationException()),
                                typeof(List<int>).GetMethod("Contains", new[] { typeof(int) }) ?? throw new InvalidOperationException(),
                                Expression.Property(parameter,
                                    typeof(EditableResult).GetMethod("get_TestId") ?? throw new InvalidOperationException())),
                            parameter));
                }
            }
            
            
            // Aggregate would throw on an empty list, hence the Any check. With three predicates
            // p1, p2 and p3 the fold gives And(And(p1, p2), p3).
            return filterPredicates.Any() ? filterPredicates.Aggregate((result,next)=>LinqKit.PredicateBuilder.And(result, next)) : null;
        }

        private async Task SaveAdditionalInfoAsync(UpdatedResultAdditionalInfoDTO additionalInfo)
        {
            await SaveMicrobiologyResultsAsync(additionalInfo);
        }

        /// <summary>
        /// A null item or an order id missing from orderItems stops before any service is created;
        /// the shown paths all return an empty sequence.
        /// </summary>
        private IEnumerable<int> SaveSingleResult(IndexedItem<MicrobiologyTestResult> indexedItem)
        {
            MicrobiologyTestResult? testResult = indexedItem.Item;
            if (testResult is null)
            {
                return Enumerable.Empty<int>();
            }

            // SingleOrDefault throws if two loaded orders share the id.
            PatientOrder? foundOrder = orderItems
                .SingleOrDefault(order => order.Id == testResult.OrderId);

            if (foundOrder is null)
            {
                return Enumerable.Empty<int>();
            }

            var saveDTOResult = LISMapper.Instance.Mapper.Map<PatientOrder, OrderResultEditableDTO>(foundOrder);
            var editableResultDT = LISMapper.Instance.Mapper.Map<MicrobiologyTestResult, ResultMicrobiologyAlphaEditableDTO>(testResult);

            using IMicrobiologyResultServices microbiologyResultServices =
                    GlobalConfiguration.Current.Services.Get<IProviderService>().Create<MicrobiologyResultServices>();
            
                // The service is disposed when the method returns, through the using declaration
                // above.
                var saveResult =
                    microbiologyResultServices.PostAndUpdateResult(saveDTOResult, editableResultDT);

                if (!saveResult.HasErrors)
                {
                    // Only this result's id is refreshed, and the refresh is marshalled to the UI
                    // thread.
                    InvokeOnUiThread3(() => TryRefreshResults(new[] { testResult.Id }));
                }
                return Enumerable.Empty<int>();
        }

        private void SaveResults(IEnumerable<MicrobiologyTestResult> results)
        {
            // Materialised once so the emptiness check and the grouping do not enumerate the input
            // twice.
            List<MicrobiologyTestResult> testResults = results.ToList();

            // Empty input returns before any service is created.
            if (!testResults.Any())
            {
                return;
            }

            using IMicrobiologyResultServices microbiologyResultServices =
                GlobalConfiguration.Current.Services.Get<IProviderService>().Create<MicrobiologyResultServices>();
            
            // Grouping by order maps each order to a DTO once and posts all its results against
            // that DTO. For example, results for orders 5, 5 and 7 give two groups, two order
            // mappings, three posts and two rebuild calls.
            foreach (var grouping in testResults.GroupBy(x => x.OrderId))
            {
                
                var orderId = grouping.Key;
                var editableDTO = orderItems.SingleOrDefault(y => y.Id == orderId);

                // If the order is not loaded, its whole group is skipped and no rebuild is queued
                // for it.
                if (editableDTO is null)
                {
                    continue;
                }

                var saveDTOResult = LISMapper.Instance.Mapper.Map<PatientOrder, OrderResultEditableDTO>(editableDTO);
                
                foreach (var testResult in grouping)
                {
                    var editableResultDT = LISMapper.Instance.Mapper.Map<MicrobiologyTestResult, ResultMicrobiologyAlphaEditableDTO>(testResult);
                    
                    var saveResult =
                        microbiologyResultServices.PostAndUpdateResult(saveDTOResult, editableResultDT);

                    if (!saveResult.HasErrors)
                    {
                        // The cast yields null when the matching entry is not the alpha
                        // microbiology DTO type, which skips the merge.
                        var foundResult =
                            saveDTOResult.Results.SingleOrDefault(x => x.Id == editableResultDT.Id) as
                                ResultMicrobiologyAlphaEditableDTO;
                        if (foundResult is not null)
                        {
                            
                            // Mapping into the existing entry copies the posted values into the
                            // order DTO's Results list, so later posts in the same group send the
                            // updated entry.
                            var automergeResultEditableDTO = LISMapper.Instance.Mapper.Map(editableResultDT, foundResult);
                            
                        }
                    }


                }

                // The rebuild is queued per order after all its results are posted, whether or not
                // any post failed.
                InvokeOnUiThread3(()=>TryBuildResults(new[] { orderId }));
            }

        }


        
        private void RefreshResultDetails(List<MicrobiologyTestResult> selectedResults)
        {
            // Comments are editable only for exactly one unlocked result that has a value. A
            // shared result value is editable only for two or more unlocked results that share the
            // first one's TestId and are not a panel. For example, two unlocked results of the
            // same non-panel test enable codeGroup and the comment panel, with empty comment text.
            bool containsLocked = selectedResults.Any(x => x.IsLocked);
            var count = selectedResults.Count;
            var commentsEditable =
                !containsLocked && count == 1 && selectedResults.First().HasResult;

            var currentResult = selectedResults.FirstOrDefault();
            var testId = currentResult?.TestId;
            var resultType = currentResult?.ResultType ?? ResultType.Standard;
            var resultEditable = !containsLocked && count > 1 && testId.HasValue &&
                                 selectedResults.All(x => x.TestId == testId);

            // resultEditable can only be true here when testId has a value, which requires
            // currentResult to be non-null.
            resultEditable = resultEditable && currentResult!.Type != TestType.Panel;

            // With a multiple selection the text is empty even though the panel becomes editable
            // below.
            var comments = commentsEditable
                ? selectedResults.FirstOrDefault()?.Comments
                : string.Empty;


            if (resultEditable)
            {
                commentsEditable = true;
            }

            List<EnumItem> correctGroups = new List<EnumItem>();
            // Options are the test's non-null clinical range groups. The current value is appended
            // if absent so an existing value stays listed; ranges A and B with result C give A, B,
            // C.
            if (resultType == ResultType.Microbiology && testId.HasValue && TestResults.TryGetValue(testId.Value, out var microBiologyTestData))
            {
                
                var availableOptions = microBiologyTestData.ClinicalRangesAlphaMicro
                    .Where(ra => ra.ClinicalRangeGroup is not null).Select(ra => ra.ClinicalRangeGroup).ToList();
                // currentResult is non-null here because testId has a value.
                if (!string.IsNullOrEmpty(currentResult!.Result))
                {
                    if (!availableOptions.Contains(currentResult.Result))
                    {
                        availableOptions.Add(currentResult.Result);
                    }
                }

                foreach (string rangeGroup in availableOptions)
                {
                    correctGroups.Add(new EnumItem(rangeGroup));
                }
            }

            CommentPanel.CommentsText = comments;
            CommentPanel.Enabled = commentsEditable;
            codeGroup.Enabled = resultEditable;
            // For other result types the selector keeps its earlier items, enabled state and
            // selection.
            if (resultType == ResultType.Microbiology)
            {
                pageSelector.Enabled = true;
                displayMode = ReviewStatus.Final;
                pageSelector.Properties.Items.Clear();
                pageSelector.Properties.Items.AddRange(correctGroups);
                pageSelector.SelectedIndex = -1;
            }
        }


        /// <summary>
        /// True for a locked result or a panel test, the same two conditions RefreshResultDetails
        /// uses to keep code editing disabled.
        /// </summary>
        private bool IsEditableResult(MicrobiologyTestResult resultMicrobiologyAlphaDT)
        {
            return resultMicrobiologyAlphaDT.IsLocked ||
                   resultMicrobiologyAlphaDT.Type == TestType.Panel;
        }

        private bool CanAddComment(MicrobiologyTestResult resultMicrobiologyAlphaDT)
        {
            // True when any one of three preference-gated cases holds: an uncommented critical
            // result under AllowCriticalAdditionalInfo, or an uncommented released-and-changed
            // result or an uncommented result with additional info under CommentCorrectedResults.
            return ((Preferences.AllowCriticalAdditionalInfo &&
                     resultMicrobiologyAlphaDT.IsUncommentedCritical)
                    || (Preferences.CommentCorrectedResults &&
                        resultMicrobiologyAlphaDT.IsUncommentedReleasedChanged) ||
                    (Preferences.CommentCorrectedResults &&
                     resultMicrobiologyAlphaDT.IsUncommentedWithAdditionalInfo));
        }
    }
}
