/*
 * Reads standing orders as paged history rows, a detail DTO or picker rows, and writes status
 * changes and case links. Every query starts from _context.CreateSqlQuery<StandingOrder>().
 * History rows go through SetupListPaging with the caller's ListPagingDTO, while the picker
 * queries first load an anonymous projection into memory and build their DTOs there. The write
 * methods load the order with GetById, change it, then call _context.Update followed by
 * _context.BulkCommit(true). LinkToCase also copies patient data from the newest PatientMasterView
 * row for the case onto the order.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Transactions;
using AutoMapper;
using AutoMapper.QueryableExtensions;
using MIVITIX.Core.Domain.Data.Entities;
using MIVITIX.Core.Domain.Data.Entities.Common.Cases;
using MIVITIX.Core.Domain.Data.Entities.Common.Documents;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Domain.Data.EntityFramework;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Orders.History;
using MIVITIX.Core.DataTransferObjects.OrderEntry.StandingOrders;
using MIVITIX.Core.Shared;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.Core.Domain.Data.EntityFramework.Extensions;
using System.Collections.Concurrent;
using ComplexTypes = MIVITIX.Core.Domain.Data.ComplexTypes;
 
namespace MIVITIX.Core.Domain.Services.StandingOrders
{
    public partial class DAOStandingOrder : DAO<StandingOrder>, IDAOStandingOrder
    {
        /// <summary>
        /// Flattens each order, its test name, schedule dates, series info and physician names into
        /// one row, and hands this projection, not yet run, to SetupListPaging together with the
        /// paging settings.
        /// </summary>
        public IEnumerable<StandingOrderHistoryDTO> GetStandingOrderHistory(ListPagingDTO paging)
        {
            return SetupListPaging(_context.CreateSqlQuery<StandingOrder>().Select(l => new StandingOrderHistoryDTO
            {
                Id = l.Id,
                TestId = l.TestId,
                TestName = l.Test.Name,
                Status = l.Status,
                StartDate = l.Schedule.StartDate,
                EndDate = l.Schedule.EndDate,
                SeriesInfo = l.Schedule.SeriesInfo,
                PhysicianFirstName = l.Physician.FirstName,
                PhysicianLastName = l.Physician.LastName,
                Active = l.Active,
            }), false, paging);
        }
        public IEnumerable<StandingOrderHistoryDTO> GetStandingOrderHistory(int caseId, ListPagingDTO paging)
        {
            // Same row shape as the overload above, but only for orders whose Cases collection
            // holds caseId; a case with no linked orders gives no rows.
            return SetupListPaging(_context.CreateSqlQuery<StandingOrder>().Where(l => l.Cases.Select(c => c.Id).Contains(caseId)).Select(l => new StandingOrderHistoryDTO
            {
                Id = l.Id,
                TestId = l.TestId,
                TestName = l.Test.Name,
                Status = l.Status,
                StartDate = l.Schedule.StartDate,
                EndDate = l.Schedule.EndDate,
                SeriesInfo = l.Schedule.SeriesInfo,
                PhysicianFirstName = l.Physician.FirstName,
                PhysicianLastName = l.Physician.LastName,
                Active = l.Active,
            }), false, paging);
        }

        public void StatusUpdate(int id, StandingOrderStatus status)
        {
            // Uses the same sequence as the other write methods here: GetById, change the field,
            // Update, then BulkCommit(true).
            StandingOrder entity = GetById(id);
            entity.Status = status;
            _context.Update(entity);
            _context.BulkCommit(true);
        }

        public void LinkToCase(int standingOrderId, int caseId)
        {
            // Takes the newest visit row for the case by VisitDateTime; when the case has no row,
            // an empty PatientMasterView is used, so the patient fields below get its default
            // values instead of failing on null.
            PatientMasterView PatientDetail = _context.CreateSqlQuery<PatientMasterView>().OrderByDescending(l => l.VisitDateTime).FirstOrDefault(w => w.CaseId == caseId) ?? new PatientMasterView();

            var standingOrder = GetById(standingOrderId);
            // The patient fields are overwritten on every call, whether the case ends up linked or
            // unlinked below.
            standingOrder.Patient.Id = PatientDetail.PatientId;
            standingOrder.Patient.FirstName = PatientDetail.PatientFirstName;
            standingOrder.Patient.LastName = PatientDetail.PatientLastName;
            standingOrder.Patient.DOB = PatientDetail.DOB;
            // Only the codes "M" and "F" are parsed to Gender; any other value, such as "U" or
            // null, gives null, so Enum.Parse never sees them.
            standingOrder.Patient.Gender = PatientDetail.Gender == "M" || PatientDetail.Gender == "F" ? (Gender?)Enum.Parse(typeof(Gender), PatientDetail.Gender) : null;
            standingOrder.Patient.MBI = PatientDetail.MBI;

            // Toggles the link: a case already in Cases is removed, otherwise it is looked up with
            // Find and added, so two calls with the same ids return the case list to its first
            // state.
            var u = standingOrder.Cases.FirstOrDefault(l => l.Id == caseId);
            if (u == null)
            {
                standingOrder.Cases.Add(_context.Find<Case>(caseId));
            }
            else
            {
                standingOrder.Cases.Remove(u);
            }

            _context.Update(standingOrder);
            _context.BulkCommit(true);
        }

        public StandingOrderDTO GetStandingOrderDetails(int id)
        {
            // FirstOrDefault runs after the ProjectTo projection, so an id with no matching order
            // returns null.
            var x = _context.CreateSqlQuery<StandingOrder>()
                .Include(l => l.Physician)
                .Include(l => l.SpecimenSource)
                .Include(l => l.SpecimenType)
                .Include(l => l.Patient)
                .Include(l => l.PatientAddress)
                .Include(l => l.PatientMB)
                .Include(l => l.Schedule)
                .Where(l => l.Id == id)
                .ProjectTo<StandingOrderDTO>()
                .FirstOrDefault();

            return x;
        }

        public IEnumerable<StandingOrderPickerDTO> GetStandingOrderPicker(IEnumerable<int> ids)
        {
            // The anonymous projection is loaded with ToList first, because null-conditional
            // operators such as l.Schedule?.Next cannot appear in a LINQ expression tree; an empty
            // ids collection gives an empty list.
            var projection = _context.CreateSqlQuery<StandingOrder>().Where(so => ids.Contains(so.Id)).Select(l => new
            {
                l.Id,
                l.Active,
                l.PatientId,
                PatientFirstName = l.Patient.FirstName,
                PatientLastName = l.Patient.LastName,
                l.ClientId,
                l.Physician.ClientName,
                l.Status,
                Test = l.Test.Name,
                l.Schedule,
            }).ToList();

            var projectionsList = new List<StandingOrderPickerDTO>();

            // Building the DTOs in memory lets a missing Schedule or Recurrence give null Start,
            // End, Next and Frequency instead of an exception.
            projection.ForEach(l =>
            {
                projectionsList.Add(new StandingOrderPickerDTO
                {
                    Id = l.Id,
                    Active = l.Active,
                    PatientId = l.PatientId,
                    PatientFirstName = l.PatientFirstName,
                    PatientLastName = l.PatientLastName,
                    ClientId = l.ClientId,
                    ClientName = l.ClientName,
                    Status = l.Status,
                    Test = l.Test,
                    Start = l.Schedule?.StartDate,
                    End = l.Schedule?.EndDate,
                    Next = l.Schedule?.Next,
                    Frequency = l.Schedule?.Recurrence?.Description,
                });
            });

            return projectionsList;

        }

        public IEnumerable<StandingOrderPickerDTO> GetStandingOrderPicker(int caseId)
        {
            // Filters through the StandingOrderCases rows rather than Cases, then builds the same
            // picker rows as the ids overload above.
            var projection = _context.CreateSqlQuery<StandingOrder>().Where(l => l.StandingOrderCases.Any(so => so.CaseId == caseId)).Select(l => new
            {
                l.Id,
                l.Active,
                l.PatientId,
                PatientFirstName = l.Patient.FirstName,
                PatientLastName = l.Patient.LastName,
                l.ClientId,
                l.Physician.ClientName,
                l.Status,
                Test = l.Test.Name,
                l.Schedule,
            }).ToList();

            var projectionsList = new List<StandingOrderPickerDTO>();

            projection.ForEach(l =>
            {
                projectionsList.Add(new StandingOrderPickerDTO
                {
                    Id = l.Id,
                    Active = l.Active,
                    PatientId = l.PatientId,
                    PatientFirstName = l.PatientFirstName,
                    PatientLastName = l.PatientLastName,
                    ClientId = l.ClientId,
                    ClientName = l.ClientName,
                    Status = l.Status,
                    Test = l.Test,
                    Start = l.Schedule?.StartDate,
                    End = l.Schedule?.EndDate,
                    Next = l.Schedule?.Next,
                    Frequency = l.Schedule?.Recurrence?.Description,
                });
            });

            return projectionsList;

        }
    }
}
