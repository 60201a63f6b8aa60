using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using MIVITIX.Core.DataTransferObjects;
using MIVITIX.Core.DataTransferObjects.Transmissions;
using MIVITIX.Core.DataTransferObjects.Transmissions.Destinations;
using MIVITIX.Core.Domain.Data.Entities;
using MIVITIX.Core.Domain.Data.Entities.Archive;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Requisitions;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
using MIVITIX.Core.Domain.Data.Entities.Transmissions;
using MIVITIX.Core.Domain.Data.Entities.Transmissions.AdditionalCopies;
using MIVITIX.Core.Domain.Data.Entities.Transmissions.TransmissionItems;
using MIVITIX.Core.Shared.Enums;

namespace MIVITIX.Core.Domain.Services.Transmissions
{
    public interface IDAOTransmission : IDAO<Transmission>, IDisposable
    {
        IQueryable<TransmissionDTO> GetAllTransmissions();
        IQueryable<TransmissionDTO> GetActiveTransmissions();
        IEnumerable<int> GetFailedOrderTransmissionIds();
        IEnumerable<int> GetFailedRequisitionTransmissionIds();
        IEnumerable<TransmissionFileGooglestreamMetadataDTO> GetFileGoogleStreamMetadata(int transmissionId);
        IEnumerable<int> GetOrderIds(IEnumerable<int> transmissionIds);
        IEnumerable<int> GetRequisitionIds(IEnumerable<int> transmissionIds);
        IEnumerable<int> GetTransmissionIdByAdditionalCopy(int additionalCopyId);
        void UpdateStatus(IEnumerable<int> ids, TransmissionStatus status);
        IEnumerable<int> ResendTransmissions(IEnumerable<int> transmissionIds);
        IEnumerable<int> ForwardTransmissions(IEnumerable<int> transmissionIds, IEnumerable<DestinationDTO> destinations);
    }
}
