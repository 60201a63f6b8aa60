using System;
using System.Windows.Forms;

namespace App.Billing
{
    internal partial class CommentEditor
    {
        /// <summary>
        /// Takes the rich edit control's own document-comment commands (new, edit, delete comment
        /// and the like) off its context menu before it opens: the text of this editor is itself
        /// the comment. Every other menu item stays as it is.
        /// </summary>
        private void HideCommentPopupItems(object sender, DevExpress.XtraRichEdit.PopupMenuShowingEventArgs e)
        {
            if (e.Menu == null)
            {
                return;
            }

            foreach (ToolStripItem item in e.Menu.Items)
            {
                if (item.Name.IndexOf("Comment", StringComparison.OrdinalIgnoreCase) >= 0)
                {
                    item.Visible = false;
                }
            }
        }
    }
}
