using System.Windows.Forms;

namespace App.Billing
{
    /// <summary>
    /// A comment shown as rich text in a comment tab (CommentTabControl.AddRichTextGroupTab), the
    /// plain counterpart of CommentEditor: the tab sets its Rtf.
    /// </summary>
    internal class CommentTextBox : RichTextBox
    {
    }
}
