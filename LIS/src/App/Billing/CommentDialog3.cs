using System;
using System.Linq;
using System.Windows.Forms;

namespace App.Billing
{
    /// <summary>
    /// Small options dialog asked for before a grid report or export: a title line, one yes/no
    /// option and free lines of text. The callers read EnteredTitle, IsIncluded and CommentLines
    /// after an OK result, each giving the values its own meaning (report title or filter,
    /// landscape or preview, comment lines or columns).
    /// </summary>
    internal partial class CommentDialog3 : ScannerForm
    {
        public CommentDialog3()
        {
            InitializeComponent();
            this.simpleButton_Accept.Click += SimpleButton_Accept_Click;
            this.simpleButton_Cancel.Click += SimpleButton_Cancel_Click;
        }

        /// <summary>
        /// The text typed in the title box.
        /// </summary>
        public string EnteredTitle
        {
            get => this.titleEdit.Text;
        }

        /// <summary>
        /// The state of the option check box.
        /// </summary>
        public bool IsIncluded
        {
            get => this.includeCheck.Checked;
        }

        /// <summary>
        /// The lines typed in the comment box, without empty lines.
        /// </summary>
        public string[] CommentLines
        {
            get => (this.commentLinesEdit.Text ?? string.Empty).Split(new[] { "\r\n", "\n" }, StringSplitOptions.None).Where(line => !string.IsNullOrWhiteSpace(line)).ToArray();
        }

        private void SimpleButton_Accept_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void SimpleButton_Cancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }
    }
}
