using MIVITIX.LIS.Interfaces.InstrumentQCResultFormat;
using System.Collections.Generic;

namespace MIVITIX.LIS.Interfaces.Parser
{
    /// <summary>
    /// Each result type needs a parameterless constructor, since the parser creates an instance for
    /// each parsed record.
    /// </summary>
    public interface IQCParser
    {
        /// <summary>
        /// Разбор входных данных контроля качетсва
        /// </summary>
        /// <typeparam name="T">Тип результата</typeparam>
        /// <param name="data">Входные данные</param>
        IEnumerable<T> Parse<T>(string data) where T : IQCResult, new();

        /// <summary>
        /// Получить количество линий в переданных данных
        /// </summary>
        int GetLinesCount(string data);
    }
}
