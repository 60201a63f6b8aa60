/*
 * Carries one order for result editing. It holds the order's code, client, patient name and birth
 * date, status and dates, run number, report comment and unit. The editable results travel with
 * it, along with medication ids, instrument file names and internal comments.
 */
using System;
using System.Collections.Generic;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.Core.DataTransferObjects.Common.Comments;

namespace MIVITIX.Core.DataTransferObjects.Results
{
    public class OrderResultEditableDTO : LISDTO
    {
        public string Code { get; set; }
        public int ClientId { get; set; }
        public string Client { get; set; }
        public int PatientId { get; set; }
        public string LastName { get; set; }
        public string FirstName { get; set; }
        /// <summary>
        /// Birthdate and CollectionDate are nullable, so callers must handle a missing value, while
        /// OrderDate defaults to DateTime.MinValue when never set.
        /// </summary>
        public DateTime? Birthdate { get; set; }
        public OrderStatus Status { get; set; }
        public DateTime OrderDate { get; set; }
        public DateTime? CollectionDate { get; set; }
        public int RunNumber { get; set; }
        public string ReportComment { get; set; }
        public string Unit { get; set; }
        /// <summary>
        /// No constructor fills these lists, so Results and the other list properties stay null
        /// until assigned.
        /// </summary>
        public List<ResultEditableDTO> Results { get; set; }
        public string MainTests { get; set; }
        public List<int> MedicationIds { get; set; }
        public List<string> InstrumentFiles { get; set; }
        public List<OrderInternalCommentDTO> InternalComments { get; set; }
    }
}
