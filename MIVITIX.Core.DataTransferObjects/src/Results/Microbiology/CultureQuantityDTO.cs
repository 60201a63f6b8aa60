using System.Collections.Generic;

namespace MIVITIX.Core.DataTransferObjects.Results.Microbiology
{
    /// <summary>
    /// Class CultureQuantityDTO.
    /// </summary>
    /// <seealso cref="MIVITIX.Core.DataTransferObjects.Results.Microbiology.LISDTO" />
    public class CultureQuantityDTO : LISDTO
    {
        /// <summary>
        /// Gets or sets the code.
        /// </summary>
        /// <value>The code.</value>
        public string Code { get; set; }

        /// <summary>
        /// Gets or sets the name.
        /// </summary>
        /// <value>The name.</value>
        public string Name { get; set; }

        /// <summary>
        /// Gets or sets the name of the short.
        /// </summary>
        /// <value>The name of the short.</value>
        public string ShortName { get; set; }

        /// <summary>
        /// Gets or sets the abbreviation.
        /// </summary>
        /// <value>The abbreviation.</value>
        public string Abbreviation { get; set; }

        /// <summary>
        /// Gets or sets the tests.
        /// </summary>
        /// <value>The tests.</value>
        public List<int> Tests { get; set; }

        /// <summary>
        /// Gets or sets the comments.
        /// </summary>
        /// <value>The comments.</value>
        public string Comments { get; set; }
    }
}
