/*
 * Transfers a predefined comment with its plain and formatted descriptions. The entity constructor
 * copies the text fields but not the category references.
 */
using MIVITIX.Core.Domain.Data.Entities.Common.Comments;

namespace MIVITIX.Core.DataTransferObjects.Common.Comments {

    public class CommentDTO : LISDTO {
        public string Code { get; set; }
        public string Description { get; set; }
        public string DescriptionFormatted { get; set; }
        public CommentCategory Category { get; set; }
        public CommentSubCategory Subcategory { get; set; }

        #region Constructors

        public CommentDTO() { }

        /// <summary>
        /// Reads the entity's DescriptionFormated into DescriptionFormatted. Category and
        /// Subcategory are left null, so callers needing them must set them after construction.
        /// </summary>
        public CommentDTO(Comment c) {
            this.Id = c.Id;
            this.Active = c.Active;
            this.Code = c.Code;
            this.Description = c.Description;
            this.DescriptionFormatted = c.DescriptionFormated;
        }

        #endregion Constructors
    }
}
