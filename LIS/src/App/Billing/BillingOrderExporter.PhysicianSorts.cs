/*
 * Builds column setups for unit-glass rows, physician lookups and bill-type lookups inside a
 * nested delegate cache of the exporter form. Each method chains column definitions onto a binder,
 * configurator or query and passes callbacks that set captions or supply a second column setup.
 * Those callbacks are stored in static fields that are filled on first use with the ?? assignment
 * and bound to methods of Instance. Later calls therefore reuse the stored delegate instead of
 * converting the method group again.
 */
using System;
using DevExpress.Data;
using LIS.Express.ViewModels;
using MIVITIX.Core.DataTransferObjects.Billing;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Clients;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Physicians;

namespace App.Billing
{
    internal partial class BillingOrderExporter : GridForm
    {
        private sealed partial class DelegateCache
        {
            /// <summary>
            /// Each field starts null and is assigned the first time its method needs it. Being
            /// static, the stored delegate is shared by every DelegateCache object and stays bound
            /// to Instance.
            /// </summary>
            public static Action<GridBinder<UnitDTO, UnitGlassDTO>> AddUnitGlassFromUnit1;
            public static Action<IDtoQuery2<PhysicianDTO>> AddPhysicianValue1;
            public static Action<GridConfigurator<PhysicianDTO>> RemovePhysicianValue1;
            public static Action<IDtoQuery2<BillTypeDTO>> AddBillTypeValue1;
            public static Action<GridColumnBuilder2<UnitGlassDTO, string>> SetUnitGlassText3;
            public static Action<GridColumnBuilder2<UnitGlassDTO, string>> SetUnitGlassText4;
            public static Action<GridColumnConfigurator<PhysicianDTO>> ClearPhysician1;
            public static Action<GridColumnConfigurator<PhysicianDTO>> ClearPhysician2;
            public static Action<GridColumnBuilder2<PhysicianDTO, string>> PhysicianActiveDisplaySort;
            public static Action<GridColumnBuilder2<PhysicianDTO, string>> PhysicianDisplaySort;
            public static Action<GridColumnConfigurator<BillTypeDTO>> BillTypeSort;
            public static Action<GridColumnConfigurator<BillTypeDTO>> BillTypeThenSort;
            /// <summary>
            /// Adds the Code column, then the Name column, in that order. Each column gets a
            /// callback that sets its caption from a resource lookup.
            /// </summary>
            internal void ApplyUnitGlassCodeSort(GridBinder<UnitDTO, UnitGlassDTO> binder)
            {
                binder
                    .AddColumn(u => u.Code, SetUnitGlassText3 ?? (SetUnitGlassText3 = Instance.ApplyCodeOrder), null, null, null)
                    .AddColumn(u => u.Name, SetUnitGlassText4 ?? (SetUnitGlassText4 = Instance.ApplyNameOrder), null, null, null);
            }

            /// <summary>
            /// Sets only the caption of the Code column and leaves every other option as the binder
            /// passes it.
            /// </summary>
            internal void ApplyCodeOrder(GridColumnBuilder2<UnitGlassDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(160893));
            }

            internal void ApplyNameOrder(GridColumnBuilder2<UnitGlassDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(160931));
            }

            /// <summary>
            /// Hands SortBy and ThenSortBy two column setups, both descending. The second setup
            /// differs from the first only in which cached delegate configures the ActiveDisplay
            /// column.
            /// </summary>
            internal void ApplyPhysicianSort(IDtoQuery2<PhysicianDTO> query)
            {
                query
                    .SortBy(ClearPhysician1 ?? (ClearPhysician1 = Instance.ApplyPhysicianFullSort), ColumnSortOrder.Descending)
                    .ThenSortBy(ClearPhysician2 ?? (ClearPhysician2 = Instance.ApplyPhysicianSecondarySort), ColumnSortOrder.Descending);
            }

            internal void ApplyPhysicianFullSort(GridColumnConfigurator<PhysicianDTO> columns)
            {
                // Adds four editable columns in the order NPI, LastName, FirstName, ActiveDisplay.
                // Only ActiveDisplay gets a builder callback; the others pass null for every
                // option, false for both flags and Priority2.None.
                columns
                    .AddEditableColumn(p => p.NPI, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn(p => p.LastName, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn(p => p.FirstName, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn(p => p.ActiveDisplay, PhysicianActiveDisplaySort ?? (PhysicianActiveDisplaySort = Instance.ApplyActiveDisplayOrder), null, null, null, null, false, Priority2.None, null, null, null, null, false);
            }

            /// <summary>
            /// Uses the same resource key and width fit as ApplyActiveDisplayFallback, so both
            /// physician setups label and size ActiveDisplay alike.
            /// </summary>
            internal void ApplyActiveDisplayOrder(GridColumnBuilder2<PhysicianDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(13842)).FitToBestWidth();
            }

            internal void ApplyPhysicianSecondarySort(GridColumnConfigurator<PhysicianDTO> columns)
            {
                // Mirrors ApplyPhysicianFullSort column for column. Editing one without the other
                // makes the primary and secondary setups passed to the query diverge.
                columns
                    .AddEditableColumn(p => p.NPI, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn(p => p.LastName, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn(p => p.FirstName, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn(p => p.ActiveDisplay, PhysicianDisplaySort ?? (PhysicianDisplaySort = Instance.ApplyActiveDisplayFallback), null, null, null, null, false, Priority2.None, null, null, null, null, false);
            }

            internal void ApplyActiveDisplayFallback(GridColumnBuilder2<PhysicianDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(13842)).FitToBestWidth();
            }

            /// <summary>
            /// Uses plain AddColumn for the three identifying fields only, with no ActiveDisplay
            /// column and no caption callbacks.
            /// </summary>
            internal void BuildPhysicianKeySort(GridConfigurator<PhysicianDTO> columns)
            {
                columns
                    .AddColumn(p => p.NPI, null, null, null, null)
                    .AddColumn(p => p.LastName, null, null, null, null)
                    .AddColumn(p => p.FirstName, null, null, null, null);
            }

            /// <summary>
            /// Follows the same two-step pattern as ApplyPhysicianSort. A code setup goes to SortBy
            /// and a name setup to ThenSortBy, both descending, and each is cached in its own field
            /// on the first call.
            /// </summary>
            internal void ApplyBillTypeSort(IDtoQuery2<BillTypeDTO> query)
            {
                query
                    .SortBy(BillTypeSort ?? (BillTypeSort = Instance.ApplyBillTypeCodeFilter), ColumnSortOrder.Descending)
                    .ThenSortBy(BillTypeThenSort ?? (BillTypeThenSort = Instance.ApplyBillTypeNameFilter), ColumnSortOrder.Descending);
            }
        }
    }
}
