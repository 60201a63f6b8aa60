/*
 * Grid-side actions for the slot assigner form. A deferred configurator binds rack slots to the
 * grid as SlotDTO rows, sets up each column and adds a toolbar item that clears the selected slots
 * through rackService after a yes/no confirmation. Rack reads and edits also run through Execute.
 * Small factories return predicates over SlotDTO ids and actions that set the grid's ActiveFilter
 * from a flag or an event type. All of this relies on Grid, rackService and Execute from the rest
 * of the partial class.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DevExpress.XtraBars;
using LIS.Automapper;
using LIS.Express.Core.BarItems;
using LIS.Express.Core.GridEntity2.Enum;
using LIS.Express.Forms.SpecimenStorage;
using LIS.Properties;
using MIVITIX.Core.Domain.Data.Entities.SpecimenStorage;
using MIVITIX.LIS.Zebra.Scanners.Enums;

namespace App.Billing
{
    internal partial class OrderSlotAssigner : GridForm
    {
        /// <summary>
        /// Returns an action instead of configuring at once, so the caller chooses when a grid is
        /// ready; the slots query is captured here and only bound, through ProjectSlots in FeedBack
        /// mode, when the action runs.
        /// </summary>
        private Action<EntityGrid<RackSlot, SlotDTO>> InitializeUncompleteOrderGridDataSource(IQueryable<RackSlot> slots)
        {
            return grid => grid.BindRows(slots, ProjectSlots, GridDataSourceType.FeedBack)
               .ConfigureColumn(x => x.OrderCode, CachedDelegates.Instance.ConfigureCoordinatesColumn, null, null, null, false, Priority2.None, null, false)
               .ConfigureColumn(x => x.OrderCollectionDate, CachedDelegates.Instance.ConfigureDateColumn, null, null, null, false, Priority2.None, null, false)
               .ConfigureColumn(x => x.FillingDate, CachedDelegates.Instance.ConfigureOrderDateColumn, null, null, null, false, Priority2.None, null, false)
               .ConfigureColumn(x => x.ClientCode, CachedDelegates.Instance.ConfigureSlotColumn, null, null, null, false, Priority2.None, null, false)
               .ConfigureColumn(x => x.ClientName, CachedDelegates.Instance.ConfigureRackColumn, null, null, null, false, Priority2.None, null, false)
               .ConfigureColumn(x => x.PatientFirstName, CachedDelegates.Instance.ConfigureStatusColumn, null, null, null, false, Priority2.None, null, false)
               .ConfigureColumn(x => x.PatientLastName, CachedDelegates.Instance.ConfigureNameColumn, null, null, null, false, Priority2.None, null, false)
               .ConfigureColumn(x => x.PatientBirthDate, CachedDelegates.Instance.ConfigureTimeColumn, null, null, null, false, Priority2.None, null, false)
               .ConfigureColumn(x => x.Coordinates, CachedDelegates.Instance.ConfigureTypeColumn, null, null, null, false, Priority2.None, null, false)
               .ConfigureColumn(x => x.Active, CachedDelegates.Instance.SetSelectedSlot, null, null, null, false, Priority2.None, null, false)
               .AddBarItemTree(new LISBarItem
               {
                   Name = $"clear_slot",
                   Caption = $"Libera slot",
                   Image = Resources.Minus,
                   ClickEvent = OnRemoveOrdersItemClick,
                   DefaultEnabled = true
               });
        }

        private void OnRemoveOrdersItemClick(object sender, ItemClickEventArgs e)
        {
            // With nothing selected there is no prompt and no service call.
            if (!Grid.SelectedIds.Any())
                return;

            // Any answer other than Yes, including closing the dialog, cancels the clear.
            if (MessageDialogs.ShowMessage($"Stai per liberare slot contenenti cloni appartenenti a più campioni, Sicuro?", ReviewStage.Rejected, System.Windows.Forms.MessageBoxButtons.YesNo, "", this) != System.Windows.Forms.DialogResult.Yes)
                return;

            // ToList copies the selected ids into a new list before the deferred call, so
            // ClearSlots gets the ids as they were when the user confirmed.
            List<int> ids = Grid.SelectedIds.ToList();
            Execute(() =>
            {
                rackService.ClearSlots(ids);
            });
        }

        /// <summary>
        /// Matches(7) is true only for the row whose Id is 7.
        /// </summary>
        private static Func<SlotDTO, bool> Matches(int slotId)
        {
            return x => x.Id == slotId;
        }

        /// <summary>
        /// The list is captured by reference, so later changes to it change what this predicate
        /// accepts; each call does a linear Contains scan.
        /// </summary>
        private static Func<SlotDTO, bool> ContainsId(List<int> slotIds)
        {
            return x => slotIds.Contains(x.Id);
        }

        private RackDTO GetNextRack(int rackId)
        {
            // Loads the rack with the given id and maps it to RackDTO inside Execute.
            return Execute(() => LISMapper.Instance.Mapper.Map<RackDTO>(rackService.GetById(rackId)));
        }

        private bool EditRack(MIVITIX.Core.DataTransferObjects.SpecimenStorage.RackDTO dto)
        {
            // The bool from rackService.Edit is passed back out through Execute.
            bool toReturn = Execute(() =>
            {
                return rackService.Edit(dto);
            });

            return toReturn;
        }

        private Action ApplyEnabledMode(bool enabled)
        {
            // true gives Ascending, false gives Descending; the grid changes only when the
            // returned action is invoked.
            return () => Grid.ActiveFilter = enabled ? SortOrder2.Ascending : SortOrder2.Descending;
        }

        private Action ApplyEventMode(PnPEventType eventType)
        {
            // The default event value (zero) gives Ascending; any other value gives Descending.
            return () => Grid.ActiveFilter = eventType != default(PnPEventType) ? SortOrder2.Descending : SortOrder2.Ascending;
        }
    }
}
