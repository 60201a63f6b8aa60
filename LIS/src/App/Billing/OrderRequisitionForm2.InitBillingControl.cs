/*
 * InitBillingControl loads whichever billing sub-panel the secondary tab control has selected.
 * Index 0 is the billing edit panel, 1 the additional options panel, 2 the invoice preview, and 3
 * loads nothing. Each panel is created on its first visit and kept in a field, so later visits
 * reuse it and its event handlers are attached only once. Indices 1 and 2 show a splash that locks
 * the parent form while they load. Index 0 also takes diagnosis values from the invoice preview
 * when that preview is ready.
 */
using DevExpress.XtraSplashScreen;
using LIS.Express.Controls.ExpressOrderRequisitionBillingControl.ViewModels;
using LIS.Express.Controls.ExpressOrderRequisitionFeesControl.ViewModels;
using LIS.Express.Controls.ExpressOrderRequisitionInvoicePreview.Utils;
using LIS.Express.Controls.ExpressOrderRequisitionInvoicePreview.ViewModels;
using MIVITIX.Core.Shared.Enums;
using System;
using System.Collections.Generic;
using System.Linq;

namespace App.Billing
{
    internal partial class OrderRequisitionForm2
    {
        #region Tab Billing

        /// <summary>
        /// Being async void, callers cannot await this method or catch its exceptions; it returns
        /// to the caller at the first await that does not complete synchronously.
        /// </summary>
        public async void InitBillingControl()
        {

            switch (secondaryTabs.SelectedTabPageIndex)
            {
                case 1:
                    {
                        // The factory receives the still-null field and its result is stored, so
                        // creation happens only once.
                        if (additionalOptionsTab == null)
                            additionalOptionsTab = TabPanelFactory.AddWideTabPanel(tabControl, feesOptions, additionalOptionsTab);
                        // Leaving here, before the splash is shown, means a panel with pending
                        // changes is not reloaded by any of the steps below.
                        if (additionalOptionsTab.HasPendingChanges())
                            break;
                        SplashHelper.ShowSplashForm(ParentForm, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(399942), false, false, ParentFormState.Locked);
                        // Without an order id the fee limit call is skipped.
                        if (orderId.HasValue)
                        {
                            additionalOptionsTab.WithFeeLimit(orderId.Value);
                        }
                        additionalOptionsTab.WithLoadId(patientId);
                        additionalOptionsTab.WithRequisitionId(clientId);
                        additionalOptionsTab.WithHeading(currentOrderNumber);
                        // With a requisition id or a dirty form, the fees info is fetched and
                        // applied; otherwise the panel reloads its fees on its own.
                        if (requisitionId.HasValue || isDirty)
                        {
                            TabBillingFeesInfo feesInfo = await LoadBillingFeesInfoAsync();
                            additionalOptionsTab.WithFeesInfo(feesInfo).ApplyFees();
                        }
                        else
                        {
                            additionalOptionsTab.ReloadFees();
                        }
                        SplashHelper.CloseSplash(true);
                        break;
                    }
                case 2:
                    {
                        SplashHelper.ShowSplashForm(ParentForm, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(402856), false, false, ParentFormState.Locked);
                        if (invoicePreview == null)
                        {
                            // Handlers are attached only when the preview is first created, so
                            // revisiting the tab does not subscribe them twice.
                            invoicePreview = TabPanelFactory.AddWideTabViewer(tabControl, invoiceOptions, invoicePreview);
                            invoicePreview.ValueChanged += NotifySpecimenSelected;
                            invoicePreview.Refreshed += UpdateBillingStatus;
                        }
                        // A preview that is not ready gets fresh init info and a full load.
                        if (!invoicePreview.IsReady())
                        {
                            TabInvoicePreviewInitInfo initInfo = await BuildInvoicePreviewAsync();
                            await invoicePreview.WithInitInfo(initInfo).LoadAsync();
                        }
                        else if (invoicePreview.InitInfo != null)
                        {
                            TabInvoicePreviewInitInfo initInfo = await BuildInvoicePreviewAsync();
                            // A ready preview is reloaded only when the newly built init info
                            // differs from its current one, so unchanged data causes no reload.
                            if (!invoicePreview.InitInfo.Equals(initInfo))
                            {
                                // The preview's current billing system status is copied into the
                                // new init info, so the reload keeps it instead of the value just
                                // built.
                                initInfo.BillingSystemStatus = invoicePreview.BuildPreviewInfo().BillingSystemStatus;
                                await invoicePreview.WithInitInfo(initInfo).LoadAsync();
                            }
                        }
                        // Only the Billed and Invoiced statuses are pushed to the preview; any
                        // other status leaves it as it is.
                        if (requisitionHeader.GetBillingStatus() == BillingStatus.Billed || requisitionHeader.GetBillingStatus() == BillingStatus.Invoiced)
                        {
                            invoicePreview.ApplyBillingStatus(requisitionHeader.GetBillingStatus());
                        }
                        SplashHelper.CloseSplash(true);
                        break;
                    }
                case 3:
                    {
                        // Index 3 (paying entity) loads nothing and shows no splash.
                        break;
                    }
                case 0:
                    {
                        if (billingControl == null)
                        {
                            // The panel and both handlers are set up once; the invoice request
                            // handler awaits the billing dialog.
                            billingControl = TabPanelFactory.AddOrderEditTabPanel(tabControl, billingOptions, billingControl, editSource);
                            billingControl.BillingTypeChanged += ApplyBillingType;
                            billingControl.InvoiceRequested += async (s, e) => await OpenBillingDialogAsync();
                        }
                        // Loading runs only while the panel is not ready, so later visits keep
                        // whatever it already holds.
                        if (!billingControl.IsReady())
                        {
                            if (orderId.HasValue)
                            {
                                billingControl.WithOrderId(orderId.Value);
                            }
                            if (requisitionId.HasValue)
                            {
                                billingControl.WithRequisitionId(requisitionId.Value);
                            }
                            billingControl.WithPatientId(patientId);
                            billingControl.WithClientId(clientId);
                            billingControl.WithPriorAuthorization(currentOrderNumber);
                            billingControl.SetTestIds(orderModel.TestIds);

                            // Both branches apply isDirty to the bill-to editability. An existing
                            // requisition or a dirty form loads the billing tab info and sets the
                            // invoice button from the header's status. Otherwise the header's
                            // billing type seeds the panel before it initializes.
                            if (requisitionId.HasValue || isDirty)
                            {
                                billingControl.SetBillToEditable(isDirty);
                                billingControl.WithBillingInfo(await GetBillingTabInfoDto()).BeginBillingLoad();
                                billingControl.UpdateInvoiceButton(requisitionHeader.GetBillingStatus());
                            }
                            else
                            {
                                billingControl.SetBillToEditable(isDirty);
                                billingControl.WithBillingType(requisitionHeader.GetBillingType());
                                await billingControl.InitializeAsync();
                            }
                        }
                        // This runs on every visit to index 0, even when the panel was already
                        // loaded, so its diagnoses follow the preview's current charges.
                        if (invoicePreview != null && invoicePreview.IsReady())
                        {
                            List<int> ChargeTypes = InvoicePreviewUtils.BuildDiagnosis(invoicePreview.BuildPreviewInfo().Charges).ToList();
                            billingControl.UpdateDiagnoses(ChargeTypes);
                        }
                        break;
                    }
            }
        }

        #endregion Tab Billing
    }
}
