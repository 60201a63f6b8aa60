/*
 * Invoice charge kinds. ADDITIONAL_FEE aliases AdditionalFee (2), and the values 0 and 3 are
 * unnamed.
 */
namespace MIVITIX.Core.Shared.Enums
{
    public enum InvoicePerDiemType
    {
        PerDiem = 1,
        AdditionalFee = 2,
        ADDITIONAL_FEE = AdditionalFee,
        Regular = 4
    }
}
