/*
 * Holds one test on a requisition, adding frequency, the owning requisition id, an optional
 * position and comment text to the base test fields.
 */
using MIVITIX.LIS.Reports.Express.ViewModels.Base;

namespace MIVITIX.LIS.Reports.Express.ViewModels.Requisitions
{
    public class RequisitionTestViewModel : RequisitionTestBaseViewModel
    {
        public string Frecuency { get; set; }
        public int RequisitionId { get; set; }


        /// <summary>
        /// Nullable, so an unset position stays distinct from zero.
        /// </summary>
        public  int? PhyPosition { get; set; }

        public string StandindOrderRequisitionComment { get; set; }

        public string TestSpecimentComment { get; set; }

        public string ClinicalSignificance { get; set; }
    }
}
