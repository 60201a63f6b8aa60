namespace App.Billing {
    using DevExpress.XtraEditors;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Linq.Expressions;
    using System.Reflection;
    
    internal partial class ResultEntryForm : ResultEntryForm3 {
        private sealed partial class DelegateCache {
            public static readonly DelegateCache Instance = new DelegateCache();
            public static Func<TestResultItem, int> OrderKey;

            internal void ConfigureTitleColumn(GridColumnBuilder2<TestResultItem, string> builder) {
                builder.WithCaption(ResourceStrings.GetString2(396263)).WithAllowFocus(false);
            }

            internal void ConfigureNameColumn(GridColumnBuilder2<TestResultItem, string> builder) {
                builder.WithCaption(ResourceStrings.GetString2(397046)).WithAllowFocus(false);
            }

            internal void ConfigureStatusColumn(GridColumnBuilder2<TestResultItem, MIVITIX.Core.Shared.Enums.TestStatus> builder) {
                builder.WithCaption(ResourceStrings.GetString2(13842)).WithHeaderAndCellAlignment(DevExpress.Utils.HorzAlignment.Near, DevExpress.Utils.VertAlignment.Center).WithAllowFocus(false);
            }

            internal void ConfigureCountColumn(GridColumnBuilder2<TestResultItem, int> builder) {
                builder.WithCaption(ResourceStrings.GetString2(390535)).WithVisible(false).WithAllowFocus(false);
            }

            internal void ConfigureCodeColumn(GridColumnBuilder2<TestResultItem, string> builder) {
                builder.WithCaption(ResourceStrings.GetString2(6824)).WithVisible(false).WithAllowFocus(false);
            }

            internal void ConfigureSortColumn(GridColumnBuilder2<TestResultItem, int> builder) {
                builder.WithCaption(ResourceStrings.GetString2(221224)).WithSortOrder(DevExpress.Data.ColumnSortOrder.Ascending).WithAllowFocus(false).WithVisible(false).HideFromCustomization();
            }

            internal int GetTestId(TestResultItem item) {
                return item.TestId;
            }

            internal bool SelectIsLocked(TestResultItem item) {
                return item.IsLocked;
            }

            internal int SelectTestId(EditableResult result) {
                return result.TestId;
            }

            internal bool IsStandardTest(TestResultItem item) {
                return item.Type == MIVITIX.Core.Shared.Enums.TestType.Standard;
            }

            internal int SelectOrderId(TestResultItem item) {
                return item.OrderId;
            }

            internal bool SelectLockedState(TestResultItem item) {
                return item.IsLocked;
            }

            internal bool IsSpecialTest(TestResultItem item) {
                return item.Type == MIVITIX.Core.Shared.Enums.TestType.Standard;
            }

            internal bool SelectReleased(TestResultItem item) {
                return item.Released;
            }

            internal int SelectOrderIdOf(TestResultItem item) {
                return item.OrderId;
            }

            internal bool HasStandardType(TestResultItem item) {
                return item.Type == MIVITIX.Core.Shared.Enums.TestType.Standard;
            }

            internal IEnumerable<EditableResult> SelectResults(PatientOrder order) {
                return order.Results;
            }

            internal IEnumerable<EditableResult> SelectResultList(PatientOrder order) {
                return order.Results;
            }

            internal bool IsStandardTypeCheck(TestResultItem item) {
                return item.Type == MIVITIX.Core.Shared.Enums.TestType.Standard;
            }

            internal IEnumerable<EditableResult> SelectResultCollection(PatientOrder order) {
                return order.Results;
            }
        }

        /// <summary>
        /// Holds one loaded order while its saved status, internal comments and results are
        /// looked up among the reloaded groups.
        /// </summary>
        private sealed class OrderCommentMatcher {
            public PatientOrder orderResult;

            internal bool MatchesStatusGroup(OrderCommentGroup<int, MIVITIX.Core.Shared.Enums.OrderStatus, List<MIVITIX.Core.DataTransferObjects.Common.Comments.OrderInternalCommentDTO>> group) {
                return group.Id == this.orderResult.Id;
            }

            internal bool MatchesCommentGroup(OrderCommentGroup<int, MIVITIX.Core.Shared.Enums.OrderStatus, List<MIVITIX.Core.DataTransferObjects.Common.Comments.OrderInternalCommentDTO>> group) {
                return group.Id == this.orderResult.Id;
            }

            internal bool MatchesTestGroup(IGrouping<int, TestResultItem> group) {
                return group.Key == this.orderResult.Id;
            }
        }

        private sealed class ResultMatcher {
            public TestResultItem savedResult;

            internal bool MatchesResult(EditableResult result) {
                return result.Id == this.savedResult.Id;
            }
        }

        private sealed class ResultLoader {
            public List<int> OrderIds;

            public List<TestResultItem> Tests;

            public MIVITIX.Core.BusinessLogic.Services.Results.Standard.ResultStandardServices ResultServices;

            public List<int> ResultIds;

            public MIVITIX.Core.DataTransferObjects.Results.UpdatedResultAdditionalInfoDTO AdditionalInfo;

            public List<int> ExtraResultIds;

            public MIVITIX.Core.BusinessLogic.Interfaces.Services.OrderEntry.IOrderServices OrderServices;

            public ResultEntryForm Page;

            public List<OrderCommentGroup<int, MIVITIX.Core.Shared.Enums.OrderStatus, List<MIVITIX.Core.DataTransferObjects.Common.Comments.OrderInternalCommentDTO>>> CommentGroups;

            public List<IGrouping<int, TestResultItem>> TestGroups;

            public Func<MIVITIX.Core.DataTransferObjects.OrderEntry.Tests.RatioFormulas.RatioFormulaDTO, bool> RatioFormulaPredicate;

            public Func<PatientOrder, bool> ResultPredicate;

            public ResultLoader() {
            }

            internal bool ContainsResultId(PatientOrder order) {
                return this.OrderIds.Contains(order.Id);
            }

            internal bool HasRatioFormulas(EditableResult result) {
                return result.Test.RatioFormulas.Any<MIVITIX.Core.DataTransferObjects.OrderEntry.Tests.RatioFormulas.RatioFormulaDTO>(this.RatioFormulaPredicate ?? (this.RatioFormulaPredicate = new Func<MIVITIX.Core.DataTransferObjects.OrderEntry.Tests.RatioFormulas.RatioFormulaDTO, bool>(this.ContainsFormulaItem)));
            }

            internal bool ContainsFormulaItem(MIVITIX.Core.DataTransferObjects.OrderEntry.Tests.RatioFormulas.RatioFormulaDTO formula) {
                return this.Tests.Select<TestResultItem, int>(ResultEntryForm.DelegateCache.OrderKey ?? (ResultEntryForm.DelegateCache.OrderKey = new Func<TestResultItem, int>(ResultEntryForm.DelegateCache.Instance.GetTestId))).Contains<int>(formula.FormulaItemTestId.GetValueOrDefault());
            }

            internal void RerunMarkedResults() {
                this.ResultServices.MarkForRerun(this.ResultIds, this.AdditionalInfo, MIVITIX.Core.Shared.Enums.LocationType.Centrifugation, UserAuthenticator.CurrentUserId);
            }

            internal List<TestResultItem> LoadResults() {
                IEnumerable<int> resultIds = this.ResultIds.Union<int>(this.ExtraResultIds);
                IEnumerable<MIVITIX.Core.DataTransferObjects.Results.Standard.ResultStandardDTO> results = this.ResultServices.GetResultById(resultIds, result => (int)result.Type != 8 && (int)result.Type != 16).Cast<MIVITIX.Core.DataTransferObjects.Results.Standard.ResultStandardDTO>();
                return AutoMapper.QueryableExtensions.Extensions.ProjectTo<TestResultItem>(results.AsQueryable<MIVITIX.Core.DataTransferObjects.Results.Standard.ResultStandardDTO>(), LIS.Automapper.LISMapper.Instance.ConfigurationProvider).ToList<TestResultItem>();
            }

            internal List<OrderCommentGroup<int, MIVITIX.Core.Shared.Enums.OrderStatus, List<MIVITIX.Core.DataTransferObjects.Common.Comments.OrderInternalCommentDTO>>> LoadOrderComments() {
                IQueryable<PatientOrder> orderQuery = AutoMapper.QueryableExtensions.Extensions.ProjectTo<PatientOrder>(this.OrderServices.GetOrderResults(this.OrderIds), LIS.Automapper.LISMapper.Instance.ConfigurationProvider);
                Type groupType = typeof(OrderCommentGroup<int, MIVITIX.Core.Shared.Enums.OrderStatus, List<MIVITIX.Core.DataTransferObjects.Common.Comments.OrderInternalCommentDTO>>);
                ParameterExpression order = Expression.Parameter(typeof(PatientOrder), ResourceStrings.GetString2(6503));
                NewExpression group = Expression.New(
                    groupType.GetConstructor(new Type[] { typeof(int), typeof(MIVITIX.Core.Shared.Enums.OrderStatus), typeof(List<MIVITIX.Core.DataTransferObjects.Common.Comments.OrderInternalCommentDTO>) }),
                    new Expression[] {
                        Expression.Property(order, typeof(MIVITIX.Core.DataTransferObjects.LISDTO).GetMethod("get_Id", Type.EmptyTypes)),
                        Expression.Property(order, typeof(PatientOrder).GetMethod("get_Status", Type.EmptyTypes)),
                        Expression.Property(order, typeof(PatientOrder).GetMethod("get_InternalComments", Type.EmptyTypes))
                    },
                    new MemberInfo[] {
                        groupType.GetMethod("get_Id", Type.EmptyTypes),
                        groupType.GetMethod("get_Status", Type.EmptyTypes),
                        groupType.GetMethod("get_InternalComments", Type.EmptyTypes)
                    });
                return orderQuery.Select(Expression.Lambda<Func<PatientOrder, OrderCommentGroup<int, MIVITIX.Core.Shared.Enums.OrderStatus, List<MIVITIX.Core.DataTransferObjects.Common.Comments.OrderInternalCommentDTO>>>>(group, order)).ToList();
            }

            internal void SaveResults() {
                this.Page.OrderData.BeginUpdate();
                this.Page.ResultData.BeginUpdate();
                IEnumerator<PatientOrder> orderEnumerator = this.Page.orders.Where<PatientOrder>(this.ResultPredicate ?? (this.ResultPredicate = new Func<PatientOrder, bool>(this.IsInResultIds))).GetEnumerator();
                try {
                    while (orderEnumerator.MoveNext()) {
                        IGrouping<int, TestResultItem> testGroup;
                        ResultEntryForm.OrderCommentMatcher matcher = new ResultEntryForm.OrderCommentMatcher();
                        matcher.orderResult = orderEnumerator.Current;
                        matcher.orderResult.Status = this.CommentGroups.SingleOrDefault<OrderCommentGroup<int, MIVITIX.Core.Shared.Enums.OrderStatus, List<MIVITIX.Core.DataTransferObjects.Common.Comments.OrderInternalCommentDTO>>>(new Func<OrderCommentGroup<int, MIVITIX.Core.Shared.Enums.OrderStatus, List<MIVITIX.Core.DataTransferObjects.Common.Comments.OrderInternalCommentDTO>>, bool>(matcher.MatchesStatusGroup))?.Status ?? matcher.orderResult.Status;
                        matcher.orderResult.InternalComments = this.CommentGroups.SingleOrDefault<OrderCommentGroup<int, MIVITIX.Core.Shared.Enums.OrderStatus, List<MIVITIX.Core.DataTransferObjects.Common.Comments.OrderInternalCommentDTO>>>(new Func<OrderCommentGroup<int, MIVITIX.Core.Shared.Enums.OrderStatus, List<MIVITIX.Core.DataTransferObjects.Common.Comments.OrderInternalCommentDTO>>, bool>(matcher.MatchesCommentGroup))?.InternalComments ?? matcher.orderResult.InternalComments;
                        testGroup = this.TestGroups.SingleOrDefault<IGrouping<int, TestResultItem>>(new Func<IGrouping<int, TestResultItem>, bool>(matcher.MatchesTestGroup));
                        if (testGroup != null) {
                            using (IEnumerator<TestResultItem> testEnumerator = testGroup.GetEnumerator()) {
                                while (testEnumerator.MoveNext()) {
                                    ResultEntryForm.ResultMatcher resultMatcher = new ResultEntryForm.ResultMatcher();
                                    resultMatcher.savedResult = testEnumerator.Current;
                                    EditableResult result;
                                    result = matcher.orderResult.Results.SingleOrDefault<EditableResult>(new Func<EditableResult, bool>(resultMatcher.MatchesResult));
                                    if (result != null) {
                                        TestResultItem target;
                                        target = result as TestResultItem;
                                        if (target != null) {
                                            TestResultItem saved = resultMatcher.savedResult;
                                            target.ValidRunId = saved.ValidRunId;
                                            target.ValidRun = saved.ValidRun;
                                            target.MarkedForReRun = saved.MarkedForReRun;
                                            target.Comments = saved.Comments;
                                            target.Status = saved.Status;
                                            target.Released = saved.Released;
                                            target.PreliminaryReleased = saved.PreliminaryReleased;
                                            target.ReleasedById = saved.ReleasedById;
                                            target.ReleasedDate = saved.ReleasedDate;
                                            target.PreliminaryReleasedDate = saved.PreliminaryReleasedDate;
                                            target.ClinicalRangeComment = saved.ClinicalRangeComment;
                                            target.AlphaResultCode = saved.AlphaResultCode;
                                            target.MeasuringUnit = saved.MeasuringUnit;
                                            target.ReferenceRange = saved.ReferenceRange;
                                            target.SourceSymbol = saved.SourceSymbol;
                                            target.SourceResult = saved.SourceResult;
                                            target.SourceSpecialResult = saved.SourceSpecialResult;
                                            target.SourceFlag = saved.SourceFlag;
                                            target.SourceCutOff = saved.SourceCutOff;
                                            target.SourceReportAs = saved.SourceReportAs;
                                            target.SourceComment = saved.SourceComment;
                                            target.SourceClinicalRangeComment = saved.SourceClinicalRangeComment;
                                            target.SourceDeltaCheckId = saved.SourceDeltaCheckId;
                                            target.SourceMarkedForReRun = saved.SourceMarkedForReRun;
                                            target.SourceAlphaResultCode = saved.SourceAlphaResultCode;
                                            target.SourceMeasuringUnit = saved.SourceMeasuringUnit;
                                            target.SourceReferenceRange = saved.SourceReferenceRange;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                finally {
                    if (orderEnumerator != null) {
                        orderEnumerator.Dispose();
                    }
                }
                this.Page.commentPanel.CommentsText = string.Empty;
                this.Page.ResultData.EndUpdate();
                this.Page.OrderData.EndUpdate();
            }

            internal bool IsInResultIds(PatientOrder order) {
                return this.OrderIds.Contains(order.Id);
            }
        }
    }
}
