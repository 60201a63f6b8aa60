/*
 * Supplies ReportRuleEditor with small named callbacks and the state they capture. These cover
 * column setup for destination grids, projections from report definitions into combo box items and
 * ids, predicates that match report definitions against a category or a rule, and wrappers for
 * schedule checks and transmission previews. Column setup delegates are stored in cache fields on
 * first use, so later grid builds reuse the same delegate instance. Custom reports are told apart
 * from built-in report types by one category string from a single resource key, which
 * ToReportDefinition writes and the matching predicates compare against.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DevExpress.Data;
using DevExpress.Data.Async.Helpers;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Views.Grid;
using MIVITIX.Core.BusinessLogic.Services.Transmissions;
using MIVITIX.Core.DataTransferObjects.Reports.CustomReport;
using MIVITIX.Core.DataTransferObjects.Rules;
using MIVITIX.Core.DataTransferObjects.Transmissions;
using MIVITIX.Core.DataTransferObjects.Transmissions.Destinations;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Clients;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
using MIVITIX.Core.Domain.Data.Entities.Rules;
using MIVITIX.Core.Domain.Data.Entities.Transmissions;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Scheduling.Hangfire;
using MIVITIX.LIS.Scheduling.Hangfire.Jobs.Jobs;
namespace App.Billing
{
    internal partial class ReportRuleEditor : GridForm
    {
        private sealed partial class DelegateCache
        {
            /// <summary>
            /// Adds five editable destination columns in order: Code and Name get no setup
            /// callback, while Type, ContactInfo and StatusFormatted each get a setup method bound
            /// to Instance. The `??` assignment creates each delegate only when its cache field is
            /// still null and reuses it after that.
            /// </summary>
            internal void BuildDestinationColumnFilters(GridColumnConfigurator<DestinationGlassDTO> f)
            {
                var id = f
                    .AddEditableColumn<string>(r => r.Code, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn<string>(r => r.Name, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn<DestinationType>(r => r.Type, DestinationTypeFilterSetup ?? (DestinationTypeFilterSetup = Instance.ApplyTypeFilter), null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn<string>(r => r.ContactInfo, ContactInfoFilter ?? (ContactInfoFilter = Instance.ApplyTextFilter), null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn<string>(r => r.StatusFormatted, DestinationCityColumnSetup ?? (DestinationCityColumnSetup = Instance.ApplyFormattedStatusFilter), null, null, null, null, false, Priority2.None, null, null, null, null, false);
            }

            internal void ApplyTypeFilter(GridColumnBuilder2<DestinationGlassDTO, DestinationType> column)
            {
                column.WithCaption(ResourceStrings.GetString2(173193));
            }

            internal void ApplyTextFilter(GridColumnBuilder2<DestinationGlassDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(289322));
            }

            internal void ApplyFormattedStatusFilter(GridColumnBuilder2<DestinationGlassDTO, string> column)
            {
                // The formatted status column is the only destination column here that is also
                // sized to fit its content.
                column.WithCaption(ResourceStrings.GetString2(13842)).FitToBestWidth();
            }

            /// <summary>
            /// Builds the search grid with three columns; ContactInfo uses its own cached delegate,
            /// separate from ContactInfoFilter, though its caption comes from the same resource
            /// key.
            /// </summary>
            internal void BuildDestinationSearch(GridBinder<DestinationDTO, DestinationGlassDTO> binder)
            {
                var id = binder
                    .AddColumn<string>(r => r.Code, null, null, null, null)
                    .AddColumn<string>(r => r.Name, null, null, null, null)
                    .AddColumn<string>(r => r.ContactInfo, ContactInfoSearchFilter ?? (ContactInfoSearchFilter = Instance.ApplyDefaultTextFilter), null, null, null);
            }

            internal void ApplyDefaultTextFilter(GridColumnBuilder2<DestinationGlassDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(289322));
            }

            internal string GetCategory(ReportDefinition report)
            {
                return report.Category;
            }

            internal ImageComboBoxItem CreateCategoryItem(string category)
            {
                return new ImageComboBoxItem(category, category);
            }

            internal bool IsActive(ReportDefinition report)
            {
                return report.Active;
            }

            internal ImageComboBoxItem CreateCustomReportItem(ReportDefinition report)
            {
                return new ImageComboBoxItem(report.ReportName, report.CustomReport);
            }

            internal ImageComboBoxItem CreateReportTypeItem(ReportDefinition report)
            {
                return new ImageComboBoxItem(report.ReportName, report.ReportType);
            }

            internal int GetDestinationId(Destination destination)
            {
                return destination.Id;
            }

            internal int GetUnitId(Unit unit)
            {
                return unit.Id;
            }

            internal int GetTestId(Test test)
            {
                return test.Id;
            }

            internal int GetPhysicianId(Physician physician)
            {
                return physician.Id;
            }

            internal DestinationDTO CreateDestination(int id)
            {
                return new DestinationDTO { Id = id };
            }

            internal ReportDefinition SelectReport(ReportDefinition report)
            {
                return report;
            }

            /// <summary>
            /// Placeholder rows that have not loaded yet arrive as NotLoadedObject; any other
            /// object, including null, counts as loaded.
            /// </summary>
            internal bool IsLoaded(object row)
            {
                return !(row is NotLoadedObject);
            }

            /// <summary>
            /// A null row gives null through `?.`, and a proxy whose original row is not a
            /// ReportRuleDTO also gives null through `as`. Any non-null row that is not the proxy
            /// type throws InvalidCastException on the explicit cast, so callers should check
            /// IsLoaded first.
            /// </summary>
            internal ReportRuleDTO GetReportRule(object row)
            {
                return ((ReadonlyThreadSafeProxyForObjectFromAnotherThread)row)?.OriginalRow as ReportRuleDTO;
            }

            /// <summary>
            /// Every custom report gets the same fixed category, and its Id goes into CustomReport.
            /// That category is what ReportRuleMatchContext and CustomReportIdContext test to
            /// decide that a definition stands for a custom report.
            /// </summary>
            internal ReportDefinition ToReportDefinition(CustomReportDTO customReport)
            {
                return new ReportDefinition
                {
                    ReportName = customReport.Name,
                    ReportType = customReport.ReportTemplate,
                    Category = ResourceStrings.GetString2(166303),
                    CustomReport = customReport.Id,
                    Active = customReport.Active
                };
            }
        }

        /// <summary>
        /// Category must be assigned before either predicate runs. Both predicates use ordinal,
        /// case-sensitive string equality, so a null Category matches only definitions whose
        /// Category is also null.
        /// </summary>
        private sealed class CategoryFilterContext
        {
            public string Category;

            internal bool IsCategory(ReportDefinition report)
            {
                return report.Category == Category;
            }

            internal bool IsSameCategory(ReportDefinition report)
            {
                return report.Category == Category;
            }
        }

        /// <summary>
        /// For any one definition, at most one of these two predicates can be true, because they
        /// split on the custom report category. For example, a definition in that category with
        /// CustomReport 7 matches a rule whose CustomReportId is 7. A definition in any other
        /// category is matched only by ReportType. ReportRule must be set first, or either method
        /// throws on a null reference.
        /// </summary>
        private sealed class ReportRuleMatchContext
        {
            public ReportRule ReportRule;

            internal bool MatchesCustomReport(ReportDefinition report)
            {
                // The resource string is fetched again on every call rather than cached, so a long
                // list of definitions repeats the lookup once per item.
                if (report.Category == ResourceStrings.GetString2(166303))
                {
                    return report.CustomReport == ReportRule.CustomReportId;
                }
                return false;
            }

            internal bool MatchesReportType(ReportDefinition report)
            {
                if (report.Category != ResourceStrings.GetString2(166303))
                {
                    return report.ReportType == ReportRule.ReportType;
                }
                return false;
            }
        }

        private sealed class CustomReportIdContext
        {
            public int? CustomReportId;

            /// <summary>
            /// Returns false for every definition outside the custom report category, whatever the
            /// value of CustomReportId.
            /// </summary>
            internal bool MatchesCustomReportId(ReportDefinition report)
            {
                if (report.Category == ResourceStrings.GetString2(166303))
                {
                    return report.CustomReport == CustomReportId;
                }
                return false;
            }
        }

        private sealed class ScheduleExistsContext
        {
            public HangfireScheduleClient Scheduler;
            public string JobId;

            /// <summary>
            /// True when the scheduler reports no job under JobId. Scheduler must be assigned
            /// before this call.
            /// </summary>
            internal bool IsNotScheduled()
            {
                return !Scheduler.Exists(JobId);
            }
        }

        /// <summary>
        /// Carries a rule, its job, the job id and a date range together as one unit of state; it
        /// has no behaviour of its own.
        /// </summary>
        private sealed class ReportRuleScheduleContext
        {
            public ReportRuleDTO ReportRule;
            public ReportRuleJob Job;
            public string JobId;
            public DateTime FromDate;
            public DateTime ToDate;
        }

        private sealed class GridRowLookup
        {
            public GridView View;

            /// <summary>
            /// Returns whatever the view holds at that handle, which IsLoaded and GetReportRule can
            /// then inspect.
            /// </summary>
            internal object GetRowByHandle(int rowHandle)
            {
                return View.GetRow(rowHandle);
            }
        }

        /// <summary>
        /// The three preview methods pass the same OrderId and Ids and differ only in which service
        /// call they make. All three fields must be set before any of them runs.
        /// </summary>
        private sealed class PreviewContext
        {
            public TransmissionTestingServices Services;
            public int OrderId;
            public List<int> Ids;

            internal TransmissionPreviewResult PreviewOrderTransmission()
            {
                return Services.GetOrderTrasmissionData(OrderId, Ids);
            }

            internal TransmissionPreviewResult PreviewOrderLogTransmission()
            {
                return Services.GetOrderLogTrasmissionData(OrderId, Ids);
            }

            internal TransmissionPreviewResult PreviewBillingMissingInfoTransmission()
            {
                return Services.GetBillingMissingInfoTrasmissionData(OrderId, Ids);
            }
        }

        private sealed partial class BindingState
        {
            /// <summary>
            /// Owner, the rule query and the grid configuration callback are held together so one
            /// binding step can read them from a single object.
            /// </summary>
            public ReportRuleEditor Owner;
            public IQueryable<ReportRule> ReportRules;
            public Action<EntityGrid<ReportRule, ReportRuleDTO>> Configure;
        }
    }
}
