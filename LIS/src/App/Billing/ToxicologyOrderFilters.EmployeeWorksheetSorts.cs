/*
 * Supplies column setups and sort orders for grids of employee, worksheet and unit rows. Methods
 * taking a column configurator or binder add columns by property selector and give some of them a
 * callback that sets a caption from a resource string looked up by numeric ID. The two query
 * methods pass column configurators to OrderBy and ThenOrderBy, both with a descending order.
 * Every callback is built from a method on Instance the first time it is needed and is kept in a
 * static field, so later setups reuse that same delegate.
 */
using System;
using System.Linq;
using DevExpress.Data;
using DevExpress.XtraEditors.Mask;
using DevExpress.Utils;
using LIS.Express.ViewModels;
using LIS.Express.ViewModels.Employees;
using MIVITIX.Core.DataTransferObjects;
using MIVITIX.Core.DataTransferObjects.LabManagement.Employees;
using MIVITIX.Core.DataTransferObjects.OrderEntry;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Clients;

namespace App.Billing
{
    internal partial class ToxicologyOrderFilters : GridEditForm
    {
        [Serializable]
        private sealed partial class DelegateCache
        {
            /// <summary>
            /// Each of these static fields caches the delegate for exactly one call site below. A
            /// field stays null until its call site first runs, and from then on it holds the
            /// delegate bound to whatever Instance was at that moment.
            /// </summary>
            public static System.Action<GridColumnConfigurator<UnitGlassDTO>> c0c3bcd995e70c22498e155e8384ace0d;
            public static System.Action<GridColumnBuilder2<WorksheetGlassDTO, string>> c0dba28385015dbebc60f998db021cc83;
            public static System.Action<GridColumnConfigurator<UnitGlassDTO>> c1561ee0349649cac45668f4762cf8945;
            public static System.Action<GridColumnBuilder2<WorksheetGlassDTO, string>> c17f6e09f3063f3194f3b925db60713f2;
            public static System.Action<GridColumnBuilder2<EmployeeGlassDTO, string>> c3962998006892bdc2153382019f1bf65;
            public static System.Action<GridColumnBuilder2<EmployeeGlassDTO, string>> c4b7704b53d65c0f9600f450613a2849c;
            public static System.Action<GridColumnBuilder2<EmployeeGlassDTO, string>> c51388130e9964bb06e22de2942eb1a34;
            public static System.Action<GridColumnConfigurator<WorksheetGlassDTO>> c5aba5248af913619b6ae6c4a9f458fbc;
            public static System.Action<GridColumnBuilder2<WorksheetGlassDTO, string>> c6332b1f590db5de72deaf196047e8dd7;
            public static System.Action<GridColumnBuilder2<EmployeeGlassDTO, string>> c8adaf5e2b5a7c8cc763b2e21af190877;
            public static System.Action<GridColumnBuilder2<WorksheetGlassDTO, string>> c8c8ad94ef6d1411bb0bf24b329dfe3e9;
            public static System.Action<GridColumnBuilder2<EmployeeGlassDTO, string>> cad60a113d78370992b61a043f2b7183b;
            public static System.Action<GridColumnConfigurator<WorksheetGlassDTO>> ce63fe8dc0dba7550445864ce6310364e;
            /// <summary>
            /// Adds LastName, FirstName and StatusFormatted as editable columns, in that order, and
            /// gives each column its own caption callback.
            /// </summary>
            internal void SortEmployeeGlassRows(GridColumnConfigurator<EmployeeGlassDTO> columns)
            {
                // The `??` assignment only builds the delegate when the field is still null, and
                // the assignment expression itself yields the delegate that is passed on. Because
                // a delegate keeps the target it was created with, replacing Instance later has no
                // effect on callbacks that are already cached.
                columns.AddEditableColumn<string>(x => x.LastName,
                        c8adaf5e2b5a7c8cc763b2e21af190877
                            ?? (c8adaf5e2b5a7c8cc763b2e21af190877 = Instance.ApplyLastNameSort),
                        null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn<string>(x => x.FirstName,
                        c51388130e9964bb06e22de2942eb1a34
                            ?? (c51388130e9964bb06e22de2942eb1a34 = Instance.ApplyFirstNameSort),
                        null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn<string>(x => x.StatusFormatted,
                        c4b7704b53d65c0f9600f450613a2849c
                            ?? (c4b7704b53d65c0f9600f450613a2849c = Instance.ApplyStatusSort),
                        null, null, null, null, false, Priority2.None, null, null, null, null, false);
            }

            /// <summary>
            /// Gets the same caption ID, 151852, as ApplyLastNameSortOnly, so the last-name column
            /// is titled the same in the editable grid and in the bound grid.
            /// </summary>
            internal void ApplyLastNameSort(GridColumnBuilder2<EmployeeGlassDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(151852));
            }

            internal void ApplyFirstNameSort(GridColumnBuilder2<EmployeeGlassDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(151808));
            }

            internal void ApplyStatusSort(GridColumnBuilder2<EmployeeGlassDTO, string> column)
            {
                // The status caption comes from ID 13842, and FitToBestWidth is then called on the
                // builder returned by WithCaption. The worksheet status columns use the same ID
                // and the same call.
                column.WithCaption(ResourceStrings.GetString2(13842)).FitToBestWidth();
            }

