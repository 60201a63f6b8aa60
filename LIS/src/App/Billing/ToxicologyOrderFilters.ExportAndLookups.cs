/*
 * Exports charges for the orders listed in the toxicology grid to a folder the user picks, then
 * offers a report of any rejected orders. It also builds an order status report from the grid's
 * order ids and binds the lookup grids for tests, clients, patients, employees and worksheets. The
 * export and report methods show a splash form during slow steps and close it before each dialog
 * opens. Each Load method binds its grid with an empty id list, applies the same customization
 * call, and hides the warning and check panels.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraSplashScreen;
using LIS.Express.ViewModels;
using LIS.Express.ViewModels.Employees;
using LIS.Properties;
using MIVITIX.Core.BusinessLogic.Archive.ViewModels.Billing;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry;
using MIVITIX.Core.DataTransferObjects.LabManagement.Employees;
using MIVITIX.Core.DataTransferObjects.OrderEntry;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Clients;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Orders;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Patients;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Tests;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.Core.Shared.Extensions;
using MIVITIX.LIS.Environment;

namespace App.Billing
{
    internal partial class ToxicologyOrderFilters : GridEditForm
    {
        /// <summary>
        /// Sends the grid's current orders to OrderChargeExporter using the chosen export type,
        /// then reads the exporter's RequiredResults to find rejected orders.
        /// </summary>
        private void ExportOrderRejections(ConfirmResult exportType)
        {
            var orders = toxicologyOrders.GetItems().ToList();

            // With an empty grid the method returns before any splash form, dialog or refresh.
            if (!orders.Any())
            {
                return;
            }

            var orderIdentifiers = orders.Select(x => x.Id).ToList();

            SplashHelper.ShowSplashForm(gridEditor.ParentForm, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Unlocked);
            var userFolderPath = SettingsStore.GetBillingSetting().Path;
            var folderBrowserDialog = new FolderBrowserDialog { RootFolder = Environment.SpecialFolder.Desktop };

            // The stored billing path is preselected only when that folder exists. Otherwise the
            // dialog opens at the Desktop root.
            if (System.IO.Directory.Exists(userFolderPath))
            {
                folderBrowserDialog.SelectedPath = userFolderPath;
            }

            SplashHelper.CloseSplash(true);
            WinFormsHelpers.ShowCommonDialog(folderBrowserDialog, gridEditor.ParentForm);

            // An empty selected path ends the export, with no progress form and no grid refresh.
            if (string.IsNullOrEmpty(folderBrowserDialog.SelectedPath))
            {
                return;
            }

            SplashHelper.ShowSplashForm(gridEditor.ParentForm, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Unlocked);

            var customModelExport = new OrderChargeExporter(folderBrowserDialog.SelectedPath, exportType)
            {
                Orders = orderIdentifiers.ToList()
            };

            using (var form = new ProgressForm(customModelExport) { Text = ResourceStrings.GetString2(82058) })
            {
                // The job starts before the progress form is shown modally. The splash is closed
                // in between so it does not sit over the progress dialog.
                form.StartJob();
                SplashHelper.CloseSplash(true);
                WinFormsHelpers.ShowDialogTracked(form, gridEditor.ParentForm);
            }

            // RequiredResults is read only after the progress dialog has closed, so it holds what
            // the export produced.
            var rejectedOrders = customModelExport.RequiredResults;
            if (rejectedOrders.Any())
            {
                var rejectionMessage = MessageDialogs.ShowMessage(() => Resources.OrderRejectionReportMessage,
                    ReviewStage.Submitted,
                    MessageBoxButtons.YesNo, "", gridEditor.ParentForm);

                // The rejection report opens as a grid only when the user answers Yes.
                if (rejectionMessage == DialogResult.Yes)
                {
                    using (var form2 = ReportFactory.Instance.CreateReport<RequiredResult>(rejectedOrders, ReportTypeEnum.HL7RejectionReport, ReportFormat.Grid, null, null, null))
                    {
                        WinFormsHelpers.ShowDialogTracked(form2, gridEditor.ParentForm);
                    }
                }
            }

            // Runs after every export that reached the exporter, whether or not any orders were
            // rejected.
            RefreshOrders();
        }

        private void ShowOrderReport(Dictionary<string, object> data)
        {
            List<int> orderIdentifiers = toxicologyOrders.GetIds().ToList();

            SplashHelper.ShowSplashForm(gridEditor.ParentForm, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Unlocked);

            // A new order service is created on each call, and the finally block disposes it.
            var orderService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<OrderService>();

            try
            {
                // Split(1000) breaks the ids into groups. Each group runs its own Contains query
                // against GetAllEntities, and SelectMany joins the matches into one list.
                var orders = orderIdentifiers
                    .Split(1000)
                    .SelectMany(identifiers => orderService.GetAllEntities().Where(o => identifiers.Contains(o.Id)))
                    .ToList();

                using (var form = ReportFactory.Instance.CreateReport<Order>(orders, ReportTypeEnum.OrderStatus, ReportFormat.Document, null, null, null))
                {
                    // The report form is brought to the front, and the splash is closed before the
                    // form is shown modally.
                    form.BringToFront();
                    SplashHelper.CloseSplash(true);
                    WinFormsHelpers.ShowDialogTracked(form, gridEditor.ParentForm);
                }
                SplashHelper.CloseSplash(true);
            }
            finally
            {
                orderService?.Dispose();
            }
        }

        private void LoadTests()
        {
            // Binds test summaries with TestDetailsForm as the detail form. One delegate goes to
            // BindLoader and a second to InitializeData.
            ClientGrid.BindLoader<TestWithoutRelationsDTO, TestSummary, TestDetailsForm>(Enumerable.Empty<int>(), ResourceStrings.GetString2(18281), DelegateCache.Instance.SortAndGroupByTest)
                .InitializeData<TestWithoutRelationsDTO, TestSummary>(DelegateCache.Instance.BuildTestOrderSort);
            ClientGrid.ToggleCustomization();
            ClientGrid.Enabled = true;
            ClientGrid.WarningVisible = false;
            ClientGrid.CheckPanelVisible = false;
        }

        private void LoadClients()
        {
            // Unlike the test, employee and worksheet grids, the client grid and the patient grid
            // do not set Enabled.
            FilterTwo.BindLoader<ClientDTO, ClientGlassDTO, ClientEditForm>(Enumerable.Empty<int>(), ResourceStrings.GetString2(17756), DelegateCache.Instance.ApplyClientGlassSort)
                .InitializeData<ClientDTO, ClientGlassDTO>(DelegateCache.Instance.BuildClientCodeSort);
            FilterTwo.ToggleCustomization();
            FilterTwo.CheckPanelVisible = false;
            FilterTwo.WarningVisible = false;
            // This is the only lookup grid here that subscribes to SelectionChanged. Calling
            // LoadClients again attaches ApplyClientFilter a second time.
            FilterTwo.SelectionChanged += ApplyClientFilter;
        }

        private void LoadPatients()
        {
            DocumentGrid.BindLoader<PatientDTO, PatientModel2, PatientForm>(Enumerable.Empty<int>(), ResourceStrings.GetString2(18050), DelegateCache.Instance.ApplyPatientSort)
                .InitializeData<PatientDTO, PatientModel2>(DelegateCache.Instance.AddPatientCodeNameColumns);
            DocumentGrid.ToggleCustomization();
            DocumentGrid.CheckPanelVisible = false;
            DocumentGrid.WarningVisible = false;
        }

        private void LoadEmployees()
        {
            // Uses the same DTO, summary and detail types as LoadEmployeeLookup but a different
            // title string and different delegates.
            FilterSeven.BindLoader<EmployeeDto, EmployeeGlassDTO, EmployeeDetailsForm>(Enumerable.Empty<int>(), ResourceStrings.GetString2(175095), DelegateCache.Instance.SortEmployeesDescending)
                .InitializeData<EmployeeDto, EmployeeGlassDTO>(DelegateCache.Instance.ApplyTertiaryFilters);
            FilterSeven.ToggleCustomization();
            FilterSeven.Enabled = true;
            FilterSeven.WarningVisible = false;
            FilterSeven.CheckPanelVisible = false;
        }

        private void LoadEmployeeLookup()
        {
            FilterEight.BindLoader<EmployeeDto, EmployeeGlassDTO, EmployeeDetailsForm>(Enumerable.Empty<int>(), ResourceStrings.GetString2(17924), DelegateCache.Instance.ApplySortOrder)
                .InitializeData<EmployeeDto, EmployeeGlassDTO>(DelegateCache.Instance.SortEmployeeDtoByLastName);
            FilterEight.ToggleCustomization();
            FilterEight.Enabled = true;
            FilterEight.WarningVisible = false;
            FilterEight.CheckPanelVisible = false;
        }

        private void LoadWorksheets()
        {
            // Binds worksheet rows with WorksheetForm as the detail form, using the same steps as
            // the employee grids.
            FilterSix.BindLoader<WorksheetDTO, WorksheetGlassDTO, WorksheetForm>(Enumerable.Empty<int>(), ResourceStrings.GetString2(18350), DelegateCache.Instance.SortWorksheetGlassRows)
                .InitializeData<WorksheetDTO, WorksheetGlassDTO>(DelegateCache.Instance.SortWorksheetDtoByCode);
            FilterSix.ToggleCustomization();
            FilterSix.Enabled = true;
            FilterSix.WarningVisible = false;
            FilterSix.CheckPanelVisible = false;
        }
    }
}
