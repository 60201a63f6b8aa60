/*
 * Loads and saves employee data for the edit form through a per-call IEmployeeServices instance
 * taken from the global provider service. Each method builds its own service inside a using block,
 * runs the service call on a worker thread with Task.Run and awaits it, so the UI thread stays
 * free. The shared state is RowLimit, which supplies the employee key. Business hours are the one
 * interactive flow: fetch, edit in a modal TimeRangeEditorForm, and save only if the dialog
 * returns OK.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows.Forms;

using DevExpress.XtraSplashScreen;

using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Interfaces.Services.LabManagement;
using MIVITIX.Core.BusinessLogic.Services.LabManagement;
using MIVITIX.Core.DataTransferObjects.Common;
using MIVITIX.Core.DataTransferObjects.LabManagement.Employees;

namespace App.Billing
{
    internal partial class EmployeeDetailsForm : EntityEditForm
    {
        #region EMPLOYEE COMMENTS

        public async void LoadEmployeeComments()
        {
            MIVITIX.Core.DataTransferObjects.LabManagement.Employees.EmployeeCommentsDTO lEmployeeComments = null;
            // The await sits inside the using block, so the service is disposed only after the
            // background call finishes. RowLimit.Value is read inside the lambda and throws
            // InvalidOperationException when RowLimit is null; that exception comes out of the
            // await.
            using (MIVITIX.Core.BusinessLogic.Interfaces.Services.LabManagement.IEmployeeServices employeeServices = MIVITIX.LIS.Environment.GlobalConfiguration.Current.Services.Get<MIVITIX.Core.BusinessLogic.Interfaces.IProviderService>().Create<MIVITIX.Core.BusinessLogic.Services.LabManagement.EmployeeServices>())
            {
                lEmployeeComments = await Task.Run(()
                 => employeeServices.GetEmployeeComments(this.RowLimit.Value));
            }
        }

        public Task EmployeeComments_SaveChangesAsync()
        {
            // Saves the comments panel's fields, as the panel's AfterSave does.
            SaveComments();
            // SaveComments has already run synchronously by this point, so awaiting the returned
            // task adds no further work.
            return Task.CompletedTask;
        }

        #endregion

        #region EMPLOYEE CLIENTS

        private async void LoadEmployeeClients()
        {
            List<M2MClientEmployeeDTO> lEmployeeClients = null;
            using (MIVITIX.Core.BusinessLogic.Interfaces.Services.LabManagement.IEmployeeServices lEmployeeServices = MIVITIX.LIS.Environment.GlobalConfiguration.Current.Services.Get<MIVITIX.Core.BusinessLogic.Interfaces.IProviderService>().Create<MIVITIX.Core.BusinessLogic.Services.LabManagement.EmployeeServices>())
            {
                try
                {
                    // ToList forces enumeration on the worker thread while the service is still
                    // alive, before the using block disposes it.
                    lEmployeeClients = await Task.Run(
                        () => lEmployeeServices.GetEmployeeClients(this.RowLimit.Value).ToList());
                }
                catch (Exception ex)
                {
                    // The error is logged and swallowed, so lEmployeeClients stays null and the
                    // caller is not told.
                    MIVITIX.LIS.Logging.NLog.LISLogger.WriteErrorLog(ex);
                }
            }
        }

        #endregion

        #region EMPLOYEE BUSINESS HOURS

        /// <summary>
        /// Async void: callers cannot await it, and an exception from loading or saving
        /// surfaces on the UI synchronization context
        /// instead of returning to the caller.
        /// </summary>
        public async void LoadBusinessHours()
        {
            // Without a key there is nothing to load; this check keeps RowLimit.Value below from
            // throwing.
            if (this.RowLimit.HasValue)
            {
                using (MIVITIX.Core.BusinessLogic.Interfaces.Services.LabManagement.IEmployeeServices lEmployeeServices = MIVITIX.LIS.Environment.GlobalConfiguration.Current.Services.Get<MIVITIX.Core.BusinessLogic.Interfaces.IProviderService>().Create<MIVITIX.Core.BusinessLogic.Services.LabManagement.EmployeeServices>())
                {
                    TimeRangeDTO currentBusinessHours = await Task.Run(() => lEmployeeServices.GetBusinessHours(this.RowLimit.Value));

                    // The splash covers the dialog's construction and is closed just before the
                    // modal dialog appears.
                    SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);
                    using (var loadBusinessHoursDialog = new TimeRangeEditorForm(this.ToTimeRange(currentBusinessHours), ResourceStrings.GetString2(405136)))
                    {
                        SplashHelper.CloseSplash(true);
                        DialogResult editSelected = WinFormsHelpers.ShowDialogTracked(loadBusinessHoursDialog, this);
                        // Any result other than OK, such as Cancel, leaves the stored hours
                        // unchanged.
                        if (editSelected == DialogResult.OK)
                        {
                            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), LIS.Properties.Resources.SavingChanges, false, false, ParentFormState.Locked);

                            try
                            {
                                // The finally block closes the splash even when the save throws;
                                // the exception then still leaves this async void method.
                                await Task.Run(() => lEmployeeServices.SetBusinessHours(this.RowLimit.Value, this.ToTimeRangeDto(loadBusinessHoursDialog.SelectedTimeRange)));
                            }
                            finally
                            {
                                SplashHelper.CloseSplash(true);
                            }
                        }
                    }
                }
            }
        }

        #endregion
    }
}
