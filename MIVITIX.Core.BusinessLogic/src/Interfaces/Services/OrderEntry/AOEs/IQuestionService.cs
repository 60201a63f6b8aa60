using System;

namespace MIVITIX.Core.BusinessLogic.Interfaces.Services.OrderEntry.AOEs
{
    /// <summary>
    /// Contract that QuestionService implements.
    /// </summary>
    public interface IQuestionService : IDisposable
    {
    }
}
