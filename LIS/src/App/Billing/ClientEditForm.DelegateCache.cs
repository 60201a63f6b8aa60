/*
 * Supplies the callbacks that the client edit form hands to grid column configurators and queries.
 * Each configurator method adds columns in display order, and for some columns passes a builder
 * callback that sets the caption from a numeric resource id. The Apply methods use two
 * configurator callbacks as a primary and a secondary ordering, both descending. No state is kept
 * here: every method only calls into the argument it receives.
 */
using DevExpress.Data;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Tests;
using MIVITIX.Core.DataTransferObjects.Transmissions.Destinations;
using MIVITIX.Core.Shared.Enums;

namespace App.Billing
{
    internal partial class ClientEditForm : GridForm
    {
        private sealed partial class DelegateCache
        {
            /// <summary>
            /// Adds Code, DestinationName, DestinationType and Destination in that order. Code gets
            /// no builder callback, so no caption is set for it here; each other column is
            /// captioned by the method passed beside it.
            /// </summary>
            internal void BuildDestinationFilters(GridColumnConfigurator<DestinationDTO> configurator)
            {
                configurator
                    .AddEditableColumn<string>(d => d.Code, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn<string>(d => d.DestinationName, SortDestinationByCode, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn<DestinationType>(d => d.DestinationType, SortDestinationByType, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn<string>(d => d.Destination, SortDestinationByName, null, null, null, null, false, Priority2.None, null, null, null, null, false);
            }

            internal void SortDestinationByCode(GridColumnBuilder2<DestinationDTO, string> builder)
            {
                // The caption text comes from this numeric resource id, so changing the id changes
                // the header that users see.
                builder.WithCaption(ResourceStrings.GetString2(367959));
            }

            internal void SortDestinationByType(GridColumnBuilder2<DestinationDTO, DestinationType> builder)
            {
                builder.WithCaption(ResourceStrings.GetString2(173193));
            }

            internal void SortDestinationByName(GridColumnBuilder2<DestinationDTO, string> builder)
            {
                builder.WithCaption(ResourceStrings.GetString2(289322));
            }

            internal void ApplyCatalogSort(IDtoQuery2<TestItem> query)
            {
                // The first configurator is the primary descending key, and the second breaks
                // ties, also descending. Both add Code and Name, and both caption Name with the
                // same resource id.
                query.SortBy(FilterCatalogByCodeAndName, ColumnSortOrder.Descending)
                     .ThenSortBy(FilterCatalogByCode, ColumnSortOrder.Descending);
            }

            internal void FilterCatalogByCodeAndName(GridColumnConfigurator<TestItem> configurator)
            {
                configurator
                    .AddEditableColumn<string>(t => t.Code, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn<string>(t => t.Name, SortCatalogByName, null, null, null, null, false, Priority2.None, null, null, null, null, false);
            }

            internal void SortCatalogByName(GridColumnBuilder2<TestItem, string> builder)
            {
                builder.WithCaption(ResourceStrings.GetString2(160931));
            }

            internal void FilterCatalogByCode(GridColumnConfigurator<TestItem> configurator)
            {
                configurator
                    .AddEditableColumn<string>(t => t.Code, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn<string>(t => t.Name, ThenSortCatalogByName, null, null, null, null, false, Priority2.None, null, null, null, null, false);
            }

            internal void ThenSortCatalogByName(GridColumnBuilder2<TestItem, string> builder)
            {
                builder.WithCaption(ResourceStrings.GetString2(160931));
            }

            internal void ApplyLisSort(IDtoQuery<TestWithoutRelationsDTO, TestSummary> query)
            {
                // Orders first by the configurator that adds Code, Name and StatusFormatted, then
                // by BuildColumnFilters, both descending.
                query.OrderBy(FilterLisByCodeNameStatus, ColumnSortOrder.Descending)
                     .ThenOrderBy(BuildColumnFilters, ColumnSortOrder.Descending);
            }

            internal void FilterLisByCodeNameStatus(GridColumnConfigurator<TestSummary> configurator)
            {
                configurator
                    .AddEditableColumn<string>(s => s.Code, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn<string>(s => s.Name, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn<string>(s => s.StatusFormatted, SortLisByStatus, null, null, null, null, false, Priority2.None, null, null, null, null, false);
            }

            internal void SortLisByStatus(GridColumnBuilder2<TestSummary, string> builder)
            {
                // Unlike the other caption callbacks, this one also calls FitToBestWidth, so the
                // status column is sized to its content.
                builder.WithCaption(ResourceStrings.GetString2(13842)).FitToBestWidth();
            }
        }
    }
}
