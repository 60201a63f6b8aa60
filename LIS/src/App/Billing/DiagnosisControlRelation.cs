/*
 * Supplies diagnosis-control records to billing relation lookups and starts loading them in the
 * background as soon as it is constructed. A Task.Run fetch by permitted ids feeds a continuation
 * that caches the result in _primaryList. Callers await LoadElementsAsync or check IsLoaded, then
 * read through GetPrimaryAllElements, which applies the caller-set Filter to the cache.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Interfaces.Services.Billing.Rules;
using MIVITIX.Core.BusinessLogic.Services.Billing.Rules;
using MIVITIX.Core.DataTransferObjects.Billing.Diagnosis;
using MIVITIX.LIS.Environment;

namespace App.Billing
{
    internal class DiagnosisControlRelation : IDtoRepository<DiagnosisControlDTO>, IDisposable
    {
        private IList<int> _listIds;

        private IList<int> _permittedIds;

        /// <summary>
        /// The default predicate accepts every record; replace it to narrow GetPrimaryAllElements
        /// without reloading.
        /// </summary>
        public Func<DiagnosisControlDTO, bool> Filter;
        /// <summary>
        /// Starts empty, so a read before the load finishes returns an empty list.
        /// </summary>
        private IList<DiagnosisControlDTO> _primaryList;
        private readonly Task _task;

        public DiagnosisControlRelation()
        {
            Filter = (e) => true;
            _primaryList = new List<DiagnosisControlDTO>();
            // The fetch reads _permittedIds when the background task runs, not when the setter is
            // called later.
            _task = LoadPrimaryKeysAsync();
        }

        #region Implementation of IDtoRepository

        /// <summary>
        /// List of ids for filter the foreign keys
        /// </summary>
        public IList<int> ListIds
        {
            get { return _listIds; }
            set { _listIds = value; }
        }

        public IList<int> permittedIds
        {
            private get { return _permittedIds; }
            set { _permittedIds = value; }
        }

        private void callback(Task<List<DiagnosisControlDTO>> task)
        {
            // GetResult rethrows any load exception, so a failed fetch leaves the list empty and
            // faults _task, and awaiting LoadElementsAsync rethrows it.
            _primaryList = task.GetAwaiter().GetResult();
        }

        #endregion Implementation of IDtoRepository

        public IList<int> GetForeignIds()
        {
            return ListIds;
        }

        public IList<DiagnosisControlDTO> GetPrimaryAllElements()
        {
            return _primaryList.Where(Filter).ToList();
        }

        /// <summary>
        /// Also true after a failed load, since IsCompleted covers faulted tasks.
        /// </summary>
        public bool IsLoaded => _task.IsCompleted;

        public async Task LoadElementsAsync()
        {
            await _task;
        }

        private Task LoadPrimaryKeysAsync()
        {
            return Task.Run(() => LoadPrimaryKeysTask()).ContinueWith(callback);
        }

        private List<DiagnosisControlDTO> LoadPrimaryKeysTask()
        {
            using var diagnosisControlService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<DiagnosisControlServices>();
            return diagnosisControlService.GetAllDiagnosisByPermittedDx(_permittedIds).ToList();
        }

        public void Dispose()
        {
            _task?.Dispose();
            _primaryList = null;
        }
    }
}
