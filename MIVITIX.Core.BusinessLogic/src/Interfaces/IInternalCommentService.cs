/*
 * Reads the internal comments of one related record as a composable query. It attaches one comment
 * DTO either to a single entity or to each id in a list, and it is disposable.
 */
using MIVITIX.Core.DataTransferObjects;
using MIVITIX.Core.DataTransferObjects.Common.Comments;
using System;
using System.Collections.Generic;
using System.Linq;

namespace MIVITIX.Core.BusinessLogic.Interfaces
{
    public interface IInternalCommentService<T> : IDisposable
        where T : LISDTO
    {
        IQueryable<T> GetInternalComments(int relationId);
        void AddInternalComment(int entityId, InternalCommentDTO internalCommentDTO);
        void AddMultipleInternalComment(IList<int> entityIds, InternalCommentDTO internalCommentDTO);
    }
}
