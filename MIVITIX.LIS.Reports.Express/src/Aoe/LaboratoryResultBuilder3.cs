/*
 * Gathers the confidential-test settings for every patient client appearing in the given tests. It
 * then builds four report regions (standard, microbiology, toxicology, pathology) from the same
 * test list, handing each region that one confidential list. All building happens in the
 * constructor, so the getters only return regions that are already filled. Only the standard and
 * toxicology regions receive the physician lookup, and only toxicology also gets the unit of work
 * and report parameters.
 */
using MIVITIX.Core.BusinessLogic.Interfaces.Services.OrderEntry.Client;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry.Clients;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Clients;
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Environment;
using MIVITIX.LIS.Reports.Core;
using MIVITIX.LIS.Reports.Express.DataExpress.LaboratoryResult;
using MIVITIX.LIS.Reports.Express.DataExpress.Microbiology;
using MIVITIX.LIS.Reports.Express.DataExpress.Pathology;
using MIVITIX.LIS.Reports.Express.DataExpress.Standard;
using MIVITIX.LIS.Reports.Express.DataExpress.Toxicology;
using MIVITIX.LIS.Reports.Express.ViewModels;
using System.Collections.Generic;
using System.Linq;

namespace Aoe
{
    internal class LaboratoryResultBuilder3 : ResultManagerBase, ILaboratoryResultRegions
    {
        private readonly StandardResultRegion StandardRegion; private readonly MicrobiologyNormalRegion MicrobiologyRegion;
        private readonly ToxicologyRegions ToxicologyRegions; private readonly PathologyResultRegion PathologyRegion;
        private readonly List<ClientConfidentialTestDTO> ConfidentialTestList;
        public LaboratoryResultBuilder3(IList<M2MOrderTest> testList, IUnitOfWork context, ReportParams reportParams, 
            Dictionary<int, Dictionary<int, PhysicianOrderDTO>> physicianPhone)
        {
            // Distinct makes each client id appear once in the service query even when many tests
            // share a client; every test needs a non-null Order or this throws.
            IEnumerable<int> clientIds = testList.Select(ss=> ss.Order.PatientClientId).Distinct();
            // Materialized once so the same list instance goes to all four regions and is later
            // returned by getConfidentialTests.
            ConfidentialTestList = GetTestConfidentialsByClient(clientIds).ToList();
            StandardRegion = new StandardResultRegion(ConfidentialTestList, physicianPhone);
            // Each region is built right after construction, so a region is never exposed unbuilt.
            StandardRegion.Build(testList);
            MicrobiologyRegion = new MicrobiologyNormalRegion(ConfidentialTestList);
            MicrobiologyRegion.Build(testList);
            ToxicologyRegions = new ToxicologyRegions(ConfidentialTestList, physicianPhone);
            // Toxicology is the only region whose Build needs the data context and report
            // parameters.
            ToxicologyRegions.Build(testList, context, reportParams);
            PathologyRegion = new PathologyResultRegion(ConfidentialTestList);
            PathologyRegion.Build(testList);
        }

        public StandardResultRegion getStandardRegion()
        {
            return StandardRegion;
        }
        public MicrobiologyNormalRegion getMicroBiologyRegion()
        {
            return MicrobiologyRegion;
        }
        public ToxicologyRegions getToxicologyRegion()
        {
            return ToxicologyRegions;
        }
        public PathologyResultRegion getPathologyRegion()
        {
            return PathologyRegion;
        }
        /// <summary>
        /// Returns the same list instance the regions were given, not a copy.
        /// </summary>
        public IList<ClientConfidentialTestDTO> getConfidentialTests()
        {
            return ConfidentialTestList;
        }
    }
}
