/*
 * Makes every CommentSubCategory belong to exactly one CommentCategory, listed in that category's
 * Subcategories collection.
 */
using MIVITIX.Core.Domain.Data.Entities.Common.Comments;

namespace MIVITIX.Core.Domain.Data.EntityFramework.Mappings.Entities.Common.Comments
{
    class CommentSubCategoryMap : LISEntityMap<CommentSubCategory>
    {
        /// <summary>
        /// CategoryId is non-nullable, so a subcategory cannot be saved without its category.
        /// </summary>
        public CommentSubCategoryMap()
        {
            //Relationships
            HasRequired(t => t.Category)
                .WithMany(m => m.Subcategories)
                .HasForeignKey(t => t.CategoryId);
        }
    }
}
