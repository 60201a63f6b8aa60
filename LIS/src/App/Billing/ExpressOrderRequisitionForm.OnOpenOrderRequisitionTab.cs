/*
 * Fills the detail panel for whichever requisition tab is selected, creating that panel on first
 * use and reusing it on later visits. Index 0 builds the billing control from the form's patient,
 * client, order and test values. Index 1 does the same for the label section while a splash form
 * is shown. Index 2 hands off to the medical necessity loader, and any other index does nothing.
 */
using System;
using DevExpress.XtraSplashScreen;
using LIS.Express.Forms.Orders.Enums;

namespace App.Billing
{
    internal partial class ExpressOrderRequisitionForm
    {
        #region On Open Order Requisition Tab

        private async void OnOpenOrderRequisitionTab()
        {
            switch (detailTabControl.SelectedTabPageIndex)
            {
                case 0:
                    // The billing control is created only on the first visit and kept in the
                    // field, so the billing type handler is subscribed once.
                    if (billingControl == null)
                    {
                        billingControl = TabPanelFactory.AddOrderEditTabPanel(mainTabControl, historyTab, billingControl, OrderEditSource.Default);
                        billingControl.BillingTypeChanged += OnBillingTypeChanged;
                    }
                    // A control that is already ready returns early, so its loaded state is not
                    // overwritten.
                    if (billingControl.IsReady())
                    {
                        return;
                    }

                    if (requisitionId.HasValue)
                    {
                        billingControl.WithRequisitionId(requisitionId.Value);
                    }

                    billingControl.WithPatientId(patientId);
                    billingControl.WithClientId(clientId);
                    billingControl.WithPriorAuthorization(currentOrderNumber);
                    billingControl.SetTestIds(testsTree.TestIds);
                    billingControl.SetReadOnly(true);

                    // With a requisition id or while busy, billing data is fetched and loaded.
                    // Otherwise isBusy is false here, so bill-to stays read-only and the control
                    // starts from the header's billing type.
                    if (requisitionId.HasValue || isBusy)
                    {
                        billingControl.SetBillToEditable(isBusy);
                        billingControl.WithBillingInfo(await GetBillingTabAsync()).BeginBillingLoad();
                    }
                    else
                    {
                        billingControl.SetBillToEditable(isBusy);
                        billingControl.WithBillingType(requisitionHeader.GetBillingType());
                        await billingControl.InitializeAsync();
                    }

                    break;

                case 1:
                    if (labelSection == null)
                    {
                        labelSection = TabPanelFactory.AddWideTabPanel(mainTabControl, alertsTab, labelSection);
                    }
                    // Returning here comes before the splash is shown, so there is no splash to
                    // close.
                    if (labelSection.HasPendingChanges())
                    {
                        return;
                    }

                    SplashHelper.ShowSplashForm(ParentForm, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(399942), false, false, ParentFormState.Unlocked);

                    if (requisitionId.HasValue)
                    {
                        labelSection.WithTravelCount(requisitionId.Value);
                    }

                    labelSection.WithLoadId(patientId);
                    labelSection.WithRequisitionId(clientId);
                    labelSection.WithHeading(currentOrderNumber);

                    // When not busy, fees are reloaded. When busy, fees are fetched and applied.
                    if (!isBusy)
                    {
                        labelSection.ReloadFees();
                    }
                    else
                    {
                        labelSection.WithFeesInfo(await GetFeesTabAsync()).ApplyFees();
                    }

                    SplashHelper.CloseSplash(true);
                    break;

                case 2:
                    await LoadMedicalNecessityTabAsync();
                    break;
            }
        }
        #endregion On Open Order Requisition Tab
    }
}
