/*
 * Holds a single option: the export format used for comments.
 */
using MIVITIX.Core.Shared.Enums;

namespace LIS.Services.Setting
{
    internal class CommentExportSetting
    {
        #region Properties

        public CommentsExportFormat ExportFormat { get; set; }

        #endregion
    }
}
