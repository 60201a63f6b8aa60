/*
 * Five filters for listing customer-service cases, from open cases to all cases.
 */
namespace LIS.Express.Forms.CustomerServices.Cases.Enums
{
    public enum CaseFilterEnum
    {
        OpenCases,
        ClosedCases,
        MyCases,
        MyOpenCases,
        AllCases
    }
}
