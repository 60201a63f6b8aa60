/*
 * Toolbar handlers insert generated content into the report's rich text editor: a chosen template
 * is rendered, mail-merged against the current order and inserted, and selected parts, a signature
 * header or text looked up by code can be added too. The static factory sets the current order
 * that the merge and parts lookup read, and fills the template lookup. The isLoading flag keeps
 * the search handler from reacting to its own reset of the search box.
 */
namespace App.Billing
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Threading.Tasks;
    using System.Windows.Forms;
    using DevExpress.XtraRichEdit;
    using DevExpress.XtraRichEdit.API.Native;
    using DevExpress.XtraSplashScreen;
    using MIVITIX.Core.DataTransferObjects.Results.Pathology;

    internal partial class PathologyReportForm : ScannerForm
    {
        private async void styleEditItem_EditValueChanged(object sender, EventArgs e)
        {
            if (styleEditItem.EditValue == null)
            {
                return;
            }

            if (this.styleEditItem.EditValue is int templateId)
            {
                // A null result means nothing was rendered, so the handler stops without touching
                // the editor.
                byte[] documentBytes = await this.RenderPdfAsync(templateId);

                if (documentBytes == null)
                {
                    return;
                }

                using (RichEditDocumentServer richEditDocumentServer = new RichEditDocumentServer())
                using (MemoryStream mergedDataDocument = new MemoryStream(documentBytes))
                {
                    bool loadSuccessful = richEditDocumentServer.LoadDocument(mergedDataDocument, DocumentFormat.Rtf);

                    // The merge source is a one-item list, so the template merges against the
                    // single current order.
                    richEditDocumentServer.Options.MailMerge.DataSource = new List<OrderReport>
                    {
                        this.currentPatient
                    };

                    using (RichEditDocumentServer server = new RichEditDocumentServer())
                    {
                        // The variable handler is attached only while the merge runs and is
                        // detached before the server is disposed.
                        server.CalculateDocumentVariable += this.RichEditControlOnCalculateDocumentVariable;
                        richEditDocumentServer.MailMerge(server.Document);
                        server.CalculateDocumentVariable -= this.RichEditControlOnCalculateDocumentVariable;

                        this.InsertContent(server.RtfText, ContentFormat.Tertiary);
                    }
                }
            }
        }

        public static async Task<PathologyReportForm> CreateAsync(
            PathologyReportItem request,
            OrderReport order)
        {
            // currentPatient is assigned here, before the loads below, because the template info
            // is written into it afterwards.
            PathologyReportForm reportForm = new PathologyReportForm
            {
                currentPatient = order,
                Text = request.ReportName
            };

            reportForm.FillLabels();

            reportForm.RichEditor.HtmlText = request.ResultComment;

            await reportForm.LoadReportAsync();
            var templateInfo = await reportForm.LoadTemplateInfoAsync();

            // Template info overrides the order's report comments and ordering physician after the
            // editor text has been set from the request.
            reportForm.currentPatient.ReportComments = templateInfo.ReportComment;
            reportForm.currentPatient.OrderingPhysician = templateInfo.OrderingPhysician;

            return reportForm;
        }

        private async void OnInsertPartsClick(object sender, EventArgs e)
        {
            // The locked splash covers the parts form's asynchronous creation and is closed once
            // it exists, before the dialog opens.
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);

            using (var partsForm = await PathologyPartsForm.CreateAsync(this.currentPatient.M2MOrderTestId, true))
            {
                SplashHelper.CloseSplash(true);

                if (WinFormsHelpers.ShowDialogTracked(partsForm, this) != DialogResult.OK)
                {
                    return;
                }

                bool selectAllImages = partsForm.SelectAllImages;
                Document document = this.RichEditor.Document;
                IList<PathologyPartDTO> parts = partsForm.SelectedParts;

                // Default mode inserts parts through InsertReportParts; otherwise the editor
                // document is passed so parts go in together with their images.
                if (partsForm.IsDefaultMode)
                {
                    this.InsertReportParts(parts, selectAllImages);
                }
                else
                {
                    this.InsertPartsWithImages(parts, selectAllImages, document);
                }
            }
        }

        private async void OnSignReportClick(object sender, EventArgs e)
        {
            using (var loginForm = await SignatureLoginForm.CreateAsync())
            {
                if (WinFormsHelpers.ShowDialogTracked(loginForm, this) != DialogResult.OK)
                {
                    return;
                }

                this.EnsureTableStyle();
                this.InsertHeaderTable(loginForm.GetSignatureImage(), loginForm.EmployeeFullName);
            }
        }

        private async void searchEditItem_EditValueChanged(object sender, EventArgs e)
        {
            // Set while the box is cleared below, so the change raised by that reset returns here
            // without loading text.
            if (this.isLoading)
            {
                return;
            }

            // The entered code is upper-cased before lookup, so "abc" and "ABC" load the same
            // text.
            string code = this.searchEditItem.EditValue.ToString().ToUpper();

            string text = await this.LoadTextAsync(code);

            this.InsertRichText(text);

            this.isLoading = true;

            this.searchEditItem.EditValue = string.Empty;

            this.isLoading = false;
        }

        private async Task LoadReportAsync()
        {
            var templates = await this.LoadTemplatesAsync();

            // Members are set before DataSource so the lookup shows template names and yields
            // template ids as values.
            patientLookUpEdit.DisplayMember = "Name";
            patientLookUpEdit.ValueMember = "Id";

            patientLookUpEdit.DataSource = templates;
        }

        private async Task<IEnumerable<ResultHistoryItem>> LoadStandardHistoryAsync(string[] testCodes)
        {
            // GetStandardHistory runs on a thread pool thread through a loader carrying this form
            // and the test codes, keeping the query off the UI thread.
            return await Task.Run<List<ResultHistoryItem>>(
                new StandardHistoryLoader
                {
                    owner = this,
                    testCodes = testCodes
                }.GetStandardHistory);
        }
    }
}
