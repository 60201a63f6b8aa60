namespace MIVITIX.Core.DataTransferObjects.OrderEntry.TestCategories
{
    using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
    using global::System;

    /// <summary>
    /// Test Category DTO.
    /// </summary>
    [Serializable]
    public class TestCategoryDTO : LISDTO
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="TestCategoryDTO"/> class.
        /// </summary>
        public TestCategoryDTO()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="TestCategoryDTO"/> class.
        /// </summary>
        /// <param name="t">Test Category.</param>
        public TestCategoryDTO(TestCategory t)
            : base()
        {
            // Every field is copied from the entity, so the DTO holds no live link to it; a null t
            // throws here.
            this.Id = t.Id;
            this.Active = t.Active;
            this.CreatedDate = t.CreatedDate;
            this.LastModifiedDate = t.LastModifiedDate;
            this.Name = t.Name;
            // The entity field is Comment in the singular, while this DTO exposes it as Comments.
            this.Comments = t.Comment;
            // A flattened copy for single-line grids; only Environment.NewLine is replaced, so a
            // lone LF or CR that differs from it stays, and a null comment stays null.
            this.CommentsSingleLine = t.Comment?.Replace(Environment.NewLine, " ");
        }

        /// <summary>
        /// Gets or sets Test Category name.
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Gets or sets Test Category Comment.
        /// </summary>
        public string Comments { get; set; }

        /// <summary>
        /// Gets or sets Test Category Comment single line.
        /// </summary>
        public string CommentsSingleLine { get; set; }
    }
}
