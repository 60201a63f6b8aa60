using System.Collections.Generic;

namespace MIVITIX.Core.DataTransferObjects.Results.Microbiology
{
    /// <summary>
    /// Specimen source with the Ids of the tests it applies to.
    /// </summary>
    public class SourceDTO : LISDTO
    {
        public SourceDTO()
        {
            // Test Id list starts empty, never null, after construction.
            Tests = new List<int>();
        }

        public string Code { get; set; }
        public string Name { get; set; }
        public string ShortName { get; set; }
        public string Abbreviation { get; set; }
        public string Comments { get; set; }
        public List<int> Tests { get; set; }

        // Read by the desktop screens (010); nothing in this model fills them yet.
        public string ResultSourceKey { get; set; }
    }
}
