/*
 * Declares a contract that reads and updates a comment string by id.
 */
namespace MIVITIX.Core.BusinessLogic.Interfaces.Services.Common.Comments
{
    public interface ICommentHandler
    {
        string GetCommentById(int id);

        void UpdateComments(int id, string comment);
    }
}
