/*
 * Reads QC lots as DTO queries, edits lot comments and keeps each lot's links to documents and QC
 * controls in step with requested id lists. The projections wrap an entity query in a Select, so
 * callers get back a query that is still open to further filtering and paging. The document and
 * control updates compare the stored ids with the requested ids to find what to add and what to
 * remove. They stage those changes on the shared unit of work and commit once at the end.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MIVITIX.Core.Domain.Data.Entities.QC;
using MIVITIX.Core.Domain.Data.EntityFramework;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.DataTransferObjects.QC.QCLots;
using MIVITIX.Core.Shared.Enums;
using AutoMapper.QueryableExtensions;

namespace MIVITIX.Core.Domain.Services.QC.QCLots
{
    public class DAOQCLot : DAO<QCLot>, IDAOQCLot
    {
        public DAOQCLot(string connectionString, SqlConfiguration configuration)
            : base(connectionString, configuration)
        {
        }

        public DAOQCLot(EfUnitOfWork context)
            : base(context)
        {
        }

        public IQueryable<QCLotDTO> GetActiveDto()
        {
            return Projection()(GetActives());
        }

        public IQueryable<QCLotDTO> GetAllEntities()
        {
            return Projection()(GetAll());
        }

        /// <summary>
        /// Static, and returned as a function, so the same mapping can be applied to any QCLot
        /// query, including ones built outside this class.
        /// </summary>
        public static Func<IQueryable<QCLot>, IQueryable<QCLotDTO>> Projection()
        {
            return l => l.Select(t => new QCLotDTO()
            {
                Id = t.Id,
                Active = t.Active,
                Code = t.Code,
                LotNumber = t.LotNumber,
                Name = t.Name,
                QCLotType = t.QcLotType,
                EffectiveDate = t.EffectiveDate,
                ExpirationDate = t.ExpirationDate
            });
        }

        public Func<IQueryable<QCLot>, IQueryable<QCLotDTO>> GridProjection()
        {
            // The result and control collections are built per lot, so each row carries its own
            // lists. MeasuringUnitName falls back to an empty string when a numeric result has no
            // unit id. QCControls holds only the control codes.
            return l => l.Select(t => new QCLotDTO()
            {
                Id = t.Id,
                Active = t.Active,
                Code = t.Code,
                LotNumber = t.LotNumber,
                Name = t.Name,
                QCLotType = t.QcLotType,
                EffectiveDate = t.EffectiveDate,
                ExpirationDate = t.ExpirationDate,
                AlphaResults = t.AlphaResults.Select(a => new AlphaResultDTO
                {
                    Active = a.Active,
                    Result = a.Result,
                    Flag = a.Flag,
                    IsExpected = a.IsExpected,
                }).ToList(),
                NumericResults = t.NumericResults.Select(n => new NumericResultDTO
                {
                    TestId = n.TestId,
                    MinValue = n.MinValue,
                    MaxValue = n.MaxValue,
                    Active = n.Active,
                    DecimalValues = n.DecimalValues,
                    MeasuringUnitId =n.MeasuringUnitId,
                    MeasuringUnitName = n.MeasuringUnitId != null ? n.MeasuringUnit.ShortName : String.Empty
                }).ToList(),
                QCControls=t.QCControls.Select(q=>q.QCControl.Code).ToList()
            });
        }


        public string GetCommentById(int id)
        {
            // Returns null when no lot has this id.
            return GetAll().Where(t => t.Id == id).Select(t => t.Comment).SingleOrDefault();

        }

        public void UpdateComments(int id, string comment)
        {
            QCLot entity = GetById(id);
            entity.Comment = comment;
            this.Update(entity);
        }

        public int GetTestCount(int id)
        {
            // Counts the lot's control link rows, which is the same count GetQCControlCount
            // returns.
            return _context.GetRepository<M2MQCControlQCLot>().GetAll().Count(t => t.QCLotId == id);
        }

        public void AddDocuments(IEnumerable<int> ids, IEnumerable<int> documentIds)
        {
            List<QCLot> entities = GetById(ids).ToList();
            var documents = _context.GetRepository<Data.Entities.Common.Documents.Document>().
                GetById(documentIds).ToList();
            foreach (var entity in entities)
            {
                // Documents already attached to this lot are matched by Id and skipped, so no link
                // is duplicated. For example, a lot holding document 3 that is asked for 3 and 5
                // only gains 5.
                foreach(var doc in documents.Where(x=>!entity.Documents.Select(y=>y.Id).Contains(x.Id)).ToList())
                {
                    entity.Documents.Add(doc);
                }
                _context.Update(entity);
            }
            // All lots are staged first, then written in a single bulk commit.
            _context.BulkCommit();
        }

        public void UpdateDocuments(int id, IEnumerable<int> documentIds)
        {
            QCLot entity = GetById(id);
            var addedDocuments = _context.GetRepository<Data.Entities.Common.Documents.Document>().GetById(documentIds)
                .ToList().Where(x => !entity.Documents.Select(y => y.Id).Contains(x.Id)).ToList();
            // Any attached document missing from the requested ids is dropped, so an empty list
            // detaches all of them. For example, current {1,2} and requested {2,4} adds 4 and
            // removes 1.
            var RemovedDocuments = entity.Documents.Where(x => !documentIds.Contains(x.Id)).ToList();
            foreach(var doc in addedDocuments)
            {
                entity.Documents.Add(doc);
            }
            foreach (var doc in RemovedDocuments)
            {
                entity.Documents.Remove(doc);
            }
            _context.Update(entity);
            _context.BulkCommit();
        }

        public void UpdateQCControls(int QCLotId, IList<int> dtoControltIds)
        {
            // Loads the lot's link rows once; the deletes below reuse these objects.
            var qcControls = GetAll().Where(t => t.Id == QCLotId).SelectMany(t => t.QCControls).ToArray();

            var qcControlIds = qcControls.Select(t => t.QCControlId).ToArray();

            // Except is a set difference and also removes duplicates. With stored {1,2} and
            // requested {2,3}, 3 is added and 1 is removed.
            var addedControlIds = dtoControltIds.Except(qcControlIds).ToList();

            var removedControlIds = qcControlIds.Except(dtoControltIds).ToList();

            foreach (var id in removedControlIds)
            {
                var control = qcControls.Single(x => x.QCLotId == QCLotId && x.QCControlId == id);
                _context.Delete(control);
            }

            foreach (var id in addedControlIds)
            {
                var control = new M2MQCControlQCLot { QCControlId = id, QCLotId = QCLotId };

                _context.Insert(control);
            }
            
            // Deletes and inserts are saved together in one commit.
            _context.Commit();
        }

        public IEnumerable<int> GetQCControlIds(int QCId)
        {
            return _context.GetRepository<M2MQCControlQCLot>().GetAll().Where(t => t.QCLotId == QCId).Select(t => t.QCControlId).ToArray();
        }
        public int GetQCControlCount(int QCId)
        {
            return _context.GetRepository<M2MQCControlQCLot>().GetAll().Count(t => t.QCLotId == QCId);
        }

        public int GetQCLotRangeCount(int lotId, QCLotType type)
        {
            // Every type other than Alpha counts numeric result rows.
            if(type== QCLotType.Alpha)
            {
                return _context.GetRepository<AlphaResultLot>().GetAll().Count(t => t.QCLotId == lotId);
            }
            else
            {
                return _context.GetRepository<NumericResultLot>().GetAll().Count(t => t.QCLotId == lotId);
            }
        }

        public IEnumerable<int> GetTestIds(int id)
        {
            // Walks from the lot to its control links, then to each control's tests. A test
            // reached through two controls appears twice.
            return GetAll().Where(t => t.Id == id).SelectMany(t => t.QCControls).Select(t => t.QCControl).SelectMany(t => t.Tests).Select(t => t.TestId).ToList();
        }
    }
}
