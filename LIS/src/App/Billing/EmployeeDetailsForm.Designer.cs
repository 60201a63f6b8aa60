using DevExpress.XtraEditors;
using LIS.Express.Controls.AddressControl;
using LIS.Express.Controls.AdvancedTextEdit;
using System.Windows.Forms;
using MIVITIX.Core.DataTransferObjects.LabManagement.Employees;
using LIS.Express.Forms.MasterFiles.Employees;

namespace App.Billing
{
    internal partial class EmployeeDetailsForm : EntityEditForm
    {
        private void ConfigureFilters(EntityEditor2<EmployeeWithoutRelationsDTO, EmployeeDetails, EmployeeGrid> editor)
        {
            editor
                .AddSearchControls(new Control[] { codeEdit })
                .AddNewControls(new Control[] { saveButton, clientsButton, cancelButton, refreshButton, commentsPanel })
                .AddSaved(FillFromEmployee)
                .AddValueChanged(ReadIntoEmployee)
                .AddValidating(OnClearClicked, true)
                .AddLoaded(ValidateRequiredFields)
                .AddItemsLoaded(ValidateInsertAllowed)
                .AddStateChanged(ValidateUpdateAllowed)
                .AddDeleted(RegisterEmailDestination)
                .AddSaving(RegisterEmailDestinationOnSave)
                .BindControl(e => e.Code, codeEdit, DelegateCache.Instance.GetTextValue, null)
                .BindControl(e => e.LastName, emailEdit, DelegateCache.Instance.GetDisplayText, null)
                .BindControl(e => e.FirstName, firstNameEdit, DelegateCache.Instance.GetEditorText, null)
                .BindControl(e => e.MiddleName, middleNameEdit, DelegateCache.Instance.GetMaskedText, null)
                .BindControl(e => e.NickName, nickNameEdit, DelegateCache.Instance.GetFormattedText, null)
                .BindControl(e => e.Username, codeEdit2, DelegateCache.Instance.GetRawText, null)
                .BindControl(e => e.Gender, genderCombo, DelegateCache.Instance.GetSelectedComboItem, null)
                .BindControl(e => e.Position, faxEdit, DelegateCache.Instance.GetPlainText, null)
                .BindControl(e => e.LocationId, availabilityEditor, DelegateCache.Instance.GetOwnerId, null)
                .BindControl(e => e.DepartmentId, departmentLookup, DelegateCache.Instance.GetParentId, null)
                .BindControl(e => e.ZipCodeId, addressControl, DelegateCache.Instance.GetZipCodeId, null)
                .BindControl(e => e.ZipCodeExtra, addressControl, DelegateCache.Instance.GetZipCodeExtra, null)
                .BindControl(e => e.CityId, addressControl, DelegateCache.Instance.GetCityId, null)
                .BindControl(e => e.StateId, addressControl, DelegateCache.Instance.GetStateId, null)
                .BindControl(e => e.CountryId, addressControl, DelegateCache.Instance.GetCountryId, null)
                .BindControl(e => e.Phone, phoneEdit, DelegateCache.Instance.GetEditValueText, null)
                .BindControl(e => e.Mobile, mobileEdit, DelegateCache.Instance.GetEditValueString, null)
                .BindControl(e => e.Email, emailEdit2, DelegateCache.Instance.GetEditValueAsText, null)
                .AddGridLoaded(DelegateCache.Instance.BuildEmployeeFilters);
        }

        private sealed partial class DelegateCache
        {
            // Readers the employee search takes from its editors: text boxes give their text,
            // the phone boxes their unmasked value, lookups their selected id, the address
            // control its parts.
            internal string GetTextValue(AdvancedTextEdit edit) => edit.Text;
            internal string GetDisplayText(AdvancedTextEdit edit) => edit.Text;
            internal string GetEditorText(AdvancedTextEdit edit) => edit.Text;
            internal string GetMaskedText(AdvancedTextEdit edit) => edit.Text;
            internal string GetFormattedText(AdvancedTextEdit edit) => edit.Text;
            internal string GetRawText(AdvancedTextEdit edit) => edit.Text;
            internal string GetPlainText(AdvancedTextEdit edit) => edit.Text;
            internal string GetSelectedComboItem(ComboBoxEdit combo) => combo.Text;
            internal int? GetOwnerId(SearchLookUpControl lookup) => lookup.SelectedId;
            internal int? GetParentId(SearchLookUpControl lookup) => lookup.SelectedId;
            internal int? GetZipCodeId(ExpressAddressControl address) => address.ZipCodeId;
            internal string GetZipCodeExtra(ExpressAddressControl address) => address.ZipCodeExtra;
            internal int? GetCityId(ExpressAddressControl address) => address.CityId;
            internal int? GetStateId(ExpressAddressControl address) => address.StateId;
            internal int? GetCountryId(ExpressAddressControl address) => address.CountryId;
            internal string GetEditValueText(AdvancedTextEdit edit) => edit.Value;
            internal string GetEditValueString(AdvancedTextEdit edit) => edit.Value;
            internal string GetEditValueAsText(AdvancedTextEdit edit) => edit.Value;
        }
    }
}
