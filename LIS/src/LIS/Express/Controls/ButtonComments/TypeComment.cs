using DevExpress.XtraEditors;
using MIVITIX.Core.BusinessLogic;

namespace LIS.Express.Controls.ButtonComments
{
    /// <summary>
    /// Especifica para que widget es el comentario
    /// </summary>
    public enum TypeComment
    {
        /// <summary>
        /// Description
        /// </summary>
        Description = 0,

        /// <summary>
        /// Comment
        /// </summary>
        Comment = 1,

        /// <summary>
        /// Internal Comment
        /// </summary>
        InternalComment = 2,

        /// <summary>
        /// Comment of the tab
        /// </summary>
        TabComment = 3
    }
}
