using System.Collections.Generic;
using MIVITIX.Core.Domain.Data;

namespace MIVITIX.Core.DataTransferObjects.Results.Microbiology
{
    /// <summary>
    /// Class FindingDTO.
    /// </summary>
    /// <seealso cref="MIVITIX.Core.DataTransferObjects.Results.Microbiology.LISDTO" />
    public class FindingDTO: LISDTO
    {
        /// <summary>
        /// Gets or sets the code.
        /// </summary>
        /// <value>The code.</value>
        public virtual string Code { get; set; }

        /// <summary>
        /// Gets or sets the name.
        /// </summary>
        /// <value>The name.</value>
        public virtual string Name { get; set; }

        /// <summary>
        /// Gets or sets the name of the short.
        /// </summary>
        /// <value>The name of the short.</value>
        public virtual string ShortName { get; set; }

        /// <summary>
        /// Gets or sets the tests.
        /// </summary>
        /// <value>The tests.</value>
        public List<int> Tests { get; set; }
    }
}
