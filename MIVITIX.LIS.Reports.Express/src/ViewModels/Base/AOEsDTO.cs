/*
 * Carries two arrays of caption/value entries, OrderAOE and RequisitionAOE, attached to a report
 * row.
 */
namespace MIVITIX.LIS.Reports.Express.ViewModels.Base
{
    public class AOEsDTO
    {
        public Requisitions.CaptionValueDTO[] OrderAOE { get; set; }
        public Requisitions.CaptionValueDTO[] RequisitionAOE { get; set; }
    }
}
