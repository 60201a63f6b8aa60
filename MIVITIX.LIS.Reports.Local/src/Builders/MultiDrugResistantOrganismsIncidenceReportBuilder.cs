/*
 * Builds the data source for the multi-drug-resistant organisms incidence report from a list of
 * orders. It walks every order's tests and keeps those that are not cancelled, are
 * microbiology-organism tests and have a final result. From those results it takes the organisms
 * flagged MultiDrugResistant and passes them through ApplyDomainRestrinctions. Each remaining
 * organism is wrapped in a ViewOrderTest row and the list is registered with AddDataSource.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.BusinessLogic.Archive.ViewModels;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
using MIVITIX.Core.Domain.Data.Entities.Results.Microbiology.Organisms;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Reports.Core;

namespace MIVITIX.LIS.Reports.Local.Builders
{
    public class MultiDrugResistantOrganismsIncidenceReportBuilder : ReportBuilder<Order>
    {
        public MultiDrugResistantOrganismsIncidenceReportBuilder(IReportProxy report, ReportFormat format)
            : base(report, ReportTypeEnum.MultiDrugResistantOrganismsIncidenceReport, format)
        {
        }
        public override void ConfigureForGeneric(IList<Order> items, IUnitOfWork context)
        {
            // The null check on MicrobiologyFinalResult has to come before the organism
            // SelectMany, which reads its Organisms; without it a test lacking a final result
            // would throw.
            List<ViewOrderTest> data2 =
            ApplyDomainRestrinctions(
            items.SelectMany(x => x.Tests)
               .Where(y => !y.Cancelled && 
                            y.Test.Type == TestType.MicrobiologyOrganism &&
                            y.MicrobiologyFinalResult != null)
                .SelectMany(z => z.MicrobiologyFinalResult.Organisms)
                .Where(a => a.Organism.MultiDrugResistant)
                .AsEnumerable())
                .Select(a => new ViewOrderTest(a)).ToList();

            AddDataSource(data2);
        }
    }
}
