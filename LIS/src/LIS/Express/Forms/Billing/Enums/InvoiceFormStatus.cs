/*
 * Three modes an invoice form can run in: Add, Update or Manual.
 */
namespace LIS.Express.Forms.Billing.Enums
{
    public enum InvoiceFormStatus
    {
        Add,
        Update,
        Manual
    }
}
