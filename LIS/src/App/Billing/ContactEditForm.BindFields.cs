/*
 * Connects an entity editor for Contact records, exchanged as ContactDTO, to this form's edit
 * controls. A single fluent chain places controls in the header and toolbar, attaches the form's
 * display, update, reset and validation callbacks, and pairs each Contact property with the
 * control value that supplies it. A final hook runs once the editor's query is built.
 */
using LIS.Express.Controls.AdvancedTextEdit;
using LIS.Express.Controls.Patient;
using MIVITIX.Core.Domain.Data.Entities.Common.ResponsibleParties;
using MIVITIX.Core.DataTransferObjects.Common.ResponsibleParties;

namespace App.Billing
{
    internal partial class ContactEditForm : GridForm
    {
        private sealed partial class BindingClosure
        {
            /// <summary>
            /// Each BindValue call takes a selector that reads the property's value from its
            /// control. The text fields use Text, while the birth date control uses Value. Code is
            /// the only field that also goes through BindControl before its value binding.
            /// </summary>
            internal void BindFields(EntityEditor<Contact, ContactDTO> editor)
            {
                // The last argument caches a delegate. On the first call, ConfigureColumns is
                // stored in AfterBindAction and passed on, and later calls reuse the stored
                // delegate. If AfterBindAction already holds a delegate, that one is used and
                // ConfigureColumns is not attached.
                editor.AddHeaderControls(Form.codeEdit)
                    .AddToolbarControls(
                        Form.employersButton,
                        Form.extraQuantityButton4,
                        Form.extraQuantityButton3,
                        Form.clientsButton,
                        Form.attorneysButton,
                        Form.extraQuantityButton6,
                        Form.labQuantityButton,
                        Form.locationQuantityButton,
                        Form.departmentQuantityButton,
                        Form.comments)
                    .OnDtoLoaded(Form.ShowContact)
                    .AddRowAction(Form.UpdateContactFromControls)
                    .AddEventHandler(Form.ResetForm, true)
                    .OnResultLoaded(Form.ValidateRequiredFields)
                    .BindControl(x => x.Code, Form.codeEdit, "", false, "", false, false)
                    .BindValue(x => x.Code, Form.codeEdit, advancedTextEdit => advancedTextEdit.Text)
                    .BindValue(x => x.LastName, Form.lastNameEdit, advancedTextEdit => advancedTextEdit.Text)
                    .BindValue(x => x.FirstName, Form.firstNameEdit, advancedTextEdit => advancedTextEdit.Text)
                    .BindValue(x => x.MiddleName, Form.middleNameEdit, advancedTextEdit => advancedTextEdit.Text)
                    .BindValue(x => x.NickName, Form.nickNameEdit, advancedTextEdit => advancedTextEdit.Text)
                    .BindValue(x => x.BirthDate, Form.birthDateAge, expressBirthDateAge => expressBirthDateAge.Value)
                    .BindValue(x => x.Department, Form.departmentEdit, advancedTextEdit => advancedTextEdit.Text)
                    .BindValue(x => x.JobTitle, Form.jobTitleEdit, advancedTextEdit => advancedTextEdit.Text)
                    .BindValue(x => x.Phone, Form.phoneEdit, advancedTextEdit => advancedTextEdit.Text)
                    .BindValue(x => x.Mobile, Form.mobileEdit, advancedTextEdit => advancedTextEdit.Text)
                    .BindValue(x => x.Fax, Form.faxEdit, advancedTextEdit => advancedTextEdit.Text)
                    .BindValue(x => x.Email, Form.emailEdit, maskedTextEditor => maskedTextEditor.Text)
                    .OnQueryBuilt(AfterBindAction ?? (AfterBindAction = ConfigureColumns));
            }
        }
    }
}
