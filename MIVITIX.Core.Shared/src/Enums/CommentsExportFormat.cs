/*
 * Format for exported comments: plain text (0) or HTML (1).
 */
namespace MIVITIX.Core.Shared.Enums
{
    public enum CommentsExportFormat
    {
        PlainText = 0,
        Html = 1
    }
}
