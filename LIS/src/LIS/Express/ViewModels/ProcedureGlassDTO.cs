/*
 * Glass view model for a procedure, holding its code, names and comments on top of the LISDTO
 * base.
 */
using MIVITIX.Core.DataTransferObjects;

namespace LIS.Express.ViewModels
{
    /// <summary>
    /// Glas for procedure
    /// </summary>
    public class ProcedureGlassDTO : LISDTO
    {
        /// <summary>
        /// Properties here are virtual, unlike in the other glass view models, so derived types may
        /// override them.
        /// </summary>
        public virtual string Code { get; set; }

        public virtual string Name { get; set; }

        public virtual string ShortName { get; set; }

        public virtual string Abbreviation { get; set; }

        public virtual string Comments { get; set; }
    }
}
