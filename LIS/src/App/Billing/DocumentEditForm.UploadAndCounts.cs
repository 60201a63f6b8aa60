/*
 * Manages the file attached to a document record: choosing a local file, uploading it through the
 * drive service, and recording where the upload landed as provider metadata on the document.
 * BrowseDocumentFile stores the chosen path in documentName. UploadDocument later opens that path
 * and passes the stream to TryCreateProviderMetadata, which uploads it via UploadFileToDrive into
 * documentPath. Any failure cancels the entity event through its Cancel flag. The Load/Apply count
 * pairs each run one count query on a pool thread; a positive result reveals a quantity panel and
 * shows the number on a button, with both UI updates marshalled through InvokeOnUiThread3.
 */
namespace App.Billing
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.IO;
    using System.Linq;
    using System.Threading.Tasks;
    using System.Windows.Forms;
    using DevExpress.XtraEditors;
    using MIVITIX.Core.Domain.Data.Entities.Common.Documents;
    using MIVITIX.Core.Domain.Data.Views.Billing;
    using MIVITIX.Core.Shared.Enums;
    using MIVITIX.LIS.Drive;
    using MIVITIX.LIS.Environment;
    using MIVITIX.LIS.Logging.NLog;
#nullable enable
    internal partial class DocumentEditForm
        : GridForm
    {
        #region Methods

#pragma warning disable
        /// <summary>
        /// Releases the designer components container only on an explicit dispose, not from a
        /// finalizer, and then lets the base form release its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
                this.components?.Dispose();

            base.Dispose(disposing);
        }
