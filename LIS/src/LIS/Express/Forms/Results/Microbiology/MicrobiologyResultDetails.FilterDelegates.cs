/*
 * Supplies the small callbacks the microbiology result form hands to its grids and lists: caption
 * setters, a DTO-to-view-model conversion, an active-antibiotic predicate and integer key
 * selectors. Each Build method adds the same three editable columns (Code, Name, StatusFormatted)
 * and passes its paired Apply method as the callback for the status column only. The Apply methods
 * that end in plain "Filter" also set a default filter on that column, while the SortFilter and
 * StatusFilter ones set only the caption and width. Captions and the default filter text come from
 * ResourceStrings by numeric id. The key selectors read an Id either directly or through a nested
 * Finding or Organism.
 */
using App.Billing;
using LIS.Express.Controls;
using LIS.Express.ViewModels.Results.Microbiology;
using MIVITIX.Core.DataTransferObjects.Common.CollectionSites;
using MIVITIX.Core.DataTransferObjects.Results.Microbiology;
using MIVITIX.Core.DataTransferObjects.Results.Microbiology.Antibiotics;
using CultureQuantityViewModel = LIS.Express.ViewModels.Results.Microbiology.CultureQuantityDTO;
using CultureQuantityDTO = MIVITIX.Core.DataTransferObjects.Results.Microbiology.CultureQuantityDTO;

namespace LIS.Express.Forms.Results.Microbiology
{
    public partial class MicrobiologyResultDetails : ExpressControlBase
    {
        private sealed partial class DelegateCache
        {
            /// <summary>
            /// This and ApplySourceFilterCriteria differ only in the resource id used, so the same
            /// SourceDTO string column can carry either caption.
            /// </summary>
            internal void AddSourceFilterCriteria(GridColumnBuilder2<SourceDTO, string> builder)
            {
                builder.WithCaption(ResourceStrings.GetString2(160931));
            }

            internal void ApplySourceFilterCriteria(GridColumnBuilder2<SourceDTO, string> builder)
            {
                builder.WithCaption(ResourceStrings.GetString2(251186));
            }

            /// <summary>
            /// Copies Id, Code and Name into a new view model; any other members keep their
            /// defaults. A null quantity throws on the first property read.
            /// </summary>
            internal CultureQuantityViewModel ToCultureQuantityViewModel(CultureQuantityDTO quantity)
            {
                return new CultureQuantityViewModel
                {
                    Id = quantity.Id,
                    Code = quantity.Code,
                    Name = quantity.Name
                };
            }

            /// <summary>
            /// Returns the flag directly, so it can serve as a filter that keeps only active
            /// antibiotics.
            /// </summary>
            internal bool IsAntibioticActive(AntibioticDTO antibiotic)
            {
                return antibiotic.Active;
            }

            internal int GetCollectionSiteId(CollectionSiteDTO collectionSite)
            {
                return collectionSite.Id;
            }

            /// <summary>
            /// The trailing arguments are the same null, false and Priority2.None values for all
            /// three columns; only StatusFormatted gets a per-column callback.
            /// </summary>
            internal void BuildCultureFilter(GridColumnConfigurator<CollectionSiteGlassDTO> configurator)
            {
                configurator
                    .AddEditableColumn(x => x.Code, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn(x => x.Name, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn(x => x.StatusFormatted, ApplyCultureFilter, null, null, null, null, false, Priority2.None, null, null, null, null, false);
            }

            /// <summary>
            /// Uses the same caption id as ApplyCultureSortFilter, so both culture grids label the
            /// status column alike, but only this one also applies the resource-based default
            /// filter.
            /// </summary>
            internal void ApplyCultureFilter(GridColumnBuilder2<CollectionSiteGlassDTO, string> builder)
            {
                builder.WithCaption(ResourceStrings.GetString2(13842))
                    .FitToBestWidth()
                    .WithDefaultFilter(ResourceStrings.GetString2(323052));
            }

            /// <summary>
            /// Builds the same columns as BuildCultureFilter; the only difference is the status
            /// callback, which leaves out the default filter.
            /// </summary>
            internal void BuildCultureSortFilter(GridColumnConfigurator<CollectionSiteGlassDTO> configurator)
            {
                configurator
                    .AddEditableColumn(x => x.Code, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn(x => x.Name, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn(x => x.StatusFormatted, ApplyCultureSortFilter, null, null, null, null, false, Priority2.None, null, null, null, null, false);
            }

            internal void ApplyCultureSortFilter(GridColumnBuilder2<CollectionSiteGlassDTO, string> builder)
            {
                builder.WithCaption(ResourceStrings.GetString2(13842))
                    .FitToBestWidth();
            }

            /// <summary>
            /// Reads the id through Finding, so a null Finding throws; GetPreliminaryFindingKey
            /// returns the identical value.
            /// </summary>
            internal int GetPreliminaryFindingId(FindingPreliminaryResultDetails details)
            {
                return details.Finding.Id;
            }

            /// <summary>
            /// Mirrors BuildCultureFilter for FindingSource rows, including the default filter on
            /// the status column.
            /// </summary>
            internal void BuildOrganismFilter(GridColumnConfigurator<FindingSource> configurator)
            {
                configurator
                    .AddEditableColumn(x => x.Code, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn(x => x.Name, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn(x => x.StatusFormatted, ApplyOrganismFilter, null, null, null, null, false, Priority2.None, null, null, null, null, false);
            }

            internal void ApplyOrganismFilter(GridColumnBuilder2<FindingSource, string> builder)
            {
                builder.WithCaption(ResourceStrings.GetString2(13842))
                    .FitToBestWidth()
                    .WithDefaultFilter(ResourceStrings.GetString2(323052));
            }

            /// <summary>
            /// Pairs with ApplyOrganismStatusFilter, which sets caption and width but no default
            /// filter.
            /// </summary>
            internal void BuildOrganismStatusFilter(GridColumnConfigurator<FindingSource> configurator)
            {
                configurator
                    .AddEditableColumn(x => x.Code, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn(x => x.Name, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn(x => x.StatusFormatted, ApplyOrganismStatusFilter, null, null, null, null, false, Priority2.None, null, null, null, null, false);
            }

            internal void ApplyOrganismStatusFilter(GridColumnBuilder2<FindingSource, string> builder)
            {
                builder.WithCaption(ResourceStrings.GetString2(13842))
                    .FitToBestWidth();
            }

            internal int GetPreliminaryFindingKey(FindingPreliminaryResultDetails details)
            {
                return details.Finding.Id;
            }

            /// <summary>
            /// Both this and GetOrganismKey return source.Id, so either selector yields the same
            /// key for a row.
            /// </summary>
            internal int GetOrganismId(FindingSource source)
            {
                return source.Id;
            }

            internal int GetOrganismKey(FindingSource source)
            {
                return source.Id;
            }

            /// <summary>
            /// Reads the id through Organism; a null Organism throws rather than returning a
            /// default.
            /// </summary>
            internal int GetFinalOrganismId(OrganismFinalResultDetails details)
            {
                return details.Organism.Id;
            }
        }
    }
}
