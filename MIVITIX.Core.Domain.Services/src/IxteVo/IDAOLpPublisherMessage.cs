/*
 * Declares data access for Ixtevo publisher messages, backed by the LfPublisherMessage entity
 * while taking and returning LpPublisherMessageDTO. Messages are inserted, looked up by code,
 * moved between LpPublisherMessageStatus values or confirmed with a DTO.
 */
namespace MIVITIX.Core.Domain.Services.IxteVo
{
    using MIVITIX.Core.Domain.Data.Entities.Vendors.Ixtevo;
    using MIVITIX.Core.DataTransferObjects.Vendors.IxteVo;

    using MIVITIX.Core.Shared.Enums;

    /// <summary>
    /// Data-access contract for outgoing Ixtevo publisher messages.
    /// </summary>
    public interface IDAOLpPublisherMessage : IDAO<LfPublisherMessage>
    {
        int InsertMessage(LpPublisherMessageDTO message);

        bool UpdateStatus(int messageId, LpPublisherMessageStatus status);

        bool ConfirmMessage(int messageId, LpPublisherMessageDTO dto);

        LpPublisherMessageDTO GetByCode(string messageCode);
    }
}
