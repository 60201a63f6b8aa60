/*
 * String keys for two report parameters: a blank requisition code and reference labs.
 */
namespace MIVITIX.LIS.Reports.Express.Enums
{
    public static class ReportOwnerParamNames
    {
        public const string BlankRequisitionCode = "BlankReqCode";
        public const string ReferenceLabs = "ReferenceLabs";
    }
}
