/*
 * Wraps a list of AntibioticGroupDTO in an LISDTO, so the groups travel as one object; the list is
 * null until set.
 */
namespace MIVITIX.Core.DataTransferObjects.OrderEntry.Tests.Microbiology
{
    using MIVITIX.Core.DataTransferObjects.Results.Microbiology.Antibiotics;
    using global::System.Collections.Generic;

    public class TestAntibioticGroupsDTO : LISDTO
    {
        /// <summary>
        /// Gets or sets Antibiotic Groups.
        /// </summary>
        public List<AntibioticGroupDTO> AntibioticGroups { get; set; }
    }
}
