/*
 * Lists questions as QuestionDTO queries and keeps each question's set of linked tests in step
 * with a caller's list of test ids. Every DTO result passes through Projection, which copies only
 * Id, Code, Name and Active. Because the results stay IQueryable, callers can add filters before
 * the query runs. UpdateTests replaces the whole link set and commits in bulk. AddTest appends a
 * single test and saves through the inherited Update.
 */
using System.Collections.Generic;
using System.Linq;
using AutoMapper;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Questions;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.AOEs;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
using MIVITIX.Core.Domain.Data.EntityFramework;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.Domain.Services.Tests;

namespace MIVITIX.Core.Domain.Services.Questions
{
    public class DAOQuestion : DAO<Question>, IDAOQuestion
    {
        public DAOQuestion(EfUnitOfWork context) : base(context)
        {
        }

        public DAOQuestion(string connectionString, SqlConfiguration configuration) : base(connectionString,
            configuration)
        {
        }
        public IQueryable<QuestionDTO> GetAllQuestions()
        {
            
            return Projection(GetAll(true));
        }

        public IQueryable<QuestionDTO> GetActiveQuestions()
        {
            return Projection(GetActives());
        }

        public IQueryable<Question> GetAllEntities()
        {
            return GetAll(false);
        }

        public QuestionDTO GetByCode(string questionCode)
        {
            // The filter is applied to the entity query before projecting. If several questions
            // share a code, whichever row comes first is returned, since no ordering is applied.
            // No match gives null.
            return Projection(GetAll(true).Where(x => x.Code == questionCode)).FirstOrDefault();
        }

        
        public QuestionDTO GetByName(string questionName)
        {
            return  Projection(GetAll(true).Where(x => x.Name == questionName)).FirstOrDefault(); 
        }
        public IEnumerable<int> GetTests(int id)
        {
            // ToList copies the ids out, so the result no longer follows later changes to the
            // question's Tests collection.
            return GetById(id).Tests.Select(x => x.Id).ToList();
        }

        private IQueryable<QuestionDTO> Projection(IQueryable<Question> query)
        {
            return query.Select(x=> new QuestionDTO
            {
                Id = x.Id,
                Code = x.Code,
                Name = x.Name,
                Active = x.Active
            });
        }

        public void UpdateTests(int id, IEnumerable<int> testIds)
        {
            var entity = GetById(id);
            var daoTest = new DAOTest(_context);
            // These are the currently linked tests that were also requested, and they stay linked.
            // For example, with linked {1,2,3} and testIds {2,4}, tests is {2}, tests 1 and 3 are
            // removed, and test 4 is loaded and added.
            var tests = entity.Tests.Where(x => testIds.Contains(x.Id)).ToList();
            // ToList takes a snapshot first, so Tests is not changed while Except is still
            // enumerating it.
            foreach (var test in entity.Tests.Except(tests).ToList())
            {
                entity.Tests.Remove(test);
            }
                
            // Except returns distinct values, so a test id repeated in testIds is added only once.
            var testIdsToAdd = testIds.Except(tests.Select(x => x.Id)).ToList();
            // daoTest was built on the same _context, so the added tests belong to the same unit
            // of work as the question.
            foreach (var test in daoTest.GetById(testIdsToAdd).ToList())
            {
                entity.Tests.Add(test);
            }

            // The question is marked updated before BulkCommit, so the link changes made above are
            // written in that commit.
            _context.Update(entity);
            _context.BulkCommit();
        }

        public void AddTest(int questionId, int testId)
        {
            var entity = GetById(questionId);
            // An unknown question id is ignored without raising an error.
            if(entity == null)
                return;
            // A test that is already linked is skipped, so the same test is never linked twice.
            if (entity.Tests.Any(x => x.Id == testId))
                return;
            entity.Tests.Add(_context.GetRepository<Test>().GetById(testId));
            this.Update(entity);
        }
    }
}
