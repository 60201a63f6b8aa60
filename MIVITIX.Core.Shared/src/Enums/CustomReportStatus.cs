/*
 * Custom report states, numbered 0 to 3 in declaration order.
 */
namespace MIVITIX.Core.Shared.Enums
{
    public enum CustomReportStatus
    {
        Normal = 0,
        Send = 1,
        Active = 2,
        Sended = 3
    }
}
