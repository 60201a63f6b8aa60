/*
 * Handles the button and selection events that edit the relations and comments of the record
 * picked in the grid. Every handler except the two selection toggles returns at once when
 * SelectedId is null. The two assign handlers read the ids currently linked to the record from
 * departmentService and seed a modal RelationDialog with them. On OK they write the chosen ids
 * back, refresh the cached id list and update the count on the matching quantity button. Splash
 * screens are shown around the service calls.
 */
using DevExpress.XtraSplashScreen;
using MIVITIX.Core.DataTransferObjects.LabManagement.Employees;
using MIVITIX.Core.DataTransferObjects.OrderEntry;
using System;
using System.Linq;
using System.Windows.Forms;

namespace App.Billing
{
    internal partial class DataGridBindings : GridForm
    {
        private void OnAssignWorksheetsClick(object sender, EventArgs e)
        {
            if (!SelectedId.HasValue) return;

            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(290215), false, false, ParentFormState.Unlocked);

            var form = new RelationDialog();

            // The splash is closed before the modal dialog is shown, so it stays up only while the
            // dialog is built.
            SplashHelper.CloseSplash(true);

            // ListIds carries the ids already linked to the record, so the browser opens with the
            // current assignment preselected.
            var filter = new WorksheetRelation
            {
                Id = SelectedId.Value,
                ListIds = departmentService.GetWorksheets(SelectedId.Value).ToList()
            };

            // The returned engine is kept because the final selection is read from it only after
            // the dialog closes with OK.
            var relationEngine = form.ShowBrowserForSource<WorksheetDTO, WorksheetForm>(filter, ResourceStrings.GetString2(18350), DelegateCache.Instance.ApplyWorksheetSort, false);

            if (WinFormsHelpers.ShowDialogTracked(form, this) == DialogResult.OK)
            {
                SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(245014), false, false, ParentFormState.Unlocked);

                // The ids are saved through the service first, then copied into worksheetIds. If
                // three worksheets are picked, the button shows 3.
                var worksheets = relationEngine.GetIds();
                departmentService.UpdateWorksheets(SelectedId.Value, worksheets);
                worksheetIds = worksheets.ToList();
                worksheetQuantityButton.SelectedAmount = worksheets.Count();

                SplashHelper.CloseSplash(true);
            }
        }

        /// <summary>
        /// Works the same way as the worksheet handler, but for employees, using employeeIds and
        /// employeeQuantityButton.
        /// </summary>
        private void OnAssignEmployeesClick(object sender, EventArgs e)
        {
            if (!SelectedId.HasValue) return;

            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(290260), false, false, ParentFormState.Unlocked);

            var form = new RelationDialog();

            SplashHelper.CloseSplash(true);

            var filter = new EmployeeRelation
            {
                Id = SelectedId.Value,
                ListIds = departmentService.GetEmployees(SelectedId.Value).ToList()
            };

            var relationEngine = form.ShowBrowserForSource<EmployeeDto, EmployeeDetailsForm>(filter, ResourceStrings.GetString2(17924), DelegateCache.Instance.SortEmployees, false);

            if (WinFormsHelpers.ShowDialogTracked(form, this) == DialogResult.OK)
            {
                SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(245014), false, false, ParentFormState.Unlocked);

                // The selected ids replace the stored assignment for the record. Cancelling the
                // dialog leaves the service, the cache and the count unchanged.
                var employees = relationEngine.GetIds();
                departmentService.UpdateEmployees(SelectedId.Value, employees);
                employeeIds = employees.ToList();
                employeeQuantityButton.SelectedAmount = employees.Count();

                SplashHelper.CloseSplash(true);
            }
        }

        private void OnSaveCommentsClick(object sender, EventArgs e)
        {
            if (!SelectedId.HasValue) return;

            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(251710), false, true, ParentFormState.Unlocked);
            // The finally block closes the splash even when SetComments throws.
            try
            {
                departmentService.SetComments(SelectedId.Value, commentsEditor.GetSelectionKey());
            }
            finally
            {
                SplashHelper.CloseSplash(true);
            }
        }

        private void OnLoadComments(object sender, EventArgs e)
        {
            if (!SelectedId.HasValue) return;

            // The list is cleared first so that comments from the previously selected record are
            // not kept. The badge is refreshed after the new comments are added.
            commentsEditor.ClearComments();
            commentsEditor.AddComment(departmentService.GetComments(SelectedId.Value));
            commentsEditor.RefreshBadge();
        }

        /// <summary>
        /// This handler and OnDisableSelection switch the same five controls. Both must list the
        /// same controls, or some would stay in the wrong state.
        /// </summary>
        private void OnEnableSelection(object sender, EventArgs e)
        {
            contactsButton.ShowUIManager(true);
            instrumentsButton.ShowUIManager(true);
            worksheetQuantityButton.ShowUIManager(true);
            employeeQuantityButton.ShowUIManager(true);
            commentsEditor.SetAdornerVisible(true);
        }

        private void OnDisableSelection(object sender, EventArgs e)
        {
            contactsButton.ShowUIManager(false);
            instrumentsButton.ShowUIManager(false);
            worksheetQuantityButton.ShowUIManager(false);
            employeeQuantityButton.ShowUIManager(false);
            commentsEditor.SetAdornerVisible(false);
        }
    }
}
