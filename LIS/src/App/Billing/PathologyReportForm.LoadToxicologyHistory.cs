using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using LIS.Automapper;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.Results.Standard;
using MIVITIX.Core.BusinessLogic.Services.Results.Toxicology;
using MIVITIX.LIS.Environment;

namespace App.Billing
{
    internal partial class PathologyReportForm
    {
        /// <summary>
        /// Previous toxicology results of the current patient for the given test codes (all the
        /// order's toxicology tests when null), read on a pool thread.
        /// </summary>
        private Task<List<ResultHistoryItem>> LoadToxicologyHistoryAsync(string[] testCodes)
        {
            return Task.Run(() =>
            {
                using (var service = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<ResultToxicologyServices>())
                {
                    return service.GetPreviousResultByPatient(currentPatient.OrderId, currentPatient.PatientId, testCodes)
                        .Select(r => LISMapper.Instance.Mapper.Map<ResultHistoryItem>(r))
                        .ToList();
                }
            });
        }

        /// <summary>
        /// Reads the previous standard results of the owner's patient for the given test codes
        /// (all the order's standard and ratio tests when null).
        /// </summary>
        private sealed class StandardHistoryLoader
        {
            public PathologyReportForm owner;
            public string[] testCodes;

            internal List<ResultHistoryItem> GetStandardHistory()
            {
                using (var service = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<ResultStandardServices>())
                {
                    return service.GetPreviousResultByPatient(owner.currentPatient.OrderId, owner.currentPatient.PatientId, testCodes)
                        .Select(r => LISMapper.Instance.Mapper.Map<ResultHistoryItem>(r))
                        .ToList();
                }
            }
        }
    }
}
