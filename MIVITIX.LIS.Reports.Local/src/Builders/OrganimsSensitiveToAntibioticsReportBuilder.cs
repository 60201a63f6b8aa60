/*
 * Gathers every antibiotic-to-organism result interpreted as susceptible from the given orders and
 * feeds them to the report as ViewOrderTest rows. The query moves from each order to its
 * non-cancelled susceptibility tests that have a final microbiology result, then to each organism
 * in that result, then to each antibiotic link on that organism. The links pass through
 * ApplyDomainRestrinctions before they are projected, and the finished list goes to AddDataSource.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using MIVITIX.Core.BusinessLogic.Archive.ViewModels;
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Domain.Data.Entities.Results.Microbiology.Antibiotics;
using MIVITIX.Core.Domain.Data.Entities.Results.Microbiology.Organisms;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Reports.Core;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;

namespace MIVITIX.LIS.Reports.Local.Builders
{
    public class OrganimsSensitiveToAntibioticsReportBuilder : ReportBuilder<Order>
    {
        /// <summary>
        /// The report type is always AntibioticsGuideRemark, so callers choose only the format.
        /// </summary>
        public OrganimsSensitiveToAntibioticsReportBuilder(IReportProxy report, ReportFormat format) 
            : base(report, ReportTypeEnum.AntibioticsGuideRemark, format)
        {

        }

        public override void ConfigureForGeneric(IList<Order> items, IUnitOfWork context)
        {
            var results = items
                .SelectMany(f => f.Tests)
                .Where(f => !f.Cancelled)
                .Where(f => f.Test.Type == TestType.Susceptibility && f.MicrobiologyFinalResult != null)
                .SelectMany(f => f.MicrobiologyFinalResult.Organisms)
                .SelectMany(f => f.M2MAntibioticM2MOrganismMicrobiologyFinalResults)
                .Where(f => f.InterpretationType == MicrobiologyInterpretationTypeEnum.Susceptible)
                .AsEnumerable();

            var entities = ApplyDomainRestrinctions(results)
                .Select(f => new ViewOrderTest(f))
                .ToList();

            AddDataSource(entities);
        }
    }
}
