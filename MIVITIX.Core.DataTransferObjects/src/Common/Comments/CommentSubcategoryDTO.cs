/*
 * A comment subcategory linked to its category, with a display string for the active state.
 */
namespace MIVITIX.Core.DataTransferObjects.Common.Comments {

    public class CommentSubcategoryDTO : LISDTO {
        public string Name { get; set; }
        public int CommentCategoryId { get; set; }
        public string ActiveDisplay { get; set; }
    }
}
