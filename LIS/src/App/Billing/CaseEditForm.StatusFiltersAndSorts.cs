/*
 * Builds grid column setups and sort orders for glass destinations, order-entry test summaries and
 * QC controls. The column methods add fixed editable columns and hand only the status column a
 * caption callback. The query methods pass column or sort callbacks to OrderBy/ThenOrderBy or
 * SortBy/ThenSortBy, each in descending order. Every callback is read from a field; on first use,
 * while that field is null, it is created from a method on Instance and stored, so later calls
 * reuse the same delegate. All four caption methods set the same resource-string caption.
 */
using System;
using DevExpress.Data;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Tests;
using MIVITIX.Core.DataTransferObjects.QC.QCControls;
using MIVITIX.Core.Shared.Enums;

namespace App.Billing
{
    internal partial class CaseEditForm
    {
        private sealed partial class SortDelegateCache
        {
            /// <summary>
            /// Adds Code, Name, Type and StatusFormatted in that order. Only the status column gets
            /// a builder callback; the other three pass nulls, false and Priority2.None for every
            /// optional argument.
            /// </summary>
            internal void AddLisFilters(GridColumnConfigurator<DestinationGlassDTO> configurator)
            {
                // The status callback is bound to Instance rather than to this object, and is
                // cached in OnLisStatusFilter after the first call.
                configurator
                    .AddEditableColumn<string>(x => x.Code, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn<string>(x => x.Name, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn<DestinationType>(x => x.Type, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn<string>(x => x.StatusFormatted,
                        OnLisStatusFilter ?? (OnLisStatusFilter = Instance.SetLisStatusCaption),
                        null, null, null, null, false, Priority2.None, null, null, null, null, false);
            }

            /// <summary>
            /// Runs as the builder callback for the status column and sets its caption from
            /// resource 13842.
            /// </summary>
            internal void SetLisStatusCaption(GridColumnBuilder2<DestinationGlassDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(13842));
            }

            /// <summary>
            /// Adds the same four columns with the same arguments as AddLisFilters. Its status
            /// callback is kept in a separate field, OnLisStatusSort, so this path and
            /// AddLisFilters cache distinct delegates.
            /// </summary>
            internal void AddLisSortChain(GridColumnConfigurator<DestinationGlassDTO> configurator)
            {
                configurator
                    .AddEditableColumn<string>(x => x.Code, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn<string>(x => x.Name, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn<DestinationType>(x => x.Type, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn<string>(x => x.StatusFormatted,
                        OnLisStatusSort ?? (OnLisStatusSort = Instance.SetLisStatusSortCaption),
                        null, null, null, null, false, Priority2.None, null, null, null, null, false);
            }

            internal void SetLisStatusSortCaption(GridColumnBuilder2<DestinationGlassDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(13842));
            }

            /// <summary>
            /// Sorts descending first by the column setup from AddOrderEntryFilters, then by the
            /// one from AddOrderEntryStatusSort. OrderBy has to come first, because ThenOrderBy
            /// extends the ordering it starts.
            /// </summary>
            internal void ApplyOrderEntrySort(IDtoQuery<TestWithoutRelationsDTO, TestSummary> query)
            {
                // The field names do not match their targets: OnOrderCodeSort holds
                // AddOrderEntryFilters, and OnOrderCodeFilter holds AddOrderEntryStatusSort.
                query
                    .OrderBy(OnOrderCodeSort ?? (OnOrderCodeSort = Instance.AddOrderEntryFilters), ColumnSortOrder.Descending)
                    .ThenOrderBy(OnOrderCodeFilter ?? (OnOrderCodeFilter = Instance.AddOrderEntryStatusSort), ColumnSortOrder.Descending);
            }

            /// <summary>
            /// Test summaries get no Type column, only Code, Name and StatusFormatted. The status
            /// caption callback is cached in OnOrderStatusFilter.
            /// </summary>
            internal void AddOrderEntryFilters(GridColumnConfigurator<TestSummary> configurator)
            {
                configurator
                    .AddEditableColumn<string>(x => x.Code, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn<string>(x => x.Name, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn<string>(x => x.StatusFormatted,
                        OnOrderStatusFilter ?? (OnOrderStatusFilter = Instance.SetOrderEntryStatusCaption),
                        null, null, null, null, false, Priority2.None, null, null, null, null, false);
            }

            internal void SetOrderEntryStatusCaption(GridColumnBuilder2<TestSummary, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(13842));
            }

            /// <summary>
            /// Adds the same three columns as AddOrderEntryFilters, but caches its status callback
            /// in OnOrderStatusSort instead.
            /// </summary>
            internal void AddOrderEntryStatusSort(GridColumnConfigurator<TestSummary> configurator)
            {
                configurator
                    .AddEditableColumn<string>(x => x.Code, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn<string>(x => x.Name, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn<string>(x => x.StatusFormatted,
                        OnOrderStatusSort ?? (OnOrderStatusSort = Instance.SetOrderEntryStatusSortCaption),
                        null, null, null, null, false, Priority2.None, null, null, null, null, false);
            }

            internal void SetOrderEntryStatusSortCaption(GridColumnBuilder2<TestSummary, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(13842));
            }

            /// <summary>
            /// Sorts QC controls descending by SortControlsByCode, then by
            /// SortControlsByCodeAndName. Each callback is cached in its own field on the first
            /// call.
            /// </summary>
            internal void ApplyQcControlSort(IDtoQuery2<QCControlDTO> query)
            {
                query
                    .SortBy(OnQcControlSort ?? (OnQcControlSort = Instance.SortControlsByCode), ColumnSortOrder.Descending)
                    .ThenSortBy(OnQcControlThenSort ?? (OnQcControlThenSort = Instance.SortControlsByCodeAndName), ColumnSortOrder.Descending);
            }
        }
    }
}
