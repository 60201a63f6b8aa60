/*
 * Reads and saves answers to order questions at two levels. Test-type questions are stored as
 * OrderTestTypeAnswer rows keyed by order and question. Reference questions are tied to single
 * tests and stored as OrderAnswer rows keyed by order, test and question. The read methods start
 * from the tests on the order, pick the active questions that match them and merge in any stored
 * answers, leaving the answer fields null where nothing is stored. The save methods group dtos by
 * order, then update, insert and commit once per order, all through the one unit of work this
 * service holds.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AutoMapper.QueryableExtensions;
using MIVITIX.Core.BusinessLogic.Interfaces.Services.OrderEntry.AOEs;
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.AOEs;
using MIVITIX.Core.DataTransferObjects.OrderEntry.AOEs;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
using MIVITIX.Core.Domain.Data.EntityFramework;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.Projections;

namespace MIVITIX.Core.BusinessLogic.Services.OrderEntry.AOEs
{
    public class OrderAoeAnswerServices : IAoeAnswerServices, IDisposable
    {
        private readonly IUnitOfWork _context;

        /// <summary>
        /// Builds its own EfUnitOfWork from the connection string, which Dispose later releases.
        /// </summary>
        public OrderAoeAnswerServices(string connectionString, SqlConfiguration configuration)
        {

            _context = new EfUnitOfWork(connectionString);
        }

        /// <summary>
        /// An injected unit of work is also disposed when this service is disposed.
        /// </summary>
        public OrderAoeAnswerServices(IUnitOfWork context)
        {
            _context = context;
        }

        public List<AoeAnswerDto> GetTestTypeAnswersById(int orderId)
        {
            // Grouping by Test.Type and keeping the keys yields each type once: tests of types A,
            // A and B give [A, B]. The list is materialized so the next query can use Contains on
            // it.
            var currentTesTypes = _context.GetRepository<Domain.Data.Entities.OrderEntry.Tests.M2MOrderTest>().GetAll().Where(t => t.OrderId == orderId).GroupBy(t => t.Test.Type).Select(t => t.Key).ToList();

            // A left join: each matching question appears once per stored answer row, or once with
            // a null answer. ToList runs the query before the DTO mapping, because the ?. operator
            // used there is not allowed inside an expression tree.
            var query = (from question in _context.GetRepository<Question>().GetActives().Where(q => q.Level == Shared.Enums.QuestionLevel.Test && currentTesTypes.Contains(q.TestType.Value))
                         join answer in _context.GetRepository<OrderTestTypeAnswer>().GetAll(true).Where(x => x.OrderId == orderId) on question.Id equals answer.QuestionId into answers
                         from qa in answers.DefaultIfEmpty()
                         select new
                         {
                             question = question,
                             answer = qa
                         }).ToList().Select(x => new AoeAnswerDto()
                         {
                             QuestionId = x.question.Id,
                             QuestionCode = x.question.Code,
                             QuestionText = x.question.Text,
                             AnswerType = x.question.AnswerType,
                             AnswerList = x.question.AnswerList,
                             Multiple = x.question.Multiple,
                             Required = x.question.Required,
                             OrderId = orderId,
                             AnswerId = x.answer?.Id,
                             AnswerText = x.answer?.Text,
                             Comments = x.question.Comments,
                             Level = x.question.Level,
                             TestType = x.question.TestType,
                             Active = true
                         });


            // The Select above is deferred, so the DTOs are only built here.
            return query.ToList();
        }

        public List<AoeAnswerDto> GetTestAnswersById(int orderId)
        {
            // The ids of the tests on the order; a test listed twice only repeats an id, which
            // Contains ignores.
            var currentTests = _context.GetRepository<Domain.Data.Entities.OrderEntry.Tests.M2MOrderTest>().GetAll().Where(t => t.OrderId == orderId).Select(t => t.TestId).ToList();

            var questionsDB = _context.GetRepository<Question>().GetActives().Where(q => q.Level == Shared.Enums.QuestionLevel.Reference);

            // SelectMany gives one DTO per question and test pair, so a question linked to two
            // tests on the order yields two rows with different TestIds.
            var questions = questionsDB.SelectMany(q => q.Tests.Where(t => currentTests.Contains(t.Id)), (q, t) => new AoeAnswerDto()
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
                OrderId = orderId,
                Active = true
            }).ToList();

            // Only answers for tests still on the order are loaded, and AutoMapper projects them
            // into OrdersAnswerDTO within the query.
            var answersDb = _context.GetRepository<Domain.Data.Entities.OrderEntry.AOEs.OrderAnswer>().GetAll()
                .Where(a => a.OrderId == orderId && currentTests.Contains(a.TestId))
                .ProjectTo<OrdersAnswerDTO>(DataAccessMapper.Instance.ConfigurationProvider).ToList();

            foreach (var qt in questions)
            {
                // A match needs both TestId and QuestionId; if several stored rows match, the
                // first one wins.
                var answer = answersDb.FirstOrDefault(a => a.TestId == qt.TestId && a.QuestionId == qt.QuestionId);

                if (answer != null)
                {
                    qt.AnswerId = answer.Id;
                    qt.AnswerText = answer.Text;
                    // Comments here come from the stored answer, while the test-type read takes
                    // them from the question.
                    qt.Comments = answer.Comments;
                }
            }

            return questions;
        }

        #region Save

        /// <summary>
        /// Only reference-level dtos that carry an OrderId are saved; all others are skipped. Each
        /// order is saved and committed on its own.
        /// </summary>
        public void SaveTestAnswers(IEnumerable<AoeAnswerDto> dtos)
        {
            if (dtos == null)
                return;

            var items = dtos.Where(t => t.Level == Shared.Enums.QuestionLevel.Reference && t.OrderId.HasValue).ToList();
            if (items.Any())
            {
                foreach (var g in items.GroupBy(t => t.OrderId.Value))
                {
                    SaveTestAnswersFor(g.Key, g);
                }
            }
        }

        /// <summary>
        /// Same flow as SaveTestAnswers, but for test-level dtos.
        /// </summary>
        public void SaveTestTypeAnswers(IEnumerable<AoeAnswerDto> dtos)
        {
            if (dtos == null)
                return;

            var items = dtos.Where(t => t.Level == Shared.Enums.QuestionLevel.Test && t.OrderId.HasValue).ToList();
            if (items.Any())
            {
                foreach (var g in items.GroupBy(t => t.OrderId.Value))
                {
                    SaveTestTypeAnswersFor(g.Key, g);
                }
            }
        }
        #endregion
        public void Dispose()
        {
            _context?.Dispose();
        }

        private void SaveTestTypeAnswersFor(int orderId, IEnumerable<AoeAnswerDto> dtos)
        {
            var questionIds = dtos.Select(t => t.QuestionId).ToList();

            // Loads all of the order's rows, then keeps the ones whose question appears in the
            // dtos, filtering in memory.
            var currentAnswers = _context.GetRepository<OrderTestTypeAnswer>()
                .GetAll().Where(t => t.OrderId == orderId).ToList()
                .Where(t => questionIds.Contains(t.QuestionId)).ToList();

            // Only dtos without an AnswerId whose question has no stored row are inserted; a dto
            // whose AnswerId is set but has no stored row is neither updated nor inserted.
            var newAnswers = dtos.Where(t => !t.AnswerId.HasValue && !currentAnswers.Any(a => a.QuestionId == t.QuestionId)).ToList();

            foreach (var upd in currentAnswers)
            {
                // First always finds a dto, because currentAnswers was filtered by the dtos'
                // question ids. If two dtos share a question, the first one's text is written.
                var item = dtos.First(t => t.QuestionId == upd.QuestionId);
                upd.Text = item.AnswerText;

                _context.Update(upd);
            }

            foreach (var add in newAnswers)
            {
                var ins = new OrderTestTypeAnswer()
                {
                    OrderId = orderId,
                    QuestionId = add.QuestionId,
                    Text = add.AnswerText,
                    Active = true
                };

                _context.Insert(ins);
            }

            // One commit per order covers all the updates and inserts queued above.
            _context.BulkCommit(true);
        }

        private void SaveTestAnswersFor(int orderId, IEnumerable<AoeAnswerDto> dtos)
        {
            var questionIds = dtos.Select(t => t.QuestionId).ToList();

            // The filter uses the question only, so rows for other tests that share a question are
            // loaded too.
            var currentAnswers = _context.GetRepository<Domain.Data.Entities.OrderEntry.AOEs.OrderAnswer>()
                .GetAll().Where(t => t.OrderId == orderId).ToList()
                .Where(t => questionIds.Contains(t.QuestionId)).ToList();

            var newAnswers = dtos.Where(t => !t.AnswerId.HasValue && !currentAnswers.Any(a => a.QuestionId == t.QuestionId && a.TestId == t.TestId)).ToList();

            foreach (var upd in currentAnswers)
            {
                // Because of that wider load, a row may have no dto for its test; such rows are
                // left unchanged.
                var item = dtos.FirstOrDefault(t => t.QuestionId == upd.QuestionId && t.TestId == upd.TestId);

                if (item != null)
                {
                    upd.Text = item.AnswerText;
                    _context.Update(upd);
                }
            }

            foreach (var add in newAnswers)
            {
                var ins = new Domain.Data.Entities.OrderEntry.AOEs.OrderAnswer()
                {
                    OrderId = orderId,
                    QuestionId = add.QuestionId,
                    TestId = add.TestId.Value,
                    Text = add.AnswerText,
                    Active = true
                };

                _context.Insert(ins);
            }

            // Commits this order's changes before the caller moves on to the next order group.
            _context.BulkCommit(true);
        }
    }


}
