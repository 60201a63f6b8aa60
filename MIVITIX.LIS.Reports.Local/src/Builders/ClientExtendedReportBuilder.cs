/*
 * Gathers one client and the records tied to it into named data sources for the client extended
 * report. Some lists come from the client's own collections, and the rest come from repository
 * queries over active records whose ClientId matches the client. Every list goes through
 * ApplyDomainRestrinctions and is turned into a list before it is registered.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Domain.Data.Entities.Common;
using MIVITIX.Core.Domain.Data.Entities.LabManagement.Salesmen;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Clients;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
using MIVITIX.Core.Domain.Data.Entities.Rules;
using MIVITIX.Core.Domain.Data.Entities.Rules.Calls;
using MIVITIX.Core.Domain.Data.Entities.Transmissions;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Reports.Core;

namespace MIVITIX.LIS.Reports.Local.Builders
{
    /// <summary>
    /// Builder for reports that need as data several objects linked to the main entity, but that represents not just another entity linked
    /// to the main model, but also, it has a special domain that cannot be directly modeled as entities and classes are the main model.
    /// </summary>
    public class ClientExtendedReportBuilder : ReportBuilder<Client>
    {
        /// <summary>
        /// Creates a new instance of <see cref="ClientExtendedReportBuilder"/>
        /// </summary>
        /// <param name="report">The report object to fill</param>
        /// <param name="format">The format of the report</param>
        public ClientExtendedReportBuilder(IReportProxy report, ReportFormat format)
            : base(report, ReportTypeEnum.ClientExtended, format)
        {
        }

        /// <summary>
        /// Only the first item in items is used, and any further clients are ignored.
        /// </summary>
        public override void ConfigureForGeneric(IList<Client> items, IUnitOfWork context)
        {
            // First throws InvalidOperationException when items is empty, so callers must pass at
            // least one client.
            var client = items.First();

            // These collections are read straight from the client, with no active-record filter of
            // their own, unlike the repository queries below.
            var physicians = client.Physicians;
            var salesmen = client.Salesmen;
            var contacts = client.Contacts;
            var commonlyUsedTests = client.CommonlyUsedTests;
            var destinations = client.Destinations;
            // These queries are deferred, so the Where filters only run when ToList is called in
            // the AddDataSource lines below.
            var units = context.GetRepository<Unit>().GetActives().Where(p => p.ClientId == client.Id);
            var pickUpDays = context.GetRepository<PickUpDay>().GetActives().Where(p => p.ClientId == client.Id);
            var reportRules = context.GetRepository<ReportRule>().GetActives().Where(p => p.ClientId == client.Id);
            var callRules = context.GetRepository<CallRule>().GetActives().Where(p => p.ClientId == client.Id);
            var cancellationRules = context.GetRepository<CancellationRule>().GetActives().Where(p => p.ClientId == client.Id);

            // The client is wrapped in a one-element list so it takes the same restriction and
            // materialising path as the other sources, and it is registered as the unnamed main
            // data source.
            AddDataSource(ApplyDomainRestrinctions(new List<Client> {client}).ToList());
            // Each related list is registered under its string name, so a renamed key no longer
            // matches the data source it was meant for.
            AddDataSource("Physicians", ApplyDomainRestrinctions(physicians).ToList());
            AddDataSource("Salesmen", ApplyDomainRestrinctions(salesmen).ToList());
            AddDataSource("Contacts", ApplyDomainRestrinctions(contacts).ToList());
            AddDataSource("CommonlyUsedTests", ApplyDomainRestrinctions(commonlyUsedTests).ToList());
            AddDataSource("Destinations", ApplyDomainRestrinctions(destinations).ToList());
            AddDataSource("Units", ApplyDomainRestrinctions(units).ToList());
            AddDataSource("PickUpDays", ApplyDomainRestrinctions(pickUpDays).ToList());
            AddDataSource("ReportRules", ApplyDomainRestrinctions(reportRules).ToList());
            AddDataSource("CallRules", ApplyDomainRestrinctions(callRules).ToList());
            AddDataSource("CancellationRules", ApplyDomainRestrinctions(cancellationRules).ToList());
        }
    }
}
