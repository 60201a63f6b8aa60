/*
 * Wires a payer editor to the controls and handlers of its source form in one fluent chain. First
 * it registers form-level callbacks from the scope's source: filling the form when a DTO loads,
 * copying the form back into a payer, clearing, validating and saving. Then it ties each payer
 * field to a control through a value getter from the shared delegate cache. A single address
 * control supplies the zip code, zip extra, city, state and country. Last, it attaches a payer
 * grid builder to run when the query is built.
 */
using DevExpress.XtraEditors;
using MIVITIX.Core.DataTransferObjects.Billing;
using MIVITIX.Core.Domain.Data.Entities.Billing;
using System;
using System.Windows.Forms;
using LIS.Express.Controls.AdvancedTextEdit;
using LIS.Express.Controls.AddressControl;

namespace App.Billing
{
    internal partial class PayerEditorBinder
    {
        private sealed partial class PayerBindingScope
        {
            /// <summary>
            /// Every control and handler is read from Scope.Source when this runs, so that source's
            /// fields must already hold their controls before the call.
            /// </summary>
            internal void ConfigurePayerBindings(EntityEditor<BillingPayer, PayerDTO> editor)
            {
                // Code is bound twice: through BindControl with empty strings and false flags, and
                // through BindValue reading the editor text. Because ApplyFormatting is assigned
                // through ??, the grid builder is made only on the first call. Its BindingContext
                // keeps the Payers and ProjectPayers values from that call, and later calls reuse
                // the same delegate.
                editor
                    .AddHeaderControls(new Control[] { Scope.Source.codeEdit })
                    .AddToolbarControls(new Control[] { Scope.Source.buttonBar })
                    .OnDtoLoaded(new Action<BillingPayer>(Scope.Source.FillForm))
                    .AddRowAction(new Action<BillingPayer, bool>(Scope.Source.CopyFormToPayer))
                    .AddEventHandler(new Action<object, EventArgs>(Scope.Source.ClearForm), true)
                    .OnResultLoaded(new Action<ValidationState>(Scope.Source.ValidateForm))
                    .AddChangeHandler(new Action<BillingPayer>(Scope.Source.SavePayer))
                    .OnEntityChanged(new Action<BillingPayer>(Scope.Source.Save))

                    .BindControl(m => m.Code, Scope.Source.codeEdit, "", false, "", false, false)
                    .BindValue<string, AdvancedTextEdit>(m => m.Code, Scope.Source.codeEdit, DelegateCache.Instance.GetEditorText)

                    .BindValue<string, AdvancedTextEdit>(m => m.ClearingHouseCode, Scope.Source.clearingHouseCodeEdit, DelegateCache.Instance.GetEditorText)
                    .BindValue<string, AdvancedTextEdit>(m => m.Name, Scope.Source.nameEdit, DelegateCache.Instance.GetEditorText)

                    .BindValue<string, AdvancedTextEdit>(m => m.ShortName, Scope.Source.shortNameEdit, DelegateCache.Instance.GetEditorText)
                    .BindValue<bool, CheckEdit>(m => m.AcceptAssingment, Scope.Source.acceptAssignmentCheck, DelegateCache.Instance.IsChecked)
                    .BindValue<int?, ExpressAddressControl>(m => m.ZipCodeId, Scope.Source.addressControl, DelegateCache.Instance.GetZipCodeId)
                    .BindValue<string, ExpressAddressControl>(m => m.ZipCodeExtra, Scope.Source.addressControl, DelegateCache.Instance.GetZipCodeExtra)
                    .BindValue<int?, ExpressAddressControl>(m => m.CityId, Scope.Source.addressControl, DelegateCache.Instance.GetCityId)
                    .BindValue<int?, ExpressAddressControl>(m => m.StateId, Scope.Source.addressControl, DelegateCache.Instance.GetStateId)
                    .BindValue<int?, ExpressAddressControl>(m => m.CountryId, Scope.Source.addressControl, DelegateCache.Instance.GetCountryId)
                    .BindValue<string, AdvancedTextEdit>(m => m.Phone, Scope.Source.phoneEdit, DelegateCache.Instance.GetEditorText)
                    .BindValue<string, AdvancedTextEdit>(m => m.Fax, Scope.Source.faxEdit, DelegateCache.Instance.GetEditorText)
                    .BindValue<string, AdvancedTextEdit>(m => m.ProviderId, Scope.Source.providerIdEdit, DelegateCache.Instance.GetEditorText)
                    .BindValue<string, AdvancedTextEdit>(m => m.ProviderPlan, Scope.Source.providerPlanEdit, DelegateCache.Instance.GetEditorText)
                    .OnQueryBuilt(ApplyFormatting ?? (ApplyFormatting = new BindingContext { Catalog = Scope.Source, Payers = Payers, PayerProjection = ProjectPayers }.BuildPayerGrid));
            }
        }
    }
}
