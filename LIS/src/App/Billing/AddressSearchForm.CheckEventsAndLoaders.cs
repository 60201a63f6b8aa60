/*
 * Handles the form's checkbox events and its first load, running service calls on the thread pool
 * with Task.Run and applying the results to the lookup and address controls. Small nested holder
 * classes carry the values a service call needs, such as a client id or a patient with a date
 * range, and expose one method that makes the call. The patient-update holders chain: the
 * requisition and standing-order updates read the patient and dates from an OrderSaveContext,
 * directly or through a RequisitionPatientUpdate.
 */
using DevExpress.XtraSplashScreen;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry.Clients;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry.Requisitions;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Clients;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Patients;
using MIVITIX.LIS.Environment;
using System;
using System.Linq;
using System.Threading.Tasks;

namespace App.Billing
{
    internal partial class AddressSearchForm : ScannerForm
    {
        private sealed partial class ClientIdClosure
        {
            public int ClientId;

            /// <summary>
            /// Creates a UnitService for this one check and disposes it before returning; true when
            /// the client has at least one unit.
            /// </summary>
            internal bool HasUnits()
            {
                using var unitService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<UnitService>();
                return unitService.GetAllByClient(ClientId).Any();
            }
        }

        private sealed class UnitLoadContext
        {
            public int? UnitId;
            public UnitService Units;

            /// <summary>
            /// UnitId must be set before Load runs; a null UnitId makes Value throw
            /// InvalidOperationException.
            /// </summary>
            internal UnitDTO Load()
            {
                return Units.GetById(UnitId.Value);
            }
        }

        private sealed class RoomLoader
        {
            public int? RoomId;
            public RoomService Rooms;

            internal RoomDTO Load()
            {
                return Rooms.GetById(RoomId.Value);
            }
        }

        /// <summary>
        /// Holds the patient and the StartDate to EndDate range that the order, requisition and
        /// standing-order updates all apply.
        /// </summary>
        private sealed class OrderSaveContext
        {
            public PatientDTO Patient;
            public DateTime StartDate;
            public DateTime EndDate;
            public OrderService Orders;

            internal int Apply()
            {
                return Orders.UpdatePatientInformation(Patient, StartDate, EndDate);
            }
        }

        private sealed class RequisitionPatientUpdate
        {
            public RequisitionService Requisitions;
            public OrderSaveContext Info;

            internal int Apply()
            {
                return Requisitions.UpdatePatientInformation(Info.Patient, Info.StartDate, Info.EndDate);
            }
        }

        private sealed class StandingOrderPatientUpdate
        {
            public StandingOrderService StandingOrders;
            public RequisitionPatientUpdate Context;

            /// <summary>
            /// Reaches the patient and dates through Context.Info, so both Context and its Info
            /// must be set before Apply.
            /// </summary>
            internal int Apply()
            {
                return StandingOrders.UpdatePatientInformation(Context.Info.Patient, Context.Info.StartDate, Context.Info.EndDate);
            }
        }

        private async void OnPrivateRoomCheckedChanged(object sender, EventArgs e)
        {
            // The id is passed only when a client is selected and the box is checked; unchecking
            // with client 7 selected loads with null.
            int? clientId = clientLookup.SelectedId.HasValue && privateRoomCheck.Checked ? clientLookup.SelectedId : null;
            await LoadClientAsync(clientId);
        }

        /// <summary>
        /// Loads the client's address into the address control
        /// </summary>
        private async void OnSameAddressCheckedChanged(object sender, EventArgs e)
        {
            UpdateSaveButton();
            int? clientId = clientLookup.SelectedId;
            if (clientId.HasValue && sameAddressCheck.Checked)
            {
                SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(180835), false, false, ParentFormState.Locked);
                try
                {
                    // The service stays alive across the await and is disposed after Fill has used
                    // the client.
                    using (var clientService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<ClientService>())
                    {
                        var clientDTO = await Task.Run(() => clientService.GetById(clientId.Value));
                        addressControl.Fill(clientDTO.Address, clientDTO.ZipCodeExtra, clientDTO.ZipCodeId, clientDTO.CityId,
                            clientDTO.StateId, clientDTO.CountryId);
                    }
                }
                finally
                {
                    // Closing in finally keeps the locked splash from staying up if the lookup or
                    // Fill throws.
                    SplashHelper.CloseSplash(true);
                }
            }
            else
            {
                // Runs when no client is selected or the box is unchecked, so the address keeps no
                // earlier client's values.
                addressControl.ClearAll();
            }
        }

        private async void OnNoPhysicianCheckedChanged(object sender, EventArgs e)
        {
            UpdateSaveButton();
            // Checking the box disables the address group and death date and loads client data
            // with false; unchecking reverses all three.
            addressGroup.Enabled = !noPhysicianCheck.Checked;
            deathDate.Enabled = !noPhysicianCheck.Checked;
            await LoadClientData(!noPhysicianCheck.Checked);
        }

        internal async Task InitializeDataAsync()
        {
            // Each step awaits the previous one, so the lookup is filled before the client and its
            // data load.
            await LoadClientListAsync();
            await LoadClientAsync(null);
            await LoadClientData(false);
        }

        /// <summary>
        /// Runs the client check (whether the client has units) off the UI thread.
        /// </summary>
        private Task<bool> RunCheckAsync(int clientId)
        {
            // HasUnits is passed as a method group, so Task.Run takes it as Func<bool> and the
            // task carries its result.
            return Task.Run(new ClientIdClosure { ClientId = clientId }.HasUnits);
        }

        /// <summary>
        /// Holds the client list for the client lookup.
        /// </summary>
        private sealed class ClientQueryClosure
        {
            public AddressSearchForm Owner;
            public IQueryable<ClientDTO> Clients;

            internal IQueryable<ClientDTO> GetClients()
            {
                return Owner.GetClients();
            }

            internal void LoadClients(LookupEditor<ClientDTO> editor)
            {
                // Uses the list fetched earlier, so Clients must be assigned before the lookup
                // invokes this callback.
                AddressSearchForm.LoadClients(editor, Clients);
            }
        }

        private async Task LoadClientListAsync()
        {
            var clientQuery = new ClientQueryClosure { Owner = this };
            clientQuery.Clients = await Task.Run(() => clientQuery.GetClients());
            clientLookup.SetFormType(typeof(ClientEditForm)).BindList<ClientDTO>(clientQuery.LoadClients);
            clientLookup.Delete();
            await clientLookup.LoadAsync();
            // The handler is attached only after LoadAsync finishes, so the first load runs before
            // OnClientChanged is subscribed.
            clientLookup.ValueChanged += new SearchLookUpControl.ValueChangedEventHandler(OnClientChanged);
        }
    }
}
