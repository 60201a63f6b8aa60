/*
 * Modal comment dialog that closes only with non-empty text or on cancel. Accept with empty text
 * sets an error on the message label and keeps the dialog open. Otherwise it closes with OK, and
 * callers then read Comments. Cancel closes with Cancel.
 */
using DevExpress.XtraEditors;
using System;
using System.Windows.Forms;

namespace App.Billing
{
    internal partial class CommentDialog2 : ScannerForm
    {
        public CommentDialog2()
        {
            InitializeComponent();
            // The handlers are attached after InitializeComponent, because the buttons exist only
            // once it has run.
            this.simpleButton_Accept.Click += SimpleButton_Accept_Click;
            this.simpleButton_Cancel.Click += SimpleButton_Cancel_Click;
        }

        /// <summary>
        /// The given value becomes the panel's comment text, so the dialog opens already filled.
        /// </summary>
        public void SetComments(string clientName)
        {
            this.expressCommentPanel.CommentsText = clientName;
        }

        public string Comments
        {
            get => this.expressCommentPanel.CommentsText;
        }

        private void SimpleButton_Accept_Click(object sender, EventArgs e)
        {
            // Only zero length is rejected, so text made only of spaces is still accepted.
            if (this.expressCommentPanel.CommentsText.Length == 0)
            {
                RequiredErrorProvider.SetError(labelControlMessage, "Operacion Invalida: no puede estar vacía");
                return;
            }
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// Se encarga de cancelar el comentario.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SimpleButton_Cancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }
    }
}
