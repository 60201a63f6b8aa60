/*
 * Declares data access for epidemiology records: a raw entity query, and reading or setting a
 * comment string by record id.
 */
namespace MIVITIX.Core.Domain.Services.Microbiology.Epidemiology
{
    using System.Linq;
    using System.Linq.Expressions;

    using MIVITIX.Core.Domain.Data.Entities.Reports;
    using MIVITIX.Core.DataTransferObjects.Reports.Epidemiology;

    public interface IDAOEpidemiology : IDAO<Epidemiology>
    {
        IQueryable<Epidemiology> GetAllEntities();

        string GetComments(int id);

        void SetComments(int id, string comment);
    }
}
