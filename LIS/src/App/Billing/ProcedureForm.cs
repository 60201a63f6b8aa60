using System;
using System.Linq;
using System.Linq.Expressions;
using DevExpress.XtraEditors;
using MIVITIX.Core.DataTransferObjects.Results.Microbiology.Procedures;
using MIVITIX.Core.Domain.Data.Entities.Results.Microbiology.Procedures;

namespace App.Billing
{
    /// <summary>
    /// Lab set-up / Microbiology / Procedures: the microbiology procedures (code, name, short
    /// name, abbreviation, comments), edited like the organisms. The order and result screens open
    /// it limited to the procedures of the selected orders, or on one record.
    /// </summary>
    [AreaAttribute(typeof(ResourceEntry61))]
    internal class ProcedureForm : GridForm
    {
        private readonly MIVITIX.Core.BusinessLogic.Services.Results.Microbiology.ProcedureService procedureService;

        public ProcedureForm()
            : this(null)
        {
        }

        public ProcedureForm(Expression<Func<Procedure, bool>> filter = null)
        {
            InitializeComponent();

            this.procedureService = MIVITIX.LIS.Environment.GlobalConfiguration.Current.Services.Get<MIVITIX.Core.BusinessLogic.Interfaces.IProviderService>().Create<MIVITIX.Core.BusinessLogic.Services.Results.Microbiology.ProcedureService>();

            this.InitializeControls(filter);
        }

        private void LoadMainEntityObject(Procedure entity)
        {
            this.codeEdit.Text = entity.Code;
            this.nameEdit.Text = entity.Name;
            this.shortNameEdit.Text = entity.ShortName;
            this.abbreviationEdit.Text = entity.Abbreviation;
            this.memoComments.Text = entity.Comments;
        }

        private void SaveMainEntityObject(Procedure entity, bool isNew)
        {
            entity.Code = this.codeEdit.Text;
            entity.Name = this.nameEdit.Text;
            entity.ShortName = this.shortNameEdit.Text;
            entity.Abbreviation = this.abbreviationEdit.Text;
            entity.Comments = this.memoComments.Text;
        }

        private void OnCreatedMainEntityObject(object sender, EventArgs e)
        {
            codeEdit.Clear();
            nameEdit.Clear();
            shortNameEdit.Clear();
            abbreviationEdit.Clear();
            memoComments.Text = string.Empty;
        }

        private void BindErrors(ValidationState errors)
        {
            // Code and name are required.
            foreach (TextEdit edit in new TextEdit[] { codeEdit, nameEdit })
            {
                if (string.IsNullOrEmpty(edit.Text))
                {
                    SetFieldError(edit, ReviewStage.Submitted, LIS.Properties.Resources.RequiredFieldMessage, System.Windows.Forms.ErrorIconAlignment.MiddleRight);
                    errors.HasErrors = true;
                }
            }
        }

        private System.ComponentModel.IContainer components;
        private LIS.Express.Controls.AdvancedTextEdit.AdvancedTextEdit codeEdit;
        private LIS.Express.Controls.AdvancedTextEdit.AdvancedTextEdit nameEdit;
        private TextEdit shortNameEdit;
        private TextEdit abbreviationEdit;
        private MemoEdit memoComments;
        private LabelControl codeCaption;
        private LabelControl nameCaption;
        private LabelControl shortNameCaption;
        private LabelControl abbreviationCaption;
        private LabelControl commentsCaption;

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                procedureService.Dispose();
                components?.Dispose();
            }

