/*
 * Supplies the delegates that set up grid columns, captions, sort order and ids for three
 * microbiology lookup lists: culture quantities, findings and organism groups. Each Filter method
 * registers Code, Name and ActiveDisplay columns and sends ActiveDisplay through an Apply…Display
 * callback that sets its caption. Each Search method registers only Code and Name. The Sort
 * methods pass these column setups to a query as descending primary and secondary sort keys. The
 * only shared state is the static AntibioticGroupPairSetter.
 */
using DevExpress.Data;
using MIVITIX.Core.DataTransferObjects.Results.Microbiology;
using MIVITIX.Core.DataTransferObjects.Results.Microbiology.Organisms;

namespace App.Billing
{
    internal partial class TestDetailsForm : EntityEditForm
    {
        private sealed partial class DelegateCache
        {
            /// <summary>
            /// Static, so one value is shared by every DelegateCache instance; it takes a query
            /// over antibiotic groups.
            /// </summary>
            public static System.Action<IDtoQuery2<MIVITIX.Core.DataTransferObjects.Results.Microbiology.Antibiotics.AntibioticGroupDTO>> AntibioticGroupPairSetter;

            /// <summary>
            /// Uses the same Code and Name columns as SearchCultureQuantities and adds
            /// ActiveDisplay, whose caption comes from the builder callback.
            /// </summary>
            internal void FilterCultureQuantities(GridColumnConfigurator<CultureQuantityDTO> columns)
            {
                columns.AddEditableColumn(c => c.Code, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                       .AddEditableColumn(c => c.Name, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                       .AddEditableColumn(c => c.ActiveDisplay, ApplyCultureQuantityDisplay, null, null, null, null, false, Priority2.None, null, null, null, null, false);
            }

            /// <summary>
            /// Resource 13842 is also the caption for the ActiveDisplay columns of findings and
            /// organism groups, so changing it here changes only this list.
            /// </summary>
            internal void ApplyCultureQuantityDisplay(GridColumnBuilder2<CultureQuantityDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(13842));
            }

            /// <summary>
            /// Leaves out ActiveDisplay. Keep its Code and Name order in step with
            /// FilterCultureQuantities.
            /// </summary>
            internal void SearchCultureQuantities(GridColumnConfigurator<CultureQuantityDTO> columns)
            {
                columns.AddEditableColumn(c => c.Code, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                       .AddEditableColumn(c => c.Name, null, null, null, null, null, false, Priority2.None, null, null, null, null, false);
            }

            /// <summary>
            /// Key selector that reads Id directly, so a null finding throws.
            /// </summary>
            internal int GetFindingId(FindingDTO finding)
            {
                return finding.Id;
            }

            /// <summary>
            /// The primary key is the three-column filter set and the tie-break is the Code and
            /// Name set, both descending.
            /// </summary>
            internal void SortFindings(IDtoQuery2<FindingDTO> query)
            {
                query.SortBy(FilterFindings, ColumnSortOrder.Descending)
                     .ThenSortBy(SearchFindings, ColumnSortOrder.Descending);
            }

            internal void FilterFindings(GridColumnConfigurator<FindingDTO> columns)
            {
                columns.AddEditableColumn(f => f.Code, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                       .AddEditableColumn(f => f.Name, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                       .AddEditableColumn(f => f.ActiveDisplay, ApplyFindingDisplay, null, null, null, null, false, Priority2.None, null, null, null, null, false);
            }

            internal void ApplyFindingDisplay(GridColumnBuilder2<FindingDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(13842));
            }

            internal void SearchFindings(GridColumnConfigurator<FindingDTO> columns)
            {
                columns.AddEditableColumn(f => f.Code, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                       .AddEditableColumn(f => f.Name, null, null, null, null, null, false, Priority2.None, null, null, null, null, false);
            }

            internal int GetOrganismGroupId(OrganismGroupDTO group)
            {
                return group.Id;
            }

            /// <summary>
            /// Works like SortFindings, but takes its secondary descending key from
            /// ApplyOrganismGroupSort.
            /// </summary>
            internal void SortOrganismGroups(IDtoQuery2<OrganismGroupDTO> query)
            {
                query.SortBy(FilterOrganismGroups, ColumnSortOrder.Descending)
                     .ThenSortBy(ApplyOrganismGroupSort, ColumnSortOrder.Descending);
            }

            internal void FilterOrganismGroups(GridColumnConfigurator<OrganismGroupDTO> columns)
            {
                columns.AddEditableColumn(g => g.Code, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                       .AddEditableColumn(g => g.Name, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                       .AddEditableColumn(g => g.ActiveDisplay, ApplyOrganismGroupDisplay, null, null, null, null, false, Priority2.None, null, null, null, null, false);
            }

            /// <summary>
            /// Caption callback for the ActiveDisplay column added in FilterOrganismGroups.
            /// </summary>
            internal void ApplyOrganismGroupDisplay(GridColumnBuilder2<OrganismGroupDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(13842));
            }
        }
    }
}
