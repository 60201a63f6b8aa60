/*
 * Glass view model for a source, with the same text fields as the procedure one but not virtual.
 */
using MIVITIX.Core.DataTransferObjects;

namespace LIS.Express.ViewModels
{
    /// <summary>
    /// Glas for source
    /// </summary>
    public class SourceGlassDTO : LISDTO
    {
        /// <summary>
        /// ProcedureGlassProfile's sibling SourceGlassProfile fills these by matching property
        /// names.
        /// </summary>
        public string Code { get; set; }

        public string Name { get; set; }

        public string ShortName { get; set; }

        public string Abbreviation { get; set; }

        public string Comments { get; set; }
    }
}
