/*
 * Carries the patient code, results, comment text and internal comments shared by order-result
 * models, on top of LISDTO. Its properties are plain fields and raise no change notices.
 */
using System.Collections.Generic;
using MIVITIX.Core.DataTransferObjects;
using MIVITIX.Core.DataTransferObjects.Common.Comments;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Orders;
using MIVITIX.Core.DataTransferObjects.Results;

namespace App.Billing
{
    class OrderResultBase : LISDTO
    {
        private string patientCode;
        private List<EditableResult> results;
        private string comments;
        private List<OrderInternalCommentDTO> internalComments;

        public OrderResultBase()
        {
            // Both lists start empty so callers can add items without a null check. The
            // OrderResultDTO map ignores Results, so it stays empty until results are added
            // separately.
            Results = new List<EditableResult>();
            InternalComments = new List<OrderInternalCommentDTO>();
        }
        public string PatientCode
        {
            get => patientCode;
            set => patientCode = value;
        }
        public List<EditableResult> Results
        {
            get => results;
            set => results = value;
        }
        public string Comments
        {
            get => comments;
            set => comments = value;
        }
        public List<OrderInternalCommentDTO> InternalComments
        {
            get => internalComments;
            set => internalComments = value;
        }
    }
}
