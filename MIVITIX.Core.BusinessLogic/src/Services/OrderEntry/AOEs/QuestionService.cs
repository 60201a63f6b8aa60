/*
 * Serves question lookups and question-to-test links by passing each call straight to a
 * data-access object that the instance creates from the connection string and configuration. It
 * adds no logic of its own. The instance owns that object, so callers must call Dispose once they
 * are done.
 */
using System.Linq;
using System.Linq.Expressions;
using MIVITIX.Core.BusinessLogic.Interfaces.Services.OrderEntry.AOEs;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Questions;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.AOEs;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.Domain.Services.Questions;
using System.Collections.Generic;

namespace MIVITIX.Core.BusinessLogic.Services.OrderEntry.AOEs;

public class QuestionService : IQuestionService
{
    private readonly IDAOQuestion _dao;

    public QuestionService(string connectionString, SqlConfiguration configuration)
    {
        // Each service instance builds its own data-access object, and nothing is shared between
        // instances.
        _dao = new DAOQuestion(connectionString, configuration);
    }

    public void Dispose()
    {
        _dao?.Dispose();
    }

    public IQueryable<QuestionDTO> GetAll()
    {
        return _dao.GetAllQuestions();
    }

    public IQueryable<QuestionDTO> GetActives()
    {
        return _dao.GetActiveQuestions();
    }

    public IQueryable<Question> GetAllEntities()
    {
        return _dao.GetAllEntities();
    }

    public QuestionDTO GetByCode(string questionCode)
    {
        return _dao.GetByCode(questionCode);
    }

    public QuestionDTO GetByName(string questionName)
    {
        return _dao.GetByName(questionName);
    }

    public IEnumerable<int> GetTests(int id)
    {
        return _dao.GetTests(id);
    }

    /// <summary>
    /// The id is the question's. How the given test ids are applied to that question's links is up
    /// to the data-access object.
    /// </summary>
    public void UpdateTests(int id, IEnumerable<int> testIds)
    {
        _dao.UpdateTests(id, testIds);
    }
}
