/*
 * Wraps a CommentPermissions value in a reference type; it is set once in the constructor and is
 * read-only afterwards.
 */
using MIVITIX.Core.Domain.Data.Entities;
using System.Windows.Forms;

namespace App.Billing
{
    internal class ModeHolder
    {
        private CommentPermissions _mode;

        public ModeHolder(CommentPermissions mode) 
        {
            Mode = mode;
        }

        public CommentPermissions Mode 
        {
            get => _mode;
            private set => _mode = value; 
        }
    }
}
