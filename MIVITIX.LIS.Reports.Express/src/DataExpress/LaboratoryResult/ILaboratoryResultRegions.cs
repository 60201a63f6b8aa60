/*
 * Gives access to the parts of a laboratory result report. It has one getter for each of the
 * standard, microbiology, toxicology and pathology regions, plus one for the confidential tests.
 */
using MIVITIX.Core.DataTransferObjects.OrderEntry.Clients;
using MIVITIX.LIS.Reports.Express.DataExpress.Microbiology;
using MIVITIX.LIS.Reports.Express.DataExpress.Pathology;
using MIVITIX.LIS.Reports.Express.DataExpress.Standard;
using MIVITIX.LIS.Reports.Express.DataExpress.Toxicology;
using System.Collections.Generic;

namespace MIVITIX.LIS.Reports.Express.DataExpress.LaboratoryResult
{
    public interface ILaboratoryResultRegions
    {
        StandardResultRegion getStandardRegion();

        MicrobiologyNormalRegion getMicroBiologyRegion();

        /// <summary>
        /// Returns the plural ToxicologyRegions type, while the other getters return a single
        /// region type.
        /// </summary>
        ToxicologyRegions getToxicologyRegion();

        PathologyResultRegion getPathologyRegion();

        /// <summary>
        /// Returns a list of ClientConfidentialTestDTO rather than a region object.
        /// </summary>
        IList<ClientConfidentialTestDTO> getConfidentialTests();
    }
}
