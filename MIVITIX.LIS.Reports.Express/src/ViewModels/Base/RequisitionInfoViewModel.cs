/*
 * Plain data holder for requisition header details. Collection date and time are separate text
 * fields, and Status is the only member typed as an enum.
 */
using MIVITIX.Core.Shared.Enums;

namespace MIVITIX.LIS.Reports.Express.ViewModels.Base
{
    public class RequisitionInfoViewModel
    {

        #region Public Properties

        public int Id { get; set; }

        public string CollectionDate { get; set; }


        public string CollectionTime { get; set; }

        public string Code { get; set; }

        public string EntryAlert { get; set; }

        public string Comment { get; set; }

        /// <summary>
        /// Typed as the RequisitionStatus enum, unlike the other descriptive fields, which are
        /// text.
        /// </summary>
        public RequisitionStatus Status { get; set; }

        public string Priority { get; set; }

        public string Fasting { get; set; }
        
        public string CollectedBy { get; set; }

        #endregion Public Properties
    }
}
