/*
 * Supplies the column layouts and captions for the unit and physician grids of the case order
 * form. The methods are handed configurators or builders and add or caption columns; they build no
 * data themselves. Column customisers are created as delegates bound to Instance on first use,
 * stored in the matching callback member, and reused by later calls. Captions come from
 * ResourceStrings by numeric id. The unit and physician active-status columns share id 13842.
 */
using System;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraEditors.Mask;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Clients;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Physicians;

namespace App.Billing
{
    internal partial class CaseOrderForm : GridForm
    {
        private sealed partial class DelegateCache
        {
            /// <summary>
            /// Adds three editable string columns in the order Code, Name, ActiveDisplay. Only
            /// ActiveDisplay gets a customiser, which captions it and sizes it to its content. The
            /// other columns pass null, false, Priority2.None and empty format and mask arguments.
            /// </summary>
            internal void SortUnitsByCodeNameActive(GridColumnConfigurator<UnitDTO> configurator)
            {
                configurator
                    .AddEditableColumn<string>(unit => unit.Code, null, null, null, null, null, false, Priority2.None, null, default(FormatType?), default(MaskType?), null, false)
                    .AddEditableColumn<string>(unit => unit.Name, null, null, null, null, null, false, Priority2.None, null, default(FormatType?), default(MaskType?), null, false)
                    .AddEditableColumn<string>(unit => unit.ActiveDisplay,
                        UnitActiveSortCallback ?? (UnitActiveSortCallback = new Action<GridColumnBuilder2<UnitDTO, string>>(Instance.ApplyActiveSortOrder)),
                        null, null, null, null, false, Priority2.None, null, default(FormatType?), default(MaskType?), null, false);
            }

            /// <summary>
            /// Sets the caption before FitToBestWidth, so the best width can take the caption text
            /// into account as well as the cell values.
            /// </summary>
            internal void ApplyActiveSortOrder(GridColumnBuilder2<UnitDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(13842)).FitToBestWidth();
            }

            /// <summary>
            /// Builds the same three columns as SortUnitsByCodeNameActive. The only difference is
            /// that it caches its customiser in UnitNameSortCallback, so each method keeps its own
            /// delegate instance.
            /// </summary>
            internal void BuildUnitSortExpression(GridColumnConfigurator<UnitDTO> configurator)
            {
                configurator
                    .AddEditableColumn<string>(unit => unit.Code, null, null, null, null, null, false, Priority2.None, null, default(FormatType?), default(MaskType?), null, false)
                    .AddEditableColumn<string>(unit => unit.Name, null, null, null, null, null, false, Priority2.None, null, default(FormatType?), default(MaskType?), null, false)
                    .AddEditableColumn<string>(unit => unit.ActiveDisplay,
                        UnitNameSortCallback ?? (UnitNameSortCallback = new Action<GridColumnBuilder2<UnitDTO, string>>(Instance.ApplyActiveSortChain)),
                        null, null, null, null, false, Priority2.None, null, default(FormatType?), default(MaskType?), null, false);
            }

            /// <summary>
            /// Same body as ApplyActiveSortOrder: caption id 13842, then fit to best width.
            /// </summary>
            internal void ApplyActiveSortChain(GridColumnBuilder2<UnitDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(13842)).FitToBestWidth();
            }

            /// <summary>
            /// Works on a GridConfigurator rather than a GridColumnConfigurator, using the shorter
            /// AddEditableColumn overload. It adds Code and Name, and each column gets its own
            /// caption customiser. No ActiveDisplay column is added here.
            /// </summary>
            internal void FilterUnitsByCodeAndActive(GridConfigurator<UnitDTO> configurator)
            {
                configurator
                    .AddEditableColumn<string>(unit => unit.Code,
                        UnitCodeFilterCallback ?? (UnitCodeFilterCallback = new Action<GridColumnBuilder2<UnitDTO, string>>(Instance.ApplyCodeFilter)),
                        null, null, null)
                    .AddEditableColumn<string>(unit => unit.Name,
                        UnitActiveFilterCallback ?? (UnitActiveFilterCallback = new Action<GridColumnBuilder2<UnitDTO, string>>(Instance.ApplyActiveFilter)),
                        null, null, null);
            }

            internal void ApplyCodeFilter(GridColumnBuilder2<UnitDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(160893));
            }

            /// <summary>
            /// Although it is stored in UnitActiveFilterCallback, this customiser is attached to
            /// the Name column.
            /// </summary>
            internal void ApplyActiveFilter(GridColumnBuilder2<UnitDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(160931));
            }

            /// <summary>
            /// Orders the physician query descending by the columns from BuildPhysicianSortChain,
            /// then descending by the columns from ApplyPhysicianSort as the tie-breaker. Both
            /// delegates are cached on first use.
            /// </summary>
            internal void SortPhysiciansByNpiName(IDtoQuery2<PhysicianDTO> query)
            {
                query
                    .SortBy(PhysicianNpiSortCallback ?? (PhysicianNpiSortCallback = new Action<GridColumnConfigurator<PhysicianDTO>>(Instance.BuildPhysicianSortChain)), ColumnSortOrder.Descending)
                    .ThenSortBy(PhysicianLastNameSortCallback ?? (PhysicianLastNameSortCallback = new Action<GridColumnConfigurator<PhysicianDTO>>(Instance.ApplyPhysicianSort)), ColumnSortOrder.Descending);
            }

            /// <summary>
            /// Adds NPI, LastName, FirstName and ActiveDisplay in that order. As with the unit
            /// layouts, only ActiveDisplay gets a customiser.
            /// </summary>
            internal void BuildPhysicianSortChain(GridColumnConfigurator<PhysicianDTO> configurator)
            {
                configurator
                    .AddEditableColumn<string>(physician => physician.NPI, null, null, null, null, null, false, Priority2.None, null, default(FormatType?), default(MaskType?), null, false)
                    .AddEditableColumn<string>(physician => physician.LastName, null, null, null, null, null, false, Priority2.None, null, default(FormatType?), default(MaskType?), null, false)
                    .AddEditableColumn<string>(physician => physician.FirstName, null, null, null, null, null, false, Priority2.None, null, default(FormatType?), default(MaskType?), null, false)
                    .AddEditableColumn<string>(physician => physician.ActiveDisplay,
                        PhysicianActiveSortCallback ?? (PhysicianActiveSortCallback = new Action<GridColumnBuilder2<PhysicianDTO, string>>(Instance.ApplyPhysicianActiveSort)),
                        null, null, null, null, false, Priority2.None, null, default(FormatType?), default(MaskType?), null, false);
            }

            /// <summary>
            /// Uses the same caption id and best-width fitting as the unit active columns, so units
            /// and physicians label their active column the same way.
            /// </summary>
            internal void ApplyPhysicianActiveSort(GridColumnBuilder2<PhysicianDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(13842)).FitToBestWidth();
            }
        }
    }
}
