/*
 * Moves a billing payer between the editor's controls and the payer service. FillForm copies an
 * entity into the controls, ValidateForm flags missing or malformed inputs on a shared
 * ValidationState, and SavePayer builds a PayerDTO from the payer plus the selected bill type ids
 * and sends it to Update. The requiredInfo field links these steps: FillForm loads it from the
 * payer, EditRequiredInfo replaces it through a dialog, and SavePayer writes it out. The class
 * also feeds the bill type selection list as an IDtoRepository.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Collections.Generic;
using MIVITIX.LIS.Environment;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.Billing;
using MIVITIX.Core.BusinessLogic.Services.Billing.Payers;
using MIVITIX.Core.Domain.Data.Entities.Billing;
using MIVITIX.Core.Domain.Data.Entities.Locations;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.DataTransferObjects;
using MIVITIX.Core.DataTransferObjects.Billing;

namespace App.Billing
{
 partial class PayerEditorBinder : GridForm,  IDtoRepository<BillTypeDTO>
 {
   private void FillForm(BillingPayer payer){
     codeEdit.Text = payer.Code;
     clearingHouseCodeEdit.Text = payer.ClearingHouseCode;
     nameEdit.Text = payer.Name;
     shortNameEdit.Text = payer.ShortName;
     providerIdEdit.Text = payer.ProviderId;
     providerPlanEdit.Text = payer.ProviderPlan;
     addressControl.Fill(payer.Address,
       payer.ZipCodeExtra, payer.ZipCodeId,
       payer.CityId, payer.StateId,
       payer.CountryId);
     phoneEdit.Text = payer.Phone;
     faxEdit.Text = payer.Fax;
     acceptAssignmentCheck.Checked = payer.AcceptAssingment;

     // Clearing first keeps the previous payer's alert and comments from lingering, and the badge
     // is refreshed only after both fields are set.
     buttonBar.ClearComments();
     buttonBar.SetField(ResourceStrings.
       GetString2(281691), payer.OrderEntryAlert);
     buttonBar.SetField(ResourceStrings.
       GetString2(281722), payer.Comments);
     buttonBar.RefreshBadge();
     // A null or empty list clears the alternate-name control. Empty entries, such as
     // from ";;", are dropped.
     if (!string.IsNullOrEmpty(payer.AlternateNames)){
       alternateNameList.ItemTexts = payer.AlternateNames.Split(new[] {';'}, StringSplitOptions.RemoveEmptyEntries);
     }
     else {
       alternateNameList.ItemTexts = new string[0];
     }
     
     abnCheck.Checked = payer.ABNCheck;
     
     billTypeSelection.Refresh();
     var billTypeIds = payer.BillTypes.Select(billType => billType.Id).ToArray();
     billTypeSelection.SelectedIds = billTypeIds;

     // Wraps the payer's stored required info so the dialog and save work on this form's copy.
     requiredInfo = new RequiredInfoDTO(payer.RequiredInfo);       
   }
   /// <summary>
   /// Each failing check marks its control and sets HasErrors but does not stop, so several fields
   /// can be flagged in one pass; an empty bill type selection is the only case that returns early.
   /// </summary>
   private void ValidateForm(ValidationState state){
     if (shortNameEdit.Text == string.Empty){
       SetFieldError(shortNameEdit, ReviewStage.
         Submitted, LIS.Properties.Resources.RequiredFieldMessage, ErrorIconAlignment.MiddleRight);
       state.HasErrors = true;
     }
     if (nameEdit.Text == string.Empty){
       SetFieldError(nameEdit, ReviewStage.
         Submitted, LIS.Properties.Resources.RequiredFieldMessage, ErrorIconAlignment.MiddleRight);
       state.HasErrors = true;
     }
     if (clearingHouseCodeEdit.Text == string.Empty){
       SetFieldError(clearingHouseCodeEdit, ReviewStage.
         Submitted, LIS.Properties.Resources.RequiredFieldMessage, ErrorIconAlignment.MiddleRight);
       state.HasErrors = true;
     }
     else 
     if (clearingHouseCodeEdit.Text.Length < 3){
       SetFieldError(clearingHouseCodeEdit, ReviewStage.
         Submitted, ResourceStrings.GetString2(281747),
         ErrorIconAlignment.MiddleRight);
       state.HasErrors = true;
     }

     if (codeEdit.Text == string.Empty){
       SetFieldError(codeEdit, ReviewStage.
         Submitted, LIS.Properties.Resources.RequiredFieldMessage, ErrorIconAlignment.MiddleRight);
       state.HasErrors = true;
     }
     if (!billTypeSelection.SelectedKeys.Any()){
       SetFieldError(billTypeSelection, ReviewStage.
         Submitted, LIS.Properties.Resources.RequiredFieldMessage, ErrorIconAlignment.MiddleRight);
       state.HasErrors = true;
       return;
     }
     // Tests every listed item, not only the selected ones, and runs only when at least one key is
     // selected.
     if (billTypeSelection.SourceItems.All
       (dto => dto.Active == false)){
       SetFieldError(billTypeSelection, ReviewStage.
         Submitted, string.Format(
         LIS.Properties.Resources.AllEntitiesInactives,
         ResourceStrings.GetString2(17694)),
         ErrorIconAlignment.MiddleRight);
       state.HasErrors = true;
     }
   }
   private void SavePayer(BillingPayer payer)
   {

     // The bill types on the DTO are replaced by the ids currently selected in the control, not
     // those loaded from the payer.
     var entityDTO = new PayerDTO(payer)
     {
       BillTypes = billTypeSelection.SelectedIds.ToList()
     };
     // A null requiredInfo is sent as a new empty RequiredInfoDTO, so the DTO never carries null.
     if (requiredInfo != null)
     {
         entityDTO.RequiredInfo = requiredInfo;
     }
     else
     {
         entityDTO.RequiredInfo = new RequiredInfoDTO();
     }

     var entity = entityDTO;

     PayerDTO returnEntityDTO = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<PayerService>().Update(entity);
   }

   private void Save(BillingPayer payer){
       SavePayer(payer);
   }
   private void EditRequiredInfo(object sender, EventArgs e){
     // Gives the dialog an object to edit even when the payer had none.
     requiredInfo = requiredInfo ?? new RequiredInfoDTO();

     using (var frmRequiredInfo = new RequiredInfoForm(requiredInfo))
     {
       // Any result other than OK leaves requiredInfo unchanged.
       if (frmRequiredInfo.ShowDialogTracked(this) != DialogResult.OK)
       {
         return;
       }
       requiredInfo = frmRequiredInfo.RequiredInfo;

       // With no selected record, the edited info stays in memory until SavePayer sends it;
       // otherwise it is written right away.
       if (SelectedId == null){
         return;
       }

       using (var providerService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<PayerService>())
       {
         providerService.UpdateRequiredInfo(SelectedId.Value, requiredInfo);
       }
     }
   }

   /// <summary>
   /// Active cities are mapped into the BillTypeDTO shape, reusing their Id, Name and Active
   /// values.
   /// </summary>
   public IList<BillTypeDTO> LoadActiveCityBillTypes() {
     var cities = GlobalConfiguration.Current.Services.Get<ISqlProviderService>().Create().GetRepository<City>().GetActives();
     var result = from city in cities
                  select new BillTypeDTO
                  {
                    Id = city.Id,
                    Name = city.Name,
                    Active = city.Active
                  };
     return result.ToList();
   }
   public IList<BillTypeDTO> GetPrimaryAllElements() {
     // Only active bill types are loaded from BillTypeService.
     var billTypes = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<BillTypeService>().GetActives();
     return billTypes.ToList();
   }

   public IList<int> GetForeignIds()
   {
     // A new empty list is returned on each call.
     return new List<int>();
   }

   private void EnableOptions(object sender, EventArgs e)
   {
     // Shows the button bar's adorner; DisableOptions hides it again.
     buttonBar.SetAdornerVisible(true);
   }
   
   private void DisableOptions(object sender, EventArgs e)
   {
     buttonBar.SetAdornerVisible(false);
   }


   protected override void Dispose(bool disposing){
     if (disposing){
       // The null-conditional calls skip any of these objects that are null.
       components?.Dispose();
       buttonBar?.Dispose();
       payerService?.Dispose();
     }
     base.Dispose(disposing);
   }
 }
}
