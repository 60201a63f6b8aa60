/*
 * Three filter choices for listing charges by whether they have a price.
 */
namespace LIS.Express.Forms.Billing.Enums
{
    public enum ChargesFilters
    {
        WithPrice,
        WithoutPrice,
        All
    }
}
