/*
 * Configures two grids for the location editor. SortPhysicians adds four editable physician
 * columns, and the last one gets its caption through a cached delegate. ConfigureGrid binds a
 * location grid, with multi-select, to a query of location entities projected to DTOs.
 * BindingBuilder keeps the owner form, the query and the projection in public fields that its
 * methods read, so those fields must be filled before the methods run.
 */
using System;
using System.Linq;
using MIVITIX.Core.DataTransferObjects.LabManagement;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Physicians;
using LIS.Express.Core.GridEntity2.Enum;
using MIVITIX.Core.Domain.Data.Entities.LabManagement;

namespace App.Billing
{
    internal partial class LocationEditForm : GridForm
    {
        private sealed partial class SortDelegateCache
        {
            internal void SortPhysicians(GridColumnConfigurator<PhysicianDTO> configurator)
            {
                configurator
                    .AddEditableColumn(p => p.Code, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn(p => p.LastName, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn(p => p.FirstName, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn(p => p.ActiveDisplay, PhysicianDtoLabelSetup4 ?? (PhysicianDtoLabelSetup4 = Instance.ApplyDefaultSort), null, null, null, null, false, Priority2.None, null, null, null, null, false);
            }

            internal void ApplyDefaultSort(GridColumnBuilder2<PhysicianDTO, string> column)
            {
                // Sets only the column caption, taken from resource string 13842.
                column.WithCaption(ResourceStrings.GetString2(13842));
            }
        }

        private sealed partial class BindingBuilder
        {
            public LocationEditForm owner;
            public IQueryable<Location> locations;
            public Func<IQueryable<Location>, IQueryable<LocationDTO>> locationToDto;
            public Action<EntityGrid<Location, LocationDTO>> mapLocation;

            internal IQueryable<Location> GetLocations()
            {
                // Queries through the owning form's location service, so owner must be assigned
                // first.
                return owner.locationService.GetAllEntities();
            }

            /// <summary>
            /// Grid rows: the locations query through the location projection, several rows
            /// selectable, as the other editors bind theirs.
            /// </summary>
            internal void ConfigureGrid(EntityGrid<Location, LocationDTO> grid)
            {
                grid.BindRows(locations, locationToDto, GridDataSourceType.FeedBack)
                    .WithMultiSelect(true);
            }
        }
    }
}
