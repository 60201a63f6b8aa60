// Another version's members of PatientForm: they use SaveAsync, which exists nowhere on this form; nothing in the program calls them. Out of the build (README).
using System;
using System.Threading.Tasks;


using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry.Patients;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Patients;

namespace App.Billing
{
    using MIVITIX.Core.BusinessLogic.Services.Locations;
    using MIVITIX.Core.BusinessLogic.Services.OrderEntry.Clients;
    using MIVITIX.Core.DataTransferObjects.Locations;
    using MIVITIX.Core.DataTransferObjects.OrderEntry.Clients;
    using LIS.Properties;

    internal partial class PatientForm : GridForm
    {
        /// <summary>
        /// This is async void, so the caller cannot await it, and an exception from SaveAsync is
        /// raised on the form's synchronization context instead of being returned.
        /// </summary>
        private async void SaveSelectedRecord()
        {
            // With no selected patient, nothing is saved and the busy indicator keeps its page.
            if (!SelectedId.HasValue)
            {
                return;
            }

            // The page index is set before the save starts, so it refers to the patient being
            // saved.
            busyIndicator.SetPageIndex(SelectedId.Value);

            await SaveAsync();
        }
    }
}
