/*
 * Declares the data-access contract for microbiology procedures. It returns raw Procedure entities
 * as a query, ProcedureDTO queries for all and active procedures, lookups by procedure id or order
 * id, and procedure-test DTOs for one order. It also reads and writes comments by id.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MIVITIX.Core.DataTransferObjects.Results.Microbiology.Procedures;
using MIVITIX.Core.Domain.Data.Entities.Results.Microbiology.Procedures;

namespace MIVITIX.Core.Domain.Services.Procedures
{
    /// <summary>
    /// Also extends IDisposable, so a caller that creates an instance should dispose it when
    /// finished.
    /// </summary>
    public interface IDAOProcedure : IDAO<Procedure>, IDisposable
    {
        IQueryable<Domain.Data.Entities.Results.Microbiology.Procedures.Procedure> GetAllProceduresEntities();
        IQueryable<MIVITIX.Core.DataTransferObjects.Results.Microbiology.Procedures.ProcedureDTO> GetActiveProcedures();
        IQueryable<MIVITIX.Core.DataTransferObjects.Results.Microbiology.Procedures.ProcedureDTO> GetAllProcedures();
        /// <summary>
        /// Takes one order id together with a list of test ids.
        /// </summary>
        IEnumerable<ProcedureTestDTO> GetProcedureTestByOrderId(int orderId, List<int> testIds);
        IEnumerable<MIVITIX.Core.DataTransferObjects.Results.Microbiology.Procedures.ProcedureDTO> GetProcedureByOrderId(int orderId);
        MIVITIX.Core.DataTransferObjects.Results.Microbiology.Procedures.ProcedureDTO GetProcedureById(int procedureId);
        string GetComments(int id);

        void SetComments(int id, string comment);
    }
}
