/*
 * Loads and saves AOE answers through OrderAoeAnswerServices, running each blocking call on a
 * thread-pool thread with Task.Run. Every method gets the IProviderService from
 * GlobalConfiguration.Current, creates its own services instance and disposes it before its task
 * completes. Calls therefore share no service state and need no particular order.
 */
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry.AOEs;
using MIVITIX.Core.DataTransferObjects.OrderEntry.AOEs;
using MIVITIX.LIS.Environment;
using System.Collections.Generic;

namespace App.Billing
{
    internal class OrderAoeAnswerGateway : IAoeAnswerService
    {
        /// <summary>
        /// Takes a test type id and returns that type's answers from GetTestTypeAnswersById.
        /// RefreshAnswersAsync does the same for one test, by test id.
        /// </summary>
        public System.Threading.Tasks.Task<List<AoeAnswerDto>> LoadAnswersAsync(int testTypeId)
        {
            return System.Threading.Tasks.Task.Run(() =>
            {
                using (var services = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<OrderAoeAnswerServices>())
                {
                    // The list is read inside the using block, so it is in hand before disposal. A
                    // thrown exception faults the returned task and surfaces when it is awaited.
                    return services.GetTestTypeAnswersById(testTypeId);
                }
            });
        }
        public System.Threading.Tasks.Task<List<AoeAnswerDto>> RefreshAnswersAsync(int testId)
        {
            return System.Threading.Tasks.Task.Run(() =>
            {
                using (var services = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<OrderAoeAnswerServices>())
                {
                    return services.GetTestAnswersById(testId);
                }
            });
        }
        /// <summary>
        /// Test-type answers go to SaveTestTypeAnswers, while UpdateAnswersAsync sends test-level
        /// answers to SaveTestAnswers.
        /// </summary>
        public System.Threading.Tasks.Task SaveAnswersAsync(List<AoeAnswerDto> aoeAnswers)
        {
            return System.Threading.Tasks.Task.Run(() =>
            {
                using (var services = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<OrderAoeAnswerServices>())
                {
                    services.SaveTestTypeAnswers(aoeAnswers);
                }
            });
        }
        public System.Threading.Tasks.Task UpdateAnswersAsync(List<AoeAnswerDto> aoeAnswers)
        {
            return System.Threading.Tasks.Task.Run(() =>
            {
                using (var services = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<OrderAoeAnswerServices>())
                {
                    services.SaveTestAnswers(aoeAnswers);
                }
            });
        }
    }
}
