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
            /// Cached primary and tie-breaking sorts of the specimen source list.
            /// </summary>
            public static System.Action<GridColumnConfigurator<MIVITIX.Core.DataTransferObjects.Results.Microbiology.SourceDTO>> SourceClearAction;

            public static System.Action<GridColumnConfigurator<MIVITIX.Core.DataTransferObjects.Results.Microbiology.SourceDTO>> SourceNameThenSort;

            /// <summary>
            /// Cached sort of the question browser.
            /// </summary>
            public static System.Action<IDtoQuery2<MIVITIX.Core.DataTransferObjects.OrderEntry.Questions.QuestionDTO>> QuestionPairSetter;

            /// <summary>
            /// A billing code picked in the lookup becomes a test link with quantity 1; a null pick
            /// adds nothing.
            /// </summary>
            /// <summary>
            /// The CPT lookup's status column, captioned like the other lookups' status columns.
            /// </summary>
            internal void ApplyCptCodeText(GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Billing.CptCodes.CptCodeDTO, string> builder)
            {
                builder.WithCaption(ResourceStrings.GetString2(13842));
            }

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

        private sealed partial class LocationFilterClosure
        {
            /// <summary>
            /// The location list shows the active locations: code, name and status, keyed by id
            /// and showing the name, as the department list does.
            /// </summary>
            internal void ApplyLocationFilters(LookupEditor<MIVITIX.Core.DataTransferObjects.LabManagement.LocationDTO> editor)
            {
                editor.SetSource(Locations, null, ResourceStrings.GetString2(82514))
                      .SetDisplayMember(ExpressionHelper.GetExpressionPath<MIVITIX.Core.DataTransferObjects.LabManagement.LocationDTO, string>(l => l.Name))
                      .SetValueMember(ExpressionHelper.GetExpressionPath<MIVITIX.Core.DataTransferObjects.LabManagement.LocationDTO, int>(l => l.Id))
                      .AddColumn(l => l.Code, null, null, null, null)
                      .AddColumn(l => l.Name, null, null, null, null)
                      .AddColumn(l => l.ActiveDisplay, DelegateCache.Instance.ApplyLocationCaption, null, null, null);
            }
        }
    }
}
