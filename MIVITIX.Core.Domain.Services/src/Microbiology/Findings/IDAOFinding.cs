/*
 * Declares data access for microbiology findings: a raw entity query and get or set of a comment
 * string by id.
 */
namespace MIVITIX.Core.Domain.Services.Microbiology.Findings
{
    using System.Linq;

    using MIVITIX.Core.Domain.Data.Entities.Results.Microbiology.Findings;

    public interface IDAOFinding : IDAO<Finding>
    {
        IQueryable<Finding> GetAllEntities();

        string GetComments(int id);

        void SetComments(int id, string comment);
    }
}
