/*
 * Procedure catalogue record whose descriptive properties are virtual so derived types can
 * override them, plus a list of integers named Tests and a preformatted name.
 */
using System.Collections.Generic;

namespace MIVITIX.Core.DataTransferObjects.Results.Microbiology.Procedures
{
    public class ProcedureDTO : LISDTO
    {
        public virtual string Code { get; set; }
        public virtual string Name { get; set; }
        public virtual string ShortName { get; set; }
        public virtual string Abbreviation { get; set; }
        public virtual string Comments { get; set; }
        public List<int> Tests { get; set; }
        public string NameFormatted { get; set; }
    }
}
