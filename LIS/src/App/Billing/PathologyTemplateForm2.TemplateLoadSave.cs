/*
 * Loads a stored template into a fresh form on a background thread, and saves the editor's RTF as
 * UTF-8 bytes through the pathology service, updating the existing template or inserting a new
 * one.
 */
using System.Text;
using System.Threading.Tasks;

namespace App.Billing
{
    internal partial class PathologyTemplateForm2 : ScannerForm
    {
        /// <summary>
        /// Builds the form with argument 0, then runs LoadTemplate off the calling thread, so the
        /// awaited form arrives already loaded.
        /// </summary>
        public static async Task<PathologyTemplateForm2> GetTemplate(int index)
        {
            var form = new PathologyTemplateForm2(0);
            await Task.Run(() => form.LoadTemplate(index));
            return form;
        }

        /// <summary>
        /// This function is for saving report
        /// </summary>
        public async void BeforeSaveRichText()
        {
            // Updating needs both a loaded template and its id; if either is missing, the content
            // is inserted as a new template.
            if (templateLoaded && templateId.HasValue)
            {
                var content = Encoding.UTF8.GetBytes(richEditor.RtfText);
                await Task.Run(() => pathologyService.UpdateTemplate(templateId.Value, NameTemplate, content));
            }
            else
            {
                var content = Encoding.UTF8.GetBytes(richEditor.RtfText);
                await Task.Run(() => pathologyService.InsertTemplate(NameTemplate, content));
                templateLoaded = true;
            }
        }
    }
}
