/*
 * Wraps a test's pathology prefixes as a list of PathologyPrefixDTO, null until assigned.
 */
using MIVITIX.Core.DataTransferObjects.Results.Pathology;
using System.Collections.Generic;

namespace MIVITIX.Core.DataTransferObjects.OrderEntry.Tests
{
    public class TestPathologyPrefixesDTO : LISDTO
    {
        public List<PathologyPrefixDTO> PathologyPrefixes { get; set; }
    }
}
