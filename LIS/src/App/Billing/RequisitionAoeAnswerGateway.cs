/*
 * Exposes the same four load and save operations as OrderAoeAnswerGateway, but against
 * RequisitionAoeAnswerServices. Each call runs on the thread pool with a freshly created services
 * instance that is disposed when the call ends. A caller can switch between order and requisition
 * answers by choosing which gateway to hold as IAoeAnswerService.
 */
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry.AOEs;
using MIVITIX.Core.DataTransferObjects.OrderEntry.AOEs;
using MIVITIX.LIS.Environment;
using System.Collections.Generic;

namespace App.Billing
{
    internal class RequisitionAoeAnswerGateway : IAoeAnswerService
    {
        /// <summary>
        /// The id names a test type and is passed unchanged to GetTestTypeAnswersById.
        /// </summary>
        public System.Threading.Tasks.Task<List<AoeAnswerDto>> LoadAnswersAsync(int testTypeId)
        {
            return System.Threading.Tasks.Task.Run(() => 
            {
                using (var services = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<RequisitionAoeAnswerServices>())
                {
                    return services.GetTestTypeAnswersById(testTypeId);
                }
            });
        }
        public System.Threading.Tasks.Task<List<AoeAnswerDto>> RefreshAnswersAsync(int testId)
        {
            return System.Threading.Tasks.Task.Run(() =>
            {
                using (var services = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<RequisitionAoeAnswerServices>())
                {
                    // Reads answers for a single test id. The result is taken before the using
                    // block disposes the services instance.
                    return services.GetTestAnswersById(testId);
                }
            });
        }
        public System.Threading.Tasks.Task SaveAnswersAsync(List<AoeAnswerDto> aoeAnswers)
        {
            return System.Threading.Tasks.Task.Run(() =>
            {
                using (var services = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<RequisitionAoeAnswerServices>())
                {
                    // Writes test-type answers. Failures fault the returned task rather than
                    // throwing to the caller directly.
                    services.SaveTestTypeAnswers(aoeAnswers);
                }
            });
        }
        public System.Threading.Tasks.Task UpdateAnswersAsync(List<AoeAnswerDto> aoeAnswers)
        {
            return System.Threading.Tasks.Task.Run(() =>
            {
                using (var services = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<RequisitionAoeAnswerServices>())
                {
                    // Test-level answers go to SaveTestAnswers, not SaveTestTypeAnswers.
                    services.SaveTestAnswers(aoeAnswers);
                }
            });
        }
    }
}
