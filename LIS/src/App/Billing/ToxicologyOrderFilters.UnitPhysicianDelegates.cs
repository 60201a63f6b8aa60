/*
 * Builds the column layouts and a two-key descending sort for the unit and physician grids by
 * handing the grid builders delegates that set up each column. Each delegate is made on first use
 * from a method on Instance and kept in a static field, so later calls pass that same delegate
 * object. The configure methods add editable columns and attach a callback to StatusFormatted that
 * captions it from resource 13842 and applies FitToBestWidth. The sort method passes the two
 * physician configurators as its ordering arguments.
 */
namespace App.Billing
{
    using DevExpress.Data;
    using LIS.Express.ViewModels;
    using LIS.Express.ViewModels.Physicians;
    using MIVITIX.Core.DataTransferObjects.OrderEntry.Clients;
    using MIVITIX.Core.DataTransferObjects.OrderEntry.Physicians;

    internal partial class ToxicologyOrderFilters : GridEditForm
    {
        private sealed partial class DelegateCache
        {
            /// <summary>
            /// Each field stays null until the first call that needs it. Because the fields are
            /// static, the stored delegate stays bound to whatever object Instance returned at that
            /// first call, for every later call.
            /// </summary>
            public static System.Action<GridColumnBuilder2<PhysicianGlassDTO, string>> PhysicianFirstNameResetHandler;
            public static System.Action<GridColumnConfigurator<PhysicianGlassDTO>> PhysicianNameFilterHandler;
            public static System.Action<GridColumnConfigurator<PhysicianGlassDTO>> PhysicianNpiFilterHandler;
            public static System.Action<GridColumnBuilder2<PhysicianGlassDTO, string>> PhysicianNpiResetHandler;
            public static System.Action<GridColumnBuilder2<UnitGlassDTO, string>> UnitCodeProbeHandler;
            public static System.Action<GridColumnBuilder2<UnitGlassDTO, string>> UnitCodeResetHandler;
            public static System.Action<GridColumnBuilder2<UnitGlassDTO, string>> UnitNameProbeHandler;
            public static System.Action<GridColumnBuilder2<UnitGlassDTO, string>> UnitNameResetHandler;
            #region .  Units             .
            /// <summary>
            /// Adds Code, Name and StatusFormatted as editable columns with default options, and
            /// only StatusFormatted gets a column callback. The body matches
            /// ConfigureUnitNameFilter, but each keeps its callback in its own cache field.
            /// </summary>
            internal void ConfigureUnitCodeFilter(GridColumnConfigurator<UnitGlassDTO> configurator)
            {
                configurator
                    .AddEditableColumn(x => x.Code, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn(x => x.Name, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn(x => x.StatusFormatted, UnitCodeResetHandler ?? (UnitCodeResetHandler = Instance.ResetUnitCodeColumn), null, null, null, null, false, Priority2.None, null, null, null, null, false);
            }

            /// <summary>
            /// Runs as the StatusFormatted callback of ConfigureUnitCodeFilter. It sets the caption
            /// and then applies FitToBestWidth to the column.
            /// </summary>
            internal void ResetUnitCodeColumn(GridColumnBuilder2<UnitGlassDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(13842)).FitToBestWidth();
            }

            /// <summary>
            /// Builds the same three columns as ConfigureUnitCodeFilter, with the status callback
            /// cached in UnitNameResetHandler.
            /// </summary>
            internal void ConfigureUnitNameFilter(GridColumnConfigurator<UnitGlassDTO> configurator)
            {
                configurator
                    .AddEditableColumn(x => x.Code, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn(x => x.Name, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn(x => x.StatusFormatted, UnitNameResetHandler ?? (UnitNameResetHandler = Instance.ResetUnitNameColumn), null, null, null, null, false, Priority2.None, null, null, null, null, false);
            }

            /// <summary>
            /// Attached to the StatusFormatted column, not to Name. It gives that column the same
            /// caption id and width fitting as the other status columns.
            /// </summary>
            internal void ResetUnitNameColumn(GridColumnBuilder2<UnitGlassDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(13842)).FitToBestWidth();
            }

            /// <summary>
            /// Adds Code and Name through the binder. Their callbacks set only captions, from ids
            /// 160893 and 160931, and apply no width fitting.
            /// </summary>
            internal void ConfigureUnitColumns(GridBinder<UnitDTO, UnitGlassDTO> binder)
            {
                binder
                    .AddColumn(x => x.Code, UnitCodeProbeHandler ?? (UnitCodeProbeHandler = Instance.ProbeUnitCodeColumn), null, null, null)
                    .AddColumn(x => x.Name, UnitNameProbeHandler ?? (UnitNameProbeHandler = Instance.ProbeUnitNameColumn), null, null, null);
            }

            /// <summary>
            /// Callback for the Code column added by ConfigureUnitColumns.
            /// </summary>
            internal void ProbeUnitCodeColumn(GridColumnBuilder2<UnitGlassDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(160893));
            }

            /// <summary>
            /// Callback for the Name column added by ConfigureUnitColumns.
            /// </summary>
            internal void ProbeUnitNameColumn(GridColumnBuilder2<UnitGlassDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(160931));
            }
            #endregion
            //============================
            #region .  Physicians        .
            internal void SortPhysiciansDescending(IDtoQuery<PhysicianDTO, PhysicianGlassDTO> query)
            {
                // Passes the two configurator delegates as the primary and secondary ordering
                // arguments, both descending. The NPI configurator is primary, so swapping the two
                // calls changes which one decides ties.
                query
                    .OrderBy(PhysicianNpiFilterHandler ?? (PhysicianNpiFilterHandler = Instance.ConfigurePhysicianNpiFilter), ColumnSortOrder.Descending)
                    .ThenOrderBy(PhysicianNameFilterHandler ?? (PhysicianNameFilterHandler = Instance.ConfigurePhysicianNameFilter), ColumnSortOrder.Descending);
            }

