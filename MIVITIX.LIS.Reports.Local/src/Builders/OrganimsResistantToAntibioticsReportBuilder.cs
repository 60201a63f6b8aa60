/*
 * Gathers rows for the organisms resistant to antibiotics report from the uncancelled
 * microbiology-organism tests of the given orders that have a final result. It flattens each
 * result's organisms into their antibiotic links and keeps only links interpreted as Resistance.
 * The kept links pass through ApplyDomainRestrinctions, are wrapped as ViewOrderTest rows and are
 * registered with AddDataSource. Unlike the multi-drug-resistant builder, one row is one
 * organism-antibiotic pair, so an organism resistant to three antibiotics gives three rows.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.BusinessLogic.Archive.ViewModels;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
using MIVITIX.Core.Domain.Data.Entities.Results.Microbiology.Antibiotics;
using MIVITIX.Core.Domain.Data.Entities.Results.Microbiology.Organisms;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Reports.Core;

namespace MIVITIX.LIS.Reports.Local.Builders
{
    public class OrganimsResistantToAntibioticsReportBuilder : ReportBuilder<Order>
    {
        public OrganimsResistantToAntibioticsReportBuilder(IReportProxy report, ReportFormat format)
            : base(report, ReportTypeEnum.OrganismsResistantToAntibioticsReport, format)
        {
        }
        public override void ConfigureForGeneric(IList<Order> items, IUnitOfWork context)
        {

            // An organism with no antibiotic links, or a result with no organisms, adds no rows
            // here. The final-result null check keeps the organism SelectMany from dereferencing a
            // missing result.
            var data2 =
            ApplyDomainRestrinctions(
            items.SelectMany(x => x.Tests)
                      .Where(y => !y.Cancelled &&
                             y.Test.Type == TestType.MicrobiologyOrganism &&
                             y.MicrobiologyFinalResult != null)
                       .SelectMany(z => z.MicrobiologyFinalResult.Organisms)
                       .SelectMany(b => b.M2MAntibioticM2MOrganismMicrobiologyFinalResults)
                       .Where(c => c.InterpretationType == MicrobiologyInterpretationTypeEnum.Resistance)
                       .AsEnumerable())
                       .Select(d => new ViewOrderTest(d))
                       .ToList();
            // ToList has already run the whole query, so AddDataSource gets a fixed list rather
            // than a deferred query.
            AddDataSource(data2);
        }
    }
}
