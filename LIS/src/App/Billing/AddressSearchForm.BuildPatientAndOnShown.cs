/*
 * Gathers the form's edited patient fields into a new patient record and locks the window's size
 * once it appears.
 */
using System;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Patients;

namespace App.Billing
{
    internal partial class AddressSearchForm : ScannerForm
    {
        private PatientDTO BuildPatient()
        {
            // Only the Id comes from the loaded patient, so this.patient must be set first; every
            // other value is read from the controls at call time.
            return new PatientDTO
            {
                Id = this.patient.Id,
                LastName = this.lastNameBox.Text,
                FirstName = this.firstNameBox.Text,
                ClientId = this.clientLookup.SelectedId,
                RoomId = this.roomLookup.SelectedId,
                Bed = this.bedBox.Text,
                PrimaryPhysicianId = this.physicianLookup.SelectedId,
                Address = this.addressControl.Address,
                CityId = this.addressControl.CityId,
                StateId = this.addressControl.StateId,
                CountryId = this.addressControl.CountryId,
                ZipCodeId = this.addressControl.ZipCodeId,
                ZipCodeExtra = this.addressControl.ZipCodeExtra
            };
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            // Setting both limits to the current size after the base handler runs stops the user
            // from resizing the window.
            this.MaximumSize = this.Size;
            this.MinimumSize = this.Size;
        }
    }
}
