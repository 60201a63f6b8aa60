/*
 * Builds predicates over the vwOrders view that keep orders with a non-cancelled test of a given
 * kind, and works out which tests and test types on one order still lack question answers. Each
 * filter collects matching order ids from M2MOrderTest and returns an expression that tests a view
 * row's Id against that id query. The filters do not materialize the id query; it is run wherever
 * the caller applies the returned expression. GetM2MOrderTestWithAnswers reads questions and
 * answers through the shared _context and returns two lists.
 */
using MIVITIX.Core.DataTransferObjects.Common.Comments;
using MIVITIX.Core.DataTransferObjects.Common.Medications;
using MIVITIX.Core.DataTransferObjects.OrderEntry.AOEs;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Orders;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Orders.History;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Specimens;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Tests;
using MIVITIX.Core.DataTransferObjects.Results.Toxicology;
using MIVITIX.Core.DataTransferObjects.Transmissions.AdditionalCopies;
using MIVITIX.Core.DataTransferObjects.Common.Cases;
using MIVITIX.Core.Domain.Data.Entities.Common.Cases;
using MIVITIX.Core.Domain.Data.Entities.Common.Comments;
using MIVITIX.Core.Domain.Data.Entities.Common.Documents;
using MIVITIX.Core.Domain.Data.Entities.Common.Medications;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.AOEs;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Specimens;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
using MIVITIX.Core.Domain.Data.Entities.Results.Microbiology.CollectionSites;
using MIVITIX.Core.Domain.Data.Entities.Transmissions.AdditionalCopies;
using MIVITIX.Core.Domain.Data.Views;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.Core.Shared.Enums.ReferenceLab;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using MIVITIX.Core.DataTransferObjects.Common.Documents;
using System.Data.Entity;

namespace MIVITIX.Core.Domain.Services.Orders
{
    public partial class DAOOrder : DAO<Order>, IDAOOrder
    {
        private struct CodeFilterData
        {
            public DateTime? CreateDate { get; set; }
            public int Sequence { get; set; }
        }

        private Expression<Func<vwOrders, bool>> PAthologyTestTypeFilter()
        {
            // Keeps orders with at least one non-cancelled pathology test; cancelled links are
            // ignored even when they are the order's only pathology test.
            var orders = _context.GetRepository<M2MOrderTest>().GetAll().Where(x => !x.Cancelled && x.Test.Type == TestType.Pathology_Test).Select(t => t.OrderId);
            return t => orders.Contains(t.Id);
        }

        private Expression<Func<vwOrders, bool>> PathologyReviewAndReleaseFilter()
        {
            // Narrows the pathology filter to links that are validated but not yet released.
            var orders = _context.GetRepository<M2MOrderTest>().GetAll().
                Where(m => !m.Cancelled && !m.Released && m.Status == TestStatus.Validated && m.Test.Type == TestType.Pathology_Test).Select(t => t.OrderId);

            return t => orders.Contains(t.Id);
        }

        private Expression<Func<vwOrders, bool>> TestwithReferenceLabsFilter()
        {
            // Any non-cancelled test with a reference lab qualifies, whatever its type.
            var orders = _context.GetRepository<M2MOrderTest>().GetAll().Where(t => !t.Cancelled && t.Test.ReferenceLab != null).Select(t => t.OrderId);
            return t => orders.Contains(t.Id);
        }

        #region M2MOrderTest
        /// <summary>
        /// Returns test ids from testIds that still need answers, plus the test types with an
        /// unanswered question on this order; the second list does not depend on testIds.
        /// </summary>
        private (List<int> tsWithAnswersIds, List<TestType> testsHasWithAnswers) GetM2MOrderTestWithAnswers(int orderId, List<int> testIds)
        {
            // Only questions tied to a test type are kept; this query feeds both the type-level
            // join and the test-level lookup below.
            var questions = _context.GetRepository<Question>().GetActives().
                Where(q => q.Active && q.TestType.HasValue);
            var oAnswers = _context.GetRepository<OrderTestTypeAnswer>().GetAll();
            var Answers = _context.GetRepository<OrderAnswer>().GetAll();
            // Identify the test types that have unanswered questions for this order
            var testsHasTwoAnswers = questions.GroupJoin(oAnswers,
                q => q.Id,
                a => a.QuestionId,
                (q, aGroup) => new { q, aGroup = aGroup.Where(a => a.OrderId == orderId).DefaultIfEmpty() })
                .SelectMany(x => x.aGroup, (x, a) => new { q = x.q, a })
                .Where(x => x.a == null || x.a.Text == "" || x.a.Text == null)
                .Select(x => x.q.TestType.Value).Distinct().ToList();

            // Fetch all answers related to the orderId and testIds
            var answers = Answers.Where(t => t.OrderId == orderId && testIds.Contains(t.TestId)).ToList();

            var answercTestIds = answers.Where(t => !string.IsNullOrEmpty(t.Text)).Select(t => t.TestId).ToList();

            var answerNoTestIds = answers.Where(t => string.IsNullOrEmpty(t.Text)).Select(t => t.TestId).ToList();

            // Tests linked to a question count as unanswered unless some non-empty answer exists;
            // for example, with testIds {5,7}, test 5 answered "" and "yes", and test 7
            // unanswered, this yields {7}.
            var testnoAnswerIds = questions.SelectMany(q => q.Tests).Where(t => testIds.Contains(t.Id)).Select(t => t.Id).Distinct().ToList().Except(answercTestIds).ToList();

            var tsWithAnswersIds = new List<int>();

            // Tests with an empty answer are added without removing duplicates, so in the example
            // above test 5 is still included and the result is {5,7}; an empty testIds gives an
            // empty list.
            tsWithAnswersIds.AddRange(answerNoTestIds);

            tsWithAnswersIds.AddRange(testnoAnswerIds);

            return (tsWithAnswersIds, testsHasTwoAnswers);
        }

        #endregion
    }
}
