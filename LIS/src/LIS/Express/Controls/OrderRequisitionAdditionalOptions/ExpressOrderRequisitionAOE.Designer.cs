using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraEditors.Controls;

using System.Windows.Forms;
using DevExpress.XtraGrid.Columns;

namespace LIS.Express.Controls.OrderRequisitionAdditionalOptions
{
    partial class ExpressOrderRequisitionAOE
    {
        private System.ComponentModel.IContainer components = null;
        private PanelControl PanelMain;
        private PanelControl panelControl1;
		private PanelControl panelControl2;
		private SimpleButton BtnSave;
		private LabelControl labelControl8;
		private CheckedComboBoxEdit AnswerList;
		private LabelControl labelControl2;
		private MemoEdit TxtAnswer;
		private LabelControl labelControl5;
		private MemoEdit Question;
		private CheckEdit Multiple;
		private LabelControl labelControl4;
		private CheckedComboBoxEdit TxtType;
		private CheckEdit Required;
		private LabelControl labelControl3;
		private MemoEdit TxtID;
		private LabelControl labelControl1;
		private TextEdit TxtLabTestName;
		private GridControl gridControl1;
		private GridView GridView1;
		private GridColumn Test;
		private GridColumn TestName;
		private GridColumn QuestionCode;
		private GridColumn QuestionText;
		private GridColumn QuestionType;
		private GridColumn Answer;
		private GridColumn Line;

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
        {
            if (disposing)
                components?.Dispose();
            _additionalOptions?.Clear();
            _additionalOptions = null;
            _answerIds?.Clear();
            _answerIds = null;
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
	        this.PanelMain = new DevExpress.XtraEditors.PanelControl();
	        this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
	        this.panelControl2 = new DevExpress.XtraEditors.PanelControl();
	        this.BtnSave = new DevExpress.XtraEditors.SimpleButton();
	        this.labelControl8 = new DevExpress.XtraEditors.LabelControl();
	        this.AnswerList = new DevExpress.XtraEditors.CheckedComboBoxEdit();
	        this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
	        this.TxtAnswer = new DevExpress.XtraEditors.MemoEdit();
	        this.labelControl5 = new DevExpress.XtraEditors.LabelControl();
	        this.Question = new DevExpress.XtraEditors.MemoEdit();
	        this.Multiple = new DevExpress.XtraEditors.CheckEdit();
	        this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
	        this.TxtType = new DevExpress.XtraEditors.CheckedComboBoxEdit();
	        this.Required = new DevExpress.XtraEditors.CheckEdit();
	        this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
	        this.TxtID = new DevExpress.XtraEditors.MemoEdit();
	        this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
	        this.TxtLabTestName = new DevExpress.XtraEditors.TextEdit();
	        this.gridControl1 = new DevExpress.XtraGrid.GridControl();
	        this.GridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
	        this.Test = new DevExpress.XtraGrid.Columns.GridColumn();
	        this.TestName = new DevExpress.XtraGrid.Columns.GridColumn();
	        this.QuestionCode = new DevExpress.XtraGrid.Columns.GridColumn();
	        this.QuestionText = new DevExpress.XtraGrid.Columns.GridColumn();
	        this.QuestionType = new DevExpress.XtraGrid.Columns.GridColumn();
	        this.Answer = new DevExpress.XtraGrid.Columns.GridColumn();
	        this.Line = new DevExpress.XtraGrid.Columns.GridColumn();
	        ((System.ComponentModel.ISupportInitialize)(this.PanelMain)).BeginInit();
	        this.PanelMain.SuspendLayout();
	        ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
	        this.panelControl1.SuspendLayout();
	        ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).BeginInit();
	        this.panelControl2.SuspendLayout();
	        ((System.ComponentModel.ISupportInitialize)(this.AnswerList.Properties)).BeginInit();
	        ((System.ComponentModel.ISupportInitialize)(this.TxtAnswer.Properties)).BeginInit();
	        ((System.ComponentModel.ISupportInitialize)(this.Question.Properties)).BeginInit();
	        ((System.ComponentModel.ISupportInitialize)(this.Multiple.Properties)).BeginInit();
	        ((System.ComponentModel.ISupportInitialize)(this.TxtType.Properties)).BeginInit();
	        ((System.ComponentModel.ISupportInitialize)(this.Required.Properties)).BeginInit();
	        ((System.ComponentModel.ISupportInitialize)(this.TxtID.Properties)).BeginInit();
	        ((System.ComponentModel.ISupportInitialize)(this.TxtLabTestName.Properties)).BeginInit();
	        ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).BeginInit();
	        ((System.ComponentModel.ISupportInitialize)(this.GridView1)).BeginInit();
	        this.SuspendLayout();
	        // 
	        // PanelMain
	        // 
	        this.PanelMain.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
	        this.PanelMain.Controls.Add(this.panelControl1);
	        this.PanelMain.Dock = System.Windows.Forms.DockStyle.Fill;
	        this.PanelMain.Location = new System.Drawing.Point(0, 0);
	        this.PanelMain.Name = "PanelMain";
	        this.PanelMain.Size = new System.Drawing.Size(881, 372);
	        this.PanelMain.TabIndex = 811;
	        // 
	        // panelControl1
	        // 
	        this.panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
	        this.panelControl1.Controls.Add(this.panelControl2);
	        this.panelControl1.Controls.Add(this.gridControl1);
	        this.panelControl1.Dock = System.Windows.Forms.DockStyle.Fill;
	        this.panelControl1.Location = new System.Drawing.Point(2, 2);
	        this.panelControl1.Name = "panelControl1";
	        this.panelControl1.Size = new System.Drawing.Size(877, 368);
	        this.panelControl1.TabIndex = 825;
	        // 
	        // panelControl2
	        // 
	        this.panelControl2.Controls.Add(this.BtnSave);
	        this.panelControl2.Controls.Add(this.labelControl8);
	        this.panelControl2.Controls.Add(this.AnswerList);
	        this.panelControl2.Controls.Add(this.labelControl2);
	        this.panelControl2.Controls.Add(this.TxtAnswer);
	        this.panelControl2.Controls.Add(this.labelControl5);
	        this.panelControl2.Controls.Add(this.Question);
	        this.panelControl2.Controls.Add(this.Multiple);
	        this.panelControl2.Controls.Add(this.labelControl4);
	        this.panelControl2.Controls.Add(this.TxtType);
	        this.panelControl2.Controls.Add(this.Required);
	        this.panelControl2.Controls.Add(this.labelControl3);
	        this.panelControl2.Controls.Add(this.TxtID);
	        this.panelControl2.Controls.Add(this.labelControl1);
	        this.panelControl2.Controls.Add(this.TxtLabTestName);
	        this.panelControl2.Dock = System.Windows.Forms.DockStyle.Right;
	        this.panelControl2.Location = new System.Drawing.Point(685, 2);
	        this.panelControl2.Name = "panelControl2";
	        this.panelControl2.Size = new System.Drawing.Size(190, 364);
	        this.panelControl2.TabIndex = 2;
	        // 
	        // BtnSave
	        // 
	        this.BtnSave.Location = new System.Drawing.Point(105, 326);
	        this.BtnSave.Name = "BtnSave";
	        this.BtnSave.Size = new System.Drawing.Size(75, 23);
	        this.BtnSave.TabIndex = 7;
	        this.BtnSave.Text = "&Add";
	        // 
	        // labelControl8
	        // 
	        this.labelControl8.Location = new System.Drawing.Point(10, 280);
	        this.labelControl8.Name = "labelControl8";
	        this.labelControl8.Size = new System.Drawing.Size(40, 13);
	        this.labelControl8.TabIndex = 13;
	        this.labelControl8.Text = "&Answers";
	        // 
	        // AnswerList
	        // 
	        this.AnswerList.Location = new System.Drawing.Point(10, 297);
	        this.AnswerList.Name = "AnswerList";
	        this.AnswerList.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
	        new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
	        this.AnswerList.Size = new System.Drawing.Size(171, 20);
	        this.AnswerList.TabIndex = 6;
	        // 
	        // labelControl2
	        // 
	        this.labelControl2.Location = new System.Drawing.Point(10, 213);
	        this.labelControl2.Name = "labelControl2";
	        this.labelControl2.Size = new System.Drawing.Size(50, 13);
	        this.labelControl2.TabIndex = 11;
	        this.labelControl2.Text = "Answer";
	        // 
	        // TxtAnswer
	        // 
	        this.TxtAnswer.Enabled = false;
	        this.TxtAnswer.Location = new System.Drawing.Point(10, 231);
	        this.TxtAnswer.Name = "TxtAnswer";
	        this.TxtAnswer.Size = new System.Drawing.Size(171, 47);
	        this.TxtAnswer.TabIndex = 5;
	        // 
	        // labelControl5
	        // 
	        this.labelControl5.Location = new System.Drawing.Point(10, 152);
	        this.labelControl5.Name = "labelControl5";
	        this.labelControl5.Size = new System.Drawing.Size(61, 13);
	        this.labelControl5.TabIndex = 9;
	        this.labelControl5.Text = "&Answer Text";
	        // 
	        // Question
	        // 
	        this.Question.Location = new System.Drawing.Point(10, 168);
	        this.Question.Name = "Question";
	        this.Question.Size = new System.Drawing.Size(171, 44);
	        this.Question.TabIndex = 4;
	        // 
	        // Multiple
	        // 
	        this.Multiple.Location = new System.Drawing.Point(111, 111);
	        this.Multiple.Name = "Multiple";
	        this.Multiple.Properties.Caption = "Multiple";
	        this.Multiple.Properties.ReadOnly = true;
	        this.Multiple.Size = new System.Drawing.Size(75, 19);
	        this.Multiple.TabIndex = 2;
	        this.Multiple.TabStop = false;
	        // 
	        // labelControl4
	        // 
	        this.labelControl4.Location = new System.Drawing.Point(10, 113);
	        this.labelControl4.Name = "labelControl4";
	        this.labelControl4.Size = new System.Drawing.Size(55, 13);
	        this.labelControl4.TabIndex = 6;
	        this.labelControl4.Text = "Answer Type";
	        // 
	        // TxtType
	        // 
	        this.TxtType.Location = new System.Drawing.Point(10, 130);
	        this.TxtType.Name = "TxtType";
	        this.TxtType.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
	        new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
	        this.TxtType.Size = new System.Drawing.Size(171, 20);
	        this.TxtType.TabIndex = 3;
	        // 
	        // Required
	        // 
	        this.Required.Location = new System.Drawing.Point(114, 3);
	        this.Required.Name = "Required";
	        this.Required.Properties.Caption = "Required";
	        this.Required.Properties.ReadOnly = true;
	        this.Required.Size = new System.Drawing.Size(75, 19);
	        this.Required.TabIndex = 0;
	        this.Required.TabStop = false;
	        // 
	        // labelControl3
	        // 
	        this.labelControl3.Location = new System.Drawing.Point(10, 47);
	        this.labelControl3.Name = "labelControl3";
	        this.labelControl3.Size = new System.Drawing.Size(68, 13);
	        this.labelControl3.TabIndex = 3;
	        this.labelControl3.Text = "Question Text";
	        // 
	        // TxtID
	        // 
	        this.TxtID.Location = new System.Drawing.Point(10, 64);
	        this.TxtID.Name = "TxtID";
	        this.TxtID.Properties.ReadOnly = true;
	        this.TxtID.Size = new System.Drawing.Size(171, 46);
	        this.TxtID.TabIndex = 1;
	        this.TxtID.TabStop = false;
	        // 
	        // labelControl1
	        // 
	        this.labelControl1.Location = new System.Drawing.Point(10, 6);
	        this.labelControl1.Name = "labelControl1";
	        this.labelControl1.Size = new System.Drawing.Size(71, 13);
	        this.labelControl1.TabIndex = 1;
	        this.labelControl1.Text = "Question Code";
	        // 
	        // TxtLabTestName
	        // 
	        this.TxtLabTestName.Location = new System.Drawing.Point(10, 24);
	        this.TxtLabTestName.Name = "TxtLabTestName";
	        this.TxtLabTestName.Properties.ReadOnly = true;
	        this.TxtLabTestName.Size = new System.Drawing.Size(171, 20);
	        this.TxtLabTestName.TabIndex = 0;
	        this.TxtLabTestName.TabStop = false;
	        // 
	        // gridControl1
	        // 
	        this.gridControl1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
	        | System.Windows.Forms.AnchorStyles.Right)));
	        this.gridControl1.Location = new System.Drawing.Point(0, 0);
	        this.gridControl1.MainView = this.GridView1;
	        this.gridControl1.Name = "gridControl1";
	        this.gridControl1.Size = new System.Drawing.Size(675, 372);
	        this.gridControl1.TabIndex = 1;
	        this.gridControl1.TabStop = false;
	        this.gridControl1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
	        this.GridView1});
	        // 
	        // GridView1
	        // 
	        this.GridView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
	        this.Test,
	        this.TestName,
	        this.QuestionCode,
	        this.QuestionText,
	        this.QuestionType,
	        this.Answer,
	        this.Line});
	        this.GridView1.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFullFocus;
	        this.GridView1.GridControl = this.gridControl1;
	        this.GridView1.Name = "GridView1";
	        this.GridView1.OptionsBehavior.Editable = false;
	        this.GridView1.OptionsBehavior.ReadOnly = true;
	        this.GridView1.OptionsView.ShowGroupPanel = false;
	        // 
	        // Test
	        // 
	        this.Test.Caption = "Test";
	        this.Test.FieldName = "Test";
	        this.Test.Name = "Test";
	        this.Test.Visible = true;
	        this.Test.VisibleIndex = 0;
	        // 
	        // TestName
	        // 
	        this.TestName.Caption = "Question Code";
	        this.TestName.FieldName = "TestName";
	        this.TestName.Name = "TestName";
	        this.TestName.Visible = true;
	        this.TestName.VisibleIndex = 1;
	        // 
	        // QuestionCode
	        // 
	        this.QuestionCode.Caption = "Required";
	        this.QuestionCode.FieldName = "Required";
	        this.QuestionCode.Name = "QuestionCode";
	        this.QuestionCode.Visible = true;
	        this.QuestionCode.VisibleIndex = 2;
	        // 
	        // QuestionText
	        // 
	        this.QuestionText.Caption = "Question Text";
	        this.QuestionText.FieldName = "QuestionText";
	        this.QuestionText.Name = "QuestionText";
	        this.QuestionText.Visible = true;
	        this.QuestionText.VisibleIndex = 3;
	        // 
	        // QuestionType
	        // 
	        this.QuestionType.Caption = "&Answer Text";
	        this.QuestionType.FieldName = "QuestionType";
	        this.QuestionType.Name = "QuestionType";
	        this.QuestionType.Visible = true;
	        this.QuestionType.VisibleIndex = 4;
	        // 
	        // Answer
	        // 
	        this.Answer.Caption = "Answer";
	        this.Answer.FieldName = "Answer";
	        this.Answer.Name = "Answer";
	        this.Answer.Visible = true;
	        this.Answer.VisibleIndex = 5;
	        // 
	        // Line
	        // 
	        this.Line.Caption = "Line";
	        this.Line.FieldName = "Line";
	        this.Line.Name = "Line";
	        // 
	        // ExpressOrderRequisitionAOE
	        // 
	        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
	        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
	        this.Controls.Add(this.PanelMain);
	        this.Name = "ExpressOrderRequisitionAOE";
	        this.Size = new System.Drawing.Size(881, 372);
	        ((System.ComponentModel.ISupportInitialize)(this.PanelMain)).EndInit();
	        this.PanelMain.ResumeLayout(false);
	        ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
	        this.panelControl1.ResumeLayout(false);
	        ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).EndInit();
	        this.panelControl2.ResumeLayout(false);
	        this.panelControl2.PerformLayout();
	        ((System.ComponentModel.ISupportInitialize)(this.AnswerList.Properties)).EndInit();
	        ((System.ComponentModel.ISupportInitialize)(this.TxtAnswer.Properties)).EndInit();
	        ((System.ComponentModel.ISupportInitialize)(this.Question.Properties)).EndInit();
	        ((System.ComponentModel.ISupportInitialize)(this.Multiple.Properties)).EndInit();
	        ((System.ComponentModel.ISupportInitialize)(this.TxtType.Properties)).EndInit();
	        ((System.ComponentModel.ISupportInitialize)(this.Required.Properties)).EndInit();
	        ((System.ComponentModel.ISupportInitialize)(this.TxtID.Properties)).EndInit();
	        ((System.ComponentModel.ISupportInitialize)(this.TxtLabTestName.Properties)).EndInit();
	        ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).EndInit();
	        ((System.ComponentModel.ISupportInitialize)(this.GridView1)).EndInit();
	        this.ResumeLayout(false);
        }

        #endregion
    }
}
