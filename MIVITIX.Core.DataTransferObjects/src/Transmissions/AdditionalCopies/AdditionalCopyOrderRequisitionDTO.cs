/*
 * Builds one flat, display-ready view of an additional copy from either a requisition copy or an
 * order copy entity. Both constructors run the same steps: they copy identity and text fields,
 * resolve the destination type, and project the chosen tests into ids and a joined name string.
 * They then pick EmailFax from the contact field that matches the resolved type. The parameterless
 * constructor leaves every property at its default for callers that fill it themselves.
 */
using MIVITIX.Core.Domain.Data.Entities.Transmissions.AdditionalCopies;
using MIVITIX.Core.Shared.Enums;
using System.Collections.Generic;
using System.Linq;

namespace MIVITIX.Core.DataTransferObjects.Transmissions.AdditionalCopies
{
    public class AdditionalCopyOrderRequisitionDTO : LISDTO
    {
        public AdditionalCopyOrderRequisitionDTO()
        {
        }

        public AdditionalCopyOrderRequisitionDTO(RequisitionAdditionalCopy entity)
        {
            Id = entity.Id;
            Active = entity.Active;
            DestinationId = entity.DestinationId;
            DestinationName = entity.Destination?.DestinationName;
            // A linked Destination's Type wins. Without one, a non-empty Email means Email and
            // anything else means Fax, so Email null with Fax set gives Fax, and both empty also
            // gives Fax.
            DestinationType = entity.Destination?.Type ??
                              (string.IsNullOrEmpty(entity.Email) ? Shared.Enums.DestinationType.Fax : Shared.Enums.DestinationType.Email);
            Attention = entity.Attention;
            Comments = entity.Body;
            Status = entity.Status;
            // Null Tests leaves SelectedTestsId null, not empty; otherwise the Select is deferred
            // and reads entity.Tests each time it is enumerated.
            SelectedTestsId = entity.Tests?.Select(x => x.TestId);
            var separador = ";"; 
            // Tests joined with ";", e.g. "CBC;TSH"; a null Tests collection gives an empty string,
            // and every test needs its Test loaded.
            SelectedTestsNames = string.Join(separador, entity.Tests?.Select(x => x.Test.Name) ?? Enumerable.Empty<string>());
            SelectAutomaticallyAllTests = entity.SelectAutomaticallyAllTests;

            // EmailFax always comes from this entity's own Email or Fax, even when the type came
            // from a linked Destination; a type other than Email or Fax leaves EmailFax null.
            switch (DestinationType)
            {
                case Shared.Enums.DestinationType.Email:
                    EmailFax = entity.Email;
                    break;
                
                case Shared.Enums.DestinationType.Fax:
                    EmailFax = entity.Fax;
                    break;
            }
        }

        public AdditionalCopyOrderRequisitionDTO(OrderAdditionalCopy entity)
        {
            Id = entity.Id;
            Active = entity.Active;
            DestinationId = entity.DestinationId;
            DestinationName = entity.Destination?.DestinationName;
            // Same fallback as the requisition constructor: with no Destination and an empty
            // Email, the type resolves to Fax.
            DestinationType = entity.Destination?.Type ??
                              (string.IsNullOrEmpty(entity.Email) ? Shared.Enums.DestinationType.Fax : Shared.Enums.DestinationType.Email);
            Attention = entity.Attention;
            Comments = entity.Body;
            Status = entity.Status;
            SelectedTestsId = entity.Tests?.Select(x => x.TestId);
            var separador = ";";
            // Each test needs its Test loaded, or the join throws.
            SelectedTestsNames = string.Join(separador, entity.Tests?.Select(x => x.Test.Name) ?? Enumerable.Empty<string>());
            SelectAutomaticallyAllTests = entity.SelectAutomaticallyAllTests;

            switch (DestinationType)
            {
                case Shared.Enums.DestinationType.Email:
                    EmailFax = entity.Email;
                    break;

                case Shared.Enums.DestinationType.Fax:
                    EmailFax = entity.Fax;
                    break;
            }
        }

        public int? DestinationId { get; set; }
        public string DestinationName { get; set; }
        public DestinationType? DestinationType { get; set; }
        public string EmailFax { get; set; }
        public string Attention { get; set; }
        public string Comments { get; set; }
        public AdditionalCopyStatus Status { get; set; }
        public IEnumerable<int> SelectedTestsId {get; set; }
        public string SelectedTestsNames { get; set; }
        public bool SelectAutomaticallyAllTests { get; set; }
    }
}
