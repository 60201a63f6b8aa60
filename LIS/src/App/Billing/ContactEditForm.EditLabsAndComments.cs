/*
 * Lets the user edit which reference labs, locations and departments are linked to the contact
 * whose id is in SelectedId, and load and save that contact's comments. Each relation editor reads
 * the current linked ids from contactService and preloads them into a RelationDialog. It then
 * shows the dialog modally, and only on OK writes the chosen ids back through contactService.
 * After writing, it refreshes the matching cached id list and the count shown on the matching
 * quantity button. The show and hide handlers toggle the same set of quantity buttons and the
 * comments adorner together.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraSplashScreen;
using MIVITIX.Core.DataTransferObjects.LabManagement;
using MIVITIX.Core.DataTransferObjects.Vendors.ReferenceLabs;

namespace App.Billing
{
    internal partial class ContactEditForm : GridForm
    {
        /// <summary>
        /// Edits the reference lab links. If the dialog is cancelled, nothing is persisted and
        /// referenceLabIds and the button count stay as they were.
        /// </summary>
        private void EditReferenceLabs(object sender, EventArgs e)
            {
            // With no selected contact there is no id to load or save relations for, so the
            // handler does nothing.
            if (!SelectedId.HasValue)
                {
                return;
                }
            // The splash covers only the construction of the dialog and is closed before the user
            // interacts with it.
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(292484), false, false, ParentFormState.Unlocked);
            RelationDialog dialog = new RelationDialog();
            SplashHelper.CloseSplash(true);
            // Seeding ListIds with the links already stored lets the browser start from the
            // current selection rather than an empty one.
            ReferenceLabRelation config = new ReferenceLabRelation
            {
                Id = SelectedId,
                ListIds = contactService.GetReferenceLabs(SelectedId.Value).ToList()
            };
            // The returned engine stays tied to this dialog and is only read after the dialog
            // closes, so this call must come before the modal show.
            IRelationEngine referenceLabsScreen = dialog.ShowBrowserForSource<ReferenceLabDTO, CustomerDetailsForm>(config, ResourceStrings.GetString2(18101), DelegateCache.Instance.GroupReferenceLabsByCode, false);
            // Everything inside this block runs only when the user confirms with OK.
            if (WinFormsHelpers.ShowDialogTracked(dialog, this) == DialogResult.OK)
                {
                SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(245014), false, false, ParentFormState.Unlocked);
                // The engine returns the full selection, not a difference, so UpdateReferenceLab
                // receives the complete new set.
                int[] someIds = referenceLabsScreen.GetIds();
                contactService.UpdateReferenceLab(SelectedId.Value, someIds);
                // Keeps the form's cached ids in step with what was just saved. For example,
                // picking three labs gives referenceLabIds three entries and a button count of 3.
                referenceLabIds = someIds.ToList();
                labQuantityButton.SelectedAmount = someIds.Count();
                SplashHelper.CloseSplash(true);
                }
            }

        /// <summary>
        /// Follows the same load, browse, confirm and save flow as EditReferenceLabs, applied to
        /// locations, locationIds and locationQuantityButton.
        /// </summary>
        private void EditLocations(object sender, EventArgs e)
            {
            if (!SelectedId.HasValue)
                {
                return;
                }
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(292537), false, false, ParentFormState.Unlocked);
            RelationDialog dialog = new RelationDialog();
            SplashHelper.CloseSplash(true);
            LocationRelation config = new LocationRelation
            {
                Id = SelectedId,
                ListIds = contactService.GetLocations(SelectedId.Value).ToList()
            };
            IRelationEngine locationsScreen = dialog.ShowBrowserForSource<LocationDTO, LocationEditForm>(config, ResourceStrings.GetString2(18008), DelegateCache.Instance.GroupLocationsByCode, false);
            if (WinFormsHelpers.ShowDialogTracked(dialog, this) == DialogResult.OK)
                {
                SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(245014), false, false, ParentFormState.Unlocked);
                int[] someIds = locationsScreen.GetIds();
                contactService.UpdateLocation(SelectedId.Value, someIds);
                locationIds = someIds.ToList();
                locationQuantityButton.SelectedAmount = someIds.Count();
                SplashHelper.CloseSplash(true);
                }
            }

        /// <summary>
        /// Follows the same flow again for departments, updating departmentIds and
        /// departmentQuantityButton.
        /// </summary>
        private void EditDepartments(object sender, EventArgs e)
            {
            if (!SelectedId.HasValue)
                {
                return;
                }
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(290303), false, false, ParentFormState.Unlocked);
            RelationDialog dialog = new RelationDialog();
            SplashHelper.CloseSplash(true);
            DepartmentRelation config = new DepartmentRelation
            {
                Id = SelectedId,
                ListIds = contactService.GetDepartments(SelectedId.Value).ToList()
            };
            // Unlike the other two editors, this one passes BuildDepartmentSort from DelegateCache
            // as the delegate.
            IRelationEngine departmentsScreen = dialog.ShowBrowserForSource<DepartmentDTO, DataGridBindings>(config, ResourceStrings.GetString2(17857), DelegateCache.Instance.BuildDepartmentSort, false);
            if (WinFormsHelpers.ShowDialogTracked(dialog, this) == DialogResult.OK)
                {
                SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(245014), false, false, ParentFormState.Unlocked);
                int[] someIds = departmentsScreen.GetIds();
                contactService.UpdateDepartment(SelectedId.Value, someIds);
                departmentIds = someIds.ToList();
                departmentQuantityButton.SelectedAmount = someIds.Count();
                SplashHelper.CloseSplash(true);
                }
            }

        /// <summary>
        /// Stores the value from comments.GetSelectionKey() as the selected contact's comments. It
        /// does nothing when no contact is selected.
        /// </summary>
        private void SaveComments(object sender, EventArgs e)
            {
            if (SelectedId.HasValue)
                {
                SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(251710), false, true, ParentFormState.Unlocked);
                // The finally block closes the splash even if SetComments throws, so the form is
                // not left behind a splash screen.
                try
                    {
                    contactService.SetComments(SelectedId.Value, comments.GetSelectionKey());
                    }
                finally
                    {
                    SplashHelper.CloseSplash(true);
                    }
                }
            }

        /// <summary>
        /// Replaces the comments control's content with the comments stored for the selected
        /// contact.
        /// </summary>
        private void LoadComments(object sender, EventArgs e)
            {
            if (SelectedId.HasValue)
                {
                // Clearing first stops repeated loads from adding the same comments more than
                // once.
                comments.ClearComments();
                comments.AddComment(contactService.GetComments(SelectedId.Value));
                comments.RefreshBadge();
                }
            }

        /// <summary>
        /// Turns on the UI managers of nine quantity buttons and the comments adorner.
        /// HideQuantityButtons reverses exactly this set, so the two lists must be kept in sync.
        /// </summary>
        private void ShowQuantityButtons(object sender, EventArgs e)
            {
            employersButton.ShowUIManager(true);
            extraQuantityButton4.ShowUIManager(true);
            extraQuantityButton3.ShowUIManager(true);
            clientsButton.ShowUIManager(true);
            attorneysButton.ShowUIManager(true);
            extraQuantityButton6.ShowUIManager(true);
            labQuantityButton.ShowUIManager(true);
            locationQuantityButton.ShowUIManager(true);
            departmentQuantityButton.ShowUIManager(true);
            comments.SetAdornerVisible(true);
            }

        /// <summary>
        /// Mirrors ShowQuantityButtons item for item, turning each one off.
        /// </summary>
        private void HideQuantityButtons(object sender, EventArgs e)
            {
            employersButton.ShowUIManager(false);
            extraQuantityButton4.ShowUIManager(false);
            extraQuantityButton3.ShowUIManager(false);
            clientsButton.ShowUIManager(false);
            attorneysButton.ShowUIManager(false);
            extraQuantityButton6.ShowUIManager(false);
            labQuantityButton.ShowUIManager(false);
            locationQuantityButton.ShowUIManager(false);
            departmentQuantityButton.ShowUIManager(false);
            comments.SetAdornerVisible(false);
            }
        }
}
