/*
 * A named comment category.
 */
namespace MIVITIX.Core.DataTransferObjects.Common.Comments {

    public class CommentCategoryDTO : LISDTO
    {
        public string Name { get; set; }
    }
}
