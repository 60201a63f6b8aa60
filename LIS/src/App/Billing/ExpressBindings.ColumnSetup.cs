/*
 * Connects a patient editor to the ExpressBindings form. ConfigureColumns gives the editor the
 * form's action buttons and comment control, and routes each editor callback to a method on the
 * owning form. It then binds the PatientDetails fields to input controls, each through an
 * accessor, and ends by registering BuildPatientGrid for when the grid loads.
 */
using System.Windows.Forms;

using MIVITIX.Core.DataTransferObjects.OrderEntry.Patients;
using LIS.Express.Forms.MasterFiles.PatientForTesting;

namespace App.Billing
{
    internal partial class ExpressBindings : EntityEditForm
    {
        private sealed partial class ColumnSetup
        {
            /// <summary>
            /// Sets up the whole editor in one fluent chain. Owner must be set before this runs,
            /// because every step reads a control or a handler from it.
            /// </summary>
            internal void ConfigureColumns(EntityEditor2<PatientDTO, PatientDetails, PatientGrid> editor)
            {
                // Each BindControl call pairs a property selector and a control with an
                // Accessors.Instance member that gets the control's value. The last argument is
                // null everywhere except for Blocked, which also passes IsIndeterminate alongside
                // IsChecked. Five address properties bind to the same addressControl, each through
                // its own accessor for zip code id, zip extra, city, state and country, so that
                // one control supplies several fields. BindTextEdits binds the first and last
                // names to their two text edits in a single call.
                editor
                    .AddNewControls(new Control[]
                    {
                        Owner.btnSaveComments,
                        Owner.btnPrintWorkSheet,
                        Owner.btnBillPreviewPrint,
                        Owner.btnCancel,
                        Owner.diagnosisButton,
                        Owner.addQuantityButton,
                        Owner.commentService
                    })
                    .AddSaved(Owner.WriteToForm)
                    .AddValueChanged(Owner.ReadFromForm)
                    .AddItemsLoaded(Owner.OnPatientDetailsValidating)
                    .AddStateChanged(Owner.OnPatientDetailsValidated)
                    .AddDeleted(Owner.ApplyPatientDetails)
                    .AddSaving(Owner.SavePatientDetailsAsync)
                    .AddValidating(Owner.ResetForm, true)
                    .AddLoaded(Owner.ValidateRequiredFields)
                    .BindControl(d => d.Code, Owner.patientNameEdit, Accessors.Instance.GetEditText, null)
                    .BindTextEdits(d => d.FirstName, Owner.firstNameEdit, d => d.LastName, Owner.lastNameEdit)
                    .BindControl(d => d.MiddleName, Owner.middleNameEdit, Accessors.Instance.GetEditDisplayText, null)
                    .BindControl(d => d.BirthDate, Owner.birthDateControl, Accessors.Instance.GetBirthDate, null)
                    .BindControl(d => d.SSN, Owner.addressEdit, Accessors.Instance.GetEditValue, null)
                    .BindControl(d => d.MedicalRecordId, Owner.zipEdit, Accessors.Instance.GetEditValue2, null)
                    .BindControl(d => d.Phone, Owner.phoneEdit, Accessors.Instance.GetEditValue3, null)
                    .BindControl(d => d.Mobile, Owner.faxEdit, Accessors.Instance.GetEditValue4, null)
                    .BindControl(d => d.Fax, Owner.cityEdit, Accessors.Instance.GetEditValue5, null)
                    .BindControl(d => d.Email, Owner.emailEdit, Accessors.Instance.GetEditValue6, null)
                    .BindControl(d => d.Gender, Owner.genderCombo, Accessors.Instance.GetSelectedText, null)
                    .BindControl(d => d.Race, Owner.raceCombo, Accessors.Instance.GetSelectedText2, null)
                    .BindControl(d => d.ClientId, Owner.clientLookup, Accessors.Instance.GetLookupId, null)
                    .BindControl(d => d.RoomId, Owner.countyLookup, Accessors.Instance.GetLookUpEditId, null)
                    .BindControl(d => d.UnitId, Owner.generateCodeButton, Accessors.Instance.GetLookupId2, null)
                    .BindControl(d => d.PrimaryPhysicianId, Owner.physicianLookup, Accessors.Instance.GetLookupId3, null)
                    .BindControl(d => d.Blocked, Owner.allowGrayedCheck, Accessors.Instance.IsChecked, Accessors.Instance.IsIndeterminate)
                    .BindControl(d => d.ZipCodeId, Owner.addressControl, Accessors.Instance.GetZipCodeId, null)
                    .BindControl(d => d.ZipCodeExtra, Owner.addressControl, Accessors.Instance.GetZipCodeExtra, null)
                    .BindControl(d => d.CityId, Owner.addressControl, Accessors.Instance.GetCityId, null)
                    .BindControl(d => d.StateId, Owner.addressControl, Accessors.Instance.GetStateId, null)
                    .BindControl(d => d.CountryId, Owner.addressControl, Accessors.Instance.GetCountryId, null)
                    .AddGridLoaded(BuildPatientGrid);
            }
        }
    }
}
