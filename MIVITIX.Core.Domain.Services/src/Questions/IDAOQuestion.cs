/*
 * Declares the question data-access contract. It provides DTO and entity queries, lookups by code
 * or name, and reading, replacing or adding the tests linked to a question.
 */
using System.Collections.Generic;
using System.Linq;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Questions;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.AOEs;

namespace MIVITIX.Core.Domain.Services.Questions
{
    public interface IDAOQuestion : IDAO<Question>
    {
	    IQueryable<QuestionDTO> GetAllQuestions();
	    IQueryable<QuestionDTO> GetActiveQuestions();
	    IQueryable<Question> GetAllEntities();
	    QuestionDTO GetByCode(string questionCode);
	    QuestionDTO GetByName(string questionName);
		IEnumerable<int> GetTests(int id);

	    /// <summary>
	    /// Takes the test ids for one question in one call, while AddTest below takes a single
	    /// question id and a single test id.
	    /// </summary>
	    void UpdateTests(int id, IEnumerable<int> testIds);

		void AddTest(int questionId, int testId);
	}
}
