/*
 * Collects comment strings in a list that starts empty and can be read, appended to or replaced.
 */
namespace Bindings
{
    internal class CommentBuffer
    {
        private System.Collections.Generic.IList<string> _comments;
        public CommentBuffer()
        {
            Comments = new System.Collections.Generic.List<string>();
        }
        public System.Collections.Generic.IList<string> Comments { get { return _comments; } set { _comments = value; } }
    }
}
