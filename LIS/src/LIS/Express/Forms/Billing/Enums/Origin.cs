/*
 * Two origins a billing record can have: Patient or Client.
 */
namespace LIS.Express.Forms.Billing.Enums
{
    public enum Origin
    {
        Patient,
        Client
    }
}
