/*
 * Event handlers and helpers for a patient and physician binding form. Physician lookups are
 * filled from a unit of work or a physician service, scoped to the selected client when one is
 * chosen. A checkbox change can record an internal patient comment, or be rolled back if its
 * dialog is cancelled. Toolbar clicks act on the grid's selected patient ids. Splash screens lock
 * the form during slow steps and are closed before any modal dialog opens.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraSplashScreen;
using LIS.Express.Controls.ButtonComments;
using LIS.Express.Helpers;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Physicians;
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Domain.Data.Entities.Common.Comments;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Clients;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Patients;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Environment;

namespace App.Billing
{
    internal partial class ExpressBindings : EntityEditForm
    {
        public int SelectionCount
        {
            get { return saveStage; }
        }

        /// <summary>
        /// Opens its own unit of work and evaluates Any inside the using block, so the query runs
        /// before the unit of work is disposed.
        /// </summary>
        private bool HasActiveClientUnit(int clientId)
        {
            using (IUnitOfWork unitOfWork = GlobalConfiguration.Current.Services.Get<ISqlProviderService>().Create())
            {
                return unitOfWork.GetRepository<Unit>().GetActives().Any(x => x.ClientId == clientId);
            }
        }

        /// <summary>
        /// A null clientId loads every physician, and a value loads only that client's physicians.
        /// The list is then bound to the lookup as feedback through the scope's filter.
        /// </summary>
        private void LoadPhysicians(int? clientId)
        {
            PhysicianFilterScope scope = new PhysicianFilterScope();
            PhysicianService physicianService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<PhysicianService>();
            if (clientId.HasValue)
                scope.Physicians = physicianService.GetAllByClient(clientId.Value);
            else
                scope.Physicians = physicianService.GetAll();

            // Delete is called only after the new binding is in place.
            physicianLookup.SetFormType(typeof(ContactFilterBuilder)).BindFeedback<PhysicianDTO>(scope.FilterPhysicians);
            physicianLookup.Delete();
        }

        /// <summary>
        /// Random.Next excludes its upper bound, so the prefix is 10000000 to 99999998 and the
        /// suffix 10 to 98. The result is always ten digits, e.g. 12345678 and 42 give
        /// "1234567842". Invariant culture keeps the digits free of culture formatting.
        /// </summary>
        private static string GenerateReferenceCode()
        {
            Random random = new Random();
            int prefix = random.Next(10000000, 99999999);
            int suffix = random.Next(10, 99);
            return prefix.ToString(CultureInfo.InvariantCulture) + suffix.ToString(CultureInfo.InvariantCulture);
        }

        private void OnPhysicianRefresh(object sender, EventArgs e)
        {
            // Without a RowLimit value there is nothing to refresh, and the button stays as it
            // was.
            if (!RowLimit.HasValue)
                return;

            diagnosisButton.Enabled = true;
            OnClientChanged(RowLimit.Value);
        }

        private void OnLoadEmpty(object sender, EventArgs e)
        {
        }

        private void OnFormLoadData(object sender, EventArgs e)
        {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(110591), false, false, ParentFormState.Locked);

            int? clientId = clientLookup.SelectedId;
            // The client scope is used only when a client is selected and the all-physicians box
            // is checked. Otherwise the full list is loaded, with the same reload either way.
            if (clientId.HasValue && allPhysiciansCheck.Checked)
            {
                physicianLookup.Reload();
                LoadPhysicians(clientId);
            }
            else
            {
                physicianLookup.Reload();
                LoadPhysicians(null);
            }

            // Closes the splash opened at the start of this handler, so the two calls must stay
            // paired.
            SplashHelper.CloseSplash(true);
        }

        private void OnClientChanged(int patientId)
        {
        }

        private void ShowDiagnosis(int patientId)
        {
        }

        private void ShowMedications(int patientId)
        {
        }

        private void OnReferenceCodeEnable(object sender, EventArgs e)
        {
            // Clears any generated code and lets the user type a name again. The code button and
            // county lookup follow whether a client is selected.
            patientNameEdit.Enabled = true;
            patientNameEdit.Clear();
            generateCodeButton.Enabled = clientLookup.SelectedId.HasValue;
            countyLookup.Enabled = clientLookup.SelectedId.HasValue;
        }

        private void OnGenerateReferenceCode(object sender, EventArgs e)
        {
            // The field is locked so the generated code cannot be edited by hand.
            patientNameEdit.Enabled = false;
            patientNameEdit.Text = GenerateReferenceCode();
            generateCodeButton.Enabled = clientLookup.SelectedId.HasValue;
            countyLookup.Enabled = clientLookup.SelectedId.HasValue;
            printCheck.Enabled = clientLookup.SelectedId.HasValue;
        }

        private void OnShowControls(object sender, EventArgs e)
        {
            commentService.SetAdornerVisible(true);
            diagnosisButton.ShowUIManager(true);
            addQuantityButton.ShowUIManager(true);
        }

        private void OnHideControls(object sender, EventArgs e)
        {
            commentService.SetAdornerVisible(false);
            diagnosisButton.ShowUIManager(false);
            addQuantityButton.ShowUIManager(false);
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            // A subscriber can set e.Cancel. In that case the base closing logic is skipped and
            // the form stays open.
            closingRequestedHandler?.Invoke(this, e);
            if (e.Cancel)
                return;

            base.OnFormClosing(e);
        }

        private void OnInitializedChanged(object sender, EventArgs e)
        {
            _ = isInitialized;
        }

        private void OnAllowGrayedCheckChanged(object sender, EventArgs e)
        {
            // The guard stops the rollback below from re-entering this handler. Grayed-capable
            // checkboxes are ignored.
            if (isSuppressingCheckEvents || allowGrayedCheck.Properties.AllowGrayed)
                return;

            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(273647), false, false, ParentFormState.Locked);

            CommentDialog dialog = new CommentDialog();
            // The caption depends on the flag recorded by the last accepted change.
            dialog.Text = Text = isCommentFlagged ? ResourceStrings.GetString2(304897) : ResourceStrings.GetString2(304854);
            dialog.SetCommentType(TypeComment.Comment);

            bool isChecked = allowGrayedCheck.Checked;
            // The checkbox state picks which resource string fills the format placeholder in the
            // prefilled comment.
            string commentText = string.Format(ResourceStrings.GetString2(304944), isChecked ? ResourceStrings.GetString2(304992) : ResourceStrings.GetString2(304955));
            dialog.SetFormattedText(commentText);

            // The splash locks the parent form, so it is closed before the modal dialog is shown.
            SplashHelper.CloseSplash(true);

            if (WinFormsHelpers.ShowDialogTracked(dialog, this) == DialogResult.OK)
            {
                string text = dialog.GetFormattedText();
                int? employeeId = UserAuthenticator.CurrentUserId;
                PatientInternalComment comment = new PatientInternalComment
                {
                    EmployeeId = employeeId,
                    Origin = LocationType.PatientRegistration,
                    Text = text,
                    Date = DateTime.Now
                };

                // Adds the new comment to the comment service and refreshes the badge. The
                // comments are written through only when write permission is held.
                commentService.SetComments<PatientInternalComment>(new[] { comment }, true);
                commentService.RefreshBadge();

                if (Source == CommentPermissions.Write)
                    SavePatientComments();

                // The flag is updated only after an accepted dialog. A cancel keeps the old value
                // and caption.
                isCommentFlagged = isChecked;
                return;
            }

            // On cancel the check is reverted with the suppress flag set, so the handler returns
            // at once instead of prompting again.
            isSuppressingCheckEvents = true;
            allowGrayedCheck.Checked = !allowGrayedCheck.Checked;
            isSuppressingCheckEvents = false;
        }

        private void OnAddPhysicianItemClick(object sender, ItemClickEventArgs e)
        {
            if (!RowLimit.HasValue)
                return;

            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(305025), false, true, ParentFormState.Locked);

            // The form is disposed when the using block ends, after its dialog closes. The splash
            // is closed once the form has been constructed.
            using (PatientTransferForm form = new PatientTransferForm(RowLimit.Value, null))
            {
                SplashHelper.CloseSplash(true);
                WinFormsHelpers.ShowDialogTracked(form, this);
            }
        }

        private void OnAssignPatientsClick(object sender, ItemClickEventArgs e)
        {
            // ToArray takes a snapshot of the selection, and an empty selection does nothing.
            int[] patientIds = grid.LoadedSelectedIds.ToArray();
            if (patientIds.Length == 0)
                return;

            // The call is not awaited, so this handler returns before linking finishes.
            CaseLinkHelpers.LinkEntityCasesAsync<Patient>(this, patientIds);
        }

        private void OnSelectPatientDocumentsClick(object sender, ItemClickEventArgs e)
        {
            int[] patientIds = grid.LoadedSelectedIds.ToArray();
            if (patientIds.Length == 0)
                return;

            ExpressDocumentHelper.SelectPatientDocuments(patientIds, this);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Null-conditional calls allow disposal even when these fields were never created.
                components?.Dispose();
                countyLookup?.Dispose();
                commentService?.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
