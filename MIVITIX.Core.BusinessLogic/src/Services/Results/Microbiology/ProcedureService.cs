/*
 * Gives access to microbiology procedures and their comments through one DAOProcedure, which is
 * built from the connection string and configuration. Each method passes its arguments straight to
 * that object and returns its result. The results are DTO queries, entity queries, a single DTO or
 * comment text. Dispose releases the object.
 */
namespace MIVITIX.Core.BusinessLogic.Services.Results.Microbiology
{
    using global::System;
    using global::System.Linq;

    using MIVITIX.Core.Domain.Data.EntityFramework.Services;
    using MIVITIX.Core.BusinessLogic.Interfaces.Services.Results.Microbiology;
    using MIVITIX.Core.DataTransferObjects.Results.Microbiology.Procedures;
    using MIVITIX.Core.Domain.Services.Procedures;

    using ProcedureEntity = MIVITIX.Core.Domain.Data.Entities.Results.Microbiology.Procedures.Procedure;


    public class ProcedureService : IProcedureService
    {
        private readonly IDAOProcedure _dao;

        public ProcedureService(string connectionString, SqlConfiguration configuration)
        {
            // The service owns this DAO, which is created here and released only in Dispose, so
            // callers must dispose the service once they are finished with it.
            _dao = new DAOProcedure(connectionString, configuration);
        }

        public void Dispose()
        {
            _dao.Dispose();
        }

        public IQueryable<ProcedureDTO> GetAll()
        {
            return _dao.GetAllProcedures();
        }

        public IQueryable<ProcedureDTO> GetActives()
        {
            return _dao.GetActiveProcedures();
        }

        public IQueryable<ProcedureEntity> GetAllEntities()
        {
            return _dao.GetAllProceduresEntities();
        }

        public ProcedureDTO GetById(int procedureId)
        {
            return _dao.GetProcedureById(procedureId);
        }

        public string GetComments(int id)
        {
            // Comments are read and written by procedure id, and the text passes through unchanged
            // in both directions.
            return _dao?.GetComments(id);
        }

        public void SetComments(int id, string comment)
        {
            _dao?.SetComments(id,comment);
        }
    }
}
