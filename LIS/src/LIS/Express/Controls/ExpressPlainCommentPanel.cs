/*
 * Hosts a memo editor whose text is exposed through two properties and can also be edited in a
 * larger pop-out dialog. The pop-out handler copies the current text into a fresh memo on a
 * separate form and passes that form with ParentForm to ShowDialogTracked. It then writes the
 * dialog's text back through PlainText, so edits made there replace the inline text once the call
 * returns.
 */
namespace LIS.Express.Controls
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using DevExpress.XtraEditors;
    using DevExpress.XtraEditors.Repository;
    using DevExpress.XtraGrid.Views.Grid;
    using DevExpress.XtraGrid.Columns;

    public class ExpressPlainCommentPanel : DevExpress.XtraEditors.XtraUserControl, App.Billing.ISearchModeToggle
    {
        #region Fields

        private bool ignoredOnSearch;

        private System.ComponentModel.IContainer components;
        private DevExpress.XtraEditors.PanelControl rightPanel;
        private DevExpress.XtraEditors.PanelControl editorPanel;
        private DevExpress.XtraEditors.SimpleButton popOutButton;
        private DevExpress.XtraEditors.PanelControl buttonPanel;
        private DevExpress.XtraEditors.MemoEdit PlainTextEditor;

        #endregion

        #region Constructors

        public ExpressPlainCommentPanel()
        {
            // This call is required by the Windows.Forms Designer
            InitializeComponent();
        }

        #endregion

        #region Properties

        /// <summary>
        /// Reads and writes the same editor text as PlainText, but this setter passes null straight
        /// through instead of turning it into an empty string.
        /// </summary>
        public string CommentsText
        {
            get
            {
                return PlainTextEditor.Text;
            }

            set
            {
                PlainTextEditor.Text = value;
            }
        }

        /// <summary>
        /// The text is copied back however the dialog ends, since no dialog result is checked.
        /// </summary>
        private void PopOutButton_Click(object sender, System.EventArgs e)
        {
            MemoEdit PlainMemoEdit = new MemoEdit();

            PlainMemoEdit.BackColor = System.Drawing.SystemColors.Info;
            PlainMemoEdit.Dock = System.Windows.Forms.DockStyle.Fill;
            PlainMemoEdit.Text = PlainText;

            App.Billing.ScannerForm plainMemoEditForm = new App.Billing.ScannerForm();
            plainMemoEditForm.Width = 500;
            plainMemoEditForm.Height = 500;
            plainMemoEditForm.Text = LIS.Properties.Resources.CommentsText;
            plainMemoEditForm.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            plainMemoEditForm.Controls.Add(PlainMemoEdit);
            plainMemoEditForm.HookInputControls(plainMemoEditForm);
            App.Billing.WinFormsHelpers.ShowDialogTracked(plainMemoEditForm, ParentForm);

            PlainText = PlainMemoEdit.Text;
        }

        public string PlainText
        {
            get
            {
                return PlainTextEditor.Text;
            }
            set
            {
                PlainTextEditor.Text = value == null ? string.Empty : value;
            }
        }

        public bool IgnoredOnSearch
        {
            get
            {
                return ignoredOnSearch;
            }
            set
            {
                ignoredOnSearch = value;
            }
        }

        #endregion

        #region Methods

        public void Clear()
        {
            PlainTextEditor.Text = string.Empty;
        }

        /// <summary>
        /// Both mode changes enable the editor, so it stays editable in and out of search mode.
        /// </summary>
        public void ToSearchMode()
        {
            PlainTextEditor.Enabled = true;
        }

        public void CancelSearchMode()
        {
            PlainTextEditor.Enabled = true;
        }

        protected override void Dispose(bool disposing)
        {
            // Components are released only on an explicit Dispose call, not from a finalizer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: the editor fills the body, and a narrow right strip docks a bottom
        /// panel that holds the pop-out button. Layout stays suspended until every child is added.
        /// </summary>
        private void InitializeComponent()
        {
            rightPanel = new DevExpress.XtraEditors.PanelControl();
            buttonPanel = new DevExpress.XtraEditors.PanelControl();
            popOutButton = new DevExpress.XtraEditors.SimpleButton();
            editorPanel = new DevExpress.XtraEditors.PanelControl();
            PlainTextEditor = new DevExpress.XtraEditors.MemoEdit();
            ((System.ComponentModel.ISupportInitialize)rightPanel).BeginInit();
            rightPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)buttonPanel).BeginInit();
            buttonPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)editorPanel).BeginInit();
            editorPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)PlainTextEditor.Properties).BeginInit();
            SuspendLayout();
            // 
            // rightPanel
            // 
            rightPanel.Appearance.BackColor = System.Drawing.SystemColors.ControlLightLight;
            rightPanel.Appearance.Options.UseBackColor = true;
            rightPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            rightPanel.Controls.Add(buttonPanel);
            rightPanel.Dock = System.Windows.Forms.DockStyle.Right;
            rightPanel.Location = new System.Drawing.Point(555, 0);
            rightPanel.Name = App.Billing.ResourceStrings.GetString2(105724);
            rightPanel.Size = new System.Drawing.Size(31, 285);
            rightPanel.TabIndex = 1;
            // 
            // buttonPanel
            // 
            buttonPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            buttonPanel.Controls.Add(popOutButton);
            buttonPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            buttonPanel.Location = new System.Drawing.Point(0, 134);
            buttonPanel.Name = App.Billing.ResourceStrings.GetString2(158352);
            buttonPanel.Size = new System.Drawing.Size(31, 151);
            buttonPanel.TabIndex = 0;
            // 
            // popOutButton
            // 
            popOutButton.ImageOptions.Image = LIS.Properties.Resources.PopOut2_img16;
            popOutButton.Location = new System.Drawing.Point(1, 123);
            popOutButton.Name = App.Billing.ResourceStrings.GetString2(364432);
            popOutButton.Size = new System.Drawing.Size(27, 23);
            popOutButton.TabIndex = 1;
            popOutButton.ToolTip = App.Billing.ResourceStrings.GetString2(364453);
            popOutButton.Click += new System.EventHandler(PopOutButton_Click);
            // 
            // editorPanel
            // 
            editorPanel.Appearance.BackColor = System.Drawing.SystemColors.ControlLightLight;
            editorPanel.Appearance.Options.UseBackColor = true;
            editorPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            editorPanel.Controls.Add(PlainTextEditor);
            editorPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            editorPanel.Location = new System.Drawing.Point(0, 0);
            editorPanel.Name = App.Billing.ResourceStrings.GetString2(169448);
            editorPanel.Padding = new System.Windows.Forms.Padding(1);
            editorPanel.Size = new System.Drawing.Size(555, 285);
            editorPanel.TabIndex = 0;
            // 
            // PlainTextEditor
            // 
            PlainTextEditor.Dock = System.Windows.Forms.DockStyle.Fill;
            PlainTextEditor.Location = new System.Drawing.Point(3, 3);
            PlainTextEditor.Name = App.Billing.ResourceStrings.GetString2(364470);
            PlainTextEditor.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            PlainTextEditor.Size = new System.Drawing.Size(549, 279);
            PlainTextEditor.TabIndex = 0;
            // 
            // ExpressPlainCommentPanel
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Controls.Add(editorPanel);
            Controls.Add(rightPanel);
            Name = App.Billing.ResourceStrings.GetString2(364493);
            Size = new System.Drawing.Size(586, 285);
            ((System.ComponentModel.ISupportInitialize)rightPanel).EndInit();
            rightPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)buttonPanel).EndInit();
            buttonPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)editorPanel).EndInit();
            editorPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)PlainTextEditor.Properties).EndInit();
            ResumeLayout(false);
        }

        #endregion
    }
}
