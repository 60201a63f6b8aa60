/*
 * Holds a list of SourceDTO on an LISDTO; the list is null until a caller assigns one.
 */
namespace MIVITIX.Core.DataTransferObjects.OrderEntry.Tests.Microbiology
{
    using MIVITIX.Core.DataTransferObjects.Results.Microbiology;
    using global::System.Collections.Generic;

    public class TestSourcesDTO : LISDTO
    {
        /// <summary>
        /// Gets or sets Sources.
        /// </summary>
        public List<SourceDTO> Sources { get; set; }
    }
}
