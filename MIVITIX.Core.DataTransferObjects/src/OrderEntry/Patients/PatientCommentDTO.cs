/*
 * Groups a patient's free-text comments, one string for each use such as requisitions, statements,
 * invoices or other, plus an order-entry alert and a list of internal comment entries.
 */
namespace MIVITIX.Core.DataTransferObjects.OrderEntry.Patients
{
    using global::System.Collections.Generic;
    using MIVITIX.Core.DataTransferObjects.Common.Comments;

    public class PatientCommentDTO : LISDTO
    {
        #region Properties

        public string RequisitionsComment { get; set; }

        public string OrderEntryAlert { get; set; }

        public string StatementsComment { get; set; }

        public string InvoicesComment { get; set; }

        public string OtherComment { get; set; }

        public List<PatientInternalCommentDTO> InternalComments { get; set; }

        #endregion Properties
    }
}
