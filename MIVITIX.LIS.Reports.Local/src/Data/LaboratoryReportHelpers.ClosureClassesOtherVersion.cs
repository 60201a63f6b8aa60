/*
 * Provides the small predicates, selectors and factories that the laboratory report builder passes
 * to LINQ, plus filter objects that carry per-call state into those lambdas. DelegateCache methods
 * turn order tests and toxicology rows into result view models and decide which tests, comments
 * and special results qualify. Some of them store a delegate in a DelegateCache field on first use
 * and reuse it afterwards. MedicationFilterContext holds grouped medication ids per order and
 * creates a new filter object for each order test. That filter keeps only the test's medications
 * that are grouped under the same order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Billing;
using MIVITIX.Core.BusinessLogic.Archive.ViewModels.Reports;
using MIVITIX.Core.BusinessLogic.Enums;
using MIVITIX.Core.Domain.Data.Entities.Common.Medications;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Reports.Local.ViewModels;

namespace MIVITIX.LIS.Reports.Local.Data
{
    public static partial class LaboratoryReportHelpers
    {
        private sealed partial class DelegateCache
        {
            /// <summary>
            /// Collapses one order's (order, medication) pairs into a single group whose array
            /// holds each medication id once, in first-seen order. For example, pairs (7,3), (7,5),
            /// (7,3) grouped under order 7 give OrderMedicationGroup(7, [3, 5]). Each selector is
            /// created on the first call and stored in a DelegateCache field, so later calls reuse
            /// the same delegate.
            /// </summary>
            internal OrderMedicationGroup<int, int[]> CreateMedicationIdGroup(IGrouping<OrderKey<int>, OrderMedicationKey<int, int>> group)
            {
                return new OrderMedicationGroup<int, int[]>(group.Key.OrderId, group.GroupBy(IdPairValueSelector03 ?? (IdPairValueSelector03 = Instance.SelectMedicationId))
                    .Select(GroupKeySelector2 ?? (GroupKeySelector2 = Instance.SelectGroupKey))
                    .ToArray());
            }

            internal int SelectMedicationId(OrderMedicationKey<int, int> key)
            {
                return key.MedicationID;
            }

            internal int SelectGroupKey(IGrouping<int, OrderMedicationKey<int, int>> group)
            {
                return group.Key;
            }

            internal string SelectReportAs(ToxicologyByTestViewModel x)
            {
                return x.ReportAs;
            }

            /// <summary>
            /// Both the "Blue" value and the exact special-result text must match; string == is
            /// ordinal and case-sensitive, so any other casing or spacing returns false.
            /// </summary>
            internal bool IsVerifiedSpecialResult(ToxicologyByTestViewModel x)
            {
                if (x.ToxicologyVerificationValue == "Blue")
                    return x.SpecialResult == "Amphetamine Detected";
                return false;
            }

            internal int GetItemIdCodeA(ToxicologyByTestViewModel x)
            {
                return x.Id;
            }

            internal IEnumerable<int> SelectMedicationIds(OrderMedicationGroup<int, int[]> group)
            {
                return group.MedicationIds;
            }

            /// <summary>
            /// The special-result text to match comes from the resource table at run time, not from
            /// a literal, so it follows whatever that resource holds.
            /// </summary>
            internal bool IsAlternateSpecialResult(ToxicologyByTestViewModel x)
            {
                if (x.ToxicologyVerificationValue == "Red")
                    return x.SpecialResult == ResourceStrings.GetString(17443);
                return false;
            }

            internal int SelectTestId(ToxicologyByTestViewModel x)
            {
                return x.Id;
            }

            internal IEnumerable<int> SelectGroupMedicationIds(OrderMedicationGroup<int, int[]> group)
            {
                return group.MedicationIds;
            }

            /// <summary>
            /// Same shape as IsVerifiedSpecialResult, but it requires "Red" instead of "Blue".
            /// </summary>
            internal bool IsPrimarySpecialResult(ToxicologyByTestViewModel x)
            {
                if (x.ToxicologyVerificationValue == "Red")
                    return x.SpecialResult == "Amphetamine Detected";
                return false;
            }

            internal int SelectResultId(ToxicologyByTestViewModel x)
            {
                return x.Id;
            }

            internal int SelectOrderId(M2MOrderTest test)
            {
                return test.OrderId;
            }

            internal int SelectOtherMedicationOrderId(OtherMedicationViewModel otherMedication)
            {
                return otherMedication.OrderId;
            }

            /// <summary>
            /// Builds a medication-type preview row: it takes its test data from the order test and
            /// only its medication name from the other-medication entry.
            /// </summary>
            internal LaboratoryResultViewModelPreview CreateOtherMedicationPreview(M2MOrderTest test, OtherMedicationViewModel otherMedication)
            {
                return new LaboratoryResultViewModelPreview(test, ReportToxicologyResultType.Medication)
                {
                    MedicationName = otherMedication.MedicationName
                };
            }

            internal int SelectEntityId(M2MOrderTest test)
            {
                return test.Id;
            }

            internal int SelectToxicologyRowId(ToxicologyByTestViewModel item)
            {
                return item.Id;
            }

            /// <summary>
            /// Builds a final-result preview and copies the toxicology row's ReportAs, verification
            /// value and cut-off onto it.
            /// </summary>
            internal LaboratoryResultViewModelPreview CreateToxicologyPreview(M2MOrderTest test, ToxicologyByTestViewModel item)
            {
                return new LaboratoryResultViewModelPreview(test, ReportToxicologyResultType.TestFinalResult)
                {
                    ReportAs = item.ReportAs,
                    ToxicologyVerificationValue = item.ToxicologyVerificationValue,
                    CutOff = item.CutOff
                };
            }

            /// <summary>
            /// Plain concatenation with no separator; a null part counts as empty, so "A" plus null
            /// gives "A", and two nulls give "".
            /// </summary>
            internal string JoinComments(ToxicologyByTestViewModel item)
            {
                return item.Comment + item.ClinicalRangeComment;
            }

            internal ResultType SelectResultType(LaboratoryResultViewModelPreview preview)
            {
                return preview.ResultType;
            }

            internal ResultType SelectResultTypeKey(IGrouping<ResultType, LaboratoryResultViewModelPreview> group)
            {
                return group.Key;
            }

            /// <summary>
            /// When the order has no collection date, CollectionDate falls back to the order date;
            /// for example, a null CollectionDate with OrderDate D gives D.
            /// </summary>
            internal LaboratoryResultViewModel CreateResultViewModel(M2MOrderTest test)
            {
                return new LaboratoryResultViewModel(test, ReportToxicologyResultType.TestFinalResult)
                {
                    CollectionDate = test.Order.CollectionDate ?? test.Order.OrderDate 
                };
            }

            internal bool HasPrintableResultType(M2MOrderTest test)
            {
                // True for capture-group tests and date-question capture tests by test type, or
                // for any test whose result type is HL7Data, whatever its test type.
                return test.Test.Type == TestType.OrderEntryCaptureGroup || test.Test.Type == TestType.OEDateTypeQuestionCaptureResult || test.Test.ResultType == ResultType.HL7Data;
            }

            internal LaboratoryResultViewModelPreview CreatePreview(M2MOrderTest test)
            {
                return new LaboratoryResultViewModelPreview(test);
            }

            /// <summary>
            /// Same as CreatePreview but flags the row as part of the abnormal group.
            /// </summary>
            internal LaboratoryResultViewModelPreview CreateAbnormalPreview(M2MOrderTest test)
            {
                return new LaboratoryResultViewModelPreview(test)
                {
                    AbnormalGroup = true
                };
            }

            /// <summary>
            /// True if any one of the four comment strings is non-empty; a string holding only
            /// whitespace still counts as a comment.
            /// </summary>
            internal bool HasAnyComments(M2MOrderTest test)
            {
                return !string.IsNullOrEmpty(test.Comments) || !string.IsNullOrEmpty(test.Test.ResultReportComments) || !string.IsNullOrEmpty(test.CanceledComments) || !string.IsNullOrEmpty(test.ClinicalRangeComment);
            }

            internal bool IsCommentTestType(M2MOrderTest test)
            {
                return test.Test.Type == TestType.Comment;
            }

            /// <summary>
            /// Puts the cancellation comment into the report-comment slot, so a canceled test shows
            /// why it was canceled.
            /// </summary>
            internal LaboratoryResultViewModelPreview CreateCanceledCommentPreview(M2MOrderTest test)
            {
                return new LaboratoryResultViewModelPreview(test)
                {
                    ResultReportComment = test.CanceledComments
                };
            }

            internal bool IsNotCommentTestType(M2MOrderTest test)
            {
                return test.Test.Type != TestType.Comment;
            }

            internal LaboratoryResultViewModelPreview CreateDefaultPreview(M2MOrderTest test)
            {
                return new LaboratoryResultViewModelPreview(test, ReportToxicologyResultType.TestFinalResult);
            }

            internal bool IsNotCommentTestTypeAlt(M2MOrderTest test)
            {
                return test.Test.Type != TestType.Comment;
            }

            /// <summary>
            /// Keeps tests that are not toxicology, microbiology or comment tests;
            /// IsStandardTestType and IsGeneralTestType apply the same three exclusions.
            /// </summary>
            internal bool IsNonSpecialTestType(M2MOrderTest test)
            {
                return test.Test.Type != TestType.Toxicology && test.Test.Type != TestType.Microbiology && test.Test.Type != TestType.Comment;
            }

            /// <summary>
            /// Result-model counterpart of CreateCanceledCommentPreview; it uses the constructor
            /// without a toxicology result type.
            /// </summary>
            internal LaboratoryResultViewModel CreateCanceledCommentResult(M2MOrderTest orderTest)
            {
                return new LaboratoryResultViewModel(orderTest)
                {
                    ResultReportComment = orderTest.CanceledComments
                };
            }

            internal bool IsStandardTestType(M2MOrderTest test)
            {
                return test.Test.Type != TestType.Toxicology && test.Test.Type != TestType.Microbiology && test.Test.Type != TestType.Comment;
            }

            internal LaboratoryResultViewModel CreateResultWithDefaults(M2MOrderTest test)
            {
                return new LaboratoryResultViewModel(test, ReportToxicologyResultType.TestFinalResult);
            }

            internal bool IsGeneralTestType(M2MOrderTest test)
            {
                return test.Test.Type != TestType.Toxicology && test.Test.Type != TestType.Microbiology && test.Test.Type != TestType.Comment;
            }
        }

        /// <summary>
        /// Shared state for the per-test medication filters; both fields must be assigned before
        /// any filter is enumerated.
        /// </summary>
        private sealed class MedicationFilterContext
        {
            /// <summary>
            /// One entry per order, holding the distinct medication ids of that order; the filters
            /// look up groups by OrderID.
            /// </summary>
            public List<OrderMedicationGroup<int, int[]>> MedicationIdGroups;
            public OrderMedicationKey<int, int>[] OrderMedications;

            /// <summary>
            /// Returns a lazy sequence: the group lookup runs only when the caller enumerates it.
            /// If MedicationIdGroups is still null at that point, Where throws
            /// ArgumentNullException. A new filter object per call keeps each test's OrderId
            /// separate.
            /// </summary>
            internal IEnumerable<Medication> GetFilteredMedications(M2MOrderTest test)
            {
                MedicationGroupFilter filter = new MedicationGroupFilter();
                filter.Parent = this;
                filter.OrderTest = test;
                return filter.OrderTest.Test.Medications.Where(filter.MatchesGroupedMedication);
            }

            /// <summary>
            /// Applies the same order-id and medication-id match as GetFilteredMedications, through
            /// its own filter object and cached selector.
            /// </summary>
            internal IEnumerable<Medication> GetExcludedMedications(M2MOrderTest test)
            {
                MedicationExclusionFilter filter = new MedicationExclusionFilter();
                filter.Parent = this;
                filter.OrderTest = test;
                return filter.OrderTest.Test.Medications.Where(filter.IsMedicationInOrderGroups);
            }

            /// <summary>
            /// Compares against the medication ids of keys whose order matches the result's order.
            /// For example, with Result.OrderId 7 and keys (7,3) and (8,5), only (7,3) is
            /// considered. The method returns true when Result.MedicationID is missing from those
            /// ids. Contains enumerates immediately, so nothing stays deferred.
            /// </summary>
            internal bool HasUnlistedMedication(LaboratoryResultViewModel viewModel)
            {
                OrderMatchFilter filter = new OrderMatchFilter();
                filter.Result = viewModel;
                IEnumerable<OrderMedicationKey<int, int>> orderMedications = OrderMedications.Where(filter.MatchesResultOrder);
                Func<OrderMedicationKey<int, int>, int> medicationIdSelector = DelegateCache.IdPairValueSelector02 ?? (DelegateCache.IdPairValueSelector02 = DelegateCache.Instance.GetKeyMedicationId);
                return !orderMedications.Select(medicationIdSelector).Contains(filter.Result.MedicationID);
            }
        }

        /// <summary>
        /// Created once per order test; it holds the test so that the predicate passed to Where can
        /// compare order ids.
        /// </summary>
        private sealed class MedicationGroupFilter
        {
            public M2MOrderTest OrderTest;
            public MedicationFilterContext Parent;
            /// <summary>
            /// Created lazily on the first medication checked and then reused for the rest of that
            /// test's medications.
            /// </summary>
            public Func<OrderMedicationGroup<int, int[]>, bool> OrderIdFilter;

            internal bool MatchesGroupedMedication(Medication medication)
            {
                // The groups are rescanned for every medication, so the cost grows with the number
                // of medications times the number of groups.
                IEnumerable<OrderMedicationGroup<int, int[]>> groups = Parent.MedicationIdGroups.Where(OrderIdFilter ?? (OrderIdFilter = MatchesOrderId));
                return groups.SelectMany(DelegateCache.IdGroupValuesSelector01 ?? (DelegateCache.IdGroupValuesSelector01 = DelegateCache.Instance.GetMedicationIds)).Contains(medication.Id);
            }

            internal bool MatchesOrderId(OrderMedicationGroup<int, int[]> group)
            {
                return group.OrderID == OrderTest.OrderId;
            }
        }

        private sealed class MedicationExclusionFilter
        {
            public M2MOrderTest OrderTest;
            public MedicationFilterContext Parent;
            public Func<OrderMedicationGroup<int, int[]>, bool> OrderIdFilter;

            internal bool IsMedicationInOrderGroups(Medication medication)
            {
                IEnumerable<OrderMedicationGroup<int, int[]>> groups = Parent.MedicationIdGroups.Where(OrderIdFilter ?? (OrderIdFilter = MatchesOrderIdOfTest));
                return groups.SelectMany(DelegateCache.IdGroupValuesSelector02 ?? (DelegateCache.IdGroupValuesSelector02 = DelegateCache.Instance.GetMedicationIdList)).Contains(medication.Id);
            }

            internal bool MatchesOrderIdOfTest(OrderMedicationGroup<int, int[]> group)
            {
                return group.OrderID == OrderTest.OrderId;
            }
        }

        /// <summary>
        /// Carries the result model into MatchesResultOrder, because the predicate takes only the
        /// key.
        /// </summary>
        private sealed class OrderMatchFilter
        {
            public LaboratoryResultViewModel Result;

            internal bool MatchesResultOrder(OrderMedicationKey<int, int> key)
            {
                return key.OrderId == Result.OrderId;
            }
        }

        private sealed partial class ReportBuildContext
        {
            /// <summary>
            /// Public fields with no initializers, so each one starts as null until the report code
            /// assigns it.
            /// </summary>
            public IList<ToxicologyByTestViewModel> ToxicologyResults;
            public int[] ConfirmTestIds;
            public List<OrderMedicationGroup<int, int[]>> MedicationIdGroups;
            public Func<int, string> ReportNameResolver;
            public int[] OrderIds;
            public int[] MedicationIds;
        }
    }
}