            base.Dispose(disposing);
        }

        private void InitializeControls(Expression<Func<Procedure, bool>> filter)
        {
            var source = procedureService.GetAllEntities();

            this.LoadGrid<Procedure, ProcedureDTO>(
                (query) => filter == null ? query : query.Where(filter),
                (editor) => editor
                    .AddHeaderControls(new System.Windows.Forms.Control[] { codeEdit })
                    .OnDtoLoaded(LoadMainEntityObject)
                    .AddRowAction(SaveMainEntityObject)
                    .AddEventHandler(OnCreatedMainEntityObject, true)
                    .OnResultLoaded(BindErrors)
                    .BindControl((entity) => entity.Code, codeEdit, "", false, "", false, false)
                    .BindValue((entity) => entity.Code, codeEdit, (control) => control.Text)
                    .BindValue((entity) => entity.Name, nameEdit, (control) => control.Text)
                    .OnQueryBuilt((grid) => grid
                        .BindRows(source, MIVITIX.Core.Domain.Services.Procedures.DAOProcedure.GridProjection, LIS.Express.Core.GridEntity2.Enum.GridDataSourceType.FeedBack)
                        .WithMultiSelect(true)
                        .ConfigureColumn(
                            (entity) => entity.Code,
                            (column) => column.WithAutoSizeMode(System.Windows.Forms.DataGridViewAutoSizeColumnMode.DisplayedCells),
                            null, null, null, false, Priority2.None, null, false)
                        .ConfigureColumn(
                            (entity) => entity.Name,
                            null, null, null, null, false, Priority2.None, null, false)
                        .ConfigureColumn(
                            (entity) => entity.ShortName,
                            null, null, null, null, false, Priority2.None, null, false)
                        .ConfigureColumn(
                            (entity) => entity.StatusFormatted,
                            (column) => column.WithCaption("Status"),
                            null, null, null, false, Priority2.None, null, false)),
                null, false, true);
        }

        private static LabelControl Caption(string name, string text, int top) =>
            new LabelControl { Name = name, Text = text, Location = new System.Drawing.Point(15, top + 3) };

        private void InitializeComponent()
        {
            codeCaption = Caption("codeCaption", "Code", 11);
            nameCaption = Caption("nameCaption", "Name", 40);
            shortNameCaption = Caption("shortNameCaption", "Short Name", 69);
            abbreviationCaption = Caption("abbreviationCaption", "Abbreviation", 98);
            commentsCaption = Caption("commentsCaption", "Comments", 127);
            codeEdit = new LIS.Express.Controls.AdvancedTextEdit.AdvancedTextEdit();
            nameEdit = new LIS.Express.Controls.AdvancedTextEdit.AdvancedTextEdit();
            shortNameEdit = new TextEdit();
            abbreviationEdit = new TextEdit();
            memoComments = new MemoEdit();
            ((System.ComponentModel.ISupportInitialize)topPanel).BeginInit();
            topPanel.SuspendLayout();
            SuspendLayout();
            // 
            // topPanel
            // 
            topPanel.Controls.AddRange(new System.Windows.Forms.Control[] { codeCaption, nameCaption, shortNameCaption, abbreviationCaption, commentsCaption, codeEdit, nameEdit, shortNameEdit, abbreviationEdit, memoComments });
            topPanel.Size = new System.Drawing.Size(816, 230);
            topPanel.Controls.SetChildIndex(rightPanel, 0);
            // 
            // editors
            // 
            codeEdit.Format = LIS.Express.Controls.AdvancedTextEdit.Enum.TextFormat.Text;
            codeEdit.Location = new System.Drawing.Point(110, 11);
            codeEdit.Name = "codeEdit";
            codeEdit.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            codeEdit.Size = new System.Drawing.Size(580, 20);
            codeEdit.TabIndex = 0;
            nameEdit.Format = LIS.Express.Controls.AdvancedTextEdit.Enum.TextFormat.Text;
            nameEdit.Location = new System.Drawing.Point(110, 40);
            nameEdit.Name = "nameEdit";
            nameEdit.Size = new System.Drawing.Size(580, 20);
            nameEdit.TabIndex = 1;
            shortNameEdit.Location = new System.Drawing.Point(110, 69);
            shortNameEdit.Name = "shortNameEdit";
            shortNameEdit.Size = new System.Drawing.Size(280, 20);
            shortNameEdit.TabIndex = 2;
            abbreviationEdit.Location = new System.Drawing.Point(110, 98);
            abbreviationEdit.Name = "abbreviationEdit";
            abbreviationEdit.Size = new System.Drawing.Size(280, 20);
            abbreviationEdit.TabIndex = 3;
            memoComments.Location = new System.Drawing.Point(110, 127);
            memoComments.Name = "memoComments";
            memoComments.Size = new System.Drawing.Size(580, 80);
            memoComments.TabIndex = 4;
            // 
            // ProcedureForm
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(816, 635);
            Name = "ProcedureForm";
            Text = "Procedures";
            ((System.ComponentModel.ISupportInitialize)topPanel).EndInit();
            topPanel.ResumeLayout(false);
            topPanel.PerformLayout();
            ResumeLayout(false);
        }
    }
}
