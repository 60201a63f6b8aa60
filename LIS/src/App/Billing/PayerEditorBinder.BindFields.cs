/*
 * Connects a payer editor to the controls held by Catalog in one fluent chain. It puts the code
 * editor in the header and the button bar in the toolbar, and hands Catalog's fill, copy, clear,
 * validate and save methods to the editor's load, row, filter, join and change hooks. It then maps
 * each payer field to a control and the getter that reads that control. The chain ends by handing
 * the grid builder to the query hook.
 */
using MIVITIX.Core.DataTransferObjects.Billing;
using MIVITIX.Core.Domain.Data.Entities.Billing;

using LIS.Express.Controls.AdvancedTextEdit;
using LIS.Express.Controls.AddressControl;

using DevExpress.XtraEditors.Controls;

using System.Windows.Forms;

namespace App.Billing
{
    internal partial class PayerEditorBinder : GridForm, IDtoRepository<BillTypeDTO>
    {
        private sealed partial class BindingContext
        {
            /// <summary>
            /// Builds nothing of its own and returns nothing; every step of the chain is a call
            /// made from the editor passed in.
            /// </summary>
            internal void BindFields(EntityEditor<BillingPayer, PayerDTO> editor)
            {
                // The address control is bound five times, each time with a different getter, so
                // one control supplies zip code, zip extra, city, state and country. Text fields
                // share GetEditorText, and the assignment check reads through IsChecked.
                editor.AddHeaderControls(new Control[] { Catalog.codeEdit })
                      .AddToolbarControls(new Control[] { Catalog.buttonBar })
                      .OnDtoLoaded(Catalog.FillForm)
                      .AddRowAction(Catalog.CopyFormToPayer)
                      .AddEventHandler(Catalog.ClearForm, true)
                      .OnResultLoaded(Catalog.ValidateForm)
                      .OnFilterApplied(Catalog.ValidateBeforeSaveWithMessage)
                      .OnJoinAdded(Catalog.ValidateBeforeSave)
                      .AddChangeHandler(Catalog.SavePayer)
                      .OnEntityChanged(Catalog.Save)
                      .BindControl(a => a.Code, Catalog.codeEdit, "", false, "", false, false)
                      .BindValue(a => a.Code, Catalog.codeEdit, DelegateCache.Instance.GetEditorText)
                      .BindValue(a => a.ClearingHouseCode, Catalog.clearingHouseCodeEdit, DelegateCache.Instance.GetEditorText)
                      .BindValue(a => a.Name, Catalog.nameEdit, DelegateCache.Instance.GetEditorText)
                      .BindValue(a => a.ShortName, Catalog.shortNameEdit, DelegateCache.Instance.GetEditorText)
                      .BindValue(a => a.AcceptAssingment, Catalog.acceptAssignmentCheck, DelegateCache.Instance.IsChecked)
                      .BindValue(a => a.ZipCodeId, Catalog.addressControl, DelegateCache.Instance.GetZipCodeId)
                      .BindValue(a => a.ZipCodeExtra, Catalog.addressControl, DelegateCache.Instance.GetZipCodeExtra)
                      .BindValue(a => a.CityId, Catalog.addressControl, DelegateCache.Instance.GetCityId)
                      .BindValue(a => a.StateId, Catalog.addressControl, DelegateCache.Instance.GetStateId)
                      .BindValue(a => a.CountryId, Catalog.addressControl, DelegateCache.Instance.GetCountryId)
                      .BindValue(a => a.Phone, Catalog.phoneEdit, DelegateCache.Instance.GetEditorText)
                      .BindValue(a => a.Fax, Catalog.faxEdit, DelegateCache.Instance.GetEditorText)
                      .BindValue(a => a.ProviderId, Catalog.providerIdEdit, DelegateCache.Instance.GetEditorText)
                      .BindValue(a => a.ProviderPlan, Catalog.providerPlanEdit, DelegateCache.Instance.GetEditorText)
                      .OnQueryBuilt(BuildPayerGrid);
            }
        }
    }
}
