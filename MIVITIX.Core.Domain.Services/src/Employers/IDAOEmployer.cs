/*
 * Declares data access for employers: entity queries, an order-requisition projection, active
 * employer DTOs, per-employer contact ids and comment text. GetContacts and UpdateContacts share
 * the employer id and int-sequence shape, as GetComments and SetComments share the comment string.
 */
namespace MIVITIX.Core.Domain.Services.Employers
{
    using System.Collections.Generic;
    using System.Linq;

    using MIVITIX.Core.Domain.Data.Entities.LabManagement;
    using MIVITIX.Core.DataTransferObjects.LabManagement.Employers;

    public interface IDAOEmployer : IDAO<Employer>
    {
        IQueryable<Employer> GetAllEmployersEntities();

        IQueryable<EmployerOrderRequisitionDTO> GetAllEmployersForOrderRequisition();

        IEnumerable<int> GetContacts(int id);

        IQueryable<EmployerDTO> GetActiveEmployers();

        void UpdateContacts(int id, IEnumerable<int> contactIds);

        string GetComments(int id);

        void SetComments(int id, string comment);
    }
}
