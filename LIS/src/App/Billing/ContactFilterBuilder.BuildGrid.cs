/*
 * Builds a physician picker grid: it binds the closure's Physicians through PhysicianProjection,
 * enables multi-select, then adds seven string columns in a fixed chain from Code to
 * StatusFormatted. Each ConfigureColumn call is made on the grid returned by the previous call.
 * Five columns get a setter delegate that is cached in a ContactFilterCache field, and two get
 * none.
 */
using System;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Physicians;
using LIS.Express.Core.GridEntity2.Enum;

namespace App.Billing {
    internal partial class ContactFilterBuilder : GridForm {
        private sealed partial class FilterClosure {
            internal void BuildGrid(EntityGrid<Physician, PhysicianDTO> grid) {
                // Rows and the entity-to-DTO projection are bound, and multi-select is turned on,
                // before any column is configured, so every later call in the chain starts from
                // this bound grid.
                EntityGrid<Physician, PhysicianDTO> boundGrid = grid.BindRows(Physicians, PhysicianProjection, GridDataSourceType.FeedBack).WithMultiSelect(true);

                // The `??` assignment creates the delegate only while the cache field is null,
                // then stores it there, so later builds reuse the same delegate instead of
                // allocating a new one.
                EntityGrid<Physician, PhysicianDTO> codeGrid = boundGrid.ConfigureColumn<string>(
                    x => x.Code,
                    ContactFilterCache.PhysicianColumnSetter1 ?? (ContactFilterCache.PhysicianColumnSetter1 = new Action<GridColumnBuilder2<PhysicianDTO, string>>(ContactFilterCache.Instance.ApplyAutoSizeColumns)),
                    null, null, null, false, Priority2.None, null, false);

                EntityGrid<Physician, PhysicianDTO> lastNameGrid = codeGrid.ConfigureColumn<string>(
                    x => x.LastName,
                    ContactFilterCache.PhysicianColumnSetter2 ?? (ContactFilterCache.PhysicianColumnSetter2 = new Action<GridColumnBuilder2<PhysicianDTO, string>>(ContactFilterCache.Instance.SetPhysicianHeader)),
                    null, null, null, false, Priority2.None, null, false);

                EntityGrid<Physician, PhysicianDTO> firstNameGrid = lastNameGrid.ConfigureColumn<string>(
                    x => x.FirstName,
                    ContactFilterCache.PhysicianColumnSetter3 ?? (ContactFilterCache.PhysicianColumnSetter3 = new Action<GridColumnBuilder2<PhysicianDTO, string>>(ContactFilterCache.Instance.SetPhysicianCaption)),
                    null, null, null, false, Priority2.None, null, false);

                EntityGrid<Physician, PhysicianDTO> middleNameGrid = firstNameGrid.ConfigureColumn<string>(
                    x => x.MiddleName,
                    ContactFilterCache.PhysicianColumnSetter4 ?? (ContactFilterCache.PhysicianColumnSetter4 = new Action<GridColumnBuilder2<PhysicianDTO, string>>(ContactFilterCache.Instance.SetPhysicianToolTip)),
                    null, null, null, false, Priority2.None, null, false);

                // City and State pass null in place of a setter, so no callback is given for them
                // and no cache field is read or written.
                EntityGrid<Physician, PhysicianDTO> cityGrid = middleNameGrid.ConfigureColumn<string>(
                    x => x.City,
                    null, null, null, null, false, Priority2.None, null, false);

                EntityGrid<Physician, PhysicianDTO> stateGrid = cityGrid.ConfigureColumn<string>(
                    x => x.State,
                    null, null, null, null, false, Priority2.None, null, false);

                // This call configures the last column. Its returned grid is not kept because the
                // method returns nothing.
                stateGrid.ConfigureColumn<string>(
                    x => x.StatusFormatted,
                    ContactFilterCache.PhysicianColumnSetter5 ?? (ContactFilterCache.PhysicianColumnSetter5 = new Action<GridColumnBuilder2<PhysicianDTO, string>>(ContactFilterCache.Instance.SetPhysicianLabel)),
                    null, null, null, false, Priority2.None, null, false);
            }
        }
    }
}
