/*
 * Asynchronous contract for loading, refreshing, saving and updating lists of AoeAnswerDto, where
 * the load and refresh calls are keyed by an integer id.
 */
using MIVITIX.Core.DataTransferObjects.OrderEntry.AOEs;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace App.Billing
{
    internal interface IAoeAnswerService
    {
        Task<List<AoeAnswerDto>> LoadAnswersAsync(int id);
        Task<List<AoeAnswerDto>> RefreshAnswersAsync(int id);
        Task SaveAnswersAsync(List<AoeAnswerDto> answers);
        Task UpdateAnswersAsync(List<AoeAnswerDto> answers);
    }
}
