/*
 * Handles the patient form's UI events. Picking a room looks up its unit. The unit's numbering
 * type then sets the numbering label and the address input format, and the guarantor lookup is
 * moved to that unit. Toggling the block-patient check asks for an internal comment, which is
 * either saved in the background or cancelled, in which case the check is reverted. Toolbar items
 * open a transfer dialog for the selected patient, or link cases or pick documents for the
 * selected grid rows. The isLoading and isInitialized flags stop handlers from reacting to changes
 * the form makes itself.
 */
using DevExpress.XtraBars;
using DevExpress.XtraSplashScreen;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry.Clients;
using MIVITIX.Core.DataTransferObjects.Common.Comments;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Clients;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Patients;
using MIVITIX.Core.Shared.Enums;
using LIS.Express.Controls.AdvancedTextEdit.Enum;
using LIS.Express.Controls.ButtonComments;
using LIS.Express.Helpers;
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace App.Billing
{
    internal partial class PatientForm : GridForm
    {
        #region Eventos

        private void OnRoomSelectionChanged(object sender, EventArgs e)
        {
            // Skipped while the form is filling its controls, so loading does not trigger service
            // calls or the splash.
            if (isLoading == true)
            {
                return;
            }

            // The splash locks the parent form until it is closed at the end of this handler.
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(110591), false, false, ParentFormState.Locked);

            RoomDTO room = (RoomDTO)this.clientLookup.GetSelectedDataRow();

            if (room != null && room.UnitId.HasValue)
            {
                using (UnitService service = MIVITIX.LIS.Environment.GlobalConfiguration.Current.Services.Get<IProviderService>().Create<UnitService>())
                {
                    MIVITIX.Core.DataTransferObjects.OrderEntry.Clients.UnitDTO unit = service.GetById(room.UnitId.Value);

                    // Numbering types 0, 1 and 2 map to number, letter and number-or-letter input.
                    // Any other value leaves the label and address format as they were.
                    switch (unit.NumberingType)
                    {
                        case 0:
                            this.numberingLabel.Text = ResourceStrings.GetString2(321351);
                            addressEdit.Format = TextFormat.Number;

                            break;
                        case 1:
                            this.numberingLabel.Text = ResourceStrings.GetString2(321364);
                            addressEdit.Format = TextFormat.Letter;

                            break;
                        case 2:
                            this.numberingLabel.Text = ResourceStrings.GetString2(321377);
                            addressEdit.Format = TextFormat.NumberOrLetter;

                            break;
                    }

                    // The handler is detached so that setting SelectedId does not raise
                    // ResetClientLookup. It is then reattached.
                    guarantorLookup.ValueChanged -= ResetClientLookup;
                    guarantorLookup.SelectedId = room.UnitId;
                    guarantorLookup.ValueChanged += ResetClientLookup;
                }
            }
            else
            {
                // With no room, or a room without a unit, the label is reset and pendingRoomId is
                // cleared. The address format is left unchanged.
                this.numberingLabel.Text = ResourceStrings.GetString2(151124);
                pendingRoomId = null;
            }

            SplashHelper.CloseSplash(true);
        }
        #endregion

        public int CachedValue => cachedId;

        private void OnBlockPatientCheckChanged(object sender, EventArgs e)
        {
            CommentSaveContext context = new CommentSaveContext();
            context.Owner = this;
            bool isChecked = blockPatientCheck.CheckState == CheckState.Checked;

            // Returns while isInitialized is set, which is the case during the revert below, or
            // when the check allows a grayed state. In both cases no comment is requested.
            if (isInitialized || blockPatientCheck.Properties.AllowGrayed)
                return;

            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(273647), false, false, ParentFormState.Locked);

            string title = isChecked ? LIS.Properties.Resources.PatientForm_BlockPatientTitleInternalComment : LIS.Properties.Resources.PatientForm_UnBlockPatientTitleInternalComment;

            using (CommentDialog _dialogComment = new CommentDialog() { Text = title })
            {
                _dialogComment.SetCommentType(TypeComment.Comment);

                string message = string.Format(ResourceStrings.GetString2(304944), (isChecked ? LIS.Properties.Resources.PatientForm_BlockPatientInternalComment : LIS.Properties.Resources.PatientForm_UnBlockPatientInternalComment));
                _dialogComment.SetFormattedText(message);

                // The splash is closed before the modal dialog so it does not cover it.
                SplashHelper.CloseSplash(true);

                if (WinFormsHelpers.ShowDialogTracked(_dialogComment, this) == DialogResult.OK)
                {
                    string blockedComment = _dialogComment.GetFormattedText();
                    int? employeeId = UserAuthenticator.CurrentUserId;

                    context.Comment = new PatientInternalCommentDTO()
                    {
                        EmployeeId = employeeId,
                        Origin = LocationType.ExpressServer,
                        Text = blockedComment,
                        Date = DateTime.Now,
                    };

                    // The comment is only stored when Source is Write. Otherwise pressing OK keeps
                    // the new check state but saves no comment.
                    if (Source == CommentPermissions.Write)
                    {
                        // AddComment runs on a thread pool thread and is not awaited, so the
                        // handler returns at once.
                        Task.Run(() => context.AddComment());
                    }
                }
                else
                {
                    // On cancel the check is flipped back. The flag makes the CheckedChanged event
                    // this raises return at the guard, instead of opening the dialog again.
                    isInitialized = true;
                    blockPatientCheck.Checked = !blockPatientCheck.Checked;
                    isInitialized = false;
                }
            }
        }

        private void OnPatientItemClick(object sender, ItemClickEventArgs e)
        {
            // With no selected patient, no splash or dialog is shown.
            if (SelectedId == null)
                return;

            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(321394), false, true, ParentFormState.Locked);

            var selectedId = SelectedId.Value;

            using (var form = new PatientTransferForm(selectedId, null))
            {
                SplashHelper.CloseSplash(true);

                WinFormsHelpers.ShowDialogTracked(form, this);
            }
        }

        private void OnCreateTasksClick(object sender, ItemClickEventArgs e)
        {
            int[] ids = reportGrid.SelectedIds.ToArray();
            // With an empty grid selection, nothing is linked.
            if (ids.Length == 0)
                return;

            // The returned task is not awaited, so linking continues after the handler returns.
            var task = CaseLinkHelpers.LinkEntityCasesAsync<Patient>(this, ids);
        }

        private void OnSelectDocumentsClick(object sender, ItemClickEventArgs e)
        {
            int[] selectedIds = reportGrid.SelectedIds.ToArray();

            if (selectedIds.Length == 0)
            {
                return;
            }

            ExpressDocumentHelper.SelectPatientDocuments(selectedIds, this);
        }

        protected override void Dispose(bool disposing)
        {
            // Owned components, lookups and services are only released on explicit disposal. The
            // null-conditional calls allow for members that were never created.
            if (disposing)
            {
                components?.Dispose();
                clientLookup?.Dispose();
                busyIndicator?.Dispose();
                genderIdentityService?.Dispose();
                sexualOrientationService?.Dispose();
            }

            base.Dispose(disposing);
        }
    }
}
