/*
 * Sets up the editor's unit and destination picker queries and supplies reusable callbacks for its
 * grids. Each filter method orders a query with a sort callback, narrows it to rows tied to the
 * form's client, then adds a second ordering, all descending. The callbacks live in static fields
 * of the nested DelegateCache. Each field is filled on first use from a method of the shared
 * Instance and then reused, so every editor form in the process shares the same delegate objects.
 * The cached methods set column captions, widths and sort or filter flags, or read text and
 * schedule descriptions.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using LIS.Express.ViewModels;
using LIS.Express.ViewModels.Physicians;
using MIVITIX.Core.BusinessLogic.Archive.Helpers;
using MIVITIX.Core.DataTransferObjects.Common;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Clients;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Physicians;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Tests;
using MIVITIX.Core.DataTransferObjects.Reports.CustomReport;
using MIVITIX.Core.DataTransferObjects.Rules;
using MIVITIX.Core.DataTransferObjects.Transmissions.Destinations;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Clients;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
using MIVITIX.Core.Domain.Data.Entities.Rules;
using MIVITIX.Core.Domain.Data.Entities.Transmissions;
using MIVITIX.Core.Shared.Enums;

namespace App.Billing
{
    internal partial class ReportRuleEditor : GridForm
    {
        /// <summary>
        /// Client whose units and destinations the filters keep. It is readonly, so it stays fixed
        /// for the form's lifetime, and the lambdas in both filter methods read it through the
        /// form.
        /// </summary>
        private readonly int clientId;

        /// <summary>
        /// Sets up the unit picker query: it orders by the cached unit sorter, keeps units whose
        /// ClientId equals clientId, then adds the secondary unit ordering. For example, with
        /// clientId 7, a unit with ClientId 7 passes the predicate and one with ClientId 3 does
        /// not.
        /// </summary>
        private void ApplyClientFilter(IDtoQuery<UnitDTO, UnitGlassDTO> query)
        {
            // The null-coalescing assignment builds the sorter delegate only on the first call.
            // Later calls, from this form or any other, reuse the stored delegate.
            IDtoQuery<UnitDTO, UnitGlassDTO> sortedQuery = query.OrderBy(
            DelegateCache.UnitGlassSorter ?? (DelegateCache.UnitGlassSorter = DelegateCache.Instance.ApplyUnitGlassSort), DevExpress.Data.ColumnSortOrder.Descending);

            // The predicate compares each unit against the value of the clientId field.
            IDtoQuery<UnitDTO, UnitGlassDTO> filteredQuery = sortedQuery.WhereMatches(unit => unit.ClientId == clientId);

            // Uses the same lazy caching as the primary sorter, but in its own static field so the
            // two orderings stay separate delegates.
            Action<GridColumnConfigurator<UnitGlassDTO>> secondarySorter =
                DelegateCache.UnitGlassSecondarySorter ?? (DelegateCache.UnitGlassSecondarySorter = DelegateCache.Instance.ApplyUnitGlassSecondarySort);
            
            // The secondary ordering is added after the client filter and, like the primary one,
            // sorts descending.
            filteredQuery.ThenOrderBy(secondarySorter, DevExpress.Data.ColumnSortOrder.Descending);
        }

        /// <summary>
        /// Sets up the destination picker query: it orders by the cached destination sorter, keeps
        /// destinations that are Active and whose Clients contain clientId, then adds a secondary
        /// ordering. An inactive destination is dropped even if it lists the client.
        /// </summary>
        private void ApplyDestinationFilter(IDtoQuery<DestinationDTO, DestinationGlassDTO> query)
        {
            // Uses an explicit null check instead of ??, with the same effect: the delegate is
            // built once, stored, and then reused.
            Action<GridColumnConfigurator<DestinationGlassDTO>> destinationSorter = DelegateCache.DestinationSorter;
            if (destinationSorter == null)
            {
                destinationSorter = (DelegateCache.DestinationSorter = DelegateCache.Instance.ApplyDestinationSort);
            }

            IDtoQuery<DestinationDTO, DestinationGlassDTO> sortedQuery = query.OrderBy(destinationSorter, DevExpress.Data.ColumnSortOrder.Descending);

            // The && short-circuits, so Clients is searched only for active destinations. The
            // secondary ordering delegate is cached lazily in the same way as the primary one.
            sortedQuery.WhereMatches(destination => destination.Active && destination.Clients.Contains(clientId)).ThenOrderBy(DelegateCache.DestinationSecondarySorter ?? (DelegateCache.DestinationSecondarySorter = DelegateCache.Instance.BuildDestinationColumnFilters), DevExpress.Data.ColumnSortOrder.Descending);
        }

        [Serializable]
        private sealed partial class DelegateCache
        {
            /// <summary>
            /// Each static delegate slot stays null until a first caller assigns it from the
            /// matching Instance method. Because the slots are static, every editor form shares
            /// them.
            /// </summary>
            public static Func<ReportDefinition, bool> ReportItemPredicate;
            public static Func<IQueryable<ReportRule>, IQueryable<ReportRule>> ReportRuleQueryFilter;
            public static Func<TextEdit, string> EditTextGetter;
            public static Func<TextEdit, string> EditTextValueGetter;
            public static Action<GridColumnBuilder2<ReportRuleDTO, string>> ReportRuleNameColumnSetup;
            public static Action<GridColumnBuilder2<ReportRuleDTO, string>> ReportRuleTitleColumnSetup;
            public static Action<GridColumnBuilder2<ReportRuleDTO, string>> ReportRuleCodeColumnSetup;
            public static Action<GridColumnBuilder2<ReportRuleDTO, SchedulerDTO>> ReportRuleScheduleColumnSetup;
            public static Func<SchedulerDTO, string> ScheduleDescriptionGetter;
            public static Action<GridColumnBuilder2<ReportRuleDTO, bool>> ReportRuleActiveColumnSetup;
            public static Action<GridColumnBuilder2<TestSummary, string>> ReportItemNameColumnSetup;
            public static Action<GridColumnConfigurator<TestSummary>> ReportItemSorter;
            public static Action<GridColumnBuilder2<TestSummary, string>> ReportItemCodeColumnSetup;
            public static Action<GridColumnConfigurator<TestSummary>> ReportItemSecondarySorter;
            public static Action<IDtoQuery<TestWithoutRelationsDTO, TestSummary>> TestQuerySortSetup;
            public static Action<GridBinder<TestWithoutRelationsDTO, TestSummary>> TestColumnSetup;
            public static Action<GridColumnBuilder2<UnitGlassDTO, string>> UnitGlassNameColumnSetup;
            public static Action<GridColumnConfigurator<UnitGlassDTO>> UnitGlassSorter;
            public static Action<GridColumnBuilder2<UnitGlassDTO, string>> UnitGlassCodeColumnSetup;
            public static Action<GridColumnConfigurator<UnitGlassDTO>> UnitGlassSecondarySorter;
            public static Action<GridColumnBuilder2<UnitGlassDTO, string>> UnitGlassLabelColumnSetup;
            public static Action<GridColumnBuilder2<UnitGlassDTO, string>> UnitGlassDescriptionColumnSetup;
            public static Action<GridBinder<UnitDTO, UnitGlassDTO>> UnitColumnSetup;
            public static Action<GridColumnBuilder2<PhysicianGlassDTO, string>> GlassStatusSetter;
            public static Action<GridColumnConfigurator<PhysicianGlassDTO>> PhysicianSorter;
            public static Action<GridColumnBuilder2<PhysicianGlassDTO, string>> GlassStatusSetterAlt;
            public static Action<GridColumnConfigurator<PhysicianGlassDTO>> PhysicianSecondarySorter;
            public static Action<IDtoQuery<PhysicianDTO, PhysicianGlassDTO>> PhysicianQuerySetup;
            public static Action<GridBinder<PhysicianDTO, PhysicianGlassDTO>> PhysicianColumnSetup;
            public static Action<GridColumnBuilder2<DestinationGlassDTO, DestinationType>> DestinationTypeColumnSetup;
            public static Action<GridColumnBuilder2<DestinationGlassDTO, string>> ContactInfoSetter;
            public static Action<GridColumnBuilder2<DestinationGlassDTO, string>> DestinationCodeColumnSetup;
            public static Action<GridColumnConfigurator<DestinationGlassDTO>> DestinationSorter;
            public static Action<GridColumnBuilder2<DestinationGlassDTO, DestinationType>> DestinationTypeFilterSetup;
            public static Action<GridColumnBuilder2<DestinationGlassDTO, string>> ContactInfoFilter;
            public static Action<GridColumnBuilder2<DestinationGlassDTO, string>> DestinationCityColumnSetup;
            public static Action<GridColumnConfigurator<DestinationGlassDTO>> DestinationSecondarySorter;
            public static Action<GridColumnBuilder2<DestinationGlassDTO, string>> ContactInfoSearchFilter;
            public static Action<GridBinder<DestinationDTO, DestinationGlassDTO>> DestinationColumnSetup;
            public static Func<ReportDefinition, string> ReportItemTextGetter;
            public static Func<string, ImageComboBoxItem> ImageItemFactory;
            public static Func<ReportDefinition, bool> ReportItemFlagPredicate;
            public static Func<ReportDefinition, ImageComboBoxItem> ReportItemImageItem;
            public static Func<ReportDefinition, ImageComboBoxItem> ReportItemImageOption;
            public static Func<Destination, int> DestinationIdSelector;
            public static Func<Unit, int> UnitIdSelector;
            public static Func<Test, int> TestIdSelector;
            public static Func<Physician, int> PhysicianIdSelector;
            public static Func<int, DestinationDTO> DestinationDtoFactory;
            public static Func<ReportDefinition, ReportDefinition> ReportItemIdentity;
            public static Func<object, bool> ObjectPredicate;
            public static Func<object, ReportRuleDTO> ReportRuleCast;
            public static Func<CustomReportDTO, ReportDefinition> CustomReportToItem;
            /// <summary>
            /// Single shared target for the cached delegates. Its methods hold no per-form state,
            /// so one delegate can serve every form.
            /// </summary>
            public static readonly DelegateCache Instance = new DelegateCache();

            /// <summary>
            /// Predicate over report definitions that returns the definition's ReportRules flag
            /// unchanged.
            /// </summary>
            internal bool GetReportRules(ReportDefinition definition)
            {
                return definition.ReportRules;
            }

            /// <summary>
            /// Returns the rule query unchanged, for callers that need a query filter delegate but
            /// no actual filtering.
            /// </summary>
            internal IQueryable<ReportRule> PassThroughRules(IQueryable<ReportRule> rules)
            {
                return rules;
            }

            /// <summary>
            /// Returns the editor's current Text as shown.
            /// </summary>
            internal string GetEditText(TextEdit edit)
            {
                return edit.Text;
            }

            internal string GetEditTextValue(TextEdit edit)
            {
                return edit.Text;
            }

            /// <summary>
            /// Sizes the column to its displayed cells and sets a width of 160.
            /// </summary>
            internal void SetDisplayedColumnWidth(GridColumnBuilder2<ReportRuleDTO, string> column)
            {
                column.WithAutoSizeMode(DataGridViewAutoSizeColumnMode.DisplayedCells).WithWidth(160);
            }

            /// <summary>
            /// Sets the same width of 160 but leaves the auto-size mode NotSet, so the grid's own
            /// auto-size setting applies to this column.
            /// </summary>
            internal void SetAutoColumnWidth(GridColumnBuilder2<ReportRuleDTO, string> column)
            {
                column.WithAutoSizeMode(DataGridViewAutoSizeColumnMode.NotSet).WithWidth(160);
            }

            /// <summary>
            /// Gives the column a caption from resources and turns off sorting, auto-filter and
            /// filtering.
            /// </summary>
            internal void ConfigureHiddenColumn(GridColumnBuilder2<ReportRuleDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(17880)).WithAllowSort(false).WithAutoFilter(false).WithAllowFilter(false);
            }

            /// <summary>
            /// Gives the schedule column a caption from resources and the same disabled sort and
            /// filter flags.
            /// </summary>
            internal void ConfigureSchedulerColumn(GridColumnBuilder2<ReportRuleDTO, SchedulerDTO> column)
            {
                column.WithCaption(ResourceStrings.GetString2(377695)).WithAllowSort(false).WithAutoFilter(false).WithAllowFilter(false);
            }

            /// <summary>
            /// Turns a schedule into readable text by converting it to a recurrence with
            /// SchedulerHelper and taking its Description.
            /// </summary>
            internal string GetScheduleDescription(SchedulerDTO schedule)
            {
                // A rule with no schedule yields null, so the helper is never called with a null
                // schedule.
                if (schedule == null)
                {
                    return null;
                }

                return SchedulerHelper.ToRecurrence(schedule).Description;
            }

            /// <summary>
            /// Sets the boolean column's caption from resources and sizes it to displayed cells,
            /// leaving sorting and filtering at their defaults.
            /// </summary>
            internal void ConfigureBoolColumn(GridColumnBuilder2<ReportRuleDTO, bool> column)
            {
                column.WithCaption(ResourceStrings.GetString2(13842)).WithAutoSizeMode(DataGridViewAutoSizeColumnMode.DisplayedCells);
            }

            /// <summary>
            /// Orders the test query descending, first by the cached test sorter and then by the
            /// cached secondary test sorter, creating each delegate on first use.
            /// </summary>
            internal void SortTestsWithoutRelations(IDtoQuery<TestWithoutRelationsDTO, TestSummary> query)
            {
                Action<GridColumnConfigurator<TestSummary>> sorter = ReportItemSorter;
                if (sorter == null)
                {
                    sorter = (ReportItemSorter = Instance.ApplyTestSort);
                }

                // The secondary sorter is resolved only after OrderBy returns, because it is the
                // argument to ThenOrderBy.
                query.OrderBy(sorter, DevExpress.Data.ColumnSortOrder.Descending).ThenOrderBy(ReportItemSecondarySorter ?? (ReportItemSecondarySorter = Instance.ApplyTestSecondarySort), DevExpress.Data.ColumnSortOrder.Descending);
            }
        }
    }
}