            /// <summary>
            /// Adds NPI, LastName, FirstName and StatusFormatted in that order, with a callback
            /// only on StatusFormatted. It differs from ConfigurePhysicianNameFilter only in which
            /// cache field holds that callback.
            /// </summary>
            internal void ConfigurePhysicianNpiFilter(GridColumnConfigurator<PhysicianGlassDTO> configurator)
            {
                configurator
                    .AddEditableColumn(x => x.NPI, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn(x => x.LastName, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn(x => x.FirstName, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn(x => x.StatusFormatted, PhysicianNpiResetHandler ?? (PhysicianNpiResetHandler = Instance.ResetPhysicianNpiColumn), null, null, null, null, false, Priority2.None, null, null, null, null, false);
            }

            /// <summary>
            /// Status-column callback for ConfigurePhysicianNpiFilter, applying caption 13842 and
            /// FitToBestWidth.
            /// </summary>
            internal void ResetPhysicianNpiColumn(GridColumnBuilder2<PhysicianGlassDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(13842)).FitToBestWidth();
            }

            /// <summary>
            /// Same four columns as ConfigurePhysicianNpiFilter. The status callback is cached in
            /// PhysicianFirstNameResetHandler.
            /// </summary>
            internal void ConfigurePhysicianNameFilter(GridColumnConfigurator<PhysicianGlassDTO> configurator)
            {
                configurator
                    .AddEditableColumn(x => x.NPI, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn(x => x.LastName, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn(x => x.FirstName, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn(x => x.StatusFormatted, PhysicianFirstNameResetHandler ?? (PhysicianFirstNameResetHandler = Instance.ResetPhysicianFirstNameColumn), null, null, null, null, false, Priority2.None, null, null, null, null, false);
            }

            /// <summary>
            /// Although named for the first name, this is attached to the StatusFormatted column
            /// and gives it the same caption and width fitting as the other status columns.
            /// </summary>
            internal void ResetPhysicianFirstNameColumn(GridColumnBuilder2<PhysicianGlassDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(13842)).FitToBestWidth();
            }
            #endregion
        }
    }
}
