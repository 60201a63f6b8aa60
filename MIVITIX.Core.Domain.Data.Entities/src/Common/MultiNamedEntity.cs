using System.ComponentModel.DataAnnotations;
using System.Diagnostics.CodeAnalysis;

namespace MIVITIX.Core.Domain.Data.Entities.Common
{
    /// <summary>
    /// Base for entities that have a code and several names; members are virtual so derived types
    /// can override them.
    /// </summary>
    [SuppressMessage("ReSharper", "VirtualMemberCallInConstructor")]
    public abstract class MultiNamedEntity : LISEntity
    {
        /// <summary>
        /// Code and Name are required; ShortName and Abbreviation are optional.
        /// </summary>
        [Required]
        [MaxLength(25)]
        public virtual string Code { get; set; }

        [Required]
        [MaxLength(100)]
        public virtual string Name { get; set; }

        [MaxLength(50)]
        [Display(Name = "Short Name")]
        public virtual string ShortName { get; set; }

        [MaxLength(25)]
        public virtual string Abbreviation { get; set; }

        public virtual string Comments { get; set; }
    }
}
