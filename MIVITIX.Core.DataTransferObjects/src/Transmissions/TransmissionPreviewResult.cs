/*
 * Result of previewing a transmission: the order tests found, or an error message; not a LISDTO,
 * so it has no Id.
 */
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
using System.Collections.Generic;
using System.Linq;

namespace MIVITIX.Core.DataTransferObjects.Transmissions
{
    public class TransmissionPreviewResult
    {
        public IEnumerable<M2MOrderTest> OrderTests { get; set; } = Enumerable.Empty<M2MOrderTest>();
        public string ErrorMessage { get; set; }
        /// <summary>
        /// Null and empty string both mean no error.
        /// </summary>
        public bool HasError => !string.IsNullOrEmpty(ErrorMessage);
    }
}
