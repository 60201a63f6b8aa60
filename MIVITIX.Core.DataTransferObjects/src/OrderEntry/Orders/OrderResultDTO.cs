/*
 * Order data for results work: order code and status, client and patient details, dates, run
 * number, comments, test names, and related lists of ids, files, collection sites and cases. It
 * has no logic beyond its constructor, which makes some lists empty.
 */
using System;
using System.Collections.Generic;
using MIVITIX.Core.DataTransferObjects.Common.Cases;
using MIVITIX.Core.DataTransferObjects.Common.CollectionSites;
using MIVITIX.Core.DataTransferObjects.Common.Comments;
using MIVITIX.Core.Shared.Enums;

namespace MIVITIX.Core.DataTransferObjects.OrderEntry.Orders
{
    public class OrderResultDTO : LISDTO
    {
        /// <summary>
        /// Starts five lists empty so callers can add to them without a null check; Results and
        /// Cases are not created and remain null until assigned.
        /// </summary>
        public OrderResultDTO()
        {
            InternalComments = new List<OrderInternalCommentDTO>();
            Medications = new List<int>();
            Physicians = new List<int>();
            InstrumentFiles = new List<string>();
            CollectionSites = new List<CollectionSiteDTO>();
        }

        #region Properties

        public string Code { get; set; }
        public int ClientId { get; set; }
        public string Client { get; set; }
        public int PatientId { get; set; }
        public string PatientCode { get; set; }
        public string LastName { get; set; }
        public string FirstName { get; set; }
        public DateTime? Birthdate { get; set; }
        public OrderStatus Status { get; set; }
        public DateTime OrderDate { get; set; }
        public DateTime? CollectionDate { get; set; }
        /// <summary>
        /// RunNumber is a plain int, so it is 0 until set.
        /// </summary>
        public int RunNumber { get; set; }
        public string ReportComment { get; set; }
        public string Unit { get; set; }
        /// <summary>
        /// Results is a list of ids, while MainTests is a single string.
        /// </summary>
        public List<int> Results { get; set; }
        public string MainTests { get; set; }

        public List<string> InstrumentFiles { get; set; }

        public List<OrderInternalCommentDTO> InternalComments { get; set; }

        public List<int> Medications { get; set; }

        public List<int> Physicians { get; set; }

        public List<CollectionSiteDTO> CollectionSites { get; set; }

        public List<CaseReleaseDTO> Cases { get; set; }

        public string Gender { get; set; }

        #endregion
    }
}
