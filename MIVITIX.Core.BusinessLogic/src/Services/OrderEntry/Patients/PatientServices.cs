/*
 * Reads and writes a patient's free-text comments, internal comment history and payer order-entry
 * alerts through a single unit of work created from the connection string. Reads project entities
 * straight to DTOs with AutoMapper or inline selects, so only the needed columns are queried.
 * Writes build entities, then call Commit or a bulk insert. Dispose releases the unit of work, and
 * queries returned unmaterialized must be enumerated before that.
 */
using System.Collections.Generic;
using System.Linq;
using System;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Interfaces.Services.OrderEntry.Patient;
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Domain.Data.EntityFramework;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Patients;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Patients;
using MIVITIX.Core.DataTransferObjects.Common.Comments;
using MIVITIX.Core.Domain.Data.Entities.Common.Comments;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.DataTransferObjects.Billing;
using MIVITIX.Core.Shared.Extensions;
using MIVITIX.Core.Projections;
using AutoMapper.QueryableExtensions;

namespace MIVITIX.Core.BusinessLogic.Services.OrderEntry.Patients
{
    public class PatientServices : IPatientServices, IDisposable, IInternalCommentService<PatientInternalCommentDTO>
    {
        private readonly IUnitOfWork _context;
        /// <summary>
        /// The configuration argument is accepted but not read; only the connection string reaches
        /// EfUnitOfWork.
        /// </summary>
        public PatientServices(string connectionString, SqlConfiguration configuration)
        {
            _context = new EfUnitOfWork(connectionString);
        }

        public void Dispose()
        {
            ((IDisposable)_context)?.Dispose();
        }

        public PatientCommentDTO GetComments(int patientId)
        {
            return _context.GetRepository<Patient>()
                .GetAll(true)
                .Where(x => x.Id == patientId)
                .ProjectTo<PatientCommentDTO>(DataAccessMapper.Instance.ConfigurationProvider)
                .FirstOrDefault();
        }

        /// <summary>
        /// The query is returned unexecuted, so it runs when enumerated and needs the unit of work
        /// to still be undisposed at that time. Newest comments come first because a higher Id is
        /// taken to mean a later insert.
        /// </summary>
        public IQueryable<PatientInternalCommentDTO> GetInternalComments(int relationId)
        {
            return _context.GetRepository<PatientInternalComment>()
                .GetAll(false)
                .Where(t => t.PatientId == relationId)
                .OrderByDescending(x => x.Id)
                .ProjectTo<PatientInternalCommentDTO>(DataAccessMapper.Instance.ConfigurationProvider);
        }

        /// <summary>
        /// New comments are always stored as active, and the entityId argument, not anything in the
        /// DTO, decides which patient they belong to.
        /// </summary>
        public void AddInternalComment(int entityId, InternalCommentDTO internalComment)
        {
            var entity = new PatientInternalComment
            {
                Date = internalComment.Date,
                EmployeeId = internalComment.EmployeeId,
                PatientId = entityId,
                Origin = internalComment.Origin,
                OtherUser = internalComment.OtherUser,
                Text = internalComment.Text,
                Active = true
            };
            _context.Insert(entity);
            _context.Commit(true);
        }

        /// <summary>
        /// A comment field counts only when it is neither null nor empty, so a patient whose fields
        /// all hold "" and who has no internal comments yields false. An unknown patientId also
        /// yields false.
        /// </summary>
        public bool ExistPatientComment(int patientId)
        {
            return _context.GetRepository<Patient>().GetAll(true).Any(x => x.Id == patientId
                    && ((x.InvoicesComment != null && x.InvoicesComment != "")
                    || (x.OtherComment != null && x.OtherComment != "")
                    || (x.RequisitionsComment != null && x.RequisitionsComment != "")
                    || (x.StatementsComment != null && x.StatementsComment != "")
                    || (x.OrderEntryAlert != null && x.OrderEntryAlert != "")
                    || x.InternalComments.Any()));
        }

