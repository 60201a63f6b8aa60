using DevExpress.XtraBars;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraRichEdit;
using MIVITIX.Core.BusinessLogic.Services.Results.Pathology;

namespace App.Billing
{
    internal partial class PathologyTemplateForm2
    {
        private System.ComponentModel.IContainer components = null;
        private PathologyService pathologyService;
        private int? templateId;
        private bool templateLoaded;
        private string nameTemplate;
        private bool closeConfirmed;
        private bool isUpdatingComment;

        private BarManager barManager;
        private Bar toolBar;
        private BarButtonItem saveItem;
        private BarButtonItem insertFieldItem;
        private BarButtonItem insertCommentItem;
        private BarButtonItem showFieldCodesItem;
        private BarEditItem commentEditItem;
        private RepositoryItemTextEdit commentTextEdit;
        private RichEditControl richEditor;

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.barManager = new BarManager(this.components);
            this.toolBar = new Bar();
            this.saveItem = new BarButtonItem();
            this.insertFieldItem = new BarButtonItem();
            this.insertCommentItem = new BarButtonItem();
            this.showFieldCodesItem = new BarButtonItem();
            this.commentTextEdit = new RepositoryItemTextEdit();
            this.commentEditItem = new BarEditItem();
            this.richEditor = new RichEditControl();
            this.barManager.BeginInit();
            this.SuspendLayout();
            // 
            // barManager
            // 
            this.barManager.Bars.Add(this.toolBar);
            this.barManager.Items.AddRange(new BarItem[] { this.saveItem, this.insertFieldItem, this.insertCommentItem, this.showFieldCodesItem, this.commentEditItem });
            this.barManager.RepositoryItems.Add(this.commentTextEdit);
            this.barManager.Form = this;
            // 
            // toolBar
            // 
            this.toolBar.BarName = "toolBar";
            this.toolBar.DockStyle = BarDockStyle.Top;
            this.toolBar.AddItems(new BarItem[] { this.saveItem, this.insertFieldItem, this.insertCommentItem, this.showFieldCodesItem, this.commentEditItem });
            // 
            // toolbar items
            // 
            this.saveItem.Caption = Texts.Save;
            this.saveItem.ItemClick += new ItemClickEventHandler(this.HandleSaveClick);
            this.insertFieldItem.Caption = Texts.Insert_Field;
            this.insertFieldItem.ItemClick += new ItemClickEventHandler(this.HandleInsertFieldClick);
            this.insertCommentItem.Caption = Texts.Insert_Comment;
            this.insertCommentItem.ItemClick += new ItemClickEventHandler(this.HandleInsertCommentClick);
            this.showFieldCodesItem.Caption = Texts.Show_Field_Codes;
            this.showFieldCodesItem.ItemClick += new ItemClickEventHandler(this.HandleShowFieldCodesClick);
            this.commentEditItem.Caption = Texts.Comment_Code;
            this.commentEditItem.Edit = this.commentTextEdit;
            this.commentEditItem.EditWidth = 100;
            this.commentEditItem.EditValueChanged += new System.EventHandler(this.HandleCommentSearch);
            // 
            // richEditor
            // 
            this.richEditor.Dock = System.Windows.Forms.DockStyle.Fill;
            this.richEditor.Name = "richEditor";
            // 
            // PathologyTemplateForm2
            // 
            this.ClientSize = new System.Drawing.Size(900, 650);
            this.Controls.Add(this.richEditor);
            this.Name = "PathologyTemplateForm2";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.HandleFormClosing);
            this.barManager.EndInit();
            this.ResumeLayout(false);
        }
    }

    /// <summary>
    /// Captions and messages of the pathology template editor. Their text is not in the tree: as for LIS's
    /// strings, each entry reads as its own name.
    /// </summary>
    internal static class Texts
    {
        internal const string Back_To_Prev_Form = nameof(Back_To_Prev_Form);
        internal const string Comment_Code = nameof(Comment_Code);
        internal const string Confirm_Question = nameof(Confirm_Question);
        internal const string Continue_Editing = nameof(Continue_Editing);
        internal const string DiscardChanges = nameof(DiscardChanges);
        internal const string Enter_Document_Name = nameof(Enter_Document_Name);
        internal const string Insert_Comment = nameof(Insert_Comment);
        internal const string Insert_Field = nameof(Insert_Field);
        internal const string Record_Saved = nameof(Record_Saved);
        internal const string Save = nameof(Save);
        internal const string Show_Field_Codes = nameof(Show_Field_Codes);
        internal const string Without_Template = nameof(Without_Template);
    }
}
