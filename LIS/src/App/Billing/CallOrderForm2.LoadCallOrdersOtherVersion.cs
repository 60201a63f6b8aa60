/*
 * Passes work from this form to the presenter: loading the first stored call order, testing the
 * connection before loading data, and loading call orders filtered by the selected calls, results
 * and priorities. The two longer methods show a splash form while the presenter works and close it
 * afterwards.
 */
using DevExpress.XtraSplashScreen;
using MIVITIX.Core.Shared.Enums;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace App.Billing {
    internal partial class CallOrderForm2 : ScannerForm {
        private async void LoadFirstCallOrder() {
            int id = callOrderStore.GetRowIds().FirstOrDefault();
            // FirstOrDefault yields 0 when the store has no rows, so 0 means there is nothing to
            // load.
            if (id == 0) {
                return;
            }
            await presenter.LoadCallOrderAsync(id);
        }

        private async void CheckConnection() {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(398181), false, false, ParentFormState.Unlocked);
            bool connected = await presenter.TestConnectionAsync();
            // The splash closes before the result is checked, so it is gone whether or not the
            // message appears.
            SplashHelper.CloseSplash(true);
            if (!connected) {
                MessageDialogs.ShowMessage(ResourceStrings.GetString2(398222), ReviewStage.Submitted, MessageBoxButtons.OK, "", this);
                return;
            }
            presenter.LoadData();
        }

        private async void LoadCallOrders() {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(398305), false, false, ParentFormState.Unlocked);
            List<int> callIds = callBindingSource.SelectedIds.ToList();
            List<int> resultIds = resultBindingSource.SelectedIds.ToList();
            List<OrderPriority> priorities;
            // With no priority selected, an empty list is passed on instead of null.
            if (priorityCombo.EditValue == null) {
                priorities = Enumerable.Empty<OrderPriority>().ToList();
            } else {
                priorities = ((List<object>)priorityCombo.EditValue).Cast<OrderPriority>().ToList();
            }
            // The presenter receives priorities as text, converted by the grid callbacks.
            List<string> priorityNames = priorities.Select(CallOrderGridCallbacks.Instance.PriorityToText).ToList();
            await presenter.LoadCallOrdersAsync(priorityNames, callIds, resultIds);
            SplashHelper.CloseSplash(true);
        }
    }
}
