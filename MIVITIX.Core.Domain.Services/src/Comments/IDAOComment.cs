/*
 * Declares comment data access on the generic IDAO for Comment. It offers entity and DTO queries
 * and a DTO read and update. Test report comments come back as a dictionary from int key to string
 * and are updated one id at a time.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MIVITIX.Core.DataTransferObjects.Common.Comments;
using MIVITIX.Core.Domain.Data.Entities.Common.Comments;

namespace MIVITIX.Core.Domain.Services.Comments
{
	public interface IDAOComment : IDAO<Comment>, IDisposable
	{
		IQueryable<Comment> GetAllCommentsEntities();

		IQueryable<CommentDTO> GetAllComments();

		IQueryable<CommentDTO> GetActiveComments();

		CommentDTO GetByIdComment(int id);

		void UpdateComments(CommentDTO dto);

		Dictionary<int, string> GetTestReportComments();
		void UpdateTestComment(int Id, string comment);
	}
}
