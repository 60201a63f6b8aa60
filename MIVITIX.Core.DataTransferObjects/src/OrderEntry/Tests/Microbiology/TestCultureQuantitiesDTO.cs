/*
 * Wraps a list of CultureQuantityDTO in an LISDTO; the list starts null, so readers must check it
 * before enumerating.
 */
namespace MIVITIX.Core.DataTransferObjects.OrderEntry.Tests.Microbiology
{
    using MIVITIX.Core.DataTransferObjects.Results.Microbiology;
    using global::System.Collections.Generic;

    public class TestCultureQuantitiesDTO : LISDTO
    {
        /// <summary>
        /// Gets or sets Culture Quantities.
        /// </summary>
        public List<CultureQuantityDTO> CultureQuantities { get; set; }
    }
}
