/*
 * Requires every CommentCategory to have a Name and keeps each Name unique.
 */
using MIVITIX.Core.Domain.Data.Entities.Common.Comments;

namespace MIVITIX.Core.Domain.Data.EntityFramework.Mappings.Entities.Common.Comments
{
    class CommentCategoryMap : LISEntityMap<CommentCategory>
    {
        public CommentCategoryMap()
        {
            //Properties

            Property(t => t.Name).IsRequired();

            // The unique index makes the database reject a second category with an existing Name
            // on save.
            HasIndex(t => t.Name).IsUnique();
        }
    }
}
