/*
 * Creates the medical necessity tab editor on first use, then loads its data and starts editing,
 * unless the editor already reports being submitted.
 */
using System.Threading.Tasks;
using LIS.Express.Controls.ExpressOrderRequisitionMedicalNecessity.ViewModels;

namespace App.Billing
{
    internal partial class ExpressOrderRequisitionForm
    {
        private async Task LoadMedicalNecessityTabAsync()
        {
            if (clientService == null)
            {
                // The created editor is kept in the field, so later calls reuse it.
                clientService = TabPanelFactory.AddWideTabEditor(mainTabControl, resultsTab, clientService);
            }

            if (clientService.IsSubmitted())
            {
                return;
            }

            clientService.Submit();

            TabMedicalNecessityInfo medicalNecessityInfo = await GetMedicalNecessityTabAsync();

            // A requisition id with no value is passed as 0.
            clientService.StartEditing(requisitionId.HasValue ? requisitionId.Value : 0, medicalNecessityInfo).Submit();
        }
    }
}
