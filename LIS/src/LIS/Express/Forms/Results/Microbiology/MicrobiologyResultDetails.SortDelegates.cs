/*
 * Supplies the reusable delegates that the microbiology result details form hands to its grids:
 * column layouts for organism, procedure and source rows, and selectors that reduce a row or
 * result to an integer id. Each layout method adds Code, Name and StatusFormatted columns in that
 * order. For the status column it passes a column-builder delegate that is created from a method
 * on Instance on first use and then kept in a field, so later calls reuse the same delegate. Each
 * row kind has two layouts that differ only in whether the status column opens with a default
 * filter.
 */
using App.Billing;
using LIS.Express.Controls;
using LIS.Express.ViewModels;
using LIS.Express.ViewModels.Results.Microbiology;
using DTO = MIVITIX.Core.DataTransferObjects;

namespace LIS.Express.Forms.Results.Microbiology
{
    public partial class MicrobiologyResultDetails : ExpressControlBase
    {
        private sealed partial class DelegateCache
        {
            /// <summary>
            /// Organism layout whose status column uses SortOrganismsByStatus, so it opens
            /// filtered. The first call stores the delegate in OrganismGlassNameSorter; every later
            /// call finds that field non-null and skips the assignment.
            /// </summary>
            internal void OrderOrganisms(GridColumnConfigurator<OrganismGlassDTO> configurator)
            {
                configurator
                    .AddEditableColumn<string>(x => x.Code, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn<string>(x => x.Name, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn<string>(x => x.StatusFormatted, OrganismGlassNameSorter ?? (OrganismGlassNameSorter = Instance.SortOrganismsByStatus), null, null, null, null, false, Priority2.None, null, null, null, null, false);
            }

            /// <summary>
            /// Captions the status column, sizes it to its content, then sets a default filter
            /// value. Both strings are looked up in the resource table by number.
            /// </summary>
            internal void SortOrganismsByStatus(GridColumnBuilder2<OrganismGlassDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(13842))
                    .FitToBestWidth()
                    .WithDefaultFilter(ResourceStrings.GetString2(323052));
            }

            /// <summary>
            /// Same three columns as OrderOrganisms, but the status builder is ReadOrganismStatus,
            /// cached in its own field OrganismGlassNameFilter, so this layout's status column
            /// starts with no filter.
            /// </summary>
            internal void OrderOrganismsByStatus(GridColumnConfigurator<OrganismGlassDTO> configurator)
            {
                configurator
                    .AddEditableColumn<string>(x => x.Code, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn<string>(x => x.Name, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn<string>(x => x.StatusFormatted, OrganismGlassNameFilter ?? (OrganismGlassNameFilter = Instance.ReadOrganismStatus), null, null, null, null, false, Priority2.None, null, null, null, null, false);
            }

            /// <summary>
            /// Same caption and width as SortOrganismsByStatus, without the default filter.
            /// </summary>
            internal void ReadOrganismStatus(GridColumnBuilder2<OrganismGlassDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(13842))
                    .FitToBestWidth();
            }

            /// <summary>
            /// Returns the id of the result's organism, not an id of the result itself; a result
            /// whose Organism is null throws NullReferenceException here.
            /// </summary>
            internal int GetFinalResultOrganismId(OrganismFinalResultDetails result)
            {
                return result.Organism.Id;
            }

            /// <summary>
            /// This and GetOrganismGlassKey both return the row's Id, so the two selectors always
            /// give the same value for a row.
            /// </summary>
            internal int GetOrganismGlassId(OrganismGlassDTO glass)
            {
                return glass.Id;
            }

            internal int GetOrganismGlassKey(OrganismGlassDTO glass)
            {
                return glass.Id;
            }

            /// <summary>
            /// Reads through action.Procedure, so an action with a null Procedure throws instead of
            /// yielding an id.
            /// </summary>
            internal int GetResultProcedureId(ProcedureAction action)
            {
                return action.Procedure.Id;
            }

            /// <summary>
            /// Procedure counterpart of OrderOrganisms: the status column is built by
            /// ReadProcedureStatus with the default filter, and the delegate is cached in
            /// ProcedureGlassNameSorter.
            /// </summary>
            internal void OrderProceduresByCode(GridColumnConfigurator<ProcedureGlassDTO> configurator)
            {
                configurator
                    .AddEditableColumn<string>(x => x.Code, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn<string>(x => x.Name, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn<string>(x => x.StatusFormatted, ProcedureGlassNameSorter ?? (ProcedureGlassNameSorter = Instance.ReadProcedureStatus), null, null, null, null, false, Priority2.None, null, null, null, null, false);
            }

            /// <summary>
            /// Same steps as SortOrganismsByStatus, typed for procedure rows.
            /// </summary>
            internal void ReadProcedureStatus(GridColumnBuilder2<ProcedureGlassDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(13842))
                    .FitToBestWidth()
                    .WithDefaultFilter(ResourceStrings.GetString2(323052));
            }

            /// <summary>
            /// Unfiltered procedure layout; its builder is cached in ProcedureGlassNameFilter,
            /// apart from the filtered layout's field.
            /// </summary>
            internal void OrderProceduresByStatus(GridColumnConfigurator<ProcedureGlassDTO> configurator)
            {
                configurator
                    .AddEditableColumn<string>(x => x.Code, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn<string>(x => x.Name, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn<string>(x => x.StatusFormatted, ProcedureGlassNameFilter ?? (ProcedureGlassNameFilter = Instance.ReadProcedureStatusFormatted), null, null, null, null, false, Priority2.None, null, null, null, null, false);
            }

            internal void ReadProcedureStatusFormatted(GridColumnBuilder2<ProcedureGlassDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(13842))
                    .FitToBestWidth();
            }

            /// <summary>
            /// Gives the same value as GetResultProcedureId, the procedure's id rather than the
            /// action's.
            /// </summary>
            internal int GetResultProcedureKey(ProcedureAction action)
            {
                return action.Procedure.Id;
            }

            internal int GetProcedureGlassId(ProcedureGlassDTO glass)
            {
                return glass.Id;
            }

            /// <summary>
            /// Returns Id, like GetProcedureGlassId.
            /// </summary>
            internal int GetProcedureGlassKey(ProcedureGlassDTO glass)
            {
                return glass.Id;
            }

            /// <summary>
            /// Takes the core SourceDTO through the DTO alias, not the SourceGlassDTO rows that the
            /// source layouts below configure.
            /// </summary>
            internal int GetSourceDtoId(DTO.Results.Microbiology.SourceDTO source)
            {
                return source.Id;
            }

            /// <summary>
            /// Source layout with the filtered status column; the ReadSourceStatus delegate is
            /// cached in SourceGlassCodeSorter.
            /// </summary>
            internal void OrderSourcesByCode(GridColumnConfigurator<SourceGlassDTO> configurator)
            {
                configurator
                    .AddEditableColumn<string>(x => x.Code, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn<string>(x => x.Name, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn<string>(x => x.StatusFormatted, SourceGlassCodeSorter ?? (SourceGlassCodeSorter = Instance.ReadSourceStatus), null, null, null, null, false, Priority2.None, null, null, null, null, false);
            }

            /// <summary>
            /// Same caption, width and default filter as the organism and procedure versions, typed
            /// for source rows.
            /// </summary>
            internal void ReadSourceStatus(GridColumnBuilder2<SourceGlassDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(13842))
                    .FitToBestWidth()
                    .WithDefaultFilter(ResourceStrings.GetString2(323052));
            }

            /// <summary>
            /// The sources' second sort, as OrderProceduresByStatus is the procedures': the same columns, the status
            /// column without the default filter.
            /// </summary>
            internal void BuildSourceSort(GridColumnConfigurator<SourceGlassDTO> configurator)
            {
                // Caches ReadSourceStatusFormatted in SourceGlassCodeFilter, a field separate from
                // SourceGlassCodeSorter, so each source layout keeps its own status builder.
                configurator
                    .AddEditableColumn<string>(x => x.Code, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn<string>(x => x.Name, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn<string>(x => x.StatusFormatted, SourceGlassCodeFilter ?? (SourceGlassCodeFilter = Instance.ReadSourceStatusFormatted), null, null, null, null, false, Priority2.None, null, null, null, null, false);
            }

            internal void ReadSourceStatusFormatted(GridColumnBuilder2<SourceGlassDTO, string> column)
            {
                // Caption and best-fit width only; no filter is set.
                column.WithCaption(ResourceStrings.GetString2(13842))
                    .FitToBestWidth();
            }
        }
    }
}
