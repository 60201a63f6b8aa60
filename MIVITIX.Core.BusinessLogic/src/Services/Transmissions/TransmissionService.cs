/*
 * Gives the business layer access to transmissions by passing each call to one DAO built in the
 * constructor. Reads cover DTO and entity queries, failed order and requisition transmission ids,
 * and file stream metadata. They also return the order, requisition or transmission ids linked to
 * given transmissions or an additional copy. Writes cover status changes, resending, and
 * forwarding to destinations, and Dispose releases the DAO.
 */
using MIVITIX.Core.BusinessLogic.Interfaces.Services.Transmissions;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.Domain.Services.Transmissions;
using MIVITIX.Core.DataTransferObjects.Transmissions;
using MIVITIX.Core.Domain.Data.Entities.Transmissions;
using System;
using System.Collections.Generic;
using System.Linq;
using MIVITIX.Core.DataTransferObjects.Transmissions.Destinations;
using MIVITIX.Core.Shared.Enums;

namespace MIVITIX.Core.BusinessLogic.Services.Transmissions
{
    public class TransmissionService : ITransmissionService
    {
        private readonly IDAOTransmission _dao;

        public TransmissionService(string connectionString, SqlConfiguration configuration)
        {
            _dao = new DAOTransmission(connectionString, configuration);
        }

        /// <summary>
        /// Wraps the DAO's static projection in a lambda so callers get a reusable function they
        /// can apply to any Transmission query without a service instance.
        /// </summary>
        public static Func<IQueryable<Transmission>, IQueryable<TransmissionDTO>> Projection()
        {
            return x => DAOTransmission.Projection(x);
        }

        public IQueryable<TransmissionDTO> GetAll()
        {
            return _dao.GetAllTransmissions();
        }

        public IQueryable<TransmissionDTO> GetActives()
        {
            return _dao.GetActiveTransmissions();
        }

        /// <summary>
        /// Unlike GetAll, which returns DTOs from a named DAO method, this calls the DAO's GetAll
        /// with true and returns Transmission entities.
        /// </summary>
        public IQueryable<Transmission> GetAllEntities()
        {
            return _dao.GetAll(true);
        }

        public IEnumerable<int> GetFailedOrderTransmissionIds()
        {
            return _dao.GetFailedOrderTransmissionIds();
        }

        public IEnumerable<int> GetFailedRequisitionTransmissionIds()
        {
            return _dao.GetFailedRequisitionTransmissionIds();
        }

        public IEnumerable<TransmissionFileGooglestreamMetadataDTO> GetFileGoogleStreamMetadata(int transmissionId)
        {
            return _dao.GetFileGoogleStreamMetadata(transmissionId);
        }

        public IEnumerable<int> GetOrderIds(IEnumerable<int> transmissionIds)
        {
            return _dao.GetOrderIds(transmissionIds);
        }

        public IEnumerable<int> GetRequisitionIds(IEnumerable<int> transmissionIds)
        {
            return _dao.GetRequisitionIds(transmissionIds);
        }

        public IEnumerable<int> GetTransmissionIdByAdditionalCopy(int additionalCopyId)
        {
            return _dao.GetTransmissionIdByAdditionalCopy(additionalCopyId);
        }

        public void UpdateStatus(IEnumerable<int> ids, TransmissionStatus status)
        {
            _dao.UpdateStatus(ids, status);
        }

        /// <summary>
        /// Passes the ids through and returns the int sequence the DAO reports; no filtering of the
        /// input ids happens here.
        /// </summary>
        public IEnumerable<int> ResendTransmissions(IEnumerable<int> transmissionsIds)
        {
            return _dao.ResendTransmissions(transmissionsIds);
        }

        public IEnumerable<int> ForwardTransmissions(IEnumerable<int> transmissionIds, IEnumerable<DestinationDTO> destinations)
        {
            return _dao.ForwardTransmissions(transmissionIds, destinations);
        }

        public void Dispose()
        {
            _dao?.Dispose();
        }
    }
}
