namespace App.Billing {
    using System;
    using System.Linq;
    using System.Threading.Tasks;
    
    
     internal partial class OrderRequisitionForm : ScannerForm {

            public async global::System.Threading.Tasks.Task EditSelectedRequisitionAsync() {
                SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(382860), false, false, global::DevExpress.XtraSplashScreen.ParentFormState.Locked);
                global::MIVITIX.Core.DataTransferObjects.Results.OrderRequisition.OrderRequisitionDTO selectedRequisition = this.OrderRequisitionSource.GetRows().FirstOrDefault();
                if ((selectedRequisition == null)) {
                    SplashHelper.CloseSplash(true);
                    return;
                }
                else {
                    if (selectedRequisition.IsRequisition) {
                        using (ExpressOrderRequisitionForm requisitionForm = new ExpressOrderRequisitionForm()) {
                            SplashHelper.CloseSplash(true);
                            await requisitionForm.OpenRequisitionAsync(selectedRequisition.Id, true, this);
                            if (!requisitionForm.Updated) {
                                return;
                            }
                        }
                    }
                    else {
                        using (OrderRequisitionForm2 orderForm = new OrderRequisitionForm2()) {
                            SplashHelper.CloseSplash(true);
                            await orderForm.ShowOrder(this, LIS.Express.Forms.Orders.Enums.OrderEditSource.Default, selectedRequisition.Id, true);
                            if (!orderForm.Updated) {
                                return;
                            }
                        }
                    }
                }
                SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, true, global::DevExpress.XtraSplashScreen.ParentFormState.Locked);
                global::MIVITIX.Core.DataTransferObjects.Results.OrderRequisition.OrderRequisitionDTO model;
                if (selectedRequisition.IsRequisition) {
                    this.OrderRequisitionSource.FilterRows(new System.Predicate<global::MIVITIX.Core.DataTransferObjects.Results.OrderRequisition.OrderRequisitionDTO>((item) => ((selectedRequisition.Id == item.Id) && item.IsRequisition)));
                    model = (await this.LoadRequisitionsByIdsAsync(new int[] {
                                    selectedRequisition.Id}, null)).FirstOrDefault();
                }
                else {
                    this.OrderRequisitionSource.FilterRows(new System.Predicate<global::MIVITIX.Core.DataTransferObjects.Results.OrderRequisition.OrderRequisitionDTO>((item) => ((selectedRequisition.Id == item.Id) && !item.IsRequisition)));
                    model = (await this.LoadRequisitionsAsync(new int[] {
                                    selectedRequisition.Id}, null)).FirstOrDefault();
                }
                if ((model != null)) {
                    foreach (global::MIVITIX.Core.DataTransferObjects.Results.OrderRequisition.OrderRequisitionResultDTO eachSelectedItem in selectedRequisition.Results) {
                        global::MIVITIX.Core.DataTransferObjects.Results.OrderRequisition.OrderRequisitionResultDTO findItem = model.Results.FirstOrDefault((result) => (result.Id == eachSelectedItem.Id));
                        if ((findItem != null)) {
                            findItem.Associated = eachSelectedItem.Associated;
                        }
                    }
                    this.OrderRequisitionSource.AddRange(new global::MIVITIX.Core.DataTransferObjects.Results.OrderRequisition.OrderRequisitionDTO[] {
                                model});
                }
                this.orderGrid.UnSelectAllRow();
                SplashHelper.CloseSplash(true);
            }
        }
}
