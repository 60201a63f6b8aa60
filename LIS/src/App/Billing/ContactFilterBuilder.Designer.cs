using System.Windows.Forms;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Physicians;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using AdvancedTextEdit = LIS.Express.Controls.AdvancedTextEdit.AdvancedTextEdit;

namespace App.Billing
{
    internal partial class ContactFilterBuilder : GridForm
    {
        private sealed partial class FilterClosure
        {
            internal void ConfigureFilters(EntityEditor<Physician, PhysicianDTO> editor)
            {
                editor
                    .AddHeaderControls(new Control[] { FilterHost.codeEdit })
                    .AddToolbarControls(new Control[] { FilterHost.destinationsButton, FilterHost.clientsButton, FilterHost.contactsButton, FilterHost.commentsControl })
                    .OnDtoLoaded(FilterHost.LoadPhysician)
                    .AddRowAction(FilterHost.SavePhysician)
                    .AddEventHandler(FilterHost.ClearFields, true)
                    .OnResultLoaded(FilterHost.ValidateFields)
                    .BindControl(x => x.Code, FilterHost.codeEdit, "", false, "", false, false)
                    .BindControl(x => x.NPI, FilterHost.npiEdit, "", true, "", false, false)
                    .BindValue<string, AdvancedTextEdit>(p => p.Code, FilterHost.codeEdit, ContactFilterCache.Instance.GetEditorText1)
                    .BindValue<string, AdvancedTextEdit>(p => p.NPI, FilterHost.npiEdit, ContactFilterCache.Instance.GetEditorText2)
                    .BindValue<string, AdvancedTextEdit>(p => p.LastName, FilterHost.lastNameEdit, ContactFilterCache.Instance.GetEditorText3)
                    .BindValue<string, AdvancedTextEdit>(p => p.FirstName, FilterHost.firstNameEdit, ContactFilterCache.Instance.GetEditorText4)
                    .BindValue<string, AdvancedTextEdit>(p => p.MiddleName, FilterHost.middleNameEdit, ContactFilterCache.Instance.GetEditorText5)
                    .BindValue<string, AdvancedTextEdit>(p => p.NickName, FilterHost.nickNameEdit, ContactFilterCache.Instance.GetEditorText6)
                    .BindValue<string, AdvancedTextEdit>(p => p.UPIN, FilterHost.upinEdit, ContactFilterCache.Instance.GetEditorText7)
                    .BindValue<string, AdvancedTextEdit>(p => p.Provider, FilterHost.providerEdit, ContactFilterCache.Instance.GetEditorText8)
                    .BindValue<string, AdvancedTextEdit>(p => p.Phone, FilterHost.phoneEdit, ContactFilterCache.Instance.GetEditorValue1)
                    .BindValue<string, AdvancedTextEdit>(p => p.Mobile, FilterHost.mobileEdit, ContactFilterCache.Instance.GetEditorValue2)
                    .BindValue<string, AdvancedTextEdit>(p => p.Fax, FilterHost.faxEdit, ContactFilterCache.Instance.GetEditorValue3)
                    .BindValue<string, MaskedTextEditor>(p => p.Email, FilterHost.emailEdit, ContactFilterCache.Instance.GetComboText)
                    .BindValue<string, AdvancedTextEdit>(p => p.TaxonomyCode, FilterHost.taxonomyEdit, ContactFilterCache.Instance.GetEditorText9)
                    .OnQueryBuilt(PhysicianMapping ?? (PhysicianMapping = BuildGrid));
            }
        }

        private sealed partial class ContactFilterCache
        {
            // Search readers: name and code boxes give their text, the phone boxes their
            // unmasked value.
            internal string GetEditorText1(AdvancedTextEdit edit) => edit.Text;
            internal string GetEditorText2(AdvancedTextEdit edit) => edit.Text;
            internal string GetEditorText3(AdvancedTextEdit edit) => edit.Text;
            internal string GetEditorText4(AdvancedTextEdit edit) => edit.Text;
            internal string GetEditorText5(AdvancedTextEdit edit) => edit.Text;
            internal string GetEditorText6(AdvancedTextEdit edit) => edit.Text;
            internal string GetEditorText7(AdvancedTextEdit edit) => edit.Text;
            internal string GetEditorText8(AdvancedTextEdit edit) => edit.Text;
            internal string GetEditorText9(AdvancedTextEdit edit) => edit.Text;
            internal string GetEditorValue1(AdvancedTextEdit edit) => edit.Value;
            internal string GetEditorValue2(AdvancedTextEdit edit) => edit.Value;
            internal string GetEditorValue3(AdvancedTextEdit edit) => edit.Value;
            internal string GetComboText(MaskedTextEditor editor) => ((Control)editor).Text;
        }
    }
}
