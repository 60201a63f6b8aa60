using System;
using System.Windows.Forms;

namespace App.Billing
{
    internal partial class CommentEditor
    {
        /// <summary>
        /// Passes a text change of the rich edit control on as the editor's ContentChanged.
        /// </summary>
        private void RaiseContentChanged(object sender, EventArgs e)
        {
            contentChanged?.Invoke(this, e);
        }

        /// <summary>
        /// Passes a key of the rich edit control on as the editor's EditorKeyDown.
        /// </summary>
        private void RaiseEditorKeyDown(object sender, KeyEventArgs e)
        {
            keyDown?.Invoke(this, e);
        }
    }
}
