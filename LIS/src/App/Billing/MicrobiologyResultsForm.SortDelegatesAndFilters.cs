/*
 * Holds the delegate targets and small capture objects that the microbiology results form passes
 * to its grids, lookup editors and DTO queries. DelegateCache methods build three-column grid
 * layouts (Code, Name, StatusFormatted) for organism and source lists, return integer ids for use
 * as keys, and clear lookup editors when their Delete button is pressed. Builder delegates are
 * created lazily with the `field ?? (field = method)` pattern, so each is made once and then
 * reused. Each nested capture class carries values set from outside, such as an id, a key
 * selector, a filter expression or id lists, and those fields must be assigned before its matching
 * or query method runs.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using DevExpress.Data;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using LIS.Express.ViewModels;
using LIS.Express.ViewModels.Results.Microbiology;
using MIVITIX.Core.DataTransferObjects;
using MIVITIX.Core.DataTransferObjects.Results.Microbiology;
using MIVITIX.Core.DataTransferObjects.Results.Microbiology.Organisms;
using CultureQuantityDTO = LIS.Express.ViewModels.Results.Microbiology.CultureQuantityDTO;

namespace App.Billing
{
    internal partial class MicrobiologyResultsForm : ScannerForm
    {
        private sealed partial class DelegateCache
        {
            /// <summary>
            /// Columns appear in the order they are chained; only the StatusFormatted column gets
            /// an extra builder step, the cached ApplyOrganismStatusSort delegate.
            /// </summary>
            internal void SortOrganisms(GridColumnConfigurator<OrganismGlassDTO> columns)
            {
                // The ?? assignment creates the builder delegate on the first call and reuses the
                // stored one afterwards, so repeated grid setups allocate no new delegates.
                columns
                    .AddEditableColumn(x => x.Code, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn(x => x.Name, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn(x => x.StatusFormatted,
                        OrganismGlassResetAction ?? (OrganismGlassResetAction = Instance.ApplyOrganismStatusSort),
                        null, null, null, null, false, Priority2.None, null, null, null, null, false);
            }

            /// <summary>
            /// Sets the status column's caption from resource 13842 and sizes the column to its
            /// content; it adds no sort rule.
            /// </summary>
            internal void ApplyOrganismStatusSort(GridColumnBuilder2<OrganismGlassDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(13842)).FitToBestWidth();
            }

            /// <summary>
            /// Reads Organism.Id, so each details object needs a non-null Organism.
            /// </summary>
            internal int GetOrganismId(OrganismFinalResultDetails details)
            {
                return details.Organism.Id;
            }

            internal int GetOrganismGlassId(OrganismGlassDTO organism)
            {
                return organism.Id;
            }

            /// <summary>
            /// Returns the same value as GetOrganismGlassId.
            /// </summary>
            internal int GetOrganismGlassKey(OrganismGlassDTO organism)
            {
                return organism.Id;
            }

            internal int GetSourceId(SourceDTO source)
            {
                return source.Id;
            }

            /// <summary>
            /// Same three-column layout as SortOrganisms, but for sources; its status column uses
            /// ApplySourceCodeSort, which also sets a default filter.
            /// </summary>
            internal void SortSources(GridColumnConfigurator<SourceGlassDTO> columns)
            {
                columns
                    .AddEditableColumn(x => x.Code, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn(x => x.Name, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn(x => x.StatusFormatted,
                        SourceGlassCaptionAction ?? (SourceGlassCaptionAction = Instance.ApplySourceCodeSort),
                        null, null, null, null, false, Priority2.None, null, null, null, null, false);
            }

            /// <summary>
            /// Unlike ApplySourceOrderSort, this builder also gives the status column a default
            /// filter taken from resource 323052, so the grid opens already filtered.
            /// </summary>
            internal void ApplySourceCodeSort(GridColumnBuilder2<SourceGlassDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(13842))
                    .FitToBestWidth()
                    .WithDefaultFilter(ResourceStrings.GetString2(323052));
            }

            /// <summary>
            /// Builds the same column set as SortSources; the only difference is the status
            /// builder, ApplySourceOrderSort, which sets no filter.
            /// </summary>
            internal void SortSourcesByStatus(GridColumnConfigurator<SourceGlassDTO> columns)
            {
                columns
                    .AddEditableColumn(x => x.Code, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn(x => x.Name, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn(x => x.StatusFormatted,
                        SourceGlassResetAction ?? (SourceGlassResetAction = Instance.ApplySourceOrderSort),
                        null, null, null, null, false, Priority2.None, null, null, null, null, false);
            }

            internal void ApplySourceOrderSort(GridColumnBuilder2<SourceGlassDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(13842)).FitToBestWidth();
            }

            /// <summary>
            /// Senders that are not a LookUpEdit are ignored, and only the Delete-kind button
            /// resets EditValue to null, which clears the selection.
            /// </summary>
            internal void ClearLookUpOnButtonPressed(object sender, ButtonPressedEventArgs e)
            {
                LookUpEdit lookUpEdit = sender as LookUpEdit;
                if (lookUpEdit != null && e.Button.Kind == ButtonPredefines.Delete)
                {
                    lookUpEdit.EditValue = null;
                }
            }

            internal bool IsClearButton(EditorButton button)
            {
                return button.Kind == ButtonPredefines.Delete;
            }

            /// <summary>
            /// Behaves the same as ClearLookUpOnButtonPressed: it needs a LookUpEdit sender and a
            /// Delete-kind button.
            /// </summary>
            internal void ClearLookUpEditValue(object sender, ButtonPressedEventArgs e)
            {
                LookUpEdit lookUpEdit = sender as LookUpEdit;
                if (lookUpEdit != null && e.Button.Kind == ButtonPredefines.Delete)
                {
                    lookUpEdit.EditValue = null;
                }
            }

            internal bool IsClearEditorButton(EditorButton button)
            {
                return button.Kind == ButtonPredefines.Delete;
            }
        }

        /// <summary>
        /// Id must be assigned before Matches is used as a predicate; for example, with Id 7 only a
        /// quantity whose Id is 7 matches.
        /// </summary>
        private sealed class CultureIdFilter
        {
            public int Id;

            internal bool Matches(CultureQuantityDTO quantity)
            {
                return quantity.Id == Id;
            }
        }

        private sealed class KeySelectorHolder<T> where T : LISDTO
        {
            public Func<T, object> KeySelector;
        }

        private sealed class KeyEqualityFilter<T> where T : LISDTO
        {
            public T Item;
            public KeySelectorHolder<T> SelectorHolder;

            /// <summary>
            /// Keys are compared with object.Equals, so boxed value keys compare by value: a
            /// selector returning Id gives true for two different DTOs that both have Id 12. Item
            /// and SelectorHolder must be set first.
            /// </summary>
            internal bool Matches(T candidate)
            {
                return SelectorHolder.KeySelector(candidate).Equals(SelectorHolder.KeySelector(Item));
            }
        }

        private sealed class FindingFilterScope
        {
            public Expression<Func<FindingDTO, bool>> Filter;

            /// <summary>
            /// Sorts descending by the cached sort rules, applies Filter, then adds a descending
            /// secondary order; Filter must be assigned before this runs.
            /// </summary>
            internal void ConfigureQuery(IDtoQuery<FindingDTO, FindingSource> query)
            {
                query.OrderBy(DelegateCache.ResultItemSortBuilder ?? (DelegateCache.ResultItemSortBuilder = DelegateCache.Instance.AddResultItemSortRules), ColumnSortOrder.Descending)
                    .WhereMatches(Filter)
                    .ThenOrderBy(DelegateCache.ResultItemFilterBuilder ?? (DelegateCache.ResultItemFilterBuilder = DelegateCache.Instance.AddResultItemFilter), ColumnSortOrder.Descending);
            }
        }

        private sealed class ExclusionScope
        {
            public List<int> SelectedIds;
            public Func<FindingSource, bool> IsSelectedPredicate;

            /// <summary>
            /// List.Contains scans the list in order, so each call is linear in SelectedIds; it
            /// returns false for any id not listed, including when the list is empty.
            /// </summary>
            internal bool IsSelected(FindingSource source)
            {
                return SelectedIds.Contains(source.Id);
            }
        }

        private sealed class TestIdMatcher
        {
            public int Id;

            /// <summary>
            /// A preliminary row matches when its Finding's id equals Id, which must be assigned
            /// first.
            /// </summary>
            internal bool Matches(FindingPreliminaryResultDetails details)
            {
                return details.Finding.Id == Id;
            }
        }

        private sealed class ContextCapture
        {
            public Expression<Func<OrganismDTO, bool>> Filter;
            public MicrobiologyResultsForm Owner;

            /// <summary>
            /// Same chain as FindingFilterScope.ConfigureQuery, but over organisms; the secondary
            /// order is given the cached SortOrganisms delegate.
            /// </summary>
            internal void ConfigureQuery(IDtoQuery<OrganismDTO, OrganismGlassDTO> query)
            {
                query.OrderBy(DelegateCache.OrganismGlassSortBuilder ?? (DelegateCache.OrganismGlassSortBuilder = DelegateCache.Instance.AddOrganismGlassSortRules), ColumnSortOrder.Descending)
                    .WhereMatches(Filter)
                    .ThenOrderBy(DelegateCache.OrganismGlassFilterBuilder ?? (DelegateCache.OrganismGlassFilterBuilder = DelegateCache.Instance.SortOrganisms), ColumnSortOrder.Descending);
            }

            /// <summary>
            /// True when the owning form's organismsById has no entry for id; Owner must be set
            /// first, or the lookup cannot run.
            /// </summary>
            internal bool IsMissing(int id)
            {
                return !Owner.organismsById.ContainsKey(id);
            }
        }

        private sealed class OrganismIdHolder
        {
            public List<int> ExistingIds;
            public List<int> SelectedIds;
            public Func<OrganismGlassDTO, bool> IsSelectedPredicate;

            /// <summary>
            /// Checks membership in SelectedIds only; ExistingIds is not read here.
            /// </summary>
            internal bool IsSelected(OrganismGlassDTO organism)
            {
                return SelectedIds.Contains(organism.Id);
            }
        }

        private sealed class SelectedIdEntry
        {
            public int Id;

            /// <summary>
            /// Matches final-result rows whose organism id equals Id; each details object needs a
            /// non-null Organism.
            /// </summary>
            internal bool Matches(OrganismFinalResultDetails details)
            {
                return details.Organism.Id == Id;
            }
        }
    }
}
