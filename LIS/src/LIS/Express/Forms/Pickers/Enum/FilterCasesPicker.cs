/*
 * Case filter for pickers, with the same five members as CaseFilterEnum.
 */
namespace LIS.Express.Forms.Pickers.Enum
{
    public enum FilterCasesPicker
    {
        OpenCases,
        ClosedCases,
        MyCases,
        MyOpenCases,
        AllCases
    }
}
