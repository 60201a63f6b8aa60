/*
 * Wraps a list of ProcedureDTO in an LISDTO; no constructor or initializer fills it, so it starts
 * null.
 */
namespace MIVITIX.Core.DataTransferObjects.OrderEntry.Tests.Microbiology
{
    using MIVITIX.Core.DataTransferObjects.Results.Microbiology.Procedures;
    using global::System.Collections.Generic;

    public class TestProceduresDTO : LISDTO
    {
        /// <summary>
        /// Gets or sets Procedures.
        /// </summary>
        public List<ProcedureDTO> Procedures { get; set; }
    }
}
