/*
 * Provides a DevExpress rich-text editor for pathology templates. CreateAsync builds the form and
 * then, inside Task.Run, reads the template's name and stored bytes through the pathology service
 * and loads them into the editor. Ribbon handlers insert merge fields, comments picked in a
 * dialog, or comments matched by code, each at the caret inside one Begin/EndUpdateDocument pair.
 * Saving and closing share two flags: templateLoaded skips the name prompt, and closeConfirmed,
 * set by a save, stops FormClosing from asking about unsaved changes. Both save paths call
 * BeforeSaveRichText and then set DialogResult to OK for the caller.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraRichEdit;
using DevExpress.XtraRichEdit.API.Native;
using System.IO;
using DevExpress.XtraRichEdit.Services;
using System.Threading.Tasks;
using System.Linq;
using LIS;
using MIVITIX.LIS.Environment;
using MIVITIX.Core.BusinessLogic.Services.Results.Pathology;
using MIVITIX.Core.BusinessLogic.Services.Common.Comments;
using MIVITIX.Core.Domain.Data.Entities.Common.Comments;

namespace App.Billing
{
    /// <summary>
    /// Represents an external form that does manage informed data.
    /// </summary>
    internal partial class PathologyTemplateForm2 : ScannerForm
    {
        #region Properties

        /// <summary>
        /// Set from the formatted id in the constructor, from the service in LoadTemplate, or from
        /// the name dialog; it is shown in the unsaved-changes question.
        /// </summary>
        public string NameTemplate
        {
            get { return nameTemplate; }
            private set { nameTemplate = value; }
        }
        private string TemplateTitle
        {
            // Appends rather than replaces, so every assignment adds another suffix: a caption "X"
            // given "Biopsy" becomes "X - Biopsy".
            set { Text += " - " + value; }
        }

        #endregion

        #region Constructor

        /// <summary>
        /// Initializes a new object {PathologyTemplateForm2} for the reference [idTemplate].
        /// </summary>
        /// <param name="idTemplate">Reference identifier of the just loaded template.</param>
        public PathologyTemplateForm2(int idTemplate = 0)
        {
            InitializeComponent();
            // In the designer the service is never created, so nothing below may run there.
            if (DesignMode)
                return;

            pathologyService = GlobalConfiguration.Current.Services.Get<MIVITIX.Core.BusinessLogic.Interfaces.IProviderService>().Create<PathologyService>();

            // A zero or negative id leaves the name and caption untouched; CreateAsync relies on
            // this default and names the form itself.
            if (idTemplate <= 0)
                return;

            NameTemplate = string.Format(Texts.Without_Template, idTemplate);
            TemplateTitle = NameTemplate;
        }

        #endregion

        public static async Task<PathologyTemplateForm2> CreateAsync(int idTemplate)
        {
            // Built with id 0 so the constructor adds no title suffix before LoadTemplate adds the
            // real one.
            var x = new PathologyTemplateForm2();

            await Task.Run(() => x.LoadTemplate(idTemplate));

            return x;
        }

        private void LoadTemplate(int idTemplate)
        {
            // Stored before LoadDocument runs, because LoadDocument reads it.
            templateId = idTemplate;
            NameTemplate = pathologyService.GetTemplateName(idTemplate);
            TemplateTitle = NameTemplate;
            // Marks the name as known, so later saves skip the name dialog.
            templateLoaded = true;
            LoadDocument();
        }

        private void LoadDocument()
        {
            // Null when the form was built without LoadTemplate; the editor then stays empty.
            if (templateId == null)
                return;

            var template = pathologyService.GetTemplate(templateId.Value);

            // A template with no stored content leaves the editor as it is.
            if (template == null)
                return;

            using (var stream = new MemoryStream(template))
            {
                // The stored bytes carry no format here, so the format is detected from the
                // stream.
                DocumentFormat format = richEditor.GetService<IFormatDetectorService>().DetectFormat(stream);
                var modified = richEditor.LoadDocumentTemplate(stream, format);
            }
        }

        /// <summary>
        /// Returns false only when the user cancels the dialog; a loaded template returns true at
        /// once and keeps its name.
        /// </summary>
        private bool PromptForName(string defaultName = null)
        {
            if (templateLoaded)
                return true;

            using (var dialog = new TextInputDialog(defaultName))
            {
                dialog.SetTitle(Texts.Enter_Document_Name);

                // Any result other than Cancel accepts the entered text as the name, even an empty
                // one.
                if (WinFormsHelpers.ShowDialogTracked(dialog, this) == DialogResult.Cancel)
                {
                    return false;
                }

                NameTemplate = dialog.EnteredValue;
            }
            return true;
        }

        private void HandleFormClosing(object sender, FormClosingEventArgs e)
        {
            // A save sets this flag, so closing afterwards asks no further question.
            if (closeConfirmed)
                return;

            if (richEditor.Modified)
            {
                // Yes saves, No discards and closes with Cancel, and Cancel keeps the form open.
                switch (MessageDialogs.ShowMessage(
                    string.Format(LIS.Properties.Resources.ConfirmSaveChanges, NameTemplate),
                    Texts.Confirm_Question,
                    Texts.Save,
                    Texts.DiscardChanges,
                    ReviewStage.Approved,
                    MessageBoxButtons.YesNoCancel,
                    string.Empty,
                    this,
                    SwitchState.Off
                ))
                {
                    case DialogResult.Yes:
                        // If naming is cancelled, closing is cancelled too, so the edits stay in
                        // the editor.
                        if (PromptForName(defaultName: NameTemplate))
                        {
                            BeforeSaveRichText();
                            DialogResult = DialogResult.OK;
                        }
                        else
                            e.Cancel = true;
                        break;
                    case DialogResult.No:
                        DialogResult = DialogResult.Cancel;
                        break;
                    case DialogResult.Cancel:
                        e.Cancel = true;
                        break;
                }
            }
            else
                DialogResult = DialogResult.Cancel;
        }

        private void HandleSaveClick(object sender, ItemClickEventArgs e)
        {
            // Saving an unchanged document does nothing, not even the name prompt.
            if (!richEditor.Modified)
                return;

            if (!PromptForName(NameTemplate))
                return;

            BeforeSaveRichText();

            // Set before the message, so whichever choice follows, later closing skips the
            // unsaved-changes question.
            closeConfirmed = true;

            // Any result other than Cancel keeps the form open for further editing; Cancel closes
            // it with OK.
            if (MessageDialogs.ShowMessage(Texts.Record_Saved, string.Empty, Texts.Back_To_Prev_Form, Texts.Continue_Editing, ReviewStage.Draft, MessageBoxButtons.OKCancel, string.Empty, this, SwitchState.Off) != DialogResult.Cancel)
            {
                return;
            }

            DialogResult = DialogResult.OK;
            Close();
        }

        private void HandleInsertFieldClick(object sender, ItemClickEventArgs e)
        {
            using (var form = new TemplateSelectionForm())
            {
                if (WinFormsHelpers.ShowDialogTracked(form, this) != DialogResult.OK)
                {
                    return;
                }

                // freeText tells whether the field's caption is typed into the text before the
                // field.
                var item = form.GetSelectedTemplate(out var freeText);

                DocumentPosition down = richEditor.Document.CaretPosition;
                // The text and the field are added in one update of the document.
                SubDocument doc = down.BeginUpdateDocument();

                // With free text, a caption "Diagnosis" puts "Diagnosis: " at the caret ahead of
                // the field.
                if (freeText)
                {
                    DocumentRange range = doc.InsertText(down, item.Caption + @": ");
                }
                // The field code joins three bracketed parts; type "A", name "B" and argument "C"
                // give "[A][B][C]".
                var field = doc.Fields.Create(down, "[" + item.Type + "]" + "[" + item.FieldName + "]" + "[" + item.Argument + "]");

                // The new field shows its code rather than its result.
                field.ShowCodes = true;
                down.EndUpdateDocument(doc);
            }
        }

        private void HandleInsertCommentClick(object sender, ItemClickEventArgs e)
        {
            using (CommentEditForm comment = new CommentEditForm())
            {
                using (CommentService commentService = GlobalConfiguration.Current.Services.Get<MIVITIX.Core.BusinessLogic.Interfaces.IProviderService>().Create<CommentService>())
                {
                    // The dialog result is ignored; only SelectedId decides whether anything is
                    // inserted.
                    WinFormsHelpers.ShowDialogTracked(comment, this);

                    if (comment.SelectedId == null)
                        return;

                    // SingleOrDefault throws if more than one comment shares the id.
                    Comment comments = commentService.GetAllEntities()
                        .SingleOrDefault(s => s.Id == comment.SelectedId.Value);

                    // Missing or inactive comments insert nothing.
                    if (comments == null || !comments.Active)
                    {
                        return;
                    }

                    DocumentPosition down = richEditor.Document.CaretPosition;
                    SubDocument doc = down.BeginUpdateDocument();

                    // Formatted HTML is preferred; the plain description is used only when the
                    // HTML is null or empty.
                    if (string.IsNullOrEmpty(comments.DescriptionFormated))
                    {
                        DocumentRange range = doc.InsertText(down, comments.Description);
                    }
                    else
                    {
                        DocumentRange range = doc.InsertHtmlText(down, comments.DescriptionFormated);
                    }
                    down.EndUpdateDocument(doc);
                }
            }
        }

        private void HandleCommentSearch(object sender, EventArgs e)
        {
            // Clearing the box at the end raises this handler again; the flag makes that second
            // call return at once.
            if (isUpdatingComment)
            {
                return;
            }

            // The typed code is upper-cased and matched by exact equality, so "ab1" finds only a
            // comment whose code is "AB1".
            string value = commentEditItem.EditValue.ToString().ToUpper();

            using (CommentService commentService = GlobalConfiguration.Current.Services.Get<MIVITIX.Core.BusinessLogic.Interfaces.IProviderService>().Create<CommentService>())
            {
                // Unlike the dialog path, this lookup does not check Active and takes the first
                // match.
                var comments = commentService.GetAllEntities().Where(c => c.Code == value)
                    .Select(c => new
                    {
                        comments = c.Description,
                        formated = c.DescriptionFormated
                    }).FirstOrDefault();

                if (comments != null)
                {
                    DocumentPosition down = richEditor.Document.CaretPosition;
                    SubDocument doc = down.BeginUpdateDocument();

                    if (string.IsNullOrEmpty(comments.formated))
                    {
                        DocumentRange range = doc.InsertText(down, comments.comments);
                    }
                    else
                    {
                        DocumentRange range = doc.InsertHtmlText(down, comments.formated);
                    }

                    down.EndUpdateDocument(doc);
                }
            }

            // The box is cleared after every search, matched or not, ready for the next code.
            isUpdatingComment = true;
            commentEditItem.EditValue = string.Empty;
            isUpdatingComment = false;
        }

        private void HandleShowFieldCodesClick(object sender, EventArgs e)
        {
            //Command to show the fields codes
            new DevExpress.XtraRichEdit.Commands.ShowAllFieldCodesCommand(richEditor).Execute();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                components?.Dispose();
                // Created in the constructor outside design mode, and released with the form.
                pathologyService.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
