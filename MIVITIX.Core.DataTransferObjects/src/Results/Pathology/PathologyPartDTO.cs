using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace MIVITIX.Core.DataTransferObjects.Results.Pathology
{
    /// <summary>
    /// Class PathologyPartDTO.
    /// </summary>
    /// <seealso cref="MIVITIX.Core.DataTransferObjects.Results.Pathology.LISDTO" />
    public class PathologyPartDTO : LISDTO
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
        /// Gets or sets the description.
        /// </summary>
        /// <value>The description.</value>
        public string Description { get; set; }
        /// <summary>
        /// Gets or sets the m2m order test identifier.
        /// </summary>
        /// <value>The m2m order test identifier.</value>
        public int M2MOrderTestId { get; set; }
        /// <summary>
        /// Gets or sets the sort.
        /// </summary>
        /// <value>The sort.</value>
        public int Sort { get; set; }
        /// <summary>
        /// Gets or sets the images.
        /// </summary>
        /// <value>The images.</value>
        public IEnumerable<PathologyImagePartDTO> Images { get; set; }
        /// <summary>
        /// Gets the child list.
        /// </summary>
        /// <value>The child list.</value>
        public ArrayList ChildList => new ArrayList(Images.ToArray());
    }
}
