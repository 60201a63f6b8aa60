using System;
using System.Linq;
using MIVITIX.Core.DataTransferObjects.Common.Comments;
using MIVITIX.Core.Domain.Data.Entities.Common.Comments;

namespace MIVITIX.Core.BusinessLogic.Interfaces.Services.Common.Comments
{
    /// <summary>
    /// Responsible for the work with the designated service of the type Comment.
    /// </summary>
    /// <seealso cref="T:BusinessLogic.Interfaces.IService{CommentDTO}" />
    public interface ICommentService : IService<CommentDTO>, IDisposable
    {
        /// <summary>
        /// new hides the inherited GetById and returns the DTO.
        /// </summary>
        new CommentDTO GetById(int id);

        /// <summary>
        /// Gets all entities.
        /// </summary>
        IQueryable<Comment> GetAllEntities();

        /// <summary>
        /// new hides an inherited UpdateComments. This one takes the whole DTO.
        /// </summary>
        new void UpdateComments(CommentDTO dto);
    }
}
