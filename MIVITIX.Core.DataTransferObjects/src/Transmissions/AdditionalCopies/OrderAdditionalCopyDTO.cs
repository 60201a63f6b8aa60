/*
 * Mirrors an order's additional copy entity field by field in a [Serializable] class keyed by
 * OrderId, with its tests converted to TestSelectedDTO.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MIVITIX.Core.Domain.Data.Entities.Transmissions.AdditionalCopies;
using MIVITIX.Core.Shared.Enums;

namespace MIVITIX.Core.DataTransferObjects.Transmissions.AdditionalCopies
{
    [Serializable]
    public class OrderAdditionalCopyDTO : LISDTO
    {
        public OrderAdditionalCopyDTO()
        {
        }

        public OrderAdditionalCopyDTO(OrderAdditionalCopy o)
        {
            Id = o.Id;
            OrderId = o.OrderId;
            DestinationId = o.DestinationId;
            Attention = o.Attention;
            Body = o.Body;
            Status = o.Status;
            Email = o.Email;
            Fax = o.Fax;
            SelectAutomaticallyAllTests = o.SelectAutomaticallyAllTests;
            // Null Tests stays null; otherwise each test becomes a TestSelectedDTO whose TestName
            // is left unset, and ToList makes the list a snapshot.
            Tests = o.Tests?.Select(x => new TestSelectedDTO(x))
                .ToList();
        }

        public int OrderId { get; set; }

        public int? DestinationId { get; set; }

        public string Attention { get; set; }

        public string Body { get; set; }

        public AdditionalCopyStatus Status { get; set; }

        public string Email { get; set; }

        public string Fax { get; set; }

        public bool SelectAutomaticallyAllTests { get; set; }

        /// <summary>
        /// The entity constructor does not set this, so it stays false unless a caller sets it.
        /// </summary>
        public bool IncludeLabResultsDocuments { get; set; }

        public IList<TestSelectedDTO> Tests { get; set; }
    }
}
