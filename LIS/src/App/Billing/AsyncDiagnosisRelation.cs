/*
 * Loads every diagnosis in the background, starting as soon as an instance is built, and serves
 * them through the same repository contract as the other relations. The constructor runs a task
 * that creates a DiagnosisService from the globally configured provider and copies GetDiagnosis
 * into a list. A continuation then replaces the diagnoses field with that list. Callers await
 * LoadAsync or check IsLoaded before reading, because GetPrimaryAllElements applies the public
 * filter to whatever list is current. Dispose releases the finished task and drops the list.
 */
using System;
using System.Linq;
using MIVITIX.LIS.Environment;
using MIVITIX.Core.DataTransferObjects.Billing.Diagnosis;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.Billing;
using MIVITIX.Core.DataTransferObjects.Billing;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Threading.Tasks;
using System.Data;
using MIVITIX.Core.DataTransferObjects.Results.Microbiology;
using MIVITIX.Core.BusinessLogic.Interfaces.Services.Results.Microbiology;
using MIVITIX.Core.BusinessLogic.Services.Common;
using MIVITIX.Core.BusinessLogic.Services.Results.Microbiology;
using MIVITIX.Core.DataTransferObjects.Transmissions.Integrations;
using MIVITIX.Core.BusinessLogic.Services.Vendors.IntegrationPeer;

namespace App.Billing
{
    internal class AsyncDiagnosisRelation : IDtoRepository<DiagnosisDTO>, IDisposable
    {
        public AsyncDiagnosisRelation()
        {
            this.diagnoses = new List<DiagnosisDTO>();
            // The stored task is the continuation, not the fetch itself, so it completes only
            // after OnDiagnosesLoaded has replaced the list.
            this.loadTask = this.StartLoading();
        }
        
        private int? id;
        public int? Id
        {
            get
            {
                return this.id;
            }
            set
            {
                this.id = value;
            }
        }
        
        private IList<int> listIds;
        public IList<int> ListIds
        {
            get
            {
                return this.listIds;
            }
            set
            {
                this.listIds = value;
            }
        }
        
        public System.Func<DiagnosisDTO, bool> filter = (item)=>true;
        
        /// <summary>
        /// If the fetch failed, reading task.Result throws its AggregateException. That faults
        /// loadTask, so awaiting LoadAsync throws.
        /// </summary>
        private void OnDiagnosesLoaded(System.Threading.Tasks.Task<List<DiagnosisDTO>> task)
        {
            this.diagnoses = task.Result;
        }
        
        private IList<DiagnosisDTO> diagnoses;

        public IList<int> GetForeignIds()
        {
            return this.ListIds;
        }
        
        public IList<DiagnosisDTO> GetPrimaryAllElements()
        {
            // Until loading finishes this filters the empty list set in the constructor and
            // returns no items. Each call builds a new list.
            return this.diagnoses.Where(this.filter).ToList();
        }
        
        private readonly Task loadTask;
        
        public bool IsLoaded
        {
            get
            {
                return this.loadTask.IsCompleted;
            }
        }
        
        public async Task LoadAsync()
        {
            await this.loadTask;
        }
        
        private Task StartLoading()
        {
            return Task.Run(()=>
                {
                    using (MIVITIX.Core.BusinessLogic.Services.Billing.DiagnosisService service = global::MIVITIX.LIS.Environment.GlobalConfiguration.Current.Services.Get<MIVITIX.Core.BusinessLogic.Interfaces.IProviderService>().Create<MIVITIX.Core.BusinessLogic.Services.Billing.DiagnosisService>())
                    {
                        return service.GetDiagnosis().ToList();
                    }
                }
            ).ContinueWith(this.OnDiagnosesLoaded);
        }
        
        public void Dispose()
        {
            // Task.Dispose throws on a task that has not finished, hence the IsCompleted check.
            if (this.loadTask != null && this.loadTask.IsCompleted)
            {
                this.loadTask.Dispose();
            }
            this.diagnoses = null;
        }
    }
}
