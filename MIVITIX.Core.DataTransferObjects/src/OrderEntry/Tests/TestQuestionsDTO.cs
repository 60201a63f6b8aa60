/*
 * Wraps a list of QuestionDTO objects, left null until assigned, on top of the LISDTO base.
 */
using MIVITIX.Core.DataTransferObjects.OrderEntry.Questions;
using System.Collections.Generic;

namespace MIVITIX.Core.DataTransferObjects.OrderEntry.Tests
{
    public class TestQuestionsDTO : LISDTO
    {
        public List<QuestionDTO> Questions { get; set; }
    }
}
