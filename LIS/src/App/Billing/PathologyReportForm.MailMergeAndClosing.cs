/*
 * Supports a pathology report editor form with an RTF mail-merge helper, background loading of
 * template info, and the logic that decides how the form closes. Closing runs through
 * HandleFormClosing, which prompts about unsaved edits in RichEditor and then either sets
 * DialogResult to OK or Cancel or cancels the close. OnCloseItemClick shares the closeApproved
 * flag with that handler. It sets the flag before calling Close, so the handler skips its prompt.
 */
namespace App.Billing
{
    internal partial class PathologyReportForm : ScannerForm
    {
        #region Methods

        /// <summary>
        /// Loads the RTF string as UTF-8 bytes into a document server and binds the data source for
        /// mail merge. It then merges into a second, empty server and returns that server's RTF, so
        /// the loaded template itself is not replaced by the merged result.
        /// </summary>
        private string MailMergeRtf(System.Collections.IEnumerable dataSource, string rtf)
        {
            using (DevExpress.XtraRichEdit.RichEditDocumentServer documentServer = new DevExpress.XtraRichEdit.RichEditDocumentServer())
            {
                var stream = new System.IO.MemoryStream(System.Text.Encoding.UTF8.GetBytes(rtf));
                documentServer.LoadDocument(stream, DevExpress.XtraRichEdit.DocumentFormat.Rtf);
                documentServer.Options.MailMerge.DataSource = dataSource;
                DevExpress.XtraRichEdit.IRichEditDocumentServer outputDocumentServer = new DevExpress.XtraRichEdit.RichEditDocumentServer();
                documentServer.MailMerge(outputDocumentServer.Document);

                return outputDocumentServer.RtfText;
            }
        }

        private System.Threading.Tasks.Task<MIVITIX.Core.DataTransferObjects.Results.Pathology.PathologyTemplateInfoDTO> LoadTemplateInfoAsync()
        {
            // Runs LoadPathologyTemplateInfo on a thread-pool thread, so the caller can await it
            // without blocking the UI thread.
            return System.Threading.Tasks.Task.Run<MIVITIX.Core.DataTransferObjects.Results.Pathology.PathologyTemplateInfoDTO>(() => LoadPathologyTemplateInfo());
        }
        #endregion

        #region Event Handlers

        private void HandleFormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            // OnCloseItemClick sets this flag after its own save and confirmation, so the close
            // goes through without a second prompt and DialogResult keeps the value set there.
            if (closeApproved) return;
            
            //Check If user want to save or not
            if (RichEditor.Modified)
            {
                // Without a report name, the user chooses Yes, No or Cancel. With a name, the form
                // closes as OK without asking.
                if (string.IsNullOrEmpty(ReportName))
                {
                    switch (MessageDialogs.ShowMessage(string.Format(LIS.Properties.Resources.ConfirmSaveChanges, Text), ResourceStrings.GetString2(69289), ResourceStrings.GetString2(223050), ResourceStrings.GetString2(106295), ReviewStage.Approved, 
                        System.Windows.Forms.MessageBoxButtons.YesNoCancel, "", this, SwitchState.Off))
                    {
                        case System.Windows.Forms.DialogResult.Yes:
                            // The close only goes ahead with OK when ShowTitleDialog returns true;
                            // otherwise the form stays open.
                            if (ShowTitleDialog(Text))
                            {
                                DialogResult = System.Windows.Forms.DialogResult.OK;
                            }
                            else
                            {
                                //cancel the closing event from closing
                                e.Cancel = true;
                            }
                            break;
                        case System.Windows.Forms.DialogResult.No:
                            DialogResult = System.Windows.Forms.DialogResult.Cancel;
                            break;
                        case System.Windows.Forms.DialogResult.Cancel:
                            //cancel the closing event from closing
                            e.Cancel = true;
                            break;
                    }
                }
                else
                {
                    DialogResult = System.Windows.Forms.DialogResult.OK;
                }
            }
            else
            {
                // With no edits, the form closes and reports Cancel.
                DialogResult = System.Windows.Forms.DialogResult.Cancel;
            }
        }

        private void OnCloseItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // If the content is unmodified, this click does nothing.
            if (RichEditor.Modified)
            {
                // If ShowTitleDialog returns false, the form stays open and no confirmation
                // message is shown.
                if (!ShowTitleDialog(Text)) //Save First and Continue
                {
                    return;
                }
                //If user saves the result successfully, continue to confirmation message
                if (MessageDialogs.ShowMessage(ResourceStrings.GetString2(223071), "", ResourceStrings.GetString2(137237), ResourceStrings.GetString2(98680), ReviewStage.Draft,
                    System.Windows.Forms.MessageBoxButtons.OKCancel, "", this, SwitchState.Off) == System.Windows.Forms.DialogResult.Cancel)
                {
                    DialogResult = System.Windows.Forms.DialogResult.OK;
                    closeApproved = true;
                    Close();
                }
            }
        }

        private void OnSpellCheckRequested(object sender, System.EventArgs e)
        {
            spellChecker.Check(RichEditor);
        }
        #endregion

        #region Dispose

        protected override void Dispose(bool disposing)
        {
            // Managed components are released only on an explicit Dispose call, not from a
            // finalizer.
            if (disposing && (components != null)) //-V3020
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion
    }
}
