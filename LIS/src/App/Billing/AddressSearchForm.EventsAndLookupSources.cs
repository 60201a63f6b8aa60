/*
 * Connects this address search form's events to a shared refresh, and supplies the data for its
 * lookup lists. Every event handler shown does only one thing: it calls UpdateSaveButton, so
 * loading, searching, filtering, selecting, saving, cancelling, deleting and refreshing the grid
 * all trigger the same check. Query helpers pull clients and physicians from the form's services.
 * Static Load methods take such a query and bind it to a lookup editor or data source, setting the
 * value and display members and the columns.
 */
using System;
using System.Linq;
using System.Linq.Expressions;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Clients;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Physicians;

namespace App.Billing
{
    internal partial class AddressSearchForm : ScannerForm
    {
        /// <summary>
        /// Because the check also runs on load, the button state is evaluated once before any user
        /// input arrives.
        /// </summary>
        private void OnPageLoaded(object sender, EventArgs e)
        {
            UpdateSaveButton();
        }

        private void OnSearchChanged(object sender, EventArgs e)
        {
            UpdateSaveButton();
        }

        private void OnSaveClicked(object sender, EventArgs e)
        {
            UpdateSaveButton();
        }

        private void OnCancelClicked(object sender, EventArgs e)
        {
            UpdateSaveButton();
        }

        private void OnClientSelected(object sender, EventArgs e)
        {
            UpdateSaveButton();
        }

        private void OnUnitSelected(object sender, EventArgs e)
        {
            UpdateSaveButton();
        }

        private void OnRoomSelected(object sender, EventArgs e)
        {
            UpdateSaveButton();
        }

        private void OnPhysicianSelected(object sender, EventArgs e)
        {
            UpdateSaveButton();
        }

        private void OnFilterChanged(object sender, EventArgs e)
        {
            UpdateSaveButton();
        }

        private void OnGridRefreshed(object sender, EventArgs e)
        {
            UpdateSaveButton();
        }

        private void OnDeleteClicked(object sender, EventArgs e)
        {
            UpdateSaveButton();
        }

        private IQueryable<ClientDTO> GetClients()
        {
            return clientService.GetAll();
        }

        private static void LoadClients(LookupEditor<ClientDTO> editor, IQueryable<ClientDTO> clients)
        {
            // The resource id passed as the third SetSource argument is also used as the value
            // member, and 160931 supplies the display member. LoadUnits and LoadRooms repeat this
            // exact pattern.
            editor.SetSource(clients, null, ResourceStrings.GetString2(82514))
                    .SetDisplayMember(ResourceStrings.GetString2(160931))
                    .SetValueMember(ResourceStrings.GetString2(82514))
                .AddColumn(m => m.Code, null, null, null, null)
                .AddColumn(m => m.Name, null, null, null, null)
                .AddColumn(m => m.ActiveDisplay, c => c.WithCaption(ResourceStrings.GetString2(13842)), null, null, null);
        }

        private IQueryable<PhysicianDTO> GetPhysiciansByClient(int? clientId)
        {
            // clientId must have a value, because Nullable.Value throws InvalidOperationException
            // when it is null.
            return physicianService.GetAllByClient(clientId.Value);
        }

        private IQueryable<PhysicianDTO> GetPhysicians()
        {
            return physicianService.GetAll();
        }

        private static void LoadPhysicians(LookUpDataSource<PhysicianDTO> source, IQueryable<PhysicianDTO> physicians)
        {
            // Physicians use LookUpDataSource's With* methods instead of the editor's Set*
            // methods. Here Active is added as a hidden column, so it stays in the column set
            // without showing. The other lists instead show ActiveDisplay under a caption.
            source.WithQuery(physicians, null, ResourceStrings.GetString2(82514))
                    .WithValueMember(ResourceStrings.GetString2(82514))
                    .WithDisplayMember(ResourceStrings.GetString2(325408))
                .AddColumn(m => m.NPI, null, null, null, null)
                .AddColumn(m => m.LastName, null, null, null, null)
                .AddColumn(m => m.FirstName, null, null, null, null)
                .AddColumn(m => m.Active, c => c.WithVisible(false), null, null, null);
        }

        private static void LoadUnits(LookupEditor<UnitDTO> editor, IQueryable<UnitDTO> units)
        {
            // This is identical to LoadClients apart from the element type, so the code, name and
            // captioned active columns appear in the same order.
            editor.SetSource(units, null, ResourceStrings.GetString2(82514))
                    .SetDisplayMember(ResourceStrings.GetString2(160931))
                    .SetValueMember(ResourceStrings.GetString2(82514))
                .AddColumn(m => m.Code, null, null, null, null)
                .AddColumn(m => m.Name, null, null, null, null)
                .AddColumn(m => m.ActiveDisplay, c => c.WithCaption(ResourceStrings.GetString2(13842)), null, null, null);
        }

        private static void LoadRooms(LookupEditor<RoomDTO> editor, IQueryable<RoomDTO> rooms)
        {
            // Rooms get the units setup without the Code column, so only Name and the captioned
            // ActiveDisplay column are listed.
            editor.SetSource(rooms, null, ResourceStrings.GetString2(82514))
                    .SetDisplayMember(ResourceStrings.GetString2(160931))
                    .SetValueMember(ResourceStrings.GetString2(82514))
                .AddColumn(m => m.Name, null, null, null, null)
                .AddColumn(m => m.ActiveDisplay, c => c.WithCaption(ResourceStrings.GetString2(13842)), null, null, null);
        }
    }
}
