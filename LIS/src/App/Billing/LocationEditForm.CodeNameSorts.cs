/*
 * Builds column and sort setups for a physician grid, with Code, LastName, FirstName and
 * ActiveDisplay columns. The column-setup methods differ only in which cached handler they pass
 * for ActiveDisplay, and every one of those handlers sets the same captioned text. Each handler
 * delegate is created from Instance on first use and stored in a field, so later calls reuse that
 * delegate.
 */
namespace App.Billing
{
    using DevExpress.Data;
    using MIVITIX.Core.DataTransferObjects.OrderEntry.Physicians;

    internal partial class LocationEditForm : GridForm
    {
        private sealed partial class SortDelegateCache
        {
            /// <summary>
            /// Adds the four columns in a fixed order; every other argument is left null, false or
            /// Priority2.None.
            /// </summary>
            internal void SortByCodeAndNameChain(GridColumnConfigurator<PhysicianDTO> configurator)
            {
                // The ?? assignment on the last column fills CodeChainDisplayHandler only while it
                // is null, so the delegate is built once and then reused.
                configurator
                    .AddEditableColumn<string>(p => p.Code, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn<string>(p => p.LastName, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn<string>(p => p.FirstName, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn<string>(p => p.ActiveDisplay, CodeChainDisplayHandler ?? (CodeChainDisplayHandler = Instance.ConfigureCodeDisplay), null, null, null, null, false, Priority2.None, null, null, null, null, false);
            }

            /// <summary>
            /// Only the caption of the ActiveDisplay column is changed, using resource entry 13842.
            /// </summary>
            internal void ConfigureCodeDisplay(GridColumnBuilder2<PhysicianDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(13842));
            }

            /// <summary>
            /// Same columns as SortByCodeAndNameChain, but the ActiveDisplay handler is cached in
            /// LastNameChainDisplayHandler.
            /// </summary>
            internal void SortByNameChainLinked(GridColumnConfigurator<PhysicianDTO> configurator)
            {
                configurator
                    .AddEditableColumn<string>(p => p.Code, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn<string>(p => p.LastName, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn<string>(p => p.FirstName, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn<string>(p => p.ActiveDisplay, LastNameChainDisplayHandler ?? (LastNameChainDisplayHandler = Instance.ConfigureLastNameDisplay), null, null, null, null, false, Priority2.None, null, null, null, null, false);
            }

            internal void ConfigureLastNameDisplay(GridColumnBuilder2<PhysicianDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(13842));
            }

            /// <summary>
            /// Sorts descending with ApplyCodeNameSortWithDisplay as its configurator, then chains
            /// SortPhysicians with ColumnSortOrder.None; each delegate is cached in its own field
            /// on first call.
            /// </summary>
            internal void SortColumnByCode(IDtoQuery2<PhysicianDTO> query)
            {
                query
                    .SortBy(PhysicianDtoSortAscending2 ?? (PhysicianDtoSortAscending2 = Instance.ApplyCodeNameSortWithDisplay), ColumnSortOrder.Descending)
                    .ThenSortBy(PhysicianDtoSortDescending2 ?? (PhysicianDtoSortDescending2 = Instance.SortPhysicians), ColumnSortOrder.None);
            }

            /// <summary>
            /// Same four columns again, with FirstNameChainDisplayHandler as the cached
            /// ActiveDisplay handler.
            /// </summary>
            internal void ApplyCodeNameSortWithDisplay(GridColumnConfigurator<PhysicianDTO> configurator)
            {
                configurator
                    .AddEditableColumn<string>(p => p.Code, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn<string>(p => p.LastName, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn<string>(p => p.FirstName, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn<string>(p => p.ActiveDisplay, FirstNameChainDisplayHandler ?? (FirstNameChainDisplayHandler = Instance.ConfigureFirstNameDisplay), null, null, null, null, false, Priority2.None, null, null, null, null, false);
            }

            /// <summary>
            /// Gives the same caption as the other two display handlers.
            /// </summary>
            internal void ConfigureFirstNameDisplay(GridColumnBuilder2<PhysicianDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(13842));
            }
        }
    }
}
