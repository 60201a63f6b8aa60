/*
 * Describes a report rule for one client: which orders and tests to include, the report type,
 * scheduling, destinations, units and physicians, plus optional missing-information and custom
 * report settings. DisplayDestinations turns the destination list into one line of text.
 */
using MIVITIX.Core.DataTransferObjects.Common;
using MIVITIX.Core.DataTransferObjects.Transmissions.Destinations;
using MIVITIX.Core.Domain.Data.Entities.Archive;
using MIVITIX.Core.Shared.Enums;
using System;
using System.Collections.Generic;
using System.Linq;

namespace MIVITIX.Core.DataTransferObjects.Rules
{
    public class ReportRuleDTO : LISDTO
    {
        public string Code { get; set; }

        public string Name { get; set; }

        public string Attention { get; set; }

        public string AttentionComment { get; set; }

        public bool? IsFinalOnly { get; set; }

        public bool? IsIncludePending { get; set; }

        public bool? IncludeStandardTests { get; set; }

        public bool? IncludeToxicologyTests { get; set; }

        public bool? IncludeMicrobiologyTests { get; set; }

        public bool? IncludePathologyTests { get; set; }

        public bool UseTestsSelectedJustForFilteringOrders { get; set; }

        public ReportTypeEnum ReportType { get; set; }

        public int SendInAdvance { get; set; }

        public int ClientId { get; set; }

        public string ClientName { get; set; }

        public List<int> Tests { get; set; }

        public List<DestinationDTO> Destinations { get; set; }

        public List<int> Units { get; set; }

        public List<int> Physicians { get; set; }

        public SchedulerDTO Scheduler { get; set; }

        public DateTime CreationDate { get; set; }

        public DateTime? LastNotificationDate { get; set; }

        public int? MissingInformationSettingsId { get; set; }

        /// <summary>
        /// Holds the domain entity itself rather than a DTO, next to its nullable id.
        /// </summary>
        public virtual MissingInformationRuleSettings MissingInformationSettings { get; set; }

        public int? CustomReportId { get; set; }

        public string CustomReportName { get; set; }

        public string DisplayDestinations
        {
            get
            {
                // A null list yields an empty string instead of throwing.
                if (Destinations == null)
                {
                    return string.Empty;
                }

                // Each destination contributes its Email for email destinations, its Fax for fax
                // destinations, or an empty string for any other type, and the parts are joined
                // with ";". For example, an email E, a fax F and a third kind give "E;F;".
                return string.Join(";", Destinations.Select(x => (x.DestinationType == DestinationType.Email) ? x.Email : ((x.DestinationType == DestinationType.Fax) ? x.Fax : string.Empty)));
            }
        }
    }
}
