/*
 * Names the toxicology result sections; the members have default values counting from 0 in
 * declaration order.
 */
namespace MIVITIX.LIS.Reports.Express.DataExpress.Toxicology
{
    public enum ToxicologyRegionEnum
    {
        Normal,
        Abnormal,
        ImmunoassayScreen,
        ValidityResult,
        ExpectedPositive,
        UnexpectedPositive,
        UnexpectedNegative,
        Previuos,
        OtherMedications,

        /// <summary>
        /// AlphaResult comes last, so its value is 9.
        /// </summary>
        AlphaResult
    }
}
