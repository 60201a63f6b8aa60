/*
 * Billing file formats: EDI is 0 and Form1500 is 1.
 */
namespace MIVITIX.Core.Shared.Enums
{
    public enum BillingFileType
    {
        EDI,
        Form1500
    }
}
