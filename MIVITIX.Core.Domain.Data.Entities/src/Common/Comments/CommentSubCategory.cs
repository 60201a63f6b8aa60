/*
 * Names a comment subcategory of up to 50 characters that requires a parent category and lists its
 * comments; ToString returns the Name.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace MIVITIX.Core.Domain.Data.Entities.Common.Comments
{
    public class CommentSubCategory : LISEntity
    {
        [MaxLength(50)]
        public string Name { get; set; }

        public int CategoryId { get; set; }

        public virtual CommentCategory Category { get; set; }

        public virtual ICollection<Comment> Comments { get; set; }

        public override string ToString()
        {
            return Name;
        }
    }
}
