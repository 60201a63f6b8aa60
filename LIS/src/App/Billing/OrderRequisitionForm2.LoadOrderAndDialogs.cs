/*
 * Loads a saved order into the form and opens the medical-necessity editor and billing dialogs for
 * it. LoadOrderAsync shows a locked splash, refreshes data, and reads the order's main-tab data on
 * a thread-pool thread. It then pushes those values into the header control, the order model, the
 * combos and date editors, and the specimen list. It also sets orderId and patientId, which the
 * two dialog methods read. So LoadOrderAsync must run first: without a loaded order,
 * OpenBillingDialogAsync does nothing and the medical-necessity editor gets id 0.
 */
using DevExpress.XtraSplashScreen;
using LIS.Express.Controls.ExpressOrderRequisitionHeader;
using MIVITIX.Core.Shared.Enums;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace App.Billing
{
    internal partial class OrderRequisitionForm2 : ScannerForm, IGridSelectionHost, IDisposable
    {
        public async Task LoadOrderAsync(int requisitionId, bool forceReload)
        {
            // A splash already opened by the caller is reused rather than stacked, but the
            // CloseSplash call at the end closes it either way.
            if (!SplashHelper.IsSplashVisible)
            {
                SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(402402), false, false, ParentFormState.Locked);
            }

            await RefreshDataAsync();

            if (forceReload)
            {
                // With forceReload this runs synchronously on the calling thread, before the main
                // tab is read.
                WaitForOrderJob(requisitionId);
            }

            // Only the data load leaves the UI thread; everything after the await touches
            // controls.
            var mainTab = await Task.Run(() => LoadOrderMainTab(requisitionId));

            SetCaptionDefault($"{ResourceStrings.GetString2(402512)}{mainTab.Code}");

            Updated = false;
            SetPagesEnabled(true);
            ShowViewMode();
            isDirty = true;
            requisitionHeader.SetHeaderType(HeaderType.Order);
            
            // These fields are shared state: OpenMedicalNecessityAsync reads orderId, and
            // OpenBillingDialogAsync reads orderId and patientId.
            orderId = requisitionId;
            linkedRequisitionId = mainTab.RelatedEntryId;
            patientId = mainTab.PatientId; 
            currentOrderNumber = mainTab.Code;

            backWithHistory.Visible = false;
            patientFinder.Visible = false;
            
            isBusy = mainTab.PrintedLabels;
            reactivationRuleApplied = mainTab.ReactivationRuleApplied;
            loadCount = mainTab.ScheduleTimes;

            requisitionHeader.SetOrderId(requisitionId);
            requisitionHeader.SetBillingType(mainTab.BillingType);
            requisitionHeader.SetBillingStatus(mainTab.BillingStatus);

            // The loaded physicians go through the same handler as a user edit, as a change that
            // adds all of them and removes none; with no physicians, the selection is left as it
            // was.
            if (mainTab.Physicians.Any())
            {
                physicianSelection.SelectedHandles = mainTab.Physicians;
                ApplyPhysicianChanges(physicianSelection, new CollectionChangedEventArgs(mainTab.Physicians.ToList(), new List<int>()));
            }

            if (orderId != null)
            {
                orderModel.SetOrderId(orderId.Value);
            }

            orderModel.ReplaceTests(BuildTestTree(mainTab.TestsDto));
            requisitionHeader.SetOrderStatus(mainTab.Status);
            requisitionHeader.SetCancellationReasons(mainTab.CancellationReasons?.ToList());
            priorityCombo.EditValue = mainTab.Priority;
            clinicalInfoCombo.EditValue = mainTab.Fasting;

            orderDateValue.Value = mainTab.OrderDate;
            collectionDateValue.Value = mainTab.CollectionDate;
            firstTimestamp.Value = mainTab.ReceivedDate;

            // The loaded collection sites become the tree's checked site ids.
            orderModel.SetCheckedIds(mainTab.CollectionSitesIds.ToList());

            requisitionHeader.RefreshControl();
            SetSpecimens(mainTab.SpecimensDto);

            SplashHelper.CloseSplash(true);
        }

        public async Task OpenMedicalNecessityAsync()
        {
            // The tab editor is created once and cached in copiesTab, so later calls reuse it.
            if (copiesTab == null)
            {
                copiesTab = TabPanelFactory.AddWideTabEditor(tabControl, medicalNecessityTabPage, copiesTab);
            }

            // A submitted editor is not reopened; the call then does nothing.
            if (!copiesTab.IsSubmitted())
            {
                var editor = copiesTab.EnableEditing();
                var medicalNecessityInfo = await LoadMedicalNecessityInfoAsync();

                // When no order is loaded, orderId ?? 0 passes 0 as the id.
                copiesTab.StartEditing(orderId ?? 0, medicalNecessityInfo).Submit();
            }
        }

        public async Task OpenBillingDialogAsync()
        {
            // Without a loaded order, no splash and no dialog appear.
            if (!orderId.HasValue)
                return;

            var billingType = billingControl.GetBillingInfo().BillingType;

            // The splash covers the asynchronous creation of the dialog. Each case closes it once
            // the form exists and before the modal dialog is shown, and the default case closes it
            // directly, so no billing type leaves it open.
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(327245), false, false, ParentFormState.Locked);

            switch (billingType)
            {
                case BillingType.FacilityBilling:
                    // The using block disposes the dialog form once ShowDialogTracked returns.
                    using (var insuranceForm = await InvoiceInsuranceForm.CreateAsync(orderId.Value))
                    {
                        SplashHelper.CloseSplash(true);

                        var dialogResult = WinFormsHelpers.ShowDialogTracked(insuranceForm, ParentForm);
                    }
                    break;
                case BillingType.ClinicalLaboratoryInterpreting:
                    using (var invoiceForm = await InvoiceForm2.Task_ctor_with_invoice(orderId.Value))
                    {
                        SplashHelper.CloseSplash(true);

                        var dialogResult = WinFormsHelpers.ShowDialogTracked(invoiceForm, ParentForm);
                    }
                    break;
                case BillingType.PatientBilling:
                    // Patient billing is keyed by the patient rather than by the order.
                    using (var patientInvoiceForm = await InvoiceForm3.CreateForPatientAsync(patientId))
                    {
                        SplashHelper.CloseSplash(true);

                        var dialogResult = WinFormsHelpers.ShowDialogTracked(patientInvoiceForm, ParentForm);
                    }
                    break;
                default:
                    SplashHelper.CloseSplash(true);
                    break;
            }
        }
    }
}
