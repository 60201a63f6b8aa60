/*
 * Serves billing life-stage master data and its links to orders and requisitions by forwarding
 * each call to one DAOLifeStage created in the constructor. It adds no logic of its own: DTOs,
 * entity queries and id lists come back exactly as the DAO returns them, and Insert, Update and
 * the link updates write through it. Dispose releases the DAO, so the service should not be used
 * after that.
 */
using MIVITIX.Core.BusinessLogic.Interfaces.Services.Billing;
using MIVITIX.Core.DataTransferObjects.Billing;
using MIVITIX.Core.Domain.Data.Entities.Billing;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.Domain.Services.Billing.Interfaces;
using MIVITIX.Core.Domain.Services.Billing.MasterFiles;
using System;
using System.Collections.Generic;
using System.Linq;

namespace MIVITIX.Core.BusinessLogic.Services.Billing
{
    public class LifeStageService : ILifeStageService
    {
        #region Private Members

        private readonly IDAOLifeStage _daoLifeStage;

        #endregion

        #region Constructor

        public LifeStageService(string connectionString, SqlConfiguration configuration)
        {
            // Every instance method goes through this DAO. The connection string and configuration
            // are not kept, so the service cannot open further data access.
            _daoLifeStage = new DAOLifeStage(connectionString, configuration);
        }

        #endregion

        #region Public Methods

        public IQueryable<LifeStageDTO> GetActives()
        {
            return _daoLifeStage.GetActivesLifeStage();
        }

        public IQueryable<LifeStageDTO> GetAll()
        {
            return _daoLifeStage.GetAllLifeStage();
        }

        public LifeStageDTO GetById(int id)
        {
            return _daoLifeStage.GetByIdLifeStage(id);
        }

        public IList<int> GetByOrder(int orderId)
        {
            // Unlike DiagnosisService.GetByOrder, this returns the list as the DAO builds it, with
            // no ToList here.
            return _daoLifeStage.GetLifeStagesByOrder(orderId);
        }

        public IQueryable<BillingLifeStage> GetLifeStagesEntityByOrder(int orderId)
        {
            return _daoLifeStage.GetLifeStagesEntityByOrder(orderId);
        }

        public IList<int> GetByRequisition(int requisitionId)
        {
            return _daoLifeStage.GetLifeStagesByRequisition(requisitionId);
        }

        public IQueryable<BillingLifeStage> GetLifeStagesEntityByRequisition(int requisitionId)
        {
            return _daoLifeStage.GetLifeStagesEntityByRequisition(requisitionId);
        }

        public int Insert(LifeStageDTO lifeStageProjection)
        {
            return _daoLifeStage.InsertLifeStage(lifeStageProjection);
        }

        public LifeStageDTO Update(LifeStageDTO lifeStageProjection)
        {
            return _daoLifeStage.UpdateLifeStage(lifeStageProjection);
        }

        /// <summary>
        /// Passes the order's full id list to the DAO, which decides how the existing links are
        /// changed.
        /// </summary>
        public void UpdateOrders(int orderId, IList<int> idsLifeStages)
        {
            _daoLifeStage.UpdateOrders(orderId, idsLifeStages);
        }

        public void UpdateRequisitions(int requisitionId, IList<int> idsLifeStages)
        {
            _daoLifeStage.UpdateRequisitions(requisitionId, idsLifeStages);
        }

        public IQueryable<BillingLifeStage> GetAllEntities()
        {
            return _daoLifeStage.GetAllLifeStageEntities();
        }

        /// <summary>
        /// Static mapping from life-stage entities to DTOs, usable on any BillingLifeStage query
        /// without an instance.
        /// </summary>
        public static Func<IQueryable<BillingLifeStage>, IQueryable<LifeStageDTO>> Projection()
        {
            return DAOLifeStage.Projection();
        }

        public void Dispose()
        {
            _daoLifeStage?.Dispose();
        }

        #endregion

    }
}
