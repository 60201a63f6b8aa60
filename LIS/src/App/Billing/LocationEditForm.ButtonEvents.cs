/*
 * Event handlers for a location edit form that let the user maintain the selected location's
 * linked pathologists, linked physicians and comments, and that switch the related controls
 * between editable and read-only. Each data handler first requires SelectedId to have a value and
 * otherwise does nothing. Both relation handlers follow one pattern: build a RelationDialog behind
 * a locked splash, seed it with the location's current ids from locationService, and on OK save
 * the chosen ids back, cache them in a field and update the matching button's count.
 */
using DevExpress.XtraSplashScreen;
using LIS.Express.AccessDbRelation.Physicians;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Physicians;
using System;
using System.Linq;
using System.Windows.Forms;

namespace App.Billing
{
    internal partial class LocationEditForm : GridForm
    {
        #region Private CustomAction

        /// <summary>
        /// Saves nothing unless the dialog returns OK; cancelling leaves pathologistIds and the
        /// button count unchanged.
        /// </summary>
        private void OnPathologistButtonClick(object sender, EventArgs e)
        {
            if (!SelectedId.HasValue) { return; }

            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(286848), false, false, ParentFormState.Locked);

            // The splash covers only construction of the dialog and is closed before the service
            // query and browser setup below.
            var PathologistSelectionUserControl = new RelationDialog();
            SplashHelper.CloseSplash(true);
            PhysicianAccessDbRelation expressAccessDbRelationParent = new PhysicianAccessDbRelation
            {
                Id = SelectedId.Value,
                ListIds = locationService.GetPathologists(SelectedId.Value).ToList(),
            };

            // ShowBrowserForSource returns the relation engine whose ids are read after the dialog
            // closes; this handler passes ApplyPhysicianSorting as the sort callback, while the
            // physician handler passes SortDelegateCache.Instance.SortColumnByCode.
            IRelationEngine expressRelation = PathologistSelectionUserControl.ShowBrowserForSource<PhysicianDTO, ContactFilterBuilder>(expressAccessDbRelationParent, ResourceStrings.GetString2(286897), ApplyPhysicianSorting, false);
            if (WinFormsHelpers.ShowDialogTracked(PathologistSelectionUserControl, this) == DialogResult.OK)
            {
                SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(245014), false, false, ParentFormState.Locked);
                // The finally block closes the splash even if the update throws, so the parent
                // form does not stay locked.
                try
                {
                    var pathologistSelectionList = expressRelation.GetIds();
                    locationService.UpdatePathologist(SelectedId.Value, pathologistSelectionList);
                    // The service is updated before the local cache and count, so if
                    // UpdatePathologist throws, pathologistIds and the button keep their old
                    // values; choosing three pathologists stores those three ids and sets
                    // SelectedAmount to 3.
                    pathologistIds = pathologistSelectionList.ToList();
                    pathologistQuantityButton.SelectedAmount = pathologistSelectionList.Count();
                }
                finally
                {
                    SplashHelper.CloseSplash(true);
                }
            }
        }

        /// <summary>
        /// Same flow as the pathologist handler, but the chosen physicians are stored in
        /// labDirectorPhysicianIds and counted on labDirectorsButton.
        /// </summary>
        private void OnPhysicianButtonClick(object sender, EventArgs e)
        {
            if (!SelectedId.HasValue) { return; }

            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(286922), false, false, ParentFormState.Locked);

            var PhysicianChildSelection = new RelationDialog();
            SplashHelper.CloseSplash(true);
            PhysicianAccessDbRelation expressAccessDbRelationParent = new PhysicianAccessDbRelation
            {
                Id = SelectedId.Value,
                ListIds = locationService.GetPhysicians(SelectedId.Value).ToList(),
            };

            IRelationEngine expressRelation = PhysicianChildSelection.ShowBrowserForSource<PhysicianDTO, ContactFilterBuilder>(expressAccessDbRelationParent, ResourceStrings.GetString2(286973), SortDelegateCache.Instance.SortColumnByCode, false);
            if (WinFormsHelpers.ShowDialogTracked(PhysicianChildSelection, this) == DialogResult.OK)
            {
                SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(245014), false, false, ParentFormState.Locked);

                try
                {
                    var physicianSelectionList = expressRelation.GetIds();
                    locationService.UpdatePhysician(SelectedId.Value, physicianSelectionList);
                    labDirectorPhysicianIds = physicianSelectionList.ToList();
                    labDirectorsButton.SelectedAmount = physicianSelectionList.Count();
                }
                finally
                {
                    SplashHelper.CloseSplash(true);
                }
            }
        }

        private void OnCommentsButtonClick(object sender, EventArgs e)
        {
            if (!SelectedId.HasValue) { return; }

            // Saves whatever the comment box reports as its selection key for the location, with
            // the locked splash shown while the call runs.
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(251710), false, true, ParentFormState.Locked);

            locationService.SetComments(SelectedId.Value, commentBox.GetSelectionKey());

            SplashHelper.CloseSplash(true);
        }

        private void OnCommentsShown(object sender, EventArgs e)
        {
            if (!SelectedId.HasValue) { return; }

            // Clearing first makes each showing replace the list with the location's stored
            // comments instead of appending them again.
            commentBox.ClearComments();
            commentBox.AddComment(locationService.GetComments(SelectedId.Value));
            commentBox.RefreshBadge();
        }

        /// <summary>
        /// Turns on the UI managers of the seven buttons and the comment box adorner;
        /// OnEditingDisabled reverses exactly the same set.
        /// </summary>
        private void OnEditingEnabled(object sender, EventArgs e)
        {
            contactsButton.ShowUIManager(true);
            instrumentsButton.ShowUIManager(true);
            quantityButtonThree.ShowUIManager(true);
            employeesButton.ShowUIManager(true);
            departmentsButton.ShowUIManager(true);
            pathologistQuantityButton.ShowUIManager(true);
            labDirectorsButton.ShowUIManager(true);
            commentBox.SetAdornerVisible(true);
        }

        private void OnEditingDisabled(object sender, EventArgs e)
        {
            contactsButton.ShowUIManager(false);
            instrumentsButton.ShowUIManager(false);
            quantityButtonThree.ShowUIManager(false);
            employeesButton.ShowUIManager(false);
            departmentsButton.ShowUIManager(false);
            pathologistQuantityButton.ShowUIManager(false);
            labDirectorsButton.ShowUIManager(false);
            commentBox.SetAdornerVisible(false);
        }

        #endregion Private CustomAction
    }
}
