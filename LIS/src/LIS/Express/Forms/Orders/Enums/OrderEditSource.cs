/*
 * Two values telling whether an order edit comes from Invoice or Default.
 */
namespace LIS.Express.Forms.Orders.Enums
{
    public enum OrderEditSource
    {
        Invoice,
        Default
    }
}
