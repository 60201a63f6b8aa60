/*
 * Defines a reusable comment text with an optional short code and an optional category and
 * subcategory. ToString yields the plain Description, so a comment shown in a list reads as its
 * text.
 */
using System.ComponentModel.DataAnnotations;
using MIVITIX.Core.Domain.Data.Interfaces;

namespace MIVITIX.Core.Domain.Data.Entities.Common.Comments
{
    public class Comment : LISEntity, ICoded
    {
        [MaxLength(10)]
        public string Code { get; set; }

        [MaxLength(100)]
        public string Names { get; set; }

        public string Description { get; set; }

        public int? CategoryId { get; set; }

        public virtual CommentCategory Category { get; set; }

        /// <summary>
        /// Nothing here checks that the subcategory belongs to the chosen category.
        /// </summary>
        public int? SubcategoryId { get; set; }

        public virtual CommentSubCategory Subcategory { get; set; }

        /// <summary>
        /// Stored apart from Description; ToString ignores it.
        /// </summary>
        public string DescriptionFormated { get; set; }

        public override string ToString()
        {
            return Description;
        }
    }
}
