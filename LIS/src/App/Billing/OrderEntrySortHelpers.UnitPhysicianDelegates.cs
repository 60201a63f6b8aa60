/*
 * Supplies grid column setups for performing units and physicians, and a descending two-level sort
 * for a physician query. Each configuring method adds columns to a configurator, and where a
 * column needs extra settings it passes a builder method as a delegate. Those delegates are made
 * from Instance on first use and kept in static fields, so later calls reuse the same delegate
 * objects. All three active display columns get the same caption resource, no filtering and
 * best-fit width.
 */
using DevExpress.Data;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Clients;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Physicians;

namespace App.Billing
{
    internal partial class OrderEntrySortHelpers : GridForm
    {
        private sealed partial class SortDelegates
        {
            /// <summary>
            /// Delegate caches filled lazily by the ?? assignments below; once set they are never
            /// reset. Because the fields are static, they are shared across all SortDelegates
            /// objects and always point at methods bound to Instance.
            /// </summary>
            private static global::System.Action<GridColumnBuilder2<UnitDTO, string>> UnitCodeSortKey;
            private static global::System.Action<GridColumnBuilder2<UnitDTO, string>> UnitDtoTextCache2;
            private static global::System.Action<GridColumnBuilder2<UnitDTO, string>> UnitCodeOnlySortKey;
            private static global::System.Action<GridColumnBuilder2<UnitDTO, string>> UnitDtoTextCache4;
            private static global::System.Action<GridColumnConfigurator<PhysicianDTO>> PhysicianActionCache1;
            private static global::System.Action<GridColumnConfigurator<PhysicianDTO>> PhysicianActionCache2;
            private static global::System.Action<GridColumnBuilder2<PhysicianDTO, string>> PhysicianNameSortKey;
            /// <summary>
            /// Adds the code, name and active display columns for performing units.
            /// </summary>
            internal void ConfigureUnitColumns(GridColumnConfigurator<UnitDTO> configurator)
            {
                // Columns appear in the order added (code, name, active display); only the last
                // one receives a builder delegate, while code and name keep default settings.
                configurator
                    .AddEditableColumn<string>(x => x.Code, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn<string>(x => x.Name, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn<string>(x => x.ActiveDisplay, UnitCodeSortKey ?? (UnitCodeSortKey = Instance.ConfigureUnitCodeSortOrder), null, null, null, null, false, Priority2.None, null, null, null, null, false);
            }

            /// <summary>
            /// Despite its name, this only shapes the active display column: it sets a caption,
            /// turns off both filter options and sizes the column to its content.
            /// </summary>
            internal void ConfigureUnitCodeSortOrder(GridColumnBuilder2<UnitDTO, string> builder)
            {
                // Both WithAllowFilter(false) and WithAutoFilter(false) are set, so the column
                // gets neither filter setting.
                builder.WithCaption(ResourceStrings.GetString2(13842)).WithAllowFilter(false).WithAutoFilter(false).FitToBestWidth();
            }

            /// <summary>
            /// Adds the code, name and active display columns for performing units.
            /// </summary>
            internal void ApplyUnitCodeNameSort(GridColumnConfigurator<UnitDTO> configurator)
            {
                // Builds the same three columns as ConfigureUnitColumns, but through its own
                // cached delegate, UnitDtoTextCache2.
                configurator
                    .AddEditableColumn<string>(x => x.Code, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn<string>(x => x.Name, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn<string>(x => x.ActiveDisplay, UnitDtoTextCache2 ?? (UnitDtoTextCache2 = Instance.ConfigureUnitNameSortOrder), null, null, null, null, false, Priority2.None, null, null, null, null, false);
            }

            /// <summary>
            /// Same body as ConfigureUnitCodeSortOrder, so both unit column sets end up with
            /// identical active display columns.
            /// </summary>
            internal void ConfigureUnitNameSortOrder(GridColumnBuilder2<UnitDTO, string> builder)
            {
                builder.WithCaption(ResourceStrings.GetString2(13842)).WithAllowFilter(false).WithAutoFilter(false).FitToBestWidth();
            }

            /// <summary>
            /// Adds the code and name columns for performing units.
            /// </summary>
            internal void ApplyUnitCodeSort(GridConfigurator<UnitDTO> configurator)
            {
                // Unlike the methods above, this uses AddColumn on a GridConfigurator rather than
                // AddEditableColumn, and gives each of the two columns its own caption delegate.
                configurator
                    .AddColumn<string>(x => x.Code, UnitCodeOnlySortKey ?? (UnitCodeOnlySortKey = Instance.ConfigureUnitCodeColumn), null, null, null)
                    .AddColumn<string>(x => x.Name, UnitDtoTextCache4 ?? (UnitDtoTextCache4 = Instance.ConfigureUnitDisplayColumn), null, null, null);
            }

            /// <summary>
            /// Only sets a caption; the column otherwise keeps the default settings of AddColumn.
            /// </summary>
            internal void ConfigureUnitCodeColumn(GridColumnBuilder2<UnitDTO, string> builder)
            {
                builder.WithCaption(ResourceStrings.GetString2(160893));
            }

            /// <summary>
            /// Sets the caption for the name column; its resource id differs from the code
            /// column's.
            /// </summary>
            internal void ConfigureUnitDisplayColumn(GridColumnBuilder2<UnitDTO, string> builder)
            {
                builder.WithCaption(ResourceStrings.GetString2(160931));
            }

            /// <summary>
            /// Sorts the physician list in descending order.
            /// </summary>
            internal void ApplyPhysicianSort(IDtoQuery2<PhysicianDTO> query)
            {
                // SortBy sets the primary order and ThenSortBy breaks ties within it. Both levels
                // are descending, and each level's delegate is cached the first time this runs.
                query
                    .SortBy(PhysicianActionCache1 ?? (PhysicianActionCache1 = Instance.ApplyPhysicianNpiNameSort), ColumnSortOrder.Descending)
                    .ThenSortBy(PhysicianActionCache2 ?? (PhysicianActionCache2 = Instance.ApplyPhysicianSorting), ColumnSortOrder.Descending);
            }

            /// <summary>
            /// Adds the NPI, last name, first name and active display columns for physicians.
            /// </summary>
            internal void ApplyPhysicianNpiNameSort(GridColumnConfigurator<PhysicianDTO> configurator)
            {
                // Adds four physician columns in order: NPI, last name, first name, active
                // display. Only the last one gets a builder delegate.
                configurator
                    .AddEditableColumn<string>(x => x.NPI, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn<string>(x => x.LastName, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn<string>(x => x.FirstName, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn<string>(x => x.ActiveDisplay, PhysicianNameSortKey ?? (PhysicianNameSortKey = Instance.ConfigurePhysicianNameSortOrder), null, null, null, null, false, Priority2.None, null, null, null, null, false);
            }

            /// <summary>
            /// Matches the unit active display setup: same caption resource, filtering off and
            /// best-fit width.
            /// </summary>
            internal void ConfigurePhysicianNameSortOrder(GridColumnBuilder2<PhysicianDTO, string> builder)
            {
                builder.WithCaption(ResourceStrings.GetString2(13842)).WithAllowFilter(false).WithAutoFilter(false).FitToBestWidth();
            }
        }
    }
}
