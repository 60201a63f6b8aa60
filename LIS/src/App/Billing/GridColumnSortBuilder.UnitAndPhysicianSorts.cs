/*
 * Supplies the column and sort callbacks that grid queries and grid configurators over unit and
 * physician records call into. Each entry point passes a delegate that is built from a method of
 * this class on first use and stored in a field. Later calls reuse that same delegate instead of
 * creating a new one. The column callbacks add fixed column sets, and the innermost callbacks set
 * captions from the resource string table, with the status columns also fitted to their best
 * width.
 */
using DevExpress.Data;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Clients;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Physicians;

namespace App.Billing
{
    internal partial class GridColumnSortBuilder : GridForm
    {
        private sealed partial class DelegateCache
        {
            /// <summary>
            /// SortBy and ThenSortBy each get a column callback and a descending order. The two
            /// callbacks sit in separate cache fields and add identical columns, differing only in
            /// which caption cache field the status column uses.
            /// </summary>
            internal void ApplyUnitSort(IDtoQuery2<UnitDTO> query)
            {
                query
                    .SortBy(ApplyUnitRowFormat ?? (ApplyUnitRowFormat = AddUnitPrimarySort), ColumnSortOrder.Descending)
                    .ThenSortBy(ApplyUnitRowStyle ?? (ApplyUnitRowStyle = AddUnitSecondarySort), ColumnSortOrder.Descending);
            }

            /// <summary>
            /// Adds code, name and active-status columns with every other option left null or
            /// false. Only the status column gets a caption callback, created once and kept in its
            /// own field.
            /// </summary>
            internal void AddUnitPrimarySort(GridColumnConfigurator<UnitDTO> columns)
            {
                columns
                    .AddEditableColumn(x => x.Code, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn(x => x.Name, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn(x => x.ActiveDisplay, SetUnitNameColumnCaption ?? (SetUnitNameColumnCaption = ApplyUnitDisplay), null, null, null, null, false, Priority2.None, null, null, null, null, false);
            }

            internal void ApplyUnitDisplay(GridColumnBuilder2<UnitDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(13842)).FitToBestWidth();
            }

            /// <summary>
            /// Repeats the primary column set, so both sort levels see the same three columns.
            /// </summary>
            internal void AddUnitSecondarySort(GridColumnConfigurator<UnitDTO> columns)
            {
                columns
                    .AddEditableColumn(x => x.Code, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn(x => x.Name, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn(x => x.ActiveDisplay, SetUnitCodeColumnCaption ?? (SetUnitCodeColumnCaption = ApplyUnitDisplayFallback), null, null, null, null, false, Priority2.None, null, null, null, null, false);
            }

            /// <summary>
            /// Uses the same caption id as the primary path, so both status columns show the same
            /// resource text.
            /// </summary>
            internal void ApplyUnitDisplayFallback(GridColumnBuilder2<UnitDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(13842)).FitToBestWidth();
            }

            /// <summary>
            /// Calls the shorter AddEditableColumn overload on the grid itself, adding only code
            /// and name columns, each with its own cached caption callback.
            /// </summary>
            internal void BuildUnitFilters(GridConfigurator<UnitDTO> grid)
            {
                grid
                    .AddEditableColumn(x => x.Code, SetUnitTitleColumnCaption ?? (SetUnitTitleColumnCaption = ResolveUnitCode), null, null, null)
                    .AddEditableColumn(x => x.Name, SetUnitNoteColumnCaption ?? (SetUnitNoteColumnCaption = ResolveUnitName), null, null, null);
            }

            internal void ResolveUnitCode(GridColumnBuilder2<UnitDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(160893));
            }

            internal void ResolveUnitName(GridColumnBuilder2<UnitDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(160931));
            }

            /// <summary>
            /// Unlike the unit case, both sort levels get the same method. Each level still wraps
            /// it in its own cache field, so two delegate instances exist.
            /// </summary>
            internal void ApplyPhysicianSort(IDtoQuery2<PhysicianDTO> query)
            {
                query
                    .SortBy(ApplyPhysicianRowFormat ?? (ApplyPhysicianRowFormat = AddPhysicianSortChain), ColumnSortOrder.Descending)
                    .ThenSortBy(ApplyPhysicianRowStyle ?? (ApplyPhysicianRowStyle = AddPhysicianSortChain), ColumnSortOrder.Descending);
            }

            /// <summary>
            /// Adds NPI, last name, first name and active status in that order. Both sort levels
            /// reach this method, so after the first call they share the one cached status caption
            /// callback.
            /// </summary>
            internal void AddPhysicianSortChain(GridColumnConfigurator<PhysicianDTO> columns)
            {
                columns
                    .AddEditableColumn(x => x.NPI, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn(x => x.LastName, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn(x => x.FirstName, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn(x => x.ActiveDisplay, PhysicianActiveDisplayHandler ?? (PhysicianActiveDisplayHandler = ResolvePhysicianDisplay), null, null, null, null, false, Priority2.None, null, null, null, null, false);
            }

            /// <summary>
            /// Uses the same caption id as the unit status columns.
            /// </summary>
            internal void ResolvePhysicianDisplay(GridColumnBuilder2<PhysicianDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(13842)).FitToBestWidth();
            }
        }
    }
}
