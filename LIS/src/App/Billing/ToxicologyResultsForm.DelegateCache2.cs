/*
 * Sets up the toxicology result grids and holds the working state for validating exports and
 * applying results to selected orders. DelegateCache2 sets up grid columns through a fluent
 * builder, with captions from resource strings plus visibility, sort order, focus and width, and
 * reads flags or ids from result and order rows. ValidationContext keeps the owning form, a test
 * code and test ids, so the export and the result build can run as parameterless delegate calls.
 * ApplyResultsState keeps the order ids, services and loaded tests, which are filled before its
 * predicates and loaders run. It stores a delegate in a field the first time one is needed and
 * reuses it for later filtering.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using AutoMapper.QueryableExtensions;
using DevExpress.Data;
using DevExpress.Utils;
using LIS.Automapper;
using MIVITIX.Core.BusinessLogic.Interfaces.Services.OrderEntry;
using MIVITIX.Core.BusinessLogic.Services.Results;
using MIVITIX.Core.BusinessLogic.Services.Results.Toxicology;
using MIVITIX.Core.DataTransferObjects.Common.Comments;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Tests.RatioFormulas;
using MIVITIX.Core.DataTransferObjects.Results;
using MIVITIX.Core.DataTransferObjects.Results.Toxicology;
using MIVITIX.Core.Shared.Enums;

namespace App.Billing
{
    /// <summary>
    /// Toxicology result entry form
    /// </summary>
    internal partial class ToxicologyResultsForm : ResultEntryForm3
    {
        /// <summary>
        /// Column set-up and row checks used by the result grids
        /// </summary>
        private sealed partial class DelegateCache2
        {
            internal void ConfigureCaptionAlignment(GridColumnBuilder2<EditableOrderResult, List<string>> column)
            {
                // Header and cells sit near-aligned and vertically centred, and sorting is turned
                // off for this list-valued column.
                column.WithCaption(ResourceStrings.GetString2(397342)).WithHeaderAndCellAlignment(HorzAlignment.Near, VertAlignment.Center).WithAllowSort(false);
            }

            internal void ConfigureDateColumn(GridColumnBuilder2<EditableOrderResult, DateTime?> column)
            {
                // The date column starts hidden, and its display format comes from a resource
                // string, so editing that resource changes how dates render.
                column.WithVisible(false).WithDisplayFormat(ResourceStrings.GetString2(13978));
            }

            internal int GetTestId(EditableResult result)
            {
                return result.TestId;
            }

            internal void ConfigureSortAscending(GridColumnBuilder2<ToxicologyResult2, int> column)
            {
                // This hidden key column sets the grid's ascending order. It cannot take focus and
                // is kept out of the customization list, so users cannot reveal it and the row
                // order stays fixed.
                column.WithCaption(ResourceStrings.GetString2(221224)).WithSortOrder(ColumnSortOrder.Ascending).WithAllowFocus(false).WithVisible(false).HideFromCustomization();
            }

            internal void ConfigureSortDescending(GridColumnBuilder2<ToxicologyResult2, int> column)
            {
                // Unlike the ascending key column, this one leaves focus allowed. It is hidden and
                // kept out of customization, and it sorts descending.
                column.WithCaption(ResourceStrings.GetString2(82514)).WithVisible(false).WithSortOrder(ColumnSortOrder.Descending).HideFromCustomization();
            }

            internal void ConfigureTextColumn2(GridColumnBuilder2<ToxicologyResult2, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(172419)).WithAllowFocus(false);
            }

            internal void ConfigureNameColumn(GridColumnBuilder2<ToxicologyResult2, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(6776)).WithWidth(200).WithAllowFocus(false);
            }

            internal Brush GetHighlightBrush(ToxicologyResult2 result)
            {
                return Brushes.Salmon;
            }

            internal void ConfigureCodeColumn(GridColumnBuilder2<ToxicologyResult2, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(397009)).WithAllowFocus(false);
            }

            internal void ConfigureShortColumn(GridColumnBuilder2<ToxicologyResult2, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(293687)).WithAllowFocus(false).WithWidth(80);
            }

            internal void ConfigureRxVerificationColumn(GridColumnBuilder2<ToxicologyResult2, ToxicologyRxVerification> column)
            {
                // The column holds a ToxicologyRxVerification object, and filtering, auto-filter,
                // grouping and sorting are all turned off for it.
                column.WithCaption(ResourceStrings.GetString2(200405)).WithAllowFocus(false).WithAllowFilter(false).WithAutoFilter(false).WithAllowGroup(false).WithAllowSort(false);
            }

            internal void ConfigureRemarksColumn(GridColumnBuilder2<ToxicologyResult2, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(145293)).WithAllowFocus(false).WithVisible(false);
            }

            internal void ConfigureDescriptionColumn(GridColumnBuilder2<ToxicologyResult2, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(397046)).WithAllowFocus(false);
            }

            internal void ConfigureCountColumn(GridColumnBuilder2<ToxicologyResult2, int> column)
            {
                column.WithCaption(ResourceStrings.GetString2(390535)).WithVisible(false).WithAllowFocus(false);
            }

            internal void ConfigureLabelColumn(GridColumnBuilder2<ToxicologyResult2, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(6824)).WithVisible(false).WithAllowFocus(false);
            }

            internal bool IsTestLocked(ToxicologyResult2 result)
            {
                // Reads the row's IsLocked flag.
                return result.IsLocked;
            }

            internal bool IsOrderTestLocked(ToxicologyResult2 result)
            {
                // Checks the same IsLocked flag as IsTestLocked, so both checks always agree for a
                // given row.
                return result.IsLocked;
            }

            internal bool IsPanelTest(ToxicologyResult2 result)
            {
                // A row counts as a panel only when its Type is exactly TestType.Panel.
                return result.Type == TestType.Panel;
            }

            internal bool IsReleased(ToxicologyResult2 result)
            {
                return result.Released;
            }

            internal int GetOrderId(ToxicologyResult2 result)
            {
                return result.OrderId;
            }

            internal bool IsProfileTest(ToxicologyResult2 result)
            {
                return result.Type == TestType.Panel;
            }

            internal IEnumerable<EditableResult> GetResults(PatientOrder order)
            {
                return order.Results;
            }

            internal IEnumerable<EditableResult> GetResultList(PatientOrder order)
            {
                return order.Results;
            }

            internal bool IsPanelCheck(ToxicologyResult2 result)
            {
                return result.Type == TestType.Panel;
            }

            internal IEnumerable<EditableResult> GetOrderResults(EditableOrderResult order)
            {
                return order.Results;
            }

            internal int GetResultId(PatientOrder order)
            {
                return order.Id;
            }
        }

        /// <summary>
        /// State used while validating a test code export
        /// </summary>
        private sealed class ValidationContext
        {
            /// <summary>
            /// Owner must be set before either method is called, because both go through it.
            /// </summary>
            public ToxicologyResultsForm Owner;
            public string TestCode;
            public List<int> TestIds;

            internal bool ValidateCode()
            {
                // Returns whatever the owner's export gives for this code and these test ids.
                return Owner.ExportOrdersToFile(TestCode, TestIds);
            }

            internal bool IsValidationComplete(Task<bool> task)
            {
                // The single & evaluates both sides, so TryBuildResults runs on every call, even
                // when the task has not finished. The result is true only if the task is complete
                // and the build succeeds.
                return task.IsCompleted & Owner.TryBuildResults(TestIds);
            }
        }

        /// <summary>
        /// State used while applying results of the selected orders
        /// </summary>
        private sealed partial class ApplyResultsState
        {
            /// <summary>
            /// These ids decide which orders MatchesOrderId accepts and which orders
            /// LoadOrderComments queries.
            /// </summary>
            public List<int> OrderIds;
            public List<ToxicologyResult2> Tests;
            public ResultToxicologyServices ToxicologyService;
            /// <summary>
            /// The same list goes to the service in MarkResultsForRerun and is unioned with
            /// ExtraResultIds in LoadToxicologyTests.
            /// </summary>
            public List<int> ResultIdsToRerun;
            public UpdatedResultAdditionalInfoDTO AdditionalInfo;
            public List<int> ExtraResultIds;
            public IOrderServices OrderServices;
            public ToxicologyResultsForm Form;
            public List<OrderCommentGroup<int, OrderStatus, List<OrderInternalCommentDTO>>> OrderComments;
            public List<IGrouping<int, ToxicologyResult2>> ResultGroups;
            /// <summary>
            /// Starts null and is filled on the first HasMatchingRatioFormula call.
            /// </summary>
            public Func<RatioFormulaDTO, bool> RatioFormulaFilter;
            public Func<EditableOrderResult, bool> OrderFilter;

            internal bool MatchesOrderId(EditableOrderResult order)
            {
                // List.Contains scans linearly, so each order costs up to OrderIds.Count
                // comparisons.
                return OrderIds.Contains(order.Id);
            }

            internal bool HasMatchingRatioFormula(EditableResult result)
            {
                // On the first call, ??= stores a delegate bound to MatchesFormulaTestId, and
                // later calls reuse it instead of allocating a new one. A result matches when any
                // ratio formula of its test points at one of the loaded Tests.
                return result.Test.RatioFormulas.Any(RatioFormulaFilter ?? (RatioFormulaFilter = MatchesFormulaTestId));
            }

            internal bool MatchesFormulaTestId(RatioFormulaDTO formula)
            {
                // The test-id selector is a static field shared by all instances, created from the
                // cache instance on first use.
                Func<ToxicologyResult2, int> selector = DelegateCache2.TestIdSelector;
                if (selector == null)
                {
                    selector = DelegateCache2.Instance.SelectTestIdentifier;
                    DelegateCache2.TestIdSelector = selector;
                }
                // A formula without a FormulaItemTestId is compared as 0. Tests is projected again
                // on every call, so the cost grows with the number of loaded tests times the
                // number of formulas checked.
                return Tests.Select(selector).Contains(formula.FormulaItemTestId.GetValueOrDefault());
            }

            internal void MarkResultsForRerun()
            {
                // The rerun is recorded against the toxicology result-entry location and the
                // current user.
                ToxicologyService.MarkForRerun(ResultIdsToRerun, AdditionalInfo, LocationType.ToxicologyResultEntry, UserAuthenticator.CurrentUserId);
            }

            /// <summary>
            /// Loads the toxicology results to rerun, leaving out profiles
            /// </summary>
            internal List<ToxicologyResult2> LoadToxicologyTests()
            {
                // Union merges the rerun ids with ExtraResultIds and drops duplicates; for example
                // {5,7} and {7,9} give {5,7,9}. Profile and area-profile rows are filtered out by
                // the predicate passed to the service. Cast throws if any returned item is not a
                // ResultToxicologyDTO, and then each item is projected into a grid row through the
                // AutoMapper configuration.
                return ToxicologyService
                    .GetResultById(ResultIdsToRerun.Union(ExtraResultIds), r => r.Type != TestType.Profile && r.Type != TestType.AreaProfile)
                    .Cast<ResultToxicologyDTO>()
                    .AsQueryable()
                    .ProjectTo<ToxicologyResult2>(LISMapper.Instance.ConfigurationProvider)
                    .ToList();
            }

            /// <summary>
            /// Loads the status and internal comments of the orders
            /// </summary>
            internal List<OrderCommentGroup<int, OrderStatus, List<OrderInternalCommentDTO>>> LoadOrderComments()
            {
                // Order results are projected to EditableOrderResult, so only the members that map
                // carry over.
                IQueryable<EditableOrderResult> orders = OrderServices.GetOrderResults(OrderIds)
                    .ProjectTo<EditableOrderResult>(LISMapper.Instance.ConfigurationProvider);

                // Each order becomes one group of id, status and internal comments, and ToList
                // runs the query at once.
                return orders
                    .Select(r => new OrderCommentGroup<int, OrderStatus, List<OrderInternalCommentDTO>>(r.Id, r.Status, r.InternalComments))
                    .ToList();
            }
        }
    }
}
