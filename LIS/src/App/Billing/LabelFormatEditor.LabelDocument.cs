using System;
using System.Drawing;
using System.Windows.Forms;

namespace App.Billing
{
    internal partial class LabelFormatEditor
    {
        /// <summary>
        /// The label designer the editor opens: a dialog over the label format's XML template. OK keeps the edited
        /// template, which the caller reads from GetXmlAsString; Cancel leaves it as it was.
        /// </summary>
        private sealed class LabelDocument : Form
        {
            private readonly TextBox xmlTextBox;

            public LabelDocument(string xmlTemplate)
            {
                xmlTextBox = new TextBox
                {
                    Multiline = true,
                    ScrollBars = ScrollBars.Both,
                    WordWrap = false,
                    AcceptsReturn = true,
                    AcceptsTab = true,
                    Dock = DockStyle.Fill,
                    Font = new Font(FontFamily.GenericMonospace, 9F),
                    Text = xmlTemplate ?? string.Empty
                };

                var okButton = new Button { Text = "OK", DialogResult = DialogResult.OK, Anchor = AnchorStyles.Top | AnchorStyles.Right };
                var cancelButton = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Anchor = AnchorStyles.Top | AnchorStyles.Right };
                var buttonPanel = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, Height = 36 };
                buttonPanel.Controls.Add(cancelButton);
                buttonPanel.Controls.Add(okButton);

                Controls.Add(xmlTextBox);
                Controls.Add(buttonPanel);
                AcceptButton = okButton;
                CancelButton = cancelButton;
                StartPosition = FormStartPosition.CenterParent;
                Size = new Size(800, 600);
            }

            public string GetXmlAsString => xmlTextBox.Text;
        }
    }
}
