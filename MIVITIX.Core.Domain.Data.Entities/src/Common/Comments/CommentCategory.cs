/*
 * Names a comment category of up to 50 characters that owns subcategories and comments; ToString
 * returns the Name.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace MIVITIX.Core.Domain.Data.Entities.Common.Comments
{
    public class CommentCategory : LISEntity
    {
        [MaxLength(50)]
        public string Name { get; set; }

        public virtual ICollection<CommentSubCategory> Subcategories { get; set; }

        public virtual ICollection<Comment> Comments { get; set; }

        public override string ToString()
        {
            return Name;
        }
    }
}
