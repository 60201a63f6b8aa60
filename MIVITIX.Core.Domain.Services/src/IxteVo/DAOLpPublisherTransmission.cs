/*
 * Stores and queries publisher transmissions, and picks which ones to resend or give up on from
 * how many messages each has and how long ago the newest was updated. Status is stored as the
 * upper-cased name of an LpPublisherTransmissionStatus value (New becomes "NEW"), so
 * transmissionStatus strings passed in must use that same form. Reads are built as queries over
 * GetAll and shaped through Projection, while status and message changes go through the context's
 * Update.
 */
namespace MIVITIX.Core.Domain.Services.IxteVo
{
    using MIVITIX.Core.DataTransferObjects.Vendors.IxteVo;
    using MIVITIX.Core.Domain.Data.Entities.Vendors.Ixtevo;
    using MIVITIX.Core.Domain.Data.EntityFramework;
    using MIVITIX.Core.Domain.Data.EntityFramework.Services;
    using MIVITIX.Core.Shared.Enums;
    using System;
    using System.Collections.Generic;
    using System.Data.Entity;
    using System.Data.Entity.SqlServer;
    using System.Linq;
    using System.Linq.Expressions;

    public class DAOLpPublisherTransmission : DAO<LfPublisherTransmission>, IDAOLpPublisherTransmission
    {
        public DAOLpPublisherTransmission(string connectionString, SqlConfiguration configuration) : base(connectionString, configuration) { }

        public DAOLpPublisherTransmission(EfUnitOfWork context) : base(context) { }

        /// <summary>
        /// Builds the DTO inside the query so the ordering and count of Messsages are part of it;
        /// LastSentToIxtevo is the latest LastUpdateDatetime among the messages and CurrentDelivery
        /// is the message count, so 2 messages against MaxDeliveries 3 leaves one delivery.
        /// </summary>
        public static IQueryable<LpPublisherTransmissionDTO> Projection(IQueryable<LfPublisherTransmission> query)
        {
            return query.Select(x => new LpPublisherTransmissionDTO
            {
                Id = x.Id,
                OrderId = x.OrderId,
                GroupId = x.GroupId,
                LastSentToIxtevo = x.Messsages.OrderByDescending(m => m.LastUpdateDatetime).FirstOrDefault().LastUpdateDatetime,
                MaxDeliveries = x.MaxDeliveries,
                CurrentDelivery = x.Messsages.Count,
                Message = x.Message,
                Status = x.Status,
                Active = x.Active
            });
        }

        /// <summary>
        /// Returns ids, oldest transmission first, of transmissions in the given status that still
        /// have deliveries left and whose messages all have one of the given statuses. The wait
        /// grows with each delivery: the seconds since the newest-created message was last updated
        /// must exceed Count * 60 * timeInterval, so with timeInterval 5 and 2 messages more than
        /// 600 seconds must have passed.
        /// </summary>
        public IEnumerable<int> GetResendTransmissions(int timeInterval, string transmissionStatus, IEnumerable<string> messageStatus)
        {
            Expression<Func<LfPublisherTransmission, bool>> findtransmissions = t => t.Status == transmissionStatus
                && t.Messsages.Count < t.MaxDeliveries
                && t.Messsages.All(m => messageStatus.Contains(m.Status))
                && SqlFunctions.DateDiff("ss", t.Messsages.OrderByDescending(m => m.CreationDatetime).FirstOrDefault().LastUpdateDatetime, SqlFunctions.GetUtcDate()) > (t.Messsages.Count * 60 * timeInterval);

            return GetAll(false)
                .Where(findtransmissions)
                .OrderBy(t => t.CreationDatetime)
                .Select(t => t.Id);
        }

        /// <summary>
        /// FirstOrDefault is applied after projection, so an unknown id gives null.
        /// </summary>
        public LpPublisherTransmissionDTO GetTransmissionById(int transmissionId)
        {
            return Projection(GetAll(true).Where(x => x.Id == transmissionId)).FirstOrDefault();
        }

        /// <summary>
        /// return transmission id
        /// </summary>
        public IEnumerable<int> GetBy(int orderId, string groupId, DateTime date)
        {
            // EventDatetime must match exactly, time part included, and several ids can come back.
            return GetAll(false).Where(t => t.OrderId == orderId && t.GroupId == groupId && t.EventDatetime == date).Select(x => x.Id);
        }

        public string GetGroup(int transmissionId)
        {
            var entity = GetById(transmissionId);
            if (entity is null)
            {
                return null;
            }

            return entity.GroupId;
        }

        public byte[] GetMessage(int transmissionId)
        {
            var entity = GetById(transmissionId);
            if (entity is null)
            {
                return null;
            }

            return entity.Message;
        }

        public int GetMessageCountForTransmissionGroup(string groupId)
        {
            // Counts messages across every transmission in the group, not the transmissions
            // themselves.
            return GetAll(false)
                .Where(t => t.GroupId == groupId)
                .SelectMany(t => t.Messsages)
                .Count();
        }

        public int InsertTransmission(LpPublisherTransmissionDTO dto)
        {
            // New rows always start as "NEW" with a UTC creation time; Message and Active from the
            // dto are not copied here.
            LfPublisherTransmission transmission = new LfPublisherTransmission
            {
                OrderId = dto.OrderId,
                GroupId = dto.GroupId,
                EventDatetime = dto.EventDatetime,
                MaxDeliveries = dto.MaxDeliveries,
                Status = LpPublisherTransmissionStatus.New.ToString().ToUpperInvariant(),
                CreationDatetime = DateTime.UtcNow
            };

            return Insert(transmission);
        }

        public bool UpdateStatus(int transmissionId, LpPublisherTransmissionStatus status)
        {
            string stat = status.ToString().ToUpperInvariant();
            // Gives true only when Update reports at least one affected row, so an unknown id
            // gives false.
            return _context.Update<LfPublisherTransmission>(x => x.Id == transmissionId, transmission => new LfPublisherTransmission
            {
                Status = stat
            }) > 0;
        }

        public bool UpdateMessage(int transmissionId, byte[] message)
        {
            return _context.Update<LfPublisherTransmission>(x => x.Id == transmissionId, transmission => new LfPublisherTransmission
            {
                Message = message
            }) > 0;
        }

        /// <summary>
        /// Counterpart of GetResendTransmissions for transmissions that have used up their
        /// deliveries (Count &gt;= MaxDeliveries): after the same waiting window they are loaded,
        /// set to "FAILED" and saved.
        /// </summary>
        public IEnumerable<int> CancelFailedTransmissions(int timeInterval, string transmissionStatus, IEnumerable<string> messageStatus)
        {
            Expression<Func<LfPublisherTransmission, bool>> findtransmissions = t => t.Status == transmissionStatus
                && t.Messsages.Count >= t.MaxDeliveries
                && t.Messsages.All(m => messageStatus.Contains(m.Status))
                && SqlFunctions.DateDiff("ss", t.Messsages.OrderByDescending(m => m.CreationDatetime).FirstOrDefault().LastUpdateDatetime, SqlFunctions.GetUtcDate()) > (t.Messsages.Count * 60 * timeInterval);

            var eligibleMessages = GetAll(false).Where(findtransmissions).ToList();

            foreach (var transmission in eligibleMessages)
            {
                transmission.Status = LpPublisherTransmissionStatus.Failed.ToString().ToUpperInvariant();
            }

            // A single commit covers every status change made in the loop, and the returned ids
            // come from the list already loaded.
            _context.BulkCommit(true);

            return eligibleMessages.Select(x => x.Id).ToList();
        }
    }
}
