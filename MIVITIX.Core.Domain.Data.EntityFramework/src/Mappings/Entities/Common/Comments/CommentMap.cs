/*
 * Maps Comment with a required, unique Code, a required Description, and optional links to a
 * category and a subcategory.
 */
using MIVITIX.Core.Domain.Data.Entities.Common.Comments;

namespace MIVITIX.Core.Domain.Data.EntityFramework.Mappings.Entities.Common.Comments
{
    class CommentMap : LISEntityMap<Comment>
    {
        public CommentMap()
        {
            //Properties

            Property(t => t.Code).IsRequired();
            // Description is a non-null column, like Code.
            Property(t => t.Description).IsRequired();

            // A second comment with the same Code fails at save because of this unique index.
            HasIndex(t => t.Code).IsUnique();

            //Relationships

            HasOptional(t => t.Category)
                .WithMany(m => m.Comments)
                .HasForeignKey(t => t.CategoryId);

            // Subcategory has its own nullable key, set apart from CategoryId, and the comment
            // appears in the subcategory's Comments.
            HasOptional(t => t.Subcategory)
                .WithMany(m => m.Comments)
                .HasForeignKey(t => t.SubcategoryId);
        }
    }
}
