/*
 * Supplies callbacks that describe the grid columns and sort orders of lookups for salesmen,
 * reference labs, locations and departments. Each column configurator adds the entity's code and
 * name columns plus ActiveDisplay. It hands ActiveDisplay a column callback that sets its caption
 * from resource string 13842. The query methods pass a configurator to SortBy with Descending and
 * to ThenSortBy with None. Every delegate passed on comes from a field of the class, and is
 * created from a method of Instance only while that field is still null, so repeated calls reuse
 * the same delegate objects.
 */
using DevExpress.Data;
using MIVITIX.Core.DataTransferObjects.LabManagement;
using MIVITIX.Core.DataTransferObjects.LabManagement.Salesmen;
using MIVITIX.Core.DataTransferObjects.Vendors.ReferenceLabs;

namespace App.Billing
{
    internal partial class ContactEditForm : GridForm
    {
        private sealed partial class DelegateCache
        {
            /// <summary>
            /// Caption callback for a salesman string column, giving it the same resource string
            /// 13842 as every other caption callback here.
            /// </summary>
            internal void RequestSalesmanCodeSort(GridColumnBuilder2<SalesmanDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(13842));
            }

            /// <summary>
            /// Builds the salesman grid from Code, LastName and FirstName as plain editable
            /// columns, then ActiveDisplay, the only one given a column callback.
            /// </summary>
            internal void AddSalesmanNameSort(GridColumnConfigurator<SalesmanDTO> configurator)
            {
                // The ActiveDisplay callback is stored in SalesmanCodeSetup on the first call, and
                // later calls pass that stored delegate instead of creating a new one.
                configurator
                    .AddEditableColumn(x => x.Code, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn(x => x.LastName, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn(x => x.FirstName, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn(x => x.ActiveDisplay, SalesmanCodeSetup ?? (SalesmanCodeSetup = Instance.SalesmanCodeSortCallback), null, null, null, null, false, Priority2.None, null, null, null, null, false);
            }

            /// <summary>
            /// Caption callback that AddSalesmanNameSort attaches to the ActiveDisplay column.
            /// </summary>
            internal void SalesmanCodeSortCallback(GridColumnBuilder2<SalesmanDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(13842));
            }

            /// <summary>
            /// Sorts reference lab queries descending by the BuildReferenceLabCodeNameSort column
            /// set, then by the ReferenceLabCodeNameOrder set.
            /// </summary>
            internal void GroupReferenceLabsByCode(IDtoQuery2<ReferenceLabDTO> query)
            {
                // Each of the two delegates has its own cache field, so primary and secondary stay
                // separate objects even though both configurators add the same three columns.
                query
                    .SortBy(ReferenceLabCodeOrderAction ?? (ReferenceLabCodeOrderAction = Instance.BuildReferenceLabCodeNameSort), ColumnSortOrder.Descending)
                    .ThenSortBy(ReferenceLabGroupAction ?? (ReferenceLabGroupAction = Instance.ReferenceLabCodeNameOrder), ColumnSortOrder.None);
            }

            /// <summary>
            /// Adds the reference lab Code, Name and ActiveDisplay columns, caching the
            /// ActiveDisplay caption callback in ReferenceLabActiveSortAction.
            /// </summary>
            internal void BuildReferenceLabCodeNameSort(GridColumnConfigurator<ReferenceLabDTO> configurator)
            {
                configurator
                    .AddEditableColumn(x => x.Code, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn(x => x.Name, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn(x => x.ActiveDisplay, ReferenceLabActiveSortAction ?? (ReferenceLabActiveSortAction = Instance.RequestReferenceLabActiveSort), null, null, null, null, false, Priority2.None, null, null, null, null, false);
            }

            internal void RequestReferenceLabActiveSort(GridColumnBuilder2<ReferenceLabDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(13842));
            }

            /// <summary>
            /// Adds the same columns as BuildReferenceLabCodeNameSort but caches its caption
            /// callback in ReferenceLabCodeSetup, so each column set keeps its own delegate.
            /// </summary>
            internal void ReferenceLabCodeNameOrder(GridColumnConfigurator<ReferenceLabDTO> configurator)
            {
                configurator
                    .AddEditableColumn(x => x.Code, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn(x => x.Name, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn(x => x.ActiveDisplay, ReferenceLabCodeSetup ?? (ReferenceLabCodeSetup = Instance.RequestReferenceLabNameSort), null, null, null, null, false, Priority2.None, null, null, null, null, false);
            }

            internal void RequestReferenceLabNameSort(GridColumnBuilder2<ReferenceLabDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(13842));
            }

            /// <summary>
            /// Location counterpart of GroupReferenceLabsByCode, whose secondary goes through
            /// BuildLocationFilter and so reaches the same columns as the primary.
            /// </summary>
            internal void GroupLocationsByCode(IDtoQuery2<LocationDTO> query)
            {
                query
                    .SortBy(LocationCodeOrderAction ?? (LocationCodeOrderAction = Instance.BuildLocationCodeNameSort), ColumnSortOrder.Descending)
                    .ThenSortBy(LocationGroupAction ?? (LocationGroupAction = Instance.BuildLocationFilter), ColumnSortOrder.None);
            }

            /// <summary>
            /// Adds the location Code, Name and ActiveDisplay columns, with the last captioned
            /// through RequestLocationActiveSort.
            /// </summary>
            internal void BuildLocationCodeNameSort(GridColumnConfigurator<LocationDTO> configurator)
            {
                configurator
                    .AddEditableColumn(x => x.Code, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn(x => x.Name, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn(x => x.ActiveDisplay, LocationActiveSortAction ?? (LocationActiveSortAction = Instance.RequestLocationActiveSort), null, null, null, null, false, Priority2.None, null, null, null, null, false);
            }

            internal void RequestLocationActiveSort(GridColumnBuilder2<LocationDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(13842));
            }

            // The secondary sort of GroupLocationsByCode: the same location columns.
            internal void BuildLocationFilter(GridColumnConfigurator<LocationDTO> configurator) => BuildLocationCodeNameSort(configurator);

            /// <summary>
            /// Departments follow the reference lab and location pattern: a descending primary
            /// sort, then a secondary with no direction.
            /// </summary>
            internal void BuildDepartmentSort(IDtoQuery2<DepartmentDTO> query)
            {
                // Both sorts use BuildDepartmentCodeNameSort through two different fields, so the
                // first call creates two distinct delegates over the same method.
                query
                    .SortBy(DepartmentCodeSortAction ?? (DepartmentCodeSortAction = Instance.BuildDepartmentCodeNameSort), ColumnSortOrder.Descending)
                    .ThenSortBy(DepartmentNameSortAction ?? (DepartmentNameSortAction = Instance.BuildDepartmentCodeNameSort), ColumnSortOrder.None);
            }

            /// <summary>
            /// Adds the department Code, Name and ActiveDisplay columns, and
            /// DepartmentDisplayAction keeps the caption callback once it is created.
            /// </summary>
            internal void BuildDepartmentCodeNameSort(GridColumnConfigurator<DepartmentDTO> configurator)
            {
                configurator
                    .AddEditableColumn(x => x.Code, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn(x => x.Name, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn(x => x.ActiveDisplay, DepartmentDisplayAction ?? (DepartmentDisplayAction = Instance.RequestDepartmentActiveSort), null, null, null, null, false, Priority2.None, null, null, null, null, false);
            }

            internal void RequestDepartmentActiveSort(GridColumnBuilder2<DepartmentDTO, string> column)
            {
                // Gives the department ActiveDisplay column resource string 13842, as for the
                // other entities.
                column.WithCaption(ResourceStrings.GetString2(13842));
            }
        }
    }
}
