// Another version's members of PathologyReportForm: they use ReportSelection/ReportSelectionDialog, PreviewSelection/PreviewSelectionDialog, ReportCache, DocumentReader and ImportOptions, which exist nowhere; nothing in the program calls them. Out of the build (README).
namespace App.Billing
{
    internal partial class PathologyReportForm : ScannerForm
    {
        /// <summary>
        /// File reading runs on a thread-pool thread so the UI thread stays responsive while the
        /// records are parsed.
        /// </summary>
        private async System.Threading.Tasks.Task<System.Collections.Generic.IEnumerable<ResultHistoryItem>> BuildDocumentsAsync(string[] paths)
        {
            return await System.Threading.Tasks.Task.Run<System.Collections.Generic.IEnumerable<ResultHistoryItem>>(() => DocumentReader.ReadRecords<ResultHistoryItem>(paths, LIS.Properties.Resources.HistoryHeaders, ImportOptions.Default));
        }

        private async void OnSaveClickAsync(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            Cursor = System.Windows.Forms.Cursors.WaitCursor;
            
            ReportSelection.Result selection = await ReportSelectionDialog.Create().Selection.Resolve();
            // A dismissed dialog or an empty path list restores the cursor and leaves the editor
            // content as it was.
            if (selection is null || selection.Content.DocumentPaths is null || selection.Content.DocumentPaths.Length == 0)
            {
                Cursor = System.Windows.Forms.Cursors.Default;
                return;
            }
            var documents = await BuildDocumentsAsync(selection.Content.DocumentPaths);
            var template = System.Text.Encoding.UTF8.GetString(selection.Content.TemplateData.Resolve<System.Byte[]>());
            string text = MailMergeRtf(documents, template);
            // The cache is stored before the editor is filled, so it holds exactly the merged text
            // that is shown.
            ReportCache.Store(text);
            RichEditor.RtfText = text;
            // Only the first paragraph is forced to left alignment after loading. Paragraphs[0]
            // always exists here, because a loaded document has at least one paragraph.
            RichEditor.Document.Paragraphs[0].Alignment = DevExpress.XtraRichEdit.API.Native.ParagraphAlignment.Left;
            
            Cursor = System.Windows.Forms.Cursors.Default;
        }

        private async void OnPreviewClickAsync(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // This mirrors the save handler step for step. A change to either flow probably
            // belongs in both.
            Cursor = System.Windows.Forms.Cursors.WaitCursor;

            
            PreviewSelection.Result selection = await PreviewSelectionDialog.Create().Selection.Resolve();
            if (selection is null || selection.Content.DocumentPaths is null || selection.Content.DocumentPaths.Length == 0)
            {
                Cursor = System.Windows.Forms.Cursors.Default;
                return;
            }
            var documents = await BuildDocumentsAsync(selection.Content.DocumentPaths);

            var template = System.Text.Encoding.UTF8.GetString(selection.Content.TemplateData.Resolve<System.Byte[]>());
            string text = MailMergeRtf(documents, template);
            ReportCache.Store(text);
            RichEditor.RtfText = text;
            RichEditor.Document.Paragraphs[0].Alignment = DevExpress.XtraRichEdit.API.Native.ParagraphAlignment.Left;
            Cursor = System.Windows.Forms.Cursors.Default;
        }

    }
}
