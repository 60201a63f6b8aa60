/*
 * Binds one Document to the edit form: LoadDocument fills the controls and resolves the stored
 * file path through the configured drive service, and SaveDocument copies the control values back
 * onto a Document. LoadDocument also starts eleven background count queries whose continuations
 * update the form once each query finishes. ResetFields returns the controls to a blank,
 * new-document state, and ValidateInput flags missing or invalid fields. The edit and view mode
 * handlers show or hide the UI managers of the count buttons.
 */
using MIVITIX.Core.BusinessLogic.Utils;
using MIVITIX.Core.Domain.Data.Entities.Common.Documents;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Drive;
using MIVITIX.LIS.Drive.Google;
using MIVITIX.LIS.Drive.SharedFolder;
using MIVITIX.LIS.Environment;
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.IO;

namespace App.Billing
{
    internal partial class DocumentEditForm : GridForm
    {
        private void LoadDocument(Document selectedItem)
        {
            IDriveService driveService = GlobalConfiguration.Current.Services.Get<IDriveService>();
            IFile file = null;
            // Only the metadata entry accepted by IsProviderMatch is used. If no entry matches,
            // file stays null and documentName becomes an empty string, which ValidateInput
            // reports as a missing file when permissions are Read.
            DocumentServiceProviderMetadata serviceProviderMetadata = selectedItem.ServiceProviderMetadata.FirstOrDefault(IsProviderMatch);

            if (serviceProviderMetadata != null)
            {
                // Any provider other than Google is handled as a shared folder. If the matched
                // entry is not of the expected metadata type, the as-cast yields null and the file
                // is built with a null id or path.
                if (this.documentServiceProvider == DocumentServiceProvider.Google)
                {
                    DocumentGoogleServiceProviderMetadata garPath = serviceProviderMetadata as DocumentGoogleServiceProviderMetadata;
                    file = new GoogleDriveFile(garPath?.FileId, selectedItem.Name);
                }
                else
                {
                    DocumentSharedFolderServiceProviderMetadata garPath = serviceProviderMetadata as DocumentSharedFolderServiceProviderMetadata;
                    file = new SharedFolderFile(garPath?.RootPath, selectedItem.Name);
                }
            }

            documentTitleEdit.Text = selectedItem.Name;
            documentName = file != null ? driveService.GetFilePath(file) : string.Empty;
            // The extension is lowercased before the comparison, so "Report.PDF" gives ".pdf" and
            // enables the lab results check. A name with no extension gives an empty string and
            // leaves the check disabled.
            string fileExtension = Path.GetExtension(selectedItem.Name)?.ToLowerInvariant();
            labResultsCheck.Enabled = fileExtension == ".pdf";
            // The creation date is shown in local time as month/day/year with a 12-hour clock and
            // an AM/PM marker.
            referenceTextEdit.Text = selectedItem.CreationDate.ToLocalTime().ToString("MM/dd/yyyy hh:mm:ss tt");
            descriptionMemo.Text = selectedItem.Description;
            showInternalCheck.Checked = selectedItem.WebAccess;
            labResultsCheck.Checked = selectedItem.LabResults;
            hl7OrdersCheck.Checked = selectedItem.AllowExportOnHl7Orders;

            if (!string.IsNullOrEmpty(selectedItem.Tags))
            {
                // Tags are stored as one semicolon-separated string. Empty entries are dropped, so
                // "a;;b;" becomes the tokens a and b. When Tags is null or empty, the editor is
                // cleared.
                commentsHelper.ItemTexts = selectedItem.Tags.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
            }
            else
            {
                commentsHelper.ResetEditor();
            }

            documentTypeCombo.EditValue = new EnumItem(EnumHelper.ValueToString(selectedItem.Type, true), selectedItem.Type);
            openButton.Enabled = false;

            // None of the count queries is awaited, so LoadDocument returns before any of them
            // finishes. Each Apply method runs when its own query completes, in no fixed order.
            // With default ContinueWith options it runs whether the query succeeded, faulted or
            // was cancelled, and it receives that query's task.
            Task loadFirstCount = LoadFirstCountAsync(selectedItem.Id).ContinueWith(ApplyFirstCount);
            Task loadSecondCount = LoadSecondCountAsync(selectedItem.Id).ContinueWith(ApplySecondCount);
            Task loadThirdCount = LoadThirdCountAsync(selectedItem.Id).ContinueWith(ApplyThirdCount);
            Task loadFourthCount = LoadFourthCountAsync(selectedItem.Id).ContinueWith(ApplyFourthCount);

            LoadFifthCountAsync(selectedItem.Id).ContinueWith(ApplyFifthCount);
            Task loadSixthCount = LoadSixthCountAsync(selectedItem.Id).ContinueWith(ApplySixthCount);
            LoadSeventhCountAsync(selectedItem.Id).ContinueWith(ApplySeventhCount);
            Task loadEighthCount = LoadEighthCountAsync(selectedItem.Id).ContinueWith(ApplyEighthCount);

            Task loadNinthCount = LoadNinthCountAsync(selectedItem.Id).ContinueWith(ApplyNinthCount);

            Task loadTenthCount = LoadTenthCountAsync(selectedItem.Id).ContinueWith(ApplyTenthCount);
            LoadEleventhCountAsync(selectedItem.Id).ContinueWith(ApplyEleventhCount);

            // Count() enumerates InternalComments once to set the pending count. The same sequence
            // is then handed to the comment service.
            int commentsNumber = selectedItem.InternalComments.Count();
            commentService.SetPendingCount(commentsNumber);
            commentService.SetComments(selectedItem.InternalComments);
        }