            /// <summary>
            /// Binds EmployeeDto rows to EmployeeGlassDTO and adds only the LastName and FirstName
            /// columns, with no status column. The three trailing nulls are passed unchanged to
            /// AddColumn.
            /// </summary>
            internal void SortEmployeeDtoByLastName(GridBinder<EmployeeDto, EmployeeGlassDTO> binder)
            {
                binder.AddColumn<string>(x => x.LastName,
                        cad60a113d78370992b61a043f2b7183b
                            ?? (cad60a113d78370992b61a043f2b7183b = Instance.ApplyLastNameSortOnly),
                        null, null, null)
                    .AddColumn<string>(x => x.FirstName,
                        c3962998006892bdc2153382019f1bf65
                            ?? (c3962998006892bdc2153382019f1bf65 = Instance.ApplyFirstNameSortOnly),
                        null, null, null);
            }

            internal void ApplyLastNameSortOnly(GridColumnBuilder2<EmployeeGlassDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(151852));
            }

            internal void ApplyFirstNameSortOnly(GridColumnBuilder2<EmployeeGlassDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(151808));
            }

            /// <summary>
            /// Sets a two-level order: OrderBy takes the first configurator and ThenOrderBy the
            /// second, and both are descending. Both configurators add the same three columns, and
            /// their status callbacks set the same caption.
            /// </summary>
            internal void SortWorksheetGlassRows(IDtoQuery<WorksheetDTO, WorksheetGlassDTO> query)
            {
                query.OrderBy(ce63fe8dc0dba7550445864ce6310364e
                        ?? (ce63fe8dc0dba7550445864ce6310364e = Instance.ApplyWorksheetCodeSortKey),
                        ColumnSortOrder.Descending)
                    .ThenOrderBy(c5aba5248af913619b6ae6c4a9f458fbc
                        ?? (c5aba5248af913619b6ae6c4a9f458fbc = Instance.ApplyWorksheetNameSortKey),
                        ColumnSortOrder.Descending);
            }

            /// <summary>
            /// Only the StatusFormatted column gets a callback here. Code and Name are passed a
            /// null callback, so this method sets no caption for them.
            /// </summary>
            internal void ApplyWorksheetCodeSortKey(GridColumnConfigurator<WorksheetGlassDTO> columns)
            {
                columns.AddEditableColumn<string>(x => x.Code, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn<string>(x => x.Name, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn<string>(x => x.StatusFormatted,
                        c17f6e09f3063f3194f3b925db60713f2
                            ?? (c17f6e09f3063f3194f3b925db60713f2 = Instance.ApplyCodeSort),
                        null, null, null, null, false, Priority2.None, null, null, null, null, false);
            }

            /// <summary>
            /// Sets the same caption ID and best-fit width as ApplyNameSort. Each is still cached
            /// in its own field, so changing one leaves the other untouched.
            /// </summary>
            internal void ApplyCodeSort(GridColumnBuilder2<WorksheetGlassDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(13842)).FitToBestWidth();
            }

            /// <summary>
            /// Builds exactly the same column set as ApplyWorksheetCodeSortKey; the only difference
            /// is the cached callback used for the status column.
            /// </summary>
            internal void ApplyWorksheetNameSortKey(GridColumnConfigurator<WorksheetGlassDTO> columns)
            {
                columns.AddEditableColumn<string>(x => x.Code, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn<string>(x => x.Name, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn<string>(x => x.StatusFormatted,
                        c8c8ad94ef6d1411bb0bf24b329dfe3e9
                            ?? (c8c8ad94ef6d1411bb0bf24b329dfe3e9 = Instance.ApplyNameSort),
                        null, null, null, null, false, Priority2.None, null, null, null, null, false);
            }

            internal void ApplyNameSort(GridColumnBuilder2<WorksheetGlassDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(13842)).FitToBestWidth();
            }

            /// <summary>
            /// Binds WorksheetDTO rows to WorksheetGlassDTO and adds the Code and Name columns. It
            /// uses caption IDs 160893 and 160931 rather than the IDs used by the employee columns.
            /// </summary>
            internal void SortWorksheetDtoByCode(GridBinder<WorksheetDTO, WorksheetGlassDTO> binder)
            {
                binder.AddColumn<string>(x => x.Code,
                        c6332b1f590db5de72deaf196047e8dd7
                            ?? (c6332b1f590db5de72deaf196047e8dd7 = Instance.ApplyCodeSortOnly),
                        null, null, null)
                    .AddColumn<string>(x => x.Name,
                        c0dba28385015dbebc60f998db021cc83
                            ?? (c0dba28385015dbebc60f998db021cc83 = Instance.ApplyNameSortOnly),
                        null, null, null);
            }

            /// <summary>
            /// Sets the Code column caption on the bound grid. No width adjustment is made here.
            /// </summary>
            internal void ApplyCodeSortOnly(GridColumnBuilder2<WorksheetGlassDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(160893));
            }

            internal void ApplyNameSortOnly(GridColumnBuilder2<WorksheetGlassDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(160931));
            }

            /// <summary>
            /// Follows the same descending OrderBy and ThenOrderBy pattern as the worksheet query,
            /// but with unit-row configurators. Since the field types differ, these cached
            /// delegates can never be mixed up with the worksheet ones.
            /// </summary>
            internal void SortUnitGlassRows(IDtoQuery<UnitDTO, UnitGlassDTO> query)
            {
                query.OrderBy(c0c3bcd995e70c22498e155e8384ace0d
                        ?? (c0c3bcd995e70c22498e155e8384ace0d = Instance.ConfigureUnitCodeFilter),
                        ColumnSortOrder.Descending)
                    .ThenOrderBy(c1561ee0349649cac45668f4762cf8945
                        ?? (c1561ee0349649cac45668f4762cf8945 = Instance.ConfigureUnitNameFilter),
                        ColumnSortOrder.Descending);
            }
        }
    }
}
