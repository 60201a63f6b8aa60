/*
 * Loads a selected unit's numbering type into a label, fills or clears the patient input controls,
 * and pushes edited patient details to up to three order services. Each service call runs through
 * Task.Run so the UI thread stays free, and its result is applied back on the form after the
 * await. A splash form is shown while the services work. LoadClientData reads the shared patient
 * field, and SaveChanges rebuilds patient details from the controls through BuildPatient.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.XtraSplashScreen;
using LIS.Properties;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry.Clients;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry.Requisitions;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Clients;
using MIVITIX.LIS.Environment;

namespace App.Billing
{
    internal partial class AddressSearchForm : ScannerForm
    {
        /// <summary>
        /// Being async void, callers cannot await it, so it returns at the first await while the
        /// unit is still loading.
        /// </summary>
        private async void LoadUnitNumbering()
        {
            // Runs before any await, so the save button reflects the current selection even while
            // the unit is being fetched.
            UpdateSaveButton();
            int? unitId = physicianSelector.SelectedId;
            // With no selection there is no service call and no splash, and the label just gets a
            // fixed text.
            if (unitId.HasValue)
            {
                SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(110591), false, false, ParentFormState.Unlocked);
                try
                {
                    // The unit service is created for this call only and disposed when the block
                    // exits. The finally below closes the splash even if GetById throws.
                    using (UnitService units = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<UnitService>())
                    {
                        // GetById runs on a pool thread, and the code after the await continues on
                        // the form's context, where clientLabel can be set.
                        UnitDTO unit = await Task.Run(() => units.GetById(unitId.Value));
                        // Only numbering types 0, 1 and 2 change the label; any other value, such
                        // as 5, leaves the previous text in place.
                        if (unit.NumberingType == 0)
                        {
                            clientLabel.Text = ResourceStrings.GetString2(321351);
                        }
                        else if (unit.NumberingType == 1)
                        {
                            clientLabel.Text = ResourceStrings.GetString2(321364);
                        }
                        else if (unit.NumberingType == 2)
                        {
                            clientLabel.Text = ResourceStrings.GetString2(321377);
                        }
                    }
                }
                finally
                {
                    SplashHelper.CloseSplash(true);
                }
            }
            else
            {
                clientLabel.Text = ResourceStrings.GetString2(151124);
            }
        }

        private async Task LoadClientData(bool clearing)
        {
            // The unit and room loads run one after the other and finish before any selection
            // below is assigned.
            if (clearing)
            {
                await LoadUnitAsync(null);
                await LoadRoomAsync(null);
            }
            else
            {
                await LoadUnitAsync(patient.ClientId);
                await LoadRoomAsync(patient.ClientId);
            }

            // When clearing, no line here reads patient, because the ternaries and the
            // short-circuit on sameAddressCheck skip it, so patient may be null in that case.
            lastNameBox.Text = clearing ? string.Empty : patient.LastName;
            firstNameBox.Text = clearing ? string.Empty : patient.FirstName;
            clientLookup.SelectedId = clearing ? null : patient.ClientId;
            physicianSelector.SelectedId = clearing ? null : patient.UnitId;
            roomLookup.SelectedId = clearing ? null : patient.RoomId;
            bedBox.Text = clearing ? string.Empty : patient.Bed;
            physicianLookup.SelectedId = clearing ? null : patient.PrimaryPhysicianId;
            sameAddressCheck.Checked = !clearing && patient.FillAddressClient;
            // Cleared in both cases and not taken from patient.
            privateRoomCheck.Checked = false;
        }

        private async void SaveChanges()
        {
            // Checking noPhysicianCheck skips validation entirely.
            if (!noPhysicianCheck.Checked && !IsValid())
            {
                return;
            }

            SplashHelper.ShowSplashForm(ParentForm, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(163791), false, false, ParentFormState.Unlocked);
            var patientDetails = BuildPatient();
            // Value.Value throws if either date selector has no value. Note that startDate comes
            // from the discharge selector and endDate from the admit selector.
            var startDate = dischargeSelector.Value.Value;
            var endDate = admitSelector.Value.Value;

            using (OrderService orders = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<OrderService>())
            using (RequisitionService requisitions = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<RequisitionService>())
            using (StandingOrderService standingOrders = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<StandingOrderService>())
            {
                // Each checkbox enables one service, and an unchecked one counts 0. The calls run
                // in sequence. For example, with inpatient and emergency checked returning 3 and
                // 2, the total is 5 and the success message gets "3", "0", "2".
                int orderCount = inpatientCheck.Checked
                    ? await Task.Run(() => orders.UpdatePatientInformation(patientDetails, startDate, endDate))
                    : 0;
                int requisitionCount = outpatientCheck.Checked
                    ? await Task.Run(() => requisitions.UpdatePatientInformation(patientDetails, startDate, endDate))
                    : 0;
                int standingOrderCount = emergencyCheck.Checked
                    ? await Task.Run(() => standingOrders.UpdatePatientInformation(patientDetails, startDate, endDate))
                    : 0;

                // Closed after all counts are in and before either message appears.
                SplashHelper.CloseSplash(true);

                // Any positive count shows the success message, and all zeros show the no-changes
                // message.
                if (orderCount + requisitionCount + standingOrderCount > 0)
                {
                    MessageDialogs.ShowMessage(() => Resources.ChangesAppliedSuccessfully, ReviewStage.Draft, MessageBoxButtons.OK, "", ParentForm, orderCount.ToString(), requisitionCount.ToString(), standingOrderCount.ToString());
                }
                else
                {
                    MessageDialogs.ShowMessage(() => Resources.NoChangesNeeded, ReviewStage.Draft, MessageBoxButtons.OK, "", ParentForm);
                }
            }
        }
    }
}
