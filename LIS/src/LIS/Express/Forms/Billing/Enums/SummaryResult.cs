/*
 * Six result values; None is first, so it is the default (0).
 */
namespace LIS.Express.Forms.Billing.Enums
{
    public enum SummaryResult
    {
        None,
        Success,
        Overwritten,
        Equals,
        Contains,
        Contained
    }
}
