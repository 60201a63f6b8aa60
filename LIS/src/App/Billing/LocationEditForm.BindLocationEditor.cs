/*
 * Configures the location editor of the enclosing form. It attaches the form's header and toolbar
 * controls, registers several of the owner form's methods as callbacks on the editor's events,
 * binds location properties to the form's edit controls, and finishes by passing ConfigureGrid to
 * OnQueryBuilt. Configuration happens in one fluent chain on the editor passed in, and the nested
 * builder reaches the form's controls and handlers through its owner reference.
 */
using LIS.Express.Controls.AdvancedTextEdit;
using MIVITIX.Core.DataTransferObjects.LabManagement;
using MIVITIX.Core.Domain.Data.Entities.LabManagement;
using System.Windows.Forms;

namespace App.Billing
{
    internal partial class LocationEditForm : GridForm
    {
        private sealed partial class BindingBuilder
        {
            /// <summary>
            /// Takes an editor typed to the Location entity and LocationDTO and returns nothing.
            /// All setup is one chained expression in which each call's result receives the next
            /// call, so if any step throws, the calls after it never run. The editor must exist and
            /// the owner's controls must already be created, since they are read here.
            /// </summary>
            internal void BindLocationEditor(EntityEditor<Location, LocationDTO> editor)
            {
                // The header gets only codeEdit, and the toolbar gets eight controls in the listed
                // order. The handlers are passed as method groups of the owner, not called here.
                // Most text fields read through GetEditorText, while Phone and Fax read through
                // GetEditorValue. codeEdit is bound both by BindControl and by BindValue.
                editor.AddHeaderControls(new Control[] { owner.codeEdit })
                    .AddToolbarControls(new Control[]
                    {
                        owner.contactsButton,
                        owner.instrumentsButton,
                        owner.quantityButtonThree,
                        owner.employeesButton,
                        owner.departmentsButton,
                        owner.pathologistQuantityButton,
                        owner.labDirectorsButton,
                        owner.commentBox
                    })
                    .OnDtoLoaded(owner.LoadLaboratoryDetails)
                    .AddRowAction(owner.CopyFormToLaboratory)
                    .AddEventHandler(owner.ClearForm, true)
                    .OnResultLoaded(owner.ValidateRequiredFields)
                    .OnFilterApplied(owner.HandleAddingLocation)
                    .OnJoinAdded(owner.HandleDeletingLocation)
                    .BindControl(location => location.Code, owner.codeEdit, "", false, "", false, false)
                    .BindControl(location => location.OrderPrefix, owner.orderPrefixEdit, "", false, "", false, false)
                    .BindValue<string, AdvancedTextEdit>(l => l.Code, owner.codeEdit, SortDelegateCache.Instance.GetEditorText)
                    .BindValue<string, AdvancedTextEdit>(l => l.Name, owner.nameEdit, SortDelegateCache.Instance.GetEditorText)
                    .BindValue<string, AdvancedTextEdit>(l => l.MedicareProvider, owner.medicareProviderEdit, SortDelegateCache.Instance.GetEditorText)
                    .BindValue<string, AdvancedTextEdit>(l => l.MedicareSubmitter, owner.medicareSubmitterEdit, SortDelegateCache.Instance.GetEditorText)
                    .BindValue<string, AdvancedTextEdit>(l => l.MedicaidProvider, owner.medicaidProviderEdit, SortDelegateCache.Instance.GetEditorText)
                    .BindValue<string, AdvancedTextEdit>(l => l.MedicaidSubmitter, owner.medicaidSubmitterEdit, SortDelegateCache.Instance.GetEditorText)
                    .BindValue<string, AdvancedTextEdit>(l => l.CLIA, owner.cliaEdit, SortDelegateCache.Instance.GetEditorText)
                    .BindValue<string, AdvancedTextEdit>(l => l.NPI, owner.npiEdit, SortDelegateCache.Instance.GetEditorText)
                    .BindValue<string, AdvancedTextEdit>(l => l.OtherProviders, owner.otherProvidersEdit, SortDelegateCache.Instance.GetEditorText)
                    .BindValue<string, AdvancedTextEdit>(l => l.TaxonomyCode, owner.taxonomyCodeEdit, SortDelegateCache.Instance.GetEditorText)
                    .BindValue<string, AdvancedTextEdit>(l => l.MedicaidSubmitter, owner.medicaidSubmitterEdit, SortDelegateCache.Instance.GetEditorText)
                    .BindValue<string, AdvancedTextEdit>(x => x.Phone, owner.phoneEdit, SortDelegateCache.Instance.GetEditorValue)
                    .BindValue<string, AdvancedTextEdit>(x => x.Fax, owner.faxEdit, SortDelegateCache.Instance.GetEditorValue)
                    .BindValue<string, AdvancedTextEdit>(x => x.FederalId, owner.federalIdEdit, SortDelegateCache.Instance.GetEditorText)
                    .BindValue<string, AdvancedTextEdit>(x => x.Email, owner.emailEdit, SortDelegateCache.Instance.GetEditorText)
                    .OnQueryBuilt(ConfigureGrid);
            }
        }
    }
}
