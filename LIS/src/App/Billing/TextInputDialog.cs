#region

using System.Windows.Forms;
using LIS.Properties;

#endregion

namespace App.Billing
{
    /// <summary>
    /// Reusable dialog form for a single line of user input
    /// </summary>
    internal partial class TextInputDialog : ScannerForm
    {
        public TextInputDialog(string textContent = null)
        {
            InitializeComponent();
            textEdit.Text = textContent;
        }

        public string EnteredValue => textEdit.Text;

        public void SetTitle(string content)
        {
            Text = content;
        }
        
        /// <summary>
        /// The entry is required, and text that is only whitespace counts as empty. Any earlier
        /// error is cleared first so that a corrected entry does not keep its old marker.
        /// </summary>
        private bool Validate()
        {
            ClearFieldError(textEdit);

            var validationResult = true;

            if (string.IsNullOrWhiteSpace(textEdit.Text))
            {
                SetFieldError(textEdit, ReviewStage.Submitted, Resources.RequiredFieldMessage, ErrorIconAlignment.MiddleRight);
                validationResult = false;   
            }

            return validationResult;
        }
        
        /// <summary>
        /// Handles Ok Button
        /// Validates the entry and marks DialogResult as OK
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnOkClick(object sender, System.EventArgs e)
        {
            if (!Validate())
            {
                return;
            }
            // DialogResult is set only after validation passes. Until then the dialog stays open
            // with the field error showing, and Cancel closes it through its own DialogResult.
            DialogResult = DialogResult.OK;
        }
    }
}