        /// <summary>
        /// The patient is loaded by Id and its five comment fields are overwritten, including with
        /// null. Commit then persists those changes to the loaded entity.
        /// </summary>
        public void UpdateComments(PatientCommentDTO patientdto)
        {
            var patient = _context.GetRepository<Patient>().GetById(patientdto.Id);
            patient.RequisitionsComment = patientdto.RequisitionsComment;
            patient.OrderEntryAlert = patientdto.OrderEntryAlert;
            patient.StatementsComment = patientdto.StatementsComment;
            patient.InvoicesComment = patientdto.InvoicesComment;
            patient.OtherComment = patientdto.OtherComment;
            _context.Commit(true);
        }

        /// <summary>
        /// Single throws when no patient matches patientId, unlike GetComments, which returns null
        /// through FirstOrDefault.
        /// </summary>
        public PatientCommentDTO GetOwnerComments(int patientId)
        {
            return _context.GetRepository<Patient>().GetAll(false).Select(t => new PatientCommentDTO
            {
                Id = t.Id,
                RequisitionsComment = t.RequisitionsComment,
                OrderEntryAlert = t.OrderEntryAlert,
                StatementsComment = t.StatementsComment,
                InvoicesComment = t.InvoicesComment,
                OtherComment = t.OtherComment
            }).Single(x => x.Id == patientId);
        }

        /// <summary>
        /// One entity is built per Id, so a duplicate Id produces duplicate comments. The whole set
        /// goes through one BulkInsertMultiple call rather than Insert and Commit.
        /// </summary>
        public void AddMultipleInternalComment(IList<int> entityIds, InternalCommentDTO internalCommentDTO)
        {
            var patientInternalComments = new List<PatientInternalComment>();
            foreach (var patientId in entityIds)
            {
                var internalComment = new PatientInternalComment
                {
                    Date = internalCommentDTO.Date,
                    EmployeeId = internalCommentDTO.EmployeeId,
                    PatientId = patientId,
                    Origin = internalCommentDTO.Origin,
                    OtherUser = internalCommentDTO.OtherUser,
                    Text = internalCommentDTO.Text,
                    Active = true
                };
                patientInternalComments.Add(internalComment);
            }
            _context.BulkInsertMultiple(patientInternalComments);
        }
        public List<PayerCommentsDTO> GetPayerAlertsByPatient(IEnumerable<int> patientIds)
        {
            var insurances = new List<PayerCommentsDTO>();
            // Ids are queried in groups produced by Split(1000), which keeps each Contains list,
            // translated into a SQL IN clause, within that size.
            foreach (var chunk in patientIds.Split(1000))
            {
                var patientInsurances = _context.GetRepository<Patient>()
                   .GetAll(false)
                   .Where(t => chunk.Contains(t.Id))
                   .SelectMany(t => t.InsuranceInformation)
                   .Where(t => t.Active && t.Payer != null && t.Payer.OrderEntryAlert != null && t.Payer.OrderEntryAlert != "")
                   .OrderBy(t => t.BillingOrder)
                   .Select(t => new PayerCommentsDTO
                   {
                       PatientId = t.PatientId,
                       OrderEntryAlert = t.Payer.OrderEntryAlert
                   });
                insurances.AddRange(patientInsurances);
            }
            return insurances.ToList();
        }
        public PatientOrderRequisitionDTO GetByIdPatientOrderRequisitionDTO(int id)
        {
            var patient = _context.GetRepository<Patient>()
            .GetAll(false)
            .Where(t => t.Id == id)
            .ProjectTo<PatientOrderRequisitionDTO>(DataAccessMapper.Instance.ConfigurationProvider).FirstOrDefault();
            // The shared payer-alert query is reused with a one-element Id array.
            var payersComments = GetPayerAlertsByPatient(new[] { id });
            // PayerAlerts is set only when at least one alert exists. Otherwise it keeps whatever
            // the projection gave it, and the alerts follow billing order.
            if (payersComments.Any())
            {
                patient.PayerAlerts = payersComments.Select(t => t.OrderEntryAlert).ToList();
            }
            return patient;
        }
    }
}
