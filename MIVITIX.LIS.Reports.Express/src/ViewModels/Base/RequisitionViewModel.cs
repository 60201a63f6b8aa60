using MIVITIX.Core.BusinessLogic.Utils;
using MIVITIX.Core.Shared.Enums;
using System;
using System.Linq;

namespace MIVITIX.LIS.Reports.Express.ViewModels.Base
{
    public class RequisitionViewModel
    {
        #region Public Properties

        /// <summary>
        /// Requisition identifier; the other members are descriptive values for display.
        /// </summary>
        public int Id { get; set; }

        /// <summary>
        /// Requisition Code.
        /// </summary>
        public string Code { get; set; }
        
        /// <summary>
        /// Field CollectionDate from Requisition table.
        /// </summary>
        public DateTime CollectionDate { get; set; }

        /// <summary>
        /// Requisition Comments.
        /// </summary>
        public string RequisitionComments { get; set; }

        /// <summary>
        /// Requisition Physician Requester Full Name.
        /// </summary>
        public string Physician { get; internal set; }

        /// <summary>
        /// Alert information.
        /// </summary>
        public string Alert { get; set; }

        /// <summary>
        /// Requisition Type Name.
        /// </summary>
        public string RequisitionType { get; set; }

        #endregion Public Properties
    }
}
