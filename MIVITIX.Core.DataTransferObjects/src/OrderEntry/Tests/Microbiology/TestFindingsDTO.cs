/*
 * Holds a list of FindingDTO on an LISDTO; nothing initializes the list, so it is null until
 * assigned.
 */
namespace MIVITIX.Core.DataTransferObjects.OrderEntry.Tests.Microbiology
{
    using MIVITIX.Core.DataTransferObjects.Results.Microbiology;
    using global::System.Collections.Generic;

    public class TestFindingsDTO : LISDTO
    {
        /// <summary>
        /// Gets or sets Findings.
        /// </summary>
        public List<FindingDTO> Findings { get; set; }
    }
}
