/*
 * Handles finishing an order on this form and reloading its test tree. Closing disables the submit
 * buttons and saves with one of two save routines, depending on unsaved edits. After a save on the
 * edited path the window closes. After a save on the other path the charge dialog is shown and the
 * form may be reset. Loading and refreshing fetch data behind a splash screen and rebind the
 * requisitions. Loading also narrows the requisitions to the tests already on the order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using DevExpress.XtraSplashScreen;
using LIS.Express.Controls.ExpressTestsTree.ViewModels;

namespace App.Billing
{
    internal partial class OrderRequisitionForm2 : ScannerForm, IGridSelectionHost, IDisposable
    {
        /// <summary>
        /// Both the dirty and the clean path re-enable the submit buttons when the save fails.
        /// </summary>
        private async Task CloseFormAsync(bool reloadRequested)
        {
            DisableSubmitButtons();
            if (isDirty)
            {
                if (!await SaveAsync2())
                {
                    EnableSubmitButtons();
                    return;
                }
                await ClearSelectionAsync();
                Close();
                return;
            }
            if (!await SaveAsync())
            {
                EnableSubmitButtons();
                return;
            }
            await ShowChargeOrderDialogAsync(false);
            await ClearSelectionAsync();
            // isDirty is read again after the save and dialog, so the form resets only if it is
            // still clean and a reload was requested.
            if (!isDirty & reloadRequested)
            {
                ResetForm();
            }
        }

        private async Task ShowChargeOrderDialogAsync(bool modal)
        {
            // With no order id there is nothing to charge, so neither the splash nor the dialog
            // appears.
            if (!orderId.HasValue)
            {
                return;
            }
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Unlocked);
            using (ChargeOrderForm chargeForm = await ChargeOrderForm.CreateAsync(orderId.Value, modal))
            {
                // The splash closes once the charge form is built, before its dialog opens.
                SplashHelper.CloseSplash(true);
                WinFormsHelpers.ShowDialogTracked(chargeForm, this);
            }
        }

        private async void LoadTests()
        {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Unlocked);
            await RefreshDataAsync();
            BindRequisitions();
            IEnumerable<TreeTestInfo> tests = orderModel.GetTests();
            List<int> testIds = tests?.Select(DelegateCache.Instance.GetTreeTestIdValue).ToList() ?? new List<int>();
            // When GetTests returns null or no tests, filtering is skipped and every bound
            // requisition stays visible.
            if (testIds.Any())
            {
                FilterRequisitionsByIds(testIds);
            }
            SplashHelper.CloseSplash(true);
        }

        private async void RefreshTree()
        {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Unlocked);
            await RefreshDataAsync();
            BindRequisitions();
            SplashHelper.CloseSplash(true);
        }
    }
}
