/*
 * Serves billing modifier master data by handing every call to one DAOModifier built in the
 * constructor, with no checks or mapping of its own. Reads return the DAO's queryables and DTOs,
 * Insert and Update write through it, and Dispose releases it.
 */
using AutoMapper;
using MIVITIX.Core.BusinessLogic.Interfaces.Services.Billing;
using MIVITIX.Core.DataTransferObjects.Billing;
using MIVITIX.Core.Domain.Data.Entities.Billing;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.Domain.Services.Billing.Interfaces;
using MIVITIX.Core.Domain.Services.Billing.MasterFiles;
using System;
using System.Linq;

namespace MIVITIX.Core.BusinessLogic.Services.Billing
{
    public class ModifierService : IModifierService
    {

        #region Private Members

        private readonly IDAOModifier modifierRepository;

        #endregion

        #region Constructors

        /// <summary>
        /// Modifier Service Constructor
        /// </summary>
        /// <param name="connectionString"></param>
        public ModifierService(string connectionString, SqlConfiguration configuration)
        {
            // This is the only data access the service has; the connection string and
            // configuration are not kept after construction.
            modifierRepository = new DAOModifier(connectionString, configuration);
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Returns BillingModifier entities rather than DTOs, for callers that build their own
        /// queries or apply Projection.
        /// </summary>
        public IQueryable<BillingModifier> GetAllEntities()
        {
            return modifierRepository.GetAllModifierEntities();
        }

        public IQueryable<ModifierDTO> GetActives()
        {
            return modifierRepository.GetActiveModifiers();
        }

        public IQueryable<ModifierDTO> GetAll()
        {
            return modifierRepository.GetAllModifiers();
        }

        public ModifierDTO GetById(int id)
        {
            return modifierRepository.GetByIdModifier(id);
        }

        public int Insert(ModifierDTO t)
        {
            return modifierRepository.InsertModifier(t);
        }

        public ModifierDTO Update(ModifierDTO t)
        {
            return modifierRepository.UpdateModifier(t);
        }

        /// <summary>
        /// Disposes Context
        /// </summary>
        public void Dispose()
        {
            modifierRepository?.Dispose();
        }

        /// <summary>
        /// Static, so the DAO's entity-to-DTO mapping is available without creating a service or
        /// opening a connection.
        /// </summary>
        public static Func<IQueryable<BillingModifier>, IQueryable<ModifierDTO>> Projection()
        {
            return DAOModifier.Projection();
        }

        #endregion
    }
}
