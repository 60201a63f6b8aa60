/*
 * Event handlers for the order picker grid open patient, order and order-filter dialogs, then
 * refresh or replace the grid's rows. Each handler shows a locked splash while it loads and closes
 * it before any modal dialog appears. When a handler returns early, the grid is left unchanged.
 * Database work gets its own OrderService from the provider service, and that service is disposed
 * once the work ends.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.XtraSplashScreen;
using LIS.Express.Forms.Orders;
using LIS.Express.Forms.Orders.Enums;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Orders;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Environment;

namespace App.Billing
{
    internal partial class OrderPickerForm : ScannerForm
    {
        private async void Audit()
        {
            // Row ids are taken before the dialog opens, so the reload gets the same ids even if
            // the dialog changes the bindings.
            List<int> selectedIds = orderPickerBindings.GetRowIds().ToList();
            IEnumerable<OrderPickerDTO> pickers = orderPickerBindings.GetRows();
            // The HashSet removes repeated patients: rows for patients 5, 5 and 9 give the set {5,
            // 9}.
            HashSet<int> patientIds = new HashSet<int>(pickers.Select(picker => picker.PatientId));

            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, true, ParentFormState.Locked);
            OrderSelectionHelper.EditPatientSelection(this, patientIds);
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);

            // The grid reloads even if nothing was changed in the patient selection dialog.
            await LoadOrdersAsync(false, selectedIds);
            SplashHelper.CloseSplash(true);
        }

        private async void EditOrder()
        {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);
            // Single requires exactly one row id and throws if there are none or several.
            int orderId = orderPickerBindings.GetRowIds().Single();

            using (OrderRequisitionForm2 editForm = new OrderRequisitionForm2())
            {
                // The splash is closed before the edit form is shown, so it does not cover that
                // form.
                SplashHelper.CloseSplash(true);
                await editForm.ShowOrder(this, OrderEditSource.Default, orderId, true);
                // Any result other than OK leaves the grid as it is.
                if (editForm.DialogResult != DialogResult.OK)
                {
                    return;
                }

                SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);
                // Only the edited order is reloaded, and then every row selection is cleared.
                await LoadOrdersAsync(false, new int[] { orderId });
                orderGrid.UnSelectAllRow();
                SplashHelper.CloseSplash(true);
            }
        }

        private async void EditPatients()
        {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);

            // The filter form opens with all statuses, test types and both cash and insurance
            // billing, with full access.
            using (OrderEntryForm2 filterForm = new OrderEntryForm2(OrderStatus.All, BillingStatus.All, BillingType.Cash | BillingType.Insurance, TestType.All, OrderSearchFilter.None, false, null, null, null, PermissionFlags2.FullAccess, null))
            {
                OrderIdListPickerLoader loader = new OrderIdListPickerLoader();
                SplashHelper.CloseSplash(true);
                WinFormsHelpers.ShowDialogTracked(filterForm, ParentForm);
                loader.OrderIds = filterForm.SelectedOrderIds.ToList();
                // If no orders were picked, the method returns and the grid stays as it was.
                if (!loader.OrderIds.Any())
                {
                    return;
                }

                SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, true, ParentFormState.Locked);
                using (OrderService orderService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<OrderService>())
                {
                    loader.OrderService = orderService;
                    // Picker rows load on a thread-pool thread, which keeps the UI thread free
                    // while the splash shows.
                    List<OrderPickerDTO> orders = await Task.Run(() => loader.LoadPickerOrders());
                    SetSelectedOrderIds(orders);
                    SplashHelper.CloseSplash(true);
                }
            }
        }

        private async void PrintPickListClick()
        {
            // The worker's owner is set to this form, and it uses the service created below.
            BackgroundWorkState work = new BackgroundWorkState();
            work.Owner = this;
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);

            using (OrderService orderService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<OrderService>())
            {
                work.OrderService = orderService;
                // The work is awaited inside the using block, so the service stays open until the
                // work ends.
                await Task.Run(() => work.SendOrdersToPracticeFusion());
            }

            SplashHelper.CloseSplash(true);
        }

        private async void CheckPatient()
        {
            // Only the first row is checked; with no rows, the method returns before any splash
            // appears.
            OrderPickerDTO picker = orderPickerBindings.GetRows().FirstOrDefault();
            if (picker == null)
            {
                return;
            }

            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);
            int patientId = picker.PatientId;
            // If validation fails, the splash is closed and no patient form opens.
            if (!PatientValidation.ValidatePatientById(patientId))
            {
                SplashHelper.CloseSplash(true);
                return;
            }

            using (SelectPatientForm patientForm = await SelectPatientForm.CreateForPatientAsync(patientId))
            {
                // The form is built while the splash shows; the splash closes before the modal
                // dialog opens, and the form is disposed afterwards.
                SplashHelper.CloseSplash(true);
                WinFormsHelpers.ShowDialogTracked(patientForm, this);
            }
        }
    }
}
