using System;

namespace App.Billing
{
    internal partial class TestDetailsForm
    {
        // Buttons of the test's side panel; each opens the editor of the list its caption and
        // icon name.

        private void ValidateSelectionAsync(object sender, EventArgs e)
        {
            UpdateResultControls();
        }

        private void HandlePrintAsync(object sender, EventArgs e)
        {
            LoadQuestions();
        }

        private void OnResultTypeChangedAsync(object sender, EventArgs e)
        {
            LoadAntibioticGroups();
        }

        private void OpenIdDialogAsync(object sender, EventArgs e)
        {
            EditFindings();
        }

        private void OpenResultDialogAsync(object sender, EventArgs e)
        {
            EditCultureQuantities();
        }

        private void HandleRefreshAsync(object sender, EventArgs e)
        {
            EditSources();
        }

        private void HandleExportAsync(object sender, EventArgs e)
        {
            EditProcedures();
        }

        private void OnSaveClickAsync(object sender, EventArgs e)
        {
            LoadQuestions();
        }

        private void OnPriceRulesClick(object sender, EventArgs e)
        {
            EditConfirmatoryMedications();
        }

        private sealed partial class DelegateCache
        {
            /// <summary>
            /// A billing code picked in the lookup becomes a test link with quantity 1; a null pick
            /// adds nothing.
            /// </summary>
            internal MIVITIX.Core.DataTransferObjects.Billing.CptCodes.M2MBillingCptCodeTestDTO MapToBillingTest(MIVITIX.Core.DataTransferObjects.Billing.CptCodes.CptCodeDTO cptCode)
            {
                if (cptCode == null)
                {
                    return null;
                }
                return new MIVITIX.Core.DataTransferObjects.Billing.CptCodes.M2MBillingCptCodeTestDTO
                {
                    Id = cptCode.Id,
                    Code = cptCode.Code,
                    Name = cptCode.Name,
                    Quantity = 1,
                    BillingCptCodeId = cptCode.Id,
                    CptCodeActive = cptCode.Active,
                    Active = cptCode.Active
                };
            }

            /// <summary>
            /// Columns of the picked billing codes: code, name and quantity.
            /// </summary>
            internal void BuildInactiveFilter(GridBuilder<MIVITIX.Core.DataTransferObjects.Billing.CptCodes.M2MBillingCptCodeTestDTO> grid)
            {
                grid
                    .AddColumn(element => element.Code, null, null, null, null)
                    .AddColumn(element => element.Name, null, null, null, null)
                    .AddDisplayColumn(element => element.Quantity, null, null, null, null);
            }
        }
    }
}
