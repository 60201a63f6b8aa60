/*
 * Reads and writes publisher message records and maps them to DTOs. Lookups pass the entity query
 * through Projection, so the DTO mapping stays part of the query. Insert starts a record in the
 * preparation status. The update methods change one row by id through the context's bulk update
 * and return true when at least one row was affected. Every status is stored as the upper-case
 * name of the enum value.
 */
using MIVITIX.Core.Domain.Data.EntityFramework;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.Domain.Data.Entities.Vendors.Ixtevo;
using MIVITIX.Core.DataTransferObjects.Vendors.IxteVo;
using MIVITIX.Core.Shared.Enums;
using System.Linq;
using System;
using MIVITIX.Core.Domain.Data;

namespace MIVITIX.Core.Domain.Services.IxteVo
{
    public class DAOLpPublisherMessage : DAO<LfPublisherMessage>, IDAOLpPublisherMessage
    {
        #region Constructors

        public DAOLpPublisherMessage(string connectionString, SqlConfiguration configuration) : base(connectionString, configuration) { }
        public DAOLpPublisherMessage(EfUnitOfWork context) : base(context) { }

        #endregion

        #region Methods

        public LpPublisherMessageDTO GetByCode(string messageCode)
        {
            // FirstOrDefault returns null when no record has this code. If several records match,
            // the first one from an unordered query is taken.
            return Projection(GetAll(true).Where(x => x.Code == messageCode)).FirstOrDefault();
        }

        #endregion        
        #region Projections

        private IQueryable<LpPublisherMessageDTO> Projection(IQueryable<LfPublisherMessage> query)
        {
            // Select is applied to the IQueryable, so the query provider translates this mapping
            // instead of running it in memory.
            return query.Select(x => new LpPublisherMessageDTO
            {
                Id = x.Id,
                TransmissionId = x.TransmissionId,
                Code = x.Code,                
                CorrelationId = x.CorrelationId,
                Status = x.Status,
                ExtendedStatus = x.ExtendedStatus,
                AcknowlegmentCode = x.AcknowlegmentCode,
                AcknowlegmentMessage = x.AcknowlegmentMessage,
                AcknowlegmentDateTime = x.AcknowlegmentDatetime,
                CreationDatetime = x.CreationDatetime,
                LastUpdateDatetime = x.LastUpdateDatetime,
                SubmittedDatetime = x.SubmittedDatetime,
                Active = x.Active
            });
        }
        
        #endregion
        public int InsertMessage(LpPublisherMessageDTO dto)
        {
            // Only TransmissionId and Code are taken from the DTO. The status is forced, for
            // example Preparation becomes "PREPARATION".
            var message = new LfPublisherMessage
            {
                TransmissionId = dto.TransmissionId,
                Code = dto.Code,
                Status = LpPublisherMessageStatus.Preparation.ToString().ToUpperInvariant(),
                CreationDatetime = DateTime.UtcNow
            };
            
            return this.Insert(message);
        }

        public bool UpdateStatus(int messageId, LpPublisherMessageStatus status)
        {
            string stringStatus = status.ToString().ToUpperInvariant();
            // One captured UTC time is used so LastUpdateDatetime and SubmittedDatetime get the
            // same value.
            var now = DateTime.UtcNow;
            
            // SubmittedDatetime is set to now only for Submitted. Any other status writes back the
            // row's existing value. An unknown id affects no rows and gives false.
            return _context.Update<LfPublisherMessage>(
                x => x.Id == messageId,
                message => new LfPublisherMessage
                {
                    Status = stringStatus,
                    LastUpdateDatetime = now,
                    SubmittedDatetime = status == LpPublisherMessageStatus.Submitted ? now : message.SubmittedDatetime
                }) > 0;
        }

        public bool ConfirmMessage(int messageId, LpPublisherMessageDTO dto)
        {
            string stringStatus = LpPublisherMessageStatus.Confirmed.ToString().ToUpperInvariant();
            var now = DateTime.UtcNow;
            
            // The row is chosen by messageId, not dto.Id. Only the acknowledgment fields are
            // copied from the DTO.
            return _context.Update<LfPublisherMessage>(
                x => x.Id == messageId,
                message => new LfPublisherMessage
                {
                    Status = stringStatus,
                    AcknowlegmentCode = dto.AcknowlegmentCode,
                    AcknowlegmentMessage = dto.AcknowlegmentMessage,
                    AcknowlegmentDatetime = dto.AcknowlegmentDateTime,
                    LastUpdateDatetime = now                    
                }) > 0;
        }
    }
}
