/*
 * Packs a list of OrganismGroupDTO into an LISDTO so the groups move as one object; the list
 * starts null.
 */
namespace MIVITIX.Core.DataTransferObjects.OrderEntry.Tests.Microbiology
{
    using MIVITIX.Core.DataTransferObjects.Results.Microbiology.Organisms;
    using global::System.Collections.Generic;

    public class TestOrganismGroupsDTO : LISDTO
    {
        /// <summary>
        /// Gets or sets Organism Groups.
        /// </summary>
        public List<OrganismGroupDTO> OrganismGroups { get; set; }
    }
}
