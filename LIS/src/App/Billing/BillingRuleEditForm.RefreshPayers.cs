/*
 * Handles an event by looking up the selected bill type through a short-lived service, projecting
 * its payers into payer DTOs, and enabling deleteButton and setting isInitialized only when that
 * bill type allows multiple payers. Dispose also releases the form's patient service.
 */
using System.Linq;

namespace App.Billing {
    internal partial class BillingRuleEditForm : GridForm {
        private void RefreshPayers(object sender, System.EventArgs e) {
            SearchLookUpControl selectedObject = deleteButton.Reload();
            if (billTypeInput.SelectedId.HasValue) {
                // The service is created for this one lookup and disposed when the using block
                // ends.
                using (MIVITIX.Core.BusinessLogic.Services.Billing.BillTypeService service = MIVITIX.LIS.Environment.GlobalConfiguration.Current.Services.Get<MIVITIX.Core.BusinessLogic.Interfaces.IProviderService>().Create<MIVITIX.Core.BusinessLogic.Services.Billing.BillTypeService>()) {
                    int billTypeId = billTypeInput.SelectedId.Value;
                    // FirstOrDefault yields null when no bill type has the selected id.
                    var billType = (((service.GetAllEntities()).Where(o => o.Id == billTypeId)).Select(o => new
                    {
                        o.Id,
                        o.MultiplePayer,
                        Payers = (o.Payers).Select(p => new MIVITIX.Core.DataTransferObjects.Billing.PayerDTO
                        {
                            Id = p.Id,
                            Active = p.Active,
                            Code = p.Code,
                            Name = p.Name
                        })
                    })).FirstOrDefault();
                    // When the id matches no bill type, deleteButton and isInitialized keep their
                    // current values.
                    if ((billType == null)) {
                        return;
                    }
                    else {
                        if (billType.MultiplePayer) {
                            deleteButton.Enabled = true;
                            isInitialized = true;
                            // LoadPayers is skipped when the bill type has no payers.
                            if (billType.Payers.Any()) {
                                LoadPayers(billType.Payers.ToList());
                            }
                        }
                        else {
                            deleteButton.Enabled = false;
                            isInitialized = false;
                        }
                    }
                }
            }
        }
        
        protected override void Dispose(bool disposing) {
            if (disposing) {
                if ((components != null)) {
                    components.Dispose();
                }
                // Runs only on explicit disposal, after the designer components.
                patientService.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
