/*
 * Reads and saves a requisition's answers to AOE questions at two levels: questions attached to a
 * test type and questions attached to individual tests. Each read method joins the active
 * questions for the tests on the requisition with the answers already stored, giving one DTO per
 * question row whether or not it has been answered. The save methods filter the incoming DTOs by
 * level, group them by requisition, and for each requisition update matching stored answers,
 * insert the unanswered new ones, then commit once. All reads and writes go through the single
 * unit of work held in _context, which Dispose releases.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AutoMapper.QueryableExtensions;
using MIVITIX.Core.BusinessLogic.Interfaces.Services.OrderEntry.AOEs;
using MIVITIX.Core.DataTransferObjects.OrderEntry.AOEs;
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.AOEs;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
using MIVITIX.Core.Domain.Data.EntityFramework;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.Projections;
using MIVITIX.Core.Shared;
using MIVITIX.Core.Shared.Enums;

namespace MIVITIX.Core.BusinessLogic.Services.OrderEntry.AOEs
{
    public class RequisitionAoeAnswerServices : IAoeAnswerServices, IDisposable
    {
        private readonly IUnitOfWork _context;

        /// <summary>
        /// Builds its own EfUnitOfWork from the connection string; the configuration argument is
        /// not read.
        /// </summary>
        public RequisitionAoeAnswerServices(string connectionString, SqlConfiguration configuration)
        {
            _context = new EfUnitOfWork(connectionString);
        }

        /// <summary>
        /// Dispose casts and disposes this unit of work, so a supplied context is disposed together
        /// with the service.
        /// </summary>
        public RequisitionAoeAnswerServices(IUnitOfWork context)
        {
            _context = context;
        }

        /// <summary>
        /// Produces one row per test-type question, plus extra rows when a question has several
        /// stored answers; an unanswered question still appears, with null AnswerId and AnswerText.
        /// </summary>
        public List<AoeAnswerDto> GetTestTypeAnswersById(int requisitionId)
        {
            // Tests typese en esta requisition
            var currentTesTypes = _context.GetRepository<RequisitionTest>().GetAll()
                .Where(t => t.RequisitionId == requisitionId)
                .GroupBy(t => t.Test.Type)
                .Select(t => t.Key)
                .ToList();

            // Question.TestType is nullable; the Level filter limits the Value access to test-type
            // questions.
            var questions = _context.GetRepository<Question>().GetActives()
                .Where(q => q.Level == QuestionLevel.TestType && currentTesTypes.Contains(q.TestType.Value));

            var answers = _context.GetRepository<RequisitionTestTypeAnswer>().GetAll(true)
                .Where(x => x.RequisitionId == requisitionId);

            // GroupJoin followed by SelectMany over DefaultIfEmpty forms a left outer join. The
            // first ToList runs the query so the projection below executes in memory, where
            // answer?.Id is allowed; it cannot appear inside a query expression tree.
            var data = questions.GroupJoin(answers, question => question.Id, answer => answer.QuestionId,
                    (question, answers) => new { question, answers })
                .SelectMany(qa => qa.answers.DefaultIfEmpty(), (qa, answer) => new { qa.question, answer })
                .ToList()
                .Select(x => new AoeAnswerDto
                {
                    QuestionId = x.question.Id,
                    QuestionCode = x.question.Code,
                    QuestionText = x.question.Text,
                    AnswerType = x.question.AnswerType,
                    AnswerList = x.question.AnswerList,
                    Multiple = x.question.Multiple,
                    Required = x.question.Required,
                    RequisitionId = requisitionId,
                    AnswerId = x.answer?.Id,
                    AnswerText = x.answer?.Text,
                    Comments = x.question.Comments,
                    Level = x.question.Level,
                    TestType = x.question.TestType,
                    Active = true
                })
                .ToList();

            return data;
        }

        /// <summary>
        /// Returns one row per (question, test) pair, for example a question linked to tests 5 and
        /// 7, both on the requisition, yields two rows. Stored answers are then copied onto the
        /// matching rows.
        /// </summary>
        public List<AoeAnswerDto> GetTestAnswersById(int requisitionId)
        {
            // Tests en esta requisition
            var currentTests = _context.GetRepository<RequisitionTest>().GetAll()
                .Where(t => t.RequisitionId == requisitionId)
                .Select(t => t.TestId)
                .ToList();

            var questions = _context.GetRepository<Question>().GetActives()
                .Where(q => q.Level == QuestionLevel.Test)
                .SelectMany(q => q.Tests.Where(t => currentTests.Contains(t.Id)),
                    (q, t) => new AoeAnswerDto
                    {
                        QuestionId = q.Id,
                        QuestionCode = q.Code,
                        QuestionText = q.Text,
                        AnswerType = q.AnswerType,
                        AnswerList = q.AnswerList,
                        Multiple = q.Multiple,
                        Required = q.Required,
                        TestId = t.Id,
                        TestName = t.ShortName,
                        Level = q.Level,
                        RequisitionId = requisitionId,
                        Active = true
                    })
                .ToList();

            // Answers are loaded once and matched in memory, rather than queried per row.
            var answers = _context.GetRepository<RequisitionAnswer>().GetAll()
                .Where(a => a.RequisitionId == requisitionId && currentTests.Contains(a.TestId))
                .ProjectTo<RequisitionsAnswerDTO>(DataAccessMapper.Instance.ConfigurationProvider)
                .ToList();

            foreach (var qt in questions)
            {
                // Matching needs both TestId and QuestionId, because the same question can be
                // answered separately for each test; if several answers match, the first one is
                // used.
                var answer = answers.FirstOrDefault(a => a.TestId == qt.TestId && a.QuestionId == qt.QuestionId);

                if (answer != null)
                {
                    qt.AnswerId = answer.Id;
                    qt.AnswerText = answer.Text;
                    // Unlike the test-type read, Comments here come from the stored answer and
                    // replace nothing else on the question row.
                    qt.Comments = answer.Comments;
                }
            }

            return questions;
        }

        /// <summary>
        /// Null input is ignored; only test-level rows that name a requisition are saved, and each
        /// requisition is committed separately.
        /// </summary>
        public void SaveTestAnswers(IEnumerable<AoeAnswerDto> dtos)
        {
            if (dtos == null) return;

            var testAnswers = dtos.Where(t => t.Level == QuestionLevel.Test && t.RequisitionId.HasValue).ToList();

            if (testAnswers.Any())
            {
                foreach (var group in testAnswers.GroupBy(t => t.RequisitionId.Value))
                    SaveTestAnswersFor(group.Key, group);
            }
        }

        /// <summary>
        /// Same flow as SaveTestAnswers but for test-type rows; other levels and rows without
        /// RequisitionId are dropped.
        /// </summary>
        public void SaveTestTypeAnswers(IEnumerable<AoeAnswerDto> dtos)
        {
            if (dtos == null) return;

            var testAnswers = dtos.Where(t => t.Level == QuestionLevel.TestType && t.RequisitionId.HasValue).ToList();

            if (testAnswers.Any())
            {
                foreach (var group in testAnswers.GroupBy(t => t.RequisitionId.Value))
                    SaveTestTypeAnswersFor(group.Key, group);
            }
        }

        public void Dispose()
        {
            ((IDisposable)_context)?.Dispose();
        }

        /// <summary>
        /// Every stored answer for the requisition is loaded, then narrowed in memory to the
        /// questions present in dtos.
        /// </summary>
        private void SaveTestTypeAnswersFor(int reqId, IEnumerable<AoeAnswerDto> dtos)
        {
            var questionIds = dtos.Select(t => t.QuestionId).ToList();
            // Lo que hay en la base de datos 
            var toUpdate = _context.GetRepository<RequisitionTestTypeAnswer>().GetAll()
                .Where(t => t.RequisitionId == reqId)
                .ToList()
                .Where(t => questionIds.Contains(t.QuestionId)).ToList();

            // Rows without an AnswerId whose question has no stored answer are inserted as new
            // records. Rows that carry an AnswerId are only written through the update loop.
            var toInsert = dtos.Where(t => !t.AnswerId.HasValue && !toUpdate.Any(a => a.QuestionId == t.QuestionId)).ToList();

            foreach (var upd in toUpdate)
            {
                // First cannot throw, since toUpdate only holds questions whose ids came from
                // dtos; with duplicate question rows, the first dto's text wins.
                var dto = dtos.First(t => t.QuestionId == upd.QuestionId);
                upd.Text = dto.AnswerText;
                _context.Update(upd);
            }

            foreach (var dto in toInsert)
            {
                var newAnswer = new RequisitionTestTypeAnswer()
                {
                    RequisitionId = reqId,
                    QuestionId = dto.QuestionId,
                    Text = dto.AnswerText,
                    Active = true
                };

                _context.Insert(newAnswer);
            }

            // Updates and inserts for this requisition are committed together in one call.
            _context.BulkCommit();
        }

        /// <summary>
        /// Works like SaveTestTypeAnswersFor, but an answer is identified by question and test
        /// together.
        /// </summary>
        private void SaveTestAnswersFor(int reqid, IEnumerable<AoeAnswerDto> dtos)
        {
            var questionIds = dtos.Select(t => t.QuestionId).ToList();
            // Lo que hay en la base de datos 
            var toUpdate = _context.GetRepository<RequisitionAnswer>().GetAll()
                .Where(t => t.RequisitionId == reqid)
                .ToList()
                .Where(t => questionIds.Contains(t.QuestionId))
                .ToList();

            // Example: stored answer (Q1, test 5); incoming dtos (Q1, test 5) and (Q1, test 7),
            // neither with AnswerId; only (Q1, test 7) is inserted.
            var toInsert = dtos.Where(t => !t.AnswerId.HasValue && !toUpdate.Any(a => a.QuestionId == t.QuestionId && a.TestId == t.TestId)).ToList();

            // toUpdate is filtered by question only, so it can contain answers for tests not in
            // dtos; those find no dto and are left unchanged.
            foreach (var upd in toUpdate)
            {
                var dto = dtos.FirstOrDefault(t => t.QuestionId == upd.QuestionId && t.TestId == upd.TestId);

                if (dto != null)
                {
                    upd.Text = dto.AnswerText;
                    _context.Update(upd);
                }
            }

            foreach (var dto in toInsert)
            {
                var newAnswer = new RequisitionAnswer()
                {
                    RequisitionId = reqid,
                    QuestionId = dto.QuestionId,
                    TestId = dto.TestId.Value,
                    Text = dto.AnswerText,
                    Active = true
                };

                _context.Insert(newAnswer);
            }

            _context.BulkCommit();
        }
    }
}
