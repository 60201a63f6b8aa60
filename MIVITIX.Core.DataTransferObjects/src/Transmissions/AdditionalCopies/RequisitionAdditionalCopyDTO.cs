/*
 * Mirrors a requisition's additional copy entity field by field in a [Serializable] class keyed by
 * RequisitionId; unlike the order variant, it has no IncludeLabResultsDocuments flag.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MIVITIX.Core.Domain.Data.Entities.Transmissions.AdditionalCopies;
using MIVITIX.Core.Shared.Enums;

namespace MIVITIX.Core.DataTransferObjects.Transmissions.AdditionalCopies
{
    [Serializable]
    public class RequisitionAdditionalCopyDTO : LISDTO
    {
        public RequisitionAdditionalCopyDTO()
        {
        }

        public RequisitionAdditionalCopyDTO(RequisitionAdditionalCopy o)
        {
            Id = o.Id;
            RequisitionId = o.RequisitionId;
            DestinationId = o.DestinationId;
            Attention = o.Attention;
            Body = o.Body;
            Status = o.Status;
            Email = o.Email;
            Fax = o.Fax;
            SelectAutomaticallyAllTests = o.SelectAutomaticallyAllTests;
            // Null Tests stays null; otherwise each test is copied into a new TestSelectedDTO
            // without TestName, and ToList builds the list at once, so later changes to the
            // entity's collection are not seen.
            Tests = o.Tests?.Select(x => new TestSelectedDTO(x))
                .ToList();
        }

        public int RequisitionId { get; set; }

        public int? DestinationId { get; set; }

        public string Attention { get; set; }

        public string Body { get; set; }

        public AdditionalCopyStatus Status { get; set; }

        public string Email { get; set; }

        public string Fax { get; set; }

        public bool SelectAutomaticallyAllTests { get; set; }

        public IList<TestSelectedDTO> Tests { get; set; }
    }
}