        /// <summary>
        /// The title, description, flags, creator and a new DocumentId are written only when
        /// isInsert is true. Type and Tags are written for both inserts and updates.
        /// </summary>
        private void SaveDocument(Document attachment, bool isInsert)
        {
            if (isInsert)
            {
                attachment.DocumentId = Guid.NewGuid();
                attachment.Name = documentTitleEdit.Text.Trim();
                attachment.Description = descriptionMemo.Text;
                attachment.WebAccess = showInternalCheck.Checked;
                attachment.LabResults = labResultsCheck.Checked;
                attachment.AllowExportOnHl7Orders = hl7OrdersCheck.Checked;
                // CreatedById stays null when no user is signed in.
                attachment.CreatedById = UserAuthenticator.Instance.CurrentUser?.Id;
            }

            // When no EnumItem is selected, Type falls back to General, the same default
            // ResetFields puts in the combo.
            EnumItem selectedDocumentCategory = documentTypeCombo.SelectedItem as EnumItem;
            if (selectedDocumentCategory != null)
            {
                attachment.Type = (DocumentType)selectedDocumentCategory.Value;
            }
            else
            {
                attachment.Type = DocumentType.General;
            }

            // This is the inverse of the split in LoadDocument. Tokens a and b are saved as "a;b",
            // and an empty list is saved as an empty string.
            attachment.Tags = string.Join(";", commentsHelper.ItemTexts);
        }

        /// <summary>
        /// The lab results check is disabled here and is enabled again only when LoadDocument sees
        /// a .pdf name. The count buttons are set to zero and the pending comments are cleared.
        /// </summary>
        private void ResetFields(object sender, EventArgs e)
        {
            this.documentTitleEdit.Clear();
            this.referenceTextEdit.Clear();
            this.descriptionMemo.Text = string.Empty;
            this.showInternalCheck.Checked = false;
            this.labResultsCheck.Enabled = false;
            this.labResultsCheck.Checked = false;
            this.hl7OrdersCheck.Checked = false;
            this.commentsHelper.ResetEditor();
            this.documentTypeCombo.EditValue = new EnumItem(EnumHelper.ValueToString(DocumentType.General, true), DocumentType.General);
            this.firstQuantityButton.SelectedAmount = 0;
            this.clientButton.SelectedAmount = 0;
            this.editOrderButton.SelectedAmount = 0;
            this.casesButton.SelectedAmount = 0;
            this.findEditOrderSecondaryButton.SelectedAmount = 0;
            this.findEditOrderButton.SelectedAmount = 0;
            this.fifthQuantityButton.SelectedAmount = 0;
            this.fourthQuantityButton.SelectedAmount = 0;
            this.ninthQuantityButton.SelectedAmount = 0;
            this.ninthQuantityButton.SelectedAmount = 0;
            this.labResultsButton.SelectedAmount = 0;
            this.ordersButton.SelectedAmount = 0;
            this.commentService.ClearComments();
        }

        /// <summary>
        /// This method only ever sets HasErrors to true and never clears it, so a failure found by
        /// an earlier check stays recorded. The file-and-title check runs only when the command bar
        /// permissions are Read.
        /// </summary>
        private void ValidateInput(ValidationState e)
        {
            if (commandBar.Permissions is CommentPermissions.Read)
            {
                if (string.IsNullOrWhiteSpace(this.documentName) || string.IsNullOrWhiteSpace(this.documentTitleEdit.Text))
                {
                    this.SetFieldError(this.documentTitleEdit, ReviewStage.Submitted, LIS.Properties.Resources.FileNotFound, ErrorIconAlignment.MiddleRight);
                    e.HasErrors = true;
                }
            }

            // A combo whose value is null, or whose text trims to empty, is marked as a required
            // field.
            if (this.documentTypeCombo.EditValue == null ||
                string.IsNullOrEmpty(this.documentTypeCombo.EditValue.ToString().Trim()))
            {
                this.SetFieldError(this.documentTypeCombo, ReviewStage.Submitted, LIS.Properties.Resources.RequiredFieldMessage, ErrorIconAlignment.MiddleRight);
                e.HasErrors = true;
            }
        }

        private void OnShowEditMode(object sender, EventArgs e)
        {
            ShowUIManagers(true);
        }

        private void OnShowViewMode(object sender, EventArgs e)
        {
            ShowUIManagers(false);
        }

        /// <summary>
        /// The edit mode handler passes true and the view mode handler passes false. Each count
        /// button's UI manager is shown or hidden together with the others.
        /// </summary>
        private void ShowUIManagers(bool show)
        {
            firstQuantityButton.ShowUIManager(show);
            clientButton.ShowUIManager(show);
            ninthQuantityButton.ShowUIManager(show);
            casesButton.ShowUIManager(show);
            editOrderButton.ShowUIManager(show);
            findEditOrderSecondaryButton.ShowUIManager(show);
            findEditOrderButton.ShowUIManager(show);
            fifthQuantityButton.ShowUIManager(show);
            fourthQuantityButton.ShowUIManager(show);
            ordersButton.ShowUIManager(show);
            labResultsButton.ShowUIManager(show);
        }
    }
}
