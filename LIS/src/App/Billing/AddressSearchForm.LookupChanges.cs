/*
 * Refreshes the form's dependent lookups when the selected client or room changes. OnClientChanged
 * reads the client lookup's id and enables or disables physicianSelector and roomLookup. With a
 * client, it awaits the unit load, then the room load, then a check whose result sets
 * isClientRequired and the birth date badge. Physicians are reloaded only when privateRoomCheck is
 * checked. OnRoomChanged fetches the chosen room on a background thread behind a locked splash
 * screen and copies its UnitId into physicianSelector.
 */
using DevExpress.XtraSplashScreen;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry.Clients;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Clients;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Physicians;
using MIVITIX.LIS.Environment;
using System;
using System.Linq;
using System.Threading.Tasks;

namespace App.Billing {
    internal partial class AddressSearchForm : ScannerForm {
        /// <summary>
        /// With a client id, physicians come from GetAllByClient, and without one from GetActive.
        /// Either call runs through Task.Run, so the service query happens off the calling thread.
        /// </summary>
        private async Task LoadClientAsync(int? clientId) {
            IQueryable<PhysicianDTO> physicians = clientId.HasValue ?
                await Task.Run(() => this.physicianService.GetAllByClient(clientId.Value)) :
                await Task.Run(() => this.physicianService.GetActive());
            this.physicianLookup.SetFormType(typeof(ContactFilterBuilder)).BindFeedback<PhysicianDTO>(o => o
                .WithQuery(physicians, null, ResourceStrings.GetString2(82514))
                .WithValueMember(ResourceStrings.GetString2(82514))
                .WithDisplayMember(ResourceStrings.GetString2(325408)));
            this.physicianLookup.Delete();
        }

        private async Task LoadRoomAsync(int? clientId) {
            // Starting from an empty queryable means that with no client the lookup is bound to no
            // rooms instead of keeping an earlier list.
            IQueryable<RoomDTO> rooms = Enumerable.Empty<RoomDTO>().AsQueryable();
            if (clientId.HasValue)
                rooms = this.roomService.GetAllByClient(clientId.Value);
            this.roomLookup.SetFormType(typeof(RoomEditForm)).BindList<RoomDTO>(o => o
                .SetSource(rooms, null, ResourceStrings.GetString2(82514))
                .SetDisplayMember(ResourceStrings.GetString2(160931))
                .SetValueMember(ResourceStrings.GetString2(82514)));
            this.roomLookup.Delete();
            // LoadAsync is awaited only after the new source is bound, so it loads from that
            // source.
            await this.roomLookup.LoadAsync();
        }

        private async Task LoadUnitAsync(int? clientId) {
            IQueryable<UnitDTO> units = Enumerable.Empty<UnitDTO>().AsQueryable();
            if (clientId.HasValue)
                units = this.unitService.GetAllByClient(clientId.Value);
            // Units are bound to physicianSelector, the same control that OnRoomChanged later sets
            // from a room's UnitId.
            this.physicianSelector.SetFormType(typeof(UnitEditForm)).BindList<UnitDTO>(o => o
                .SetSource(units, null, ResourceStrings.GetString2(82514))
                .SetDisplayMember(ResourceStrings.GetString2(160931))
                .SetValueMember(ResourceStrings.GetString2(82514)));
            this.physicianSelector.Delete();
            await this.physicianSelector.LoadAsync();
        }

        private async void OnClientChanged(object sender, EventArgs e) {
            int? clientId = this.clientLookup.SelectedId;
            // Both controls are enabled only when a client is selected. A null id disables them
            // and cancels their edits in the else branch.
            this.physicianSelector.Enabled = clientId == null ? false : true;
            this.roomLookup.Enabled = clientId == null ? false : true;
            if (clientId != null) {
                // Each load is awaited before the next starts, so units, rooms and the check run
                // strictly in that order.
                await this.LoadUnitAsync(clientId);
                await this.LoadRoomAsync(clientId);
                this.isClientRequired = await this.RunCheckAsync(clientId.Value);
                this.birthDate.BadgeVisible = this.isClientRequired;
                // When privateRoomCheck is unchecked, physicianLookup keeps its current binding.
                if (this.privateRoomCheck.Checked) {
                    this.physicianLookup.Reload();
                    await this.LoadClientAsync(clientId);
                }
            } else {
                this.physicianSelector.CancelEdit();
                this.roomLookup.CancelEdit();
            }
        }

        private async void OnRoomChanged() {
            // The save button is refreshed first, even when no room is selected.
            this.UpdateSaveButton();
            int? roomId = this.roomLookup.SelectedId;
            if (roomId.HasValue) {
                // The splash locks the parent form during the lookup, and the finally block closes
                // it even if GetById throws.
                SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(110591), false, false, ParentFormState.Locked);
                try {
                    // This RoomService instance is created from the provider and disposed when the
                    // using block ends. It is separate from this.roomService.
                    using (var rooms = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<RoomService>()) {
                        RoomDTO room = await Task.Run(() => rooms.GetById(roomId.Value));
                        // A null UnitId leaves the unit selector's current value unchanged.
                        if (room.UnitId != null) {
                            this.physicianSelector.SelectedId = (int)room.UnitId;
                        }
                    }
                } finally {
                    SplashHelper.CloseSplash(true);
                }
            }
        }
    }
}
