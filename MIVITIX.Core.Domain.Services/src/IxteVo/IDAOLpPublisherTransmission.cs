/*
 * Lists transmissions to resend or cancels failed ones, reads and writes single transmissions by
 * int id, and counts messages per group id.
 */
namespace MIVITIX.Core.Domain.Services.IxteVo
{
    using System;
    using System.Linq.Expressions;
    using System.Collections.Generic;

    using MIVITIX.Core.Domain.Data.Entities.Vendors.Ixtevo;
    using MIVITIX.Core.DataTransferObjects.Vendors.IxteVo;

    using MIVITIX.Core.Shared.Enums;

    /// <summary>
    /// Data-access contract for Ixtevo publisher transmissions, which carry message bytes and
    /// share a group id.
    /// </summary>
    public interface IDAOLpPublisherTransmission : IDAO<LfPublisherTransmission>
    {
        /// <summary>
        /// GetResendTransmissions and CancelFailedTransmissions take the same three arguments, a
        /// time interval, one transmission status string and a set of message status strings, and
        /// both return int ids; statuses are strings here but an LpPublisherTransmissionStatus
        /// value in UpdateStatus.
        /// </summary>
        IEnumerable<int> GetResendTransmissions(int timeInterval, string transmissionStatus, IEnumerable<string> messageStatus);

        IEnumerable<int> CancelFailedTransmissions(
            int timeInterval,
            string transmissionStatus,
            IEnumerable<string> messageStatus);

        LpPublisherTransmissionDTO GetTransmissionById(int transmissionId);

        IEnumerable<int> GetBy(int orderId, string groupId, DateTime date);

        string GetGroup(int transmissionId);

        byte[] GetMessage(int transmissionId);

        int GetMessageCountForTransmissionGroup(string groupId);

        int InsertTransmission(LpPublisherTransmissionDTO transmission);

        bool UpdateStatus(int transmissionId, LpPublisherTransmissionStatus status);

        bool UpdateMessage(int transmissionId, byte[] message);
    }
}
