/*
 * Wraps the publisher transmission DAO, which this instance creates and disposes, and mostly
 * forwards calls to it. The resend and cancel queries both convert one transmission status and
 * four message statuses to their stored string form through EnumHelper before handing them to the
 * DAO, so the two status lists must stay in step. GetAll and GetActives fetch entities and run
 * them through the static Projection, which keeps the result an unexecuted query.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;

using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Domain.Services.IxteVo;
using MIVITIX.Core.Domain.Data.Entities.Vendors.Ixtevo;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;

using MIVITIX.Core.DataTransferObjects.Vendors.IxteVo;

using MIVITIX.Core.BusinessLogic.Interfaces.Services.Vendors.IxteVo;
using MIVITIX.Core.BusinessLogic.Utils;
using MIVITIX.Core.Shared.Enums;
namespace MIVITIX.Core.BusinessLogic.Services.Vendors.IxteVo
{
    public class LpPublisherTransmissionService : ILpPublisherTransmissionService
    {
        IDAOLpPublisherTransmission _dao;

        #region Constructor

        public LpPublisherTransmissionService(string connectionString, SqlConfiguration configuration)
        {
            _dao = new DAOLpPublisherTransmission(connectionString, configuration);
        }

        #endregion Constructor

        #region ILpPublisherTransmissionService Members

        public IQueryable<LfPublisherTransmission> GetAllEntities()
        {
            return _dao.GetAll(false);
        }

        /// <summary>
        /// This method only picks which statuses count: a transmission status of Timeout plus
        /// message statuses Skipped, Rejected, Timeout or Undelivered. The DAO applies timeInterval
        /// and the strings.
        /// </summary>
        public IEnumerable<int> GetResendTransmissions(int timeInterval)
        {
            string transmissionStatus = EnumHelper.ValueToString(LpPublisherTransmissionStatus.Timeout),
            messageStatus1 = EnumHelper.ValueToString(LpPublisherMessageStatus.Skipped),
                 messageStatus2 = EnumHelper.ValueToString(LpPublisherMessageStatus.Rejected),
                 messageStatus3 = EnumHelper.ValueToString(LpPublisherMessageStatus.Timeout),
                 messageStatus4 = EnumHelper.ValueToString(LpPublisherMessageStatus.Undelivered);
            string[] messageStatuses = new string[] { messageStatus1, messageStatus2, messageStatus3, messageStatus4 };

            return _dao.GetResendTransmissions(timeInterval, transmissionStatus, messageStatuses);
        }

        public IEnumerable<int> GetBy(int orderId, string groupId, DateTime date)
        {
            return _dao.GetBy(orderId, groupId, date);
        }

        public LpPublisherTransmissionDTO GetById(int transmissionId)
        {
            return _dao.GetTransmissionById(transmissionId);
        }

        public string GetGroup(int transmissionId)
        {
            return _dao.GetGroup(transmissionId);
        }

        /// <summary>
        /// The message body travels as raw bytes, and GetMessage and UpdateMessage pass it through
        /// without converting it.
        /// </summary>
        public byte[] GetMessage(int transmissionId)
        {
            return _dao.GetMessage(transmissionId);
        }

        public int GetMessageCountForTransmissionGroup(string groupId)
        {
            return _dao.GetMessageCountForTransmissionGroup(groupId);
        }

        /// <summary>
        /// Static, so callers can project an entity query without an instance. It hands back the
        /// DAO's projection delegate unchanged.
        /// </summary>
        public static Func<IQueryable<LfPublisherTransmission>, IQueryable<LpPublisherTransmissionDTO>> Projection()
        {
            return DAOLpPublisherTransmission.Projection;
        }

        #endregion ILpPublisherTransmissionService Members

        #region IService Members

        /// <summary>
        /// Uses the same entity source as GetAllEntities, GetAll(false), with the projection
        /// applied on top so the caller still receives a composable query.
        /// </summary>
        public IQueryable<LpPublisherTransmissionDTO> GetAll()
        {
            return Projection()(_dao.GetAll(false));
        }

        public IQueryable<LpPublisherTransmissionDTO> GetActives()
        {
            return Projection()(_dao.GetActives());
        }

        public void Dispose()
        {
            _dao?.Dispose();
        }

        #endregion IService Members

        #region Modification

        public int Insert(LpPublisherTransmissionDTO transmission)
        {
            return _dao.InsertTransmission(transmission);
        }

        #endregion Modification

        #region ILpPublisherMessageService Members

        /// <summary>
        /// Builds exactly the status set of GetResendTransmissions. The two methods differ only in
        /// which DAO operation receives it, so edit both lists together.
        /// </summary>
        public IEnumerable<int> CancelFailedTransmissions(int timeInterval)
        {
            string transmissionStatus = EnumHelper.ValueToString(LpPublisherTransmissionStatus.Timeout),
            messageStatus1 = EnumHelper.ValueToString(LpPublisherMessageStatus.Skipped),
                 messageStatus2 = EnumHelper.ValueToString(LpPublisherMessageStatus.Rejected),
                 messageStatus3 = EnumHelper.ValueToString(LpPublisherMessageStatus.Timeout),
                 messageStatus4 = EnumHelper.ValueToString(LpPublisherMessageStatus.Undelivered);
            string[] messageStatuses = new string[] { messageStatus1, messageStatus2, messageStatus3, messageStatus4 };

            return _dao.CancelFailedTransmissions(timeInterval, transmissionStatus, messageStatuses);
        }

        /// <summary>
        /// The enum is passed as is here, unlike the resend and cancel paths, which convert
        /// statuses to strings first.
        /// </summary>
        public bool UpdateStatus(int transmissionId, LpPublisherTransmissionStatus status)
        {
            return _dao.UpdateStatus(transmissionId, status);
        }

        #endregion ILpPublisherMessageService Members

        #region ILpPublisherTransmissionService Members


        public bool UpdateMessage(int transmissionId, byte[] message)
        {
            return _dao.UpdateMessage(transmissionId, message);
        }

        #endregion
    }
}
