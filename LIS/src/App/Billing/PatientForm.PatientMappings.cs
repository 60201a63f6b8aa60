/*
 * Wires a patient editor to the controls and handlers of the owning PatientForm through one fluent
 * chain on an EntityEditor of Patient and PatientDTO. The form instance comes from
 * SearchState.Owner, so that state must already hold the form when the mappings are built. Toolbar
 * buttons and a busy indicator are registered first. Form methods are then attached to the
 * editor's hooks, and each DTO property is tied to an editor control along with the delegate that
 * reads that control's value. The chain ends by adding a name-filter status query and passing the
 * built query to BindPatientGrid.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using LIS.Express.Controls.AddressControl;
using LIS.Express.Controls.AdvancedTextEdit;
using LIS.Express.Controls.Patient;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Patients;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Patients;

namespace App.Billing
{
    internal partial class PatientForm : GridForm
    {
        private sealed partial class MappingScope
        {
            /// <summary>
            /// Everything is configured in a single expression, and each call is made on the object
            /// returned by the call before it.
            /// </summary>
            internal void BuildPatientMappings(EntityEditor<Patient, PatientDTO> editor)
            {
                // Read once into a local so that every control and handler below comes from the
                // same form instance.
                var owner = SearchState.Owner;

                // Most bindings read their values through shared getters on
                // DelegateCache.Instance, but RoomId uses SearchState.GetSelectedLookupId instead.
                // addressControl appears in five bindings, each with its own getter, so one
                // control fills ZipCodeId, ZipCodeExtra, CityId, StateId and CountryId. Blocked is
                // bound with two delegates, IsChecked and IsIndeterminate, rather than a single
                // getter. BindRange ties FirstName and LastName to their two edits in one call.
                // Room.UnitId is a nested property path on the DTO.
                editor.AddToolbarControls(new Control[]
                    {
                        owner.okButton,
                        owner.applyButton,
                        owner.diagnosesButton,
                        owner.medicationButton,
                        owner.cancelButton,
                        owner.busyIndicator
                    })
                    .OnDtoLoaded(owner.LoadPatientIntoForm)
                    .AddRowAction(owner.SavePatientFromForm)
                    .OnAggregateAdded(owner.SetFormTitle)
                    .OnFilterApplied(owner.OnBeforeSave)
                    .OnJoinAdded(owner.OnBeforeEntitySave)
                    .OnEntityChanged(owner.OnPatientSaved)
                    .AddChangeHandler(owner.RemovePatientBillingInformationItem)
                    .AddEventHandler(owner.ResetForm, true)
                    .OnResultLoaded(owner.ValidatePatient)
                    .BindValue<string, AdvancedTextEdit>(x => x.Code, owner.titleEdit, DelegateCache.Instance.GetEditorText)
                    .BindRange(dto => dto.FirstName, owner.firstNameEdit, dto => dto.LastName, owner.lastNameEdit)
                    .BindValue<string, AdvancedTextEdit>(x => x.MiddleName, owner.initialsEdit, DelegateCache.Instance.GetEditorText)
                    .BindValue<DateTime?, ExpressBirthDateAge>(x => x.BirthDate, owner.birthDateAge, DelegateCache.Instance.GetBirthDate)
                    .BindValue<string, AdvancedTextEdit>(x => x.SSN, owner.forenameEdit, DelegateCache.Instance.GetEditorText)
                    .BindValue<string, AdvancedTextEdit>(x => x.MedicalRecordId, owner.homePhoneEdit, DelegateCache.Instance.GetEditorText)
                    .BindValue<string, AdvancedTextEdit>(x => x.Phone, owner.phoneEdit, DelegateCache.Instance.GetEditorText)
                    .BindValue<string, AdvancedTextEdit>(x => x.Mobile, owner.faxEdit, DelegateCache.Instance.GetEditorText)
                    .BindValue<string, AdvancedTextEdit>(x => x.Fax, owner.mobileEdit, DelegateCache.Instance.GetEditorText)
                    .BindValue<string, AdvancedTextEdit>(x => x.Email, owner.alternateEmailEdit, DelegateCache.Instance.GetEditorText)
                    .BindValue<string, ComboBoxEdit>(x => x.Gender, owner.genderCombo, DelegateCache.Instance.GetComboText)
                    .BindValue<string, ComboBoxEdit>(x => x.Race, owner.ethnicityCombo, DelegateCache.Instance.GetComboText)
                    .BindValue<int?, SearchLookUpControl>(x => x.ClientId, owner.clientContext, DelegateCache.Instance.GetLookupId)
                    .BindValue<int?, LookUpEdit>(x => x.RoomId, owner.clientLookup, SearchState.GetSelectedLookupId)
                    .BindValue<int?, SearchLookUpControl>(x => x.Room.UnitId, owner.guarantorLookup, DelegateCache.Instance.GetLookupId)
                    .BindValue<int?, SearchLookUpControl>(x => x.PrimaryPhysicianId, owner.invoiceAddressField, DelegateCache.Instance.GetLookupId)
                    .BindWithPredicate<bool, CheckEdit>(x => x.Blocked, owner.blockPatientCheck, DelegateCache.Instance.IsChecked, DelegateCache.Instance.IsIndeterminate)
                    .BindValue<int?, ExpressAddressControl>(dto => dto.ZipCodeId, owner.addressControl, DelegateCache.Instance.GetZipCodeId)
                    .BindValue<string, ExpressAddressControl>(x => x.ZipCodeExtra, owner.addressControl, DelegateCache.Instance.GetZipCodeExtra)
                    .BindValue<int?, ExpressAddressControl>(dto => dto.CityId, owner.addressControl, DelegateCache.Instance.GetCityId)
                    .BindValue<int?, ExpressAddressControl>(dto => dto.StateId, owner.addressControl, DelegateCache.Instance.GetStateId)
                    .BindValue<int?, ExpressAddressControl>(dto => dto.CountryId, owner.addressControl, DelegateCache.Instance.GetCountryId)
                    .AddStatusQuery<PatientForm>(SearchState.ApplyNameFilter, true)
                    .OnQueryBuilt(BindPatientGrid);
            }
        }
    }
}
