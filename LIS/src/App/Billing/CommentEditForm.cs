using System.Collections.Generic;
using System.Linq;
using DevExpress.XtraEditors;
using MIVITIX.Core.DataTransferObjects.Common.Comments;
using MIVITIX.Core.Domain.Data.Entities.Common.Comments;

namespace App.Billing
{
    /// <summary>
    /// Lab set-up / Comments: the saved comments (code, text and formatted text), edited like the
    /// other master files. The result, pathology and case screens open it as a picker: the row the
    /// user leaves selected is SelectedId, and GetComments hands back the selected comments.
    /// </summary>
    [Area(typeof(ResourceEntry69))]
    internal partial class CommentEditForm : GridForm
    {
        private readonly MIVITIX.Core.BusinessLogic.Services.Common.Comments.CommentService commentService;

        public CommentEditForm()
        {
            InitializeComponent();

            this.commentService = MIVITIX.LIS.Environment.GlobalConfiguration.Current.Services.Get<MIVITIX.Core.BusinessLogic.Interfaces.IProviderService>().Create<MIVITIX.Core.BusinessLogic.Services.Common.Comments.CommentService>();

            this.InitializeControls();
        }

        /// <summary>
        /// The selected comments, in selection order; ids that no longer exist are skipped.
        /// </summary>
        public IEnumerable<CommentDTO> GetComments()
        {
            return SelectedIds.Select(id => commentService.GetById(id)).Where(comment => comment != null).ToList();
        }

        private void LoadMainEntityObject(Comment entity)
        {
            this.codeEdit.Text = entity.Code;
            this.memoDescription.Text = entity.Description;
        }

        private void SaveMainEntityObject(Comment entity, bool isNew)
        {
            entity.Code = this.codeEdit.Text;
            entity.Description = this.memoDescription.Text;
            // The formatted text is what screens insert; a comment edited here carries its plain
            // text there.
            entity.DescriptionFormated = this.memoDescription.Text;
        }

        private void OnCreatedMainEntityObject(object sender, System.EventArgs e)
        {
            codeEdit.Clear();
            memoDescription.Text = string.Empty;
        }

        private void BindErrors(ValidationState errors)
        {
            // Code and text are required.
            if (string.IsNullOrEmpty(codeEdit.Text))
            {
                SetFieldError(this.codeEdit, ReviewStage.Submitted, LIS.Properties.Resources.RequiredFieldMessage, System.Windows.Forms.ErrorIconAlignment.MiddleRight);
                errors.HasErrors = true;
            }

            if (string.IsNullOrEmpty(memoDescription.Text))
            {
                SetFieldError(this.memoDescription, ReviewStage.Submitted, LIS.Properties.Resources.RequiredFieldMessage, System.Windows.Forms.ErrorIconAlignment.MiddleRight);
                errors.HasErrors = true;
            }
        }

        private System.ComponentModel.IContainer components;
        private LIS.Express.Controls.AdvancedTextEdit.AdvancedTextEdit codeEdit;
        private LabelControl codeCaption;
        private LabelControl descriptionCaption;
        private MemoEdit memoDescription;

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                commentService.Dispose();
                components?.Dispose();
            }

            base.Dispose(disposing);
        }

        private void InitializeControls()
        {
            var projection = MIVITIX.Core.Domain.Services.Comments.DAOComment.Projection();
            var source = commentService.GetAllEntities();

            this.LoadGrid<Comment, CommentDTO>(
                (query) => query,
                (editor) => editor
                    .AddHeaderControls(new System.Windows.Forms.Control[] { codeEdit })
                    .OnDtoLoaded(LoadMainEntityObject)
                    .AddRowAction(SaveMainEntityObject)
                    .AddEventHandler(OnCreatedMainEntityObject, true)
                    .OnResultLoaded(BindErrors)
                    .BindControl((entity) => entity.Code, codeEdit, "", false, "", false, false)
                    .BindValue((entity) => entity.Code, codeEdit, (control) => control.Text)
                    .BindValue((entity) => entity.Description, memoDescription, (control) => control.Text)
                    .OnQueryBuilt((grid) => grid
                        .BindRows(source, projection, LIS.Express.Core.GridEntity2.Enum.GridDataSourceType.FeedBack)
                        .WithMultiSelect(true)
                        .ConfigureColumn(
                            (entity) => entity.Code,
                            (column) => column.WithAutoSizeMode(System.Windows.Forms.DataGridViewAutoSizeColumnMode.DisplayedCells),
                            null, null, null, false, Priority2.None, null, false)
                        .ConfigureColumn(
                            (entity) => entity.Description,
                            null, null, null, null, false, Priority2.None, null, false)
                        .ConfigureColumn(
                            (entity) => entity.StatusFormatted,
                            (column) => column.WithCaption("Status"),
                            null, null, null, false, Priority2.None, null, false)),
                null, false, true);
        }

        private void InitializeComponent()
        {
            codeCaption = new LabelControl();
            descriptionCaption = new LabelControl();
            codeEdit = new LIS.Express.Controls.AdvancedTextEdit.AdvancedTextEdit();
            memoDescription = new MemoEdit();
            ((System.ComponentModel.ISupportInitialize)topPanel).BeginInit();
            topPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)codeEdit.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)memoDescription.Properties).BeginInit();
            SuspendLayout();
            // 
            // topPanel
            // 
            topPanel.Controls.Add(memoDescription);
            topPanel.Controls.Add(codeEdit);
            topPanel.Controls.Add(descriptionCaption);
            topPanel.Controls.Add(codeCaption);
            topPanel.Size = new System.Drawing.Size(816, 200);
            topPanel.Controls.SetChildIndex(codeCaption, 0);
            topPanel.Controls.SetChildIndex(descriptionCaption, 0);
            topPanel.Controls.SetChildIndex(codeEdit, 0);
            topPanel.Controls.SetChildIndex(memoDescription, 0);
            topPanel.Controls.SetChildIndex(rightPanel, 0);
            // 
            // codeCaption
            // 
            codeCaption.Location = new System.Drawing.Point(15, 14);
            codeCaption.Name = "codeCaption";
            codeCaption.TabIndex = 3;
            codeCaption.Text = "Code";
            // 
            // descriptionCaption
            // 
            descriptionCaption.Location = new System.Drawing.Point(15, 43);
            descriptionCaption.Name = "descriptionCaption";
            descriptionCaption.TabIndex = 4;
            descriptionCaption.Text = "Comment";
            // 
            // codeEdit
            // 
            codeEdit.Format = LIS.Express.Controls.AdvancedTextEdit.Enum.TextFormat.Text;
            codeEdit.Location = new System.Drawing.Point(97, 11);
            codeEdit.Name = "codeEdit";
            codeEdit.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            codeEdit.Size = new System.Drawing.Size(593, 20);
            codeEdit.TabIndex = 0;
            // 
            // memoDescription
            // 
            memoDescription.Location = new System.Drawing.Point(97, 40);
            memoDescription.Name = "memoDescription";
            memoDescription.Size = new System.Drawing.Size(593, 140);
            memoDescription.TabIndex = 1;
            // 
            // CommentEditForm
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(816, 635);
            Name = "CommentEditForm";
            Text = "Comments";
            ((System.ComponentModel.ISupportInitialize)topPanel).EndInit();
            topPanel.ResumeLayout(false);
            topPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)codeEdit.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)memoDescription.Properties).EndInit();
            ResumeLayout(false);
        }
    }
}
