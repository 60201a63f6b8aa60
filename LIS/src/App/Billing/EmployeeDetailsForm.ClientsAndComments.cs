/*
 * Manages the employee editor's secondary data: the clients linked to the employee, the permission
 * dialog, and two comment fields. Each operation returns at once when RowLimit has no value.
 * Otherwise it locks the form behind a splash, creates an EmployeeServices instance just for that
 * call, and runs the blocking service method on a thread-pool task before updating controls.
 * Comments load into and save from commentsPanel under the same two resource-string keys.
 */
using DevExpress.XtraSplashScreen;
using LIS.Properties;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.Common;
using MIVITIX.Core.BusinessLogic.Services.LabManagement;
using MIVITIX.Core.DataTransferObjects.LabManagement.Employees;
using MIVITIX.LIS.Environment;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace App.Billing
{
    internal partial class EmployeeDetailsForm : EntityEditForm
    {
        /// <summary>
        /// Async void, so callers cannot await it or catch its exceptions. It runs to completion on
        /// its own.
        /// </summary>
        private async void AssignClients()
        {
            if (!RowLimit.HasValue)
            {
                return;
            }

            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);
            using (var service = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<EmployeeServices>())
            using (var clientSelection = new RelationDialog())
            {
                var assignedClients = await Task.Run(() => service.GetEmployeeClients(RowLimit.Value));
                // Ordering by Sort makes the dialog open with the employee's clients in their
                // stored order.
                var clientIds = assignedClients
                    .OrderBy(x => x.Sort)
                    .Select(x => x.ClientId)
                    .ToList();
                var relation = new ClientRelation { ListIds = clientIds };
                var engine = clientSelection.ShowBrowserForSource<ClientSummary, ClientEditForm>(relation, ResourceStrings.GetString2(17756), DelegateCache.Instance.ApplySortOrder, false);
                // The splash locks the parent form, so it must close before the modal selection
                // dialog is shown.
                SplashHelper.CloseSplash(true);

                if (WinFormsHelpers.ShowDialogTracked(clientSelection, this) != DialogResult.OK)
                {
                    // On cancel nothing is saved. The splash is already closed, and the using
                    // blocks dispose the service and dialog.
                    return;
                }

                SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), Resources.SavingChanges, false, false, ParentFormState.Locked);
                var ClientInfo = engine.GetAll<ClientSummary>().ToList();
                var clients = new List<M2MClientEmployeeDTO>();
                // Sort is rewritten from the final list position rather than kept from the stored
                // values. For example, clients chosen as A, B, C get Sort 0, 1, 2.
                for (int i = 0; i < ClientInfo.Count; i++)
                {
                    clients.Add(new M2MClientEmployeeDTO()
                    {
                        EmployeeId = RowLimit.Value,
                        ClientId = ClientInfo[i].Id,
                        Sort = i
                    });
                }
                // The complete current selection is sent in one call, including clients that were
                // already assigned.
                await Task.Run(() => service.UpdateEmployeeClients(RowLimit.Value, clients));

                // The button's count follows whatever the dialog returned, which can be zero.
                clientsButton.SelectedAmount = ClientInfo.Count;
                SplashHelper.CloseSplash(true);
            }
        }

        private async void ShowSelection()
        {
            if (!RowLimit.HasValue)
            {
                return;
            }

            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);
            // CreateAsync does its loading while the splash is still up. The splash closes only
            // once the form is ready to show.
            using (var permissionForm = await PermissionForm.CreateAsync(RowLimit.Value))
            {
                SplashHelper.CloseSplash(true);
                WinFormsHelpers.ShowDialogTracked(permissionForm, this);
            }
        }

        /// <summary>
        /// Unlike the other operations this returns a Task, so a caller can await the fields being
        /// filled.
        /// </summary>
        private async Task LoadComments()
        {
            if (!RowLimit.HasValue)
            {
                return;
            }

            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);
            using (var service = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<EmployeeServices>())
            {
                var employeeCommentsDTO = await Task.Run(() => service.GetEmployeeComments(RowLimit.Value));
                // These two keys must match the ones SaveComments reads back from the panel.
                commentsPanel.SetField(ResourceStrings.GetString2(306596), employeeCommentsDTO.Comments);
                commentsPanel.SetField(ResourceStrings.GetString2(306502), employeeCommentsDTO.TerminatedReason);
                SplashHelper.CloseSplash(true);
            }
        }

        private async void SaveComments()
        {
            if (!RowLimit.HasValue)
            {
                return;
            }

            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), Resources.SavingChanges, false, false, ParentFormState.Locked);
            using (var service = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<EmployeeServices>())
            {
                var request = new EmployeeCommentsDTO
                {
                    Comments = commentsPanel.GetFieldValue(ResourceStrings.GetString2(306596)),
                    TerminatedReason = commentsPanel.GetFieldValue(ResourceStrings.GetString2(306502)),
                };
                // Both fields are sent together, so any field left empty in the panel is sent as
                // is.
                await Task.Run(() => service.SetEmployeeComments(RowLimit.Value, request));
                SplashHelper.CloseSplash(true);
            }
        }
    }
}
