/*
 * Sets up the ordering, columns and binding for two grids, one over tests and one over clients.
 * Each sort method orders a DTO query descending by one column-configuration delegate and then
 * descending by a second one. The delegates bind methods on Instance and are created once through
 * null-coalescing assignment into fields, then reused on later calls. The test and client paths
 * mirror each other; only the test status columns also fit to best width.
 */
using System;
using DevExpress.Data;
using LIS.Express.ViewModels;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Clients;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Tests;

namespace App.Billing
{
    internal partial class ClientGlassSorter : GridForm
    {
        private sealed partial class DelegateCache
        {
            /// <summary>
            /// Both the primary and the secondary ordering are descending; the two configurator
            /// delegates are built on the first call and taken from their fields afterwards.
            /// </summary>
            internal void SortTestDtosByCode(IDtoQuery<TestWithoutRelationsDTO, TestSummary> query)
            {
                query.OrderBy(CodeSortAction ?? (CodeSortAction = new Action<GridColumnConfigurator<TestSummary>>(Instance.ConfigureColumnSorting)), ColumnSortOrder.Descending)
                    .ThenOrderBy(ClearFormItem ?? (ClearFormItem = new Action<GridColumnConfigurator<TestSummary>>(Instance.ConfigureRowSorting)), ColumnSortOrder.Descending);
            }

            /// <summary>
            /// Adds Code, Name and StatusFormatted in that order, with all optional arguments left
            /// at null or false. ConfigureRowSorting builds the same three columns, so both sort
            /// levels see identical column sets.
            /// </summary>
            internal void ConfigureColumnSorting(GridColumnConfigurator<TestSummary> columns)
            {
                // Only the StatusFormatted column gets a builder callback, and it is the one that
                // sets a caption.
                columns.AddEditableColumn<string>(x => x.Code, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn<string>(x => x.Name, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn<string>(x => x.StatusFormatted, SetFormText ?? (SetFormText = new Action<GridColumnBuilder2<TestSummary, string>>(Instance.ApplyFirstSort)), null, null, null, null, false, Priority2.None, null, null, null, null, false);
            }

            /// <summary>
            /// Captions the status column from resource 13842 and sizes it to fit its content.
            /// ApplyRowSort does exactly the same, so a caption change must be made in both.
            /// </summary>
            internal void ApplyFirstSort(GridColumnBuilder2<TestSummary, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(13842)).FitToBestWidth();
            }

            internal void ConfigureRowSorting(GridColumnConfigurator<TestSummary> columns)
            {
                columns.AddEditableColumn<string>(x => x.Code, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn<string>(x => x.Name, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn<string>(x => x.StatusFormatted, SetFormLabel ?? (SetFormLabel = new Action<GridColumnBuilder2<TestSummary, string>>(Instance.ApplyRowSort)), null, null, null, null, false, Priority2.None, null, null, null, null, false);
            }

            internal void ApplyRowSort(GridColumnBuilder2<TestSummary, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(13842)).FitToBestWidth();
            }

            /// <summary>
            /// Binds only Code and Name from the test DTO. StatusFormatted is configured as a grid
            /// column but is not added here.
            /// </summary>
            internal void AddTestSortKeys(GridBinder<TestWithoutRelationsDTO, TestSummary> binder)
            {
                binder.AddColumn<string>(x => x.Code, null, null, null, null)
                    .AddColumn<string>(x => x.Name, null, null, null, null);
            }

            /// <summary>
            /// Works like SortTestDtosByCode, with both levels descending, but over client DTOs and
            /// their own set of cached delegate fields.
            /// </summary>
            internal void SortClientsByCodeAndName(IDtoQuery<ClientDTO, ClientGlassDTO> query)
            {
                query.OrderBy(ClientCodeSortAction ?? (ClientCodeSortAction = new Action<GridColumnConfigurator<ClientGlassDTO>>(Instance.ConfigureClientCodeSort)), ColumnSortOrder.Descending)
                    .ThenOrderBy(ClearClient ?? (ClearClient = new Action<GridColumnConfigurator<ClientGlassDTO>>(Instance.ConfigureClientStatusSort)), ColumnSortOrder.Descending);
            }

            /// <summary>
            /// The same three-column layout as the test configuration, typed to ClientGlassDTO.
            /// </summary>
            internal void ConfigureClientCodeSort(GridColumnConfigurator<ClientGlassDTO> columns)
            {
                columns.AddEditableColumn<string>(x => x.Code, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn<string>(x => x.Name, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn<string>(x => x.StatusFormatted, ClientStatusKeyAction ?? (ClientStatusKeyAction = new Action<GridColumnBuilder2<ClientGlassDTO, string>>(Instance.ApplyClientSort)), null, null, null, null, false, Priority2.None, null, null, null, null, false);
            }

            /// <summary>
            /// Uses the same resource caption as the test columns but does not call FitToBestWidth,
            /// so client status columns keep their default width.
            /// </summary>
            internal void ApplyClientSort(GridColumnBuilder2<ClientGlassDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(13842));
            }

            internal void ConfigureClientStatusSort(GridColumnConfigurator<ClientGlassDTO> columns)
            {
                columns.AddEditableColumn<string>(x => x.Code, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn<string>(x => x.Name, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn<string>(x => x.StatusFormatted, ClientStatusThenAction ?? (ClientStatusThenAction = new Action<GridColumnBuilder2<ClientGlassDTO, string>>(Instance.ApplyClientStatusSort)), null, null, null, null, false, Priority2.None, null, null, null, null, false);
            }

            internal void ApplyClientStatusSort(GridColumnBuilder2<ClientGlassDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(13842));
            }

            /// <summary>
            /// Binds only Code and Name for clients, matching the key columns used in the test
            /// binder.
            /// </summary>
            internal void BuildClientKeyOrder(GridBinder<ClientDTO, ClientGlassDTO> binder)
            {
                binder.AddColumn<string>(x => x.Code, null, null, null, null)
                    .AddColumn<string>(x => x.Name, null, null, null, null);
            }
        }
    }
}