#pragma warning restore

        #endregion

        #region Event processing Methods

        #region DropButton events

        /// <summary>
        /// If the dialog is cancelled, nothing changes. Otherwise the full path goes to
        /// documentName for UploadDocument to open later, and the title editor shows only the file
        /// name part.
        /// </summary>
        private void BrowseDocumentFile(object? sender, EventArgs e)
        {
            using (var dialog = new OpenFileDialog())
                if (WinFormsHelpers.ShowCommonDialog(dialog, this) == DialogResult.OK)
                {
                    // GetExtension includes the leading dot, and lower-casing lets "A.XYZ" and
                    // "a.xyz" match the same resource string. A path with no extension gives an
                    // empty string and leaves the lab-results check disabled.
                    var extension = Path.GetExtension(dialog.FileName)?.ToLowerInvariant();
                    var isLabResultsFile = string.Equals(extension, ResourceStrings
                                                            .GetString2(163649));

                    labResultsCheck.Enabled = isLabResultsFile;
                    this.documentName = dialog.FileName;
                    this.documentTitleEdit.Text = Path.GetFileName(dialog.FileName);
                }
        }
        #endregion

        #region OpenRecord events

        /// <summary>
        /// A null argument or entity returns without cancelling. A blank or whitespace name shows a
        /// message and cancels before any file is touched.
        /// </summary>
        private void UploadDocument(EntityVetoEventArgs<Document>? e)
        {
            try
            {
                var document = e?.Entity;
                if (document == null)
                {
                    return;
                }

                if (string.IsNullOrWhiteSpace(document.Name))
                {
                    MessageDialogs.ShowMessage(
                            ResourceStrings.GetString2(163658), ReviewStage.Submitted, MessageBoxButtons.OK, "", this);

                    e!.Cancel = true;

                    return;
                }

                // Opens the path chosen in BrowseDocumentFile. A missing file raises
                // FileNotFoundException, an IOException handled below. The stream is disposed only
                // when the method exits, after the upload has read it.
                using var fileStream = new FileStream(this.documentName!, FileMode.Open);

                var provider = SettingsStore
                                   .GetDocumentSetting().DocumentServiceProvider;

                if (this.TryCreateProviderMetadata(
                    provider, document.Name!, fileStream, out var metadata))
                {
                    // The metadata list is created on first use, so a new document can receive its
                    // first entry.
                    if (document.ServiceProviderMetadata == null)
                    {
                        document.ServiceProviderMetadata = new List<DocumentServiceProviderMetadata>();
                    }

                    document.ServiceProviderMetadata.Add(metadata);
                    // The HL7 flag is re-evaluated only after a successful upload; a failed upload
                    // cancels instead.
                    this.UpdateHl7ExportFlag(e!.Entity!);
                }
                else
                {
                    e!.Cancel = true;
                }
            }
            catch (IOException)
            {
                // Every catch shows a message and sets Cancel when the arguments exist, so the
                // record is not accepted after a file-access failure. NotSupportedException reuses
                // the message shown for an IOException.
                MessageDialogs.ShowMessage(LIS.Properties.Resources.DocumentUsedByOtherProcess, ReviewStage.Submitted, MessageBoxButtons.OK, "", this);
                if (e != null)
                {
                    e.Cancel = true;
                }
            }
            catch (UnauthorizedAccessException)
            {
                MessageDialogs.ShowMessage(LIS.Properties.Resources.DocumentInvalidAccess, ReviewStage.Submitted, MessageBoxButtons.OK, "", this);

                if (e != null)
                {
                    e.Cancel = true;
                }
            }
            catch (NotSupportedException)
            {
                MessageDialogs.ShowMessage(LIS.Properties.Resources.DocumentUsedByOtherProcess, ReviewStage.Submitted, MessageBoxButtons.OK, "", this);

                if (e != null)
                {
                    e.Cancel = true;
                }
            }
        }
        #endregion

        /// <summary>
        /// The null checks throw before the try block, so those exceptions reach the caller.
        /// Anything thrown inside the try, including an upload failure or an unhandled provider
        /// value, is logged and turned into a false return with metadata set to null.
        /// </summary>
        private bool TryCreateProviderMetadata(DocumentServiceProvider provider, string name, FileStream stream,
                                               out DocumentServiceProviderMetadata metadata)
        {
            if (name == null)
            {
                var nameParameter = ResourceStrings.GetString2(163703);
                throw new ArgumentNullException(nameParameter);
            }

            if (stream == null)
            {
                var streamParameter = ResourceStrings.GetString2(163720);

                throw new ArgumentNullException(streamParameter);
            }

            try
            {
                // The upload runs before the provider switch, so for an unhandled provider the
                // file is uploaded and the method then returns false.
                IFile? uploadedFile = this.UploadFileToDrive(name, stream);

                switch (provider)
                {
                    // Both cases store the same uploaded file Id; only the metadata type and the
                    // property that holds it differ.
                    case DocumentServiceProvider.SharedFolder:
                        metadata = new DocumentSharedFolderServiceProviderMetadata
                                   {
                                       RootPath = uploadedFile!.Id
                                   };

                        break;
                    case DocumentServiceProvider.GoogleDrive:
                        metadata = new DocumentGoogleServiceProviderMetadata
                                   {
                                       FileId = uploadedFile!.Id
                                   };

                        break;
                    default:
                        var providerParameter = ResourceStrings.GetString2(163741);

                        throw new ArgumentOutOfRangeException(providerParameter, provider, null);
                }

                return true;
            }
            catch (Exception ex)
            {
                LISLogger.WriteErrorLog(ex);
            }

            // null! satisfies the out parameter; callers must check the return value before using
            // metadata.
            metadata = null!;

            return false;
        }

        /// <summary>
        /// Can only raise the export flag, never clear it. If AllowExportOnHl7Files is already
        /// true, or Orders is null, it returns unchanged. Otherwise, when any order satisfies
        /// MatchesOrderName, the flag takes the general setting's value. Example: flag false, one
        /// matching order, setting true gives true; with the setting false the flag stays false.
        /// </summary>
        private void UpdateHl7ExportFlag(Document document)
        {
            var hl7Export = new Hl7ExportClosure { TargetDocument = document };

            if (document.AllowExportOnHl7Files
             || document.Orders == null)
            {
                return;
            }

            var hasMatchingOrder = document.Orders.Any(hl7Export.MatchesOrderName);

            if (hasMatchingOrder)
            {
                document.AllowExportOnHl7Files = IsAutomaticExportRuleEnabled();
            }
        }

        /// <summary>
        /// The drive service is looked up from the global service registry on each call. If none is
        /// registered, the upload fails with InvalidOperationException, which
        /// TryCreateProviderMetadata logs and reports as false.
        /// </summary>
        private IFile UploadFileToDrive(string fileName, Stream content)
        {
            if (fileName == null)
            {
                throw new ArgumentNullException(ResourceStrings.GetString2(15629));
            }

            if (content == null)
            {
                throw new ArgumentNullException(ResourceStrings.GetString2(82137));
            }

            var driveService = GlobalConfiguration.Current.Services.Get<IDriveService>();
            if (driveService == null)
            {
                throw new InvalidOperationException(ResourceStrings.GetString2(82158));
            }

            var fileContent = new FileContent(fileName, content);

            return driveService.UploadFile(this.documentPath, fileContent);
        }

        /// <summary>
        /// Read fresh from settings on each call, so a change to the rule affects the next flag
        /// update.
        /// </summary>
        private bool IsAutomaticExportRuleEnabled()
        {
            return SettingsStore.GetGeneralSetting().EnabledAutomaticExportableDocumentRule;
        }

        /// <summary>
        /// Copies the editor values into the entity before it is committed. The HL7 flag is
        /// re-evaluated last, after the check values have been copied.
        /// </summary>
        private void CopyFormValuesToDocument(EntityCancelRequestEventArgs<Document>? e)
        {
            if (e?.Entity == null)
            {
                return;
            }

            e.Entity.Description = this.descriptionMemo.Text;
            e.Entity.WebAccess = this.showInternalCheck.Checked;
            e.Entity.LabResults = this.labResultsCheck.Checked;
            e.Entity.AllowExportOnHl7Orders = this.hl7OrdersCheck.Checked;
            this.UpdateHl7ExportFlag(e.Entity);
        }

        /// <summary>
        /// Each Load method runs its count query on the thread pool so the UI thread is not
        /// blocked, and yields the count through the returned task.
        /// </summary>
        private async Task<int> LoadFirstCountAsync(int targetId)
        {
            var countTask = Task.Run<int>(new OrderCountQuery { TargetId = targetId }.OrderCount);

            return await countTask;
        }

        private void ApplyFirstCount(Task<int> countTask)
        {
            // Reading Result blocks until the task finishes; if the query faulted, it rethrows
            // wrapped in an AggregateException.
            var count = countTask.Result;

            // Zero or a negative count leaves the panel hidden and the button amount untouched.
            if (count <= 0)
                return;

            // The panel is shown before the amount is set, as two separate calls to the UI thread.
            // The same order holds in every Apply method below.
            this.InvokeOnUiThread3(ShowEighthQuantityPanel);

            this.InvokeOnUiThread3(() => this.editOrderButton.SelectedAmount = count);
        }

        private async Task<int> LoadSecondCountAsync(int targetId)
        {
            // The ordinal in a Load/Apply method name does not match the panel it reveals; this
            // pair shows the second panel.
            var countTask = Task.Run<int>(new QcLotCountQuery { TargetId = targetId }.QcLotCount);

            return await countTask;
        }

        private void ApplySecondCount(Task<int> countTask)
        {
            var count = countTask.Result;

            if (count <= 0)
                return;

            this.InvokeOnUiThread3(ShowSecondQuantityPanel);

            this.InvokeOnUiThread3(() => this.labResultsButton.SelectedAmount = count);
        }

        private async Task<int> LoadThirdCountAsync(int targetId)
        {
            var countTask = Task.Run<int>(new QcControlCountQuery { TargetId = targetId }.QcControlCount);

            return await countTask;
        }

        private void ApplyThirdCount(Task<int> countTask)
        {
            var count = countTask.Result;

            if (count <= 0)
                return;

            // A positive count from the third query reveals the third panel and sets the orders
            // button amount.
            this.InvokeOnUiThread3(ShowThirdQuantityPanel);

            this.InvokeOnUiThread3(() => this.ordersButton.SelectedAmount = count);
        }

        private async Task<int> LoadFourthCountAsync(int targetId)
        {
            var countTask = Task.Run<int>(new StandingOrderCountQuery { TargetId = targetId }.StandingOrderCount);

            return await countTask;
        }

        private void ApplyFourthCount(Task<int> countTask)
        {
            var count = countTask.Result;

            if (count <= 0)
                return;

            // A positive count from the fourth query reveals the seventh panel.
            this.InvokeOnUiThread3(ShowSeventhQuantityPanel);

            this.InvokeOnUiThread3(() => this.findEditOrderSecondaryButton.SelectedAmount = count);
        }

        private async Task<int> LoadFifthCountAsync(int targetId)
        {
            var countTask = Task.Run<int>(new RequisitionCountQuery { TargetId = targetId }.RequisitionCount);

            return await countTask;
        }

        private void ApplyFifthCount(Task<int> countTask)
        {
            var count = countTask.Result;

            if (count <= 0)
                return;

            // A positive count from the fifth query reveals the sixth panel.
            this.InvokeOnUiThread3(ShowSixthQuantityPanel);

            this.InvokeOnUiThread3(() => this.findEditOrderButton.SelectedAmount = count);
        }

        private async Task<int> LoadSixthCountAsync(int targetId)
        {
            var countTask = Task.Run<int>(new TestCountQuery { TargetId = targetId }.TestCount);

            return await countTask;
        }

        private void ApplySixthCount(Task<int> countTask)
        {
            var count = countTask.Result;

            if (count <= 0)
                return;

            // A positive count from the sixth query reveals the ninth panel.
            this.InvokeOnUiThread3(ShowNinthQuantityPanel);

            this.InvokeOnUiThread3(() => this.ninthQuantityButton.SelectedAmount = count);
        }

        private async Task<int> LoadSeventhCountAsync(int targetId)
        {
            var countTask = Task.Run<int>(new CaseCountQuery { TargetId = targetId }.CaseCount);

            return await countTask;
        }

        private void ApplySeventhCount(Task<int> countTask)
        {
            var count = countTask.Result;

            if (count <= 0)
                return;

            // A positive count from the seventh query reveals the eleventh panel.
            this.InvokeOnUiThread3(ShowEleventhQuantityPanel);

            this.InvokeOnUiThread3(() => this.casesButton.SelectedAmount = count);
        }

        private async Task<int> LoadEighthCountAsync(int targetId)
        {
            var countTask = Task.Run<int>(new ClientCountQuery { TargetId = targetId }.ClientCount);

            return await countTask;
        }

        private void ApplyEighthCount(Task<int> countTask)
        {
            var count = countTask.Result;

            if (count <= 0)
                return;

            // A positive count from the eighth query reveals the tenth panel.
            this.InvokeOnUiThread3(ShowTenthQuantityPanel);

            this.InvokeOnUiThread3(() => this.clientButton.SelectedAmount = count);
        }

        private async Task<int> LoadNinthCountAsync(int targetId)
        {
            var countTask = Task.Run<int>(new PatientCountQuery { TargetId = targetId }.PatientCount);

            return await countTask;
        }

        private void ApplyNinthCount(Task<int> countTask)
        {
            var count = countTask.Result;

            if (count <= 0)
                return;

            // A positive count from the ninth query reveals the first panel.
            this.InvokeOnUiThread3(ShowFirstQuantityPanel);

            this.InvokeOnUiThread3(() => this.firstQuantityButton.SelectedAmount = count);
        }

        private async Task<int> LoadTenthCountAsync(int targetId)
        {
            // Computes the count with GetCountExcludingHold rather than with a query object built
            // from targetId.
            var countTask = Task.Run<int>(GetCountExcludingHold);

            return await countTask;
        }

        private void ApplyTenthCount(Task<int> countTask)
        {
            var count = countTask.Result;

            if (count <= 0)
                return;

            // A positive count from the tenth load reveals the fifth panel.
            this.InvokeOnUiThread3(ShowFifthQuantityPanel);

            this.InvokeOnUiThread3(() => this.fifthQuantityButton.SelectedAmount = count);
        }

        private async Task<int> LoadEleventhCountAsync(int targetId)
        {
            // Computes the count with GetCountIncludingHold, the counterpart of the tenth load.
            var countTask = Task.Run<int>(GetCountIncludingHold);

            return await countTask;
        }

        private void ApplyEleventhCount(Task<int> countTask)
        {
            var count = countTask.Result;

            if (count <= 0)
                return;

            // A positive count from the eleventh load reveals the fourth panel.
            this.InvokeOnUiThread3(ShowFourthQuantityPanel);

            this.InvokeOnUiThread3(() => this.fourthQuantityButton.SelectedAmount = count);
        }
        #endregion
    }
#nullable restore
}
