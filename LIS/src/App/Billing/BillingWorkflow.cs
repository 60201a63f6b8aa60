/*
 * Reads and updates one patient's billing data through order, bill type, payer and patient billing
 * information services taken from the global service registry. The constructor stores the patient
 * id and loads the Patient at once, so Patient reflects the database at construction time. Most
 * methods create a service, make one call and dispose the service in a finally block.
 * UpdatePatientBillingPosition, FindMaxBillingOrder, UpdateBillingStatus and
 * ArrangeBillingPositions take their own patientId rather than using the stored one, so callers
 * must pass the matching id. Dispose only clears the SQL provider reference, which GetPayers
 * needs.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Patients;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.Domain.Data.Entities.Billing;
using MIVITIX.Core.DataTransferObjects.Billing;
using MIVITIX.Core.BusinessLogic.Services.Billing.BillingInformations;
using MIVITIX.Core.Domain.Data.Entities.Billing.BillingInformations;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry;
using MIVITIX.LIS.Environment;
using MIVITIX.Core.BusinessLogic;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.Billing;

namespace App.Billing
{
    [Obsolete("This wont be used anymore.")]
    class BillingWorkflow : IDisposable
    {
        /// <summary>
        /// Resolved in the constructor; LoadPatient and GetPayers open their units of work from it.
        /// </summary>
        private ISqlProviderService sqlProviderService;
        private Patient patient;
        /// <summary>
        /// GetOrderIds and QueryPatientBillingInformation filter by this id, not by any argument.
        /// </summary>
        private int patientId;

        public BillingWorkflow(int patientId)
        {
            this.sqlProviderService = GlobalConfiguration.Current.Services.Get<ISqlProviderService>();
            this.patientId = patientId;
            // LoadPatient reads both fields above, so they must be assigned before this call.
            this.patient = LoadPatient();
        }

        internal Patient Patient
        {
            get { return this.patient; }
        }

        private Patient LoadPatient()
        {
            using (IUnitOfWork unitOfWork = this.sqlProviderService.Create())
            {
                return unitOfWork.GetRepository<Patient>().GetById(this.patientId);
            }
        }

        internal IList<int> GetOrderIds()
        {
            IList<int> allOrderIds = new List<int>();

            MIVITIX.Core.BusinessLogic.Services.OrderEntry.OrderService os = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<OrderService>();
            try
            {
                // An order is kept only when both BillingStatus and DftBillingStatus are
                // Incomplete: if BillingStatus is Incomplete the ternary tests DftBillingStatus,
                // otherwise it tests BillingStatus == Incomplete, which is false in that branch.
                // For example, BillingStatus Incomplete with DftBillingStatus of any other value
                // is dropped.
                allOrderIds = os.GetIds(e => e.PatientId == patientId &&
                    (((e.BillingStatus == MIVITIX.Core.Shared.Enums.BillingStatus.Incomplete) ? (e.DftBillingStatus == MIVITIX.Core.Shared.Enums.BillingStatus.Incomplete) : e.BillingStatus == MIVITIX.Core.Shared.Enums.BillingStatus.Incomplete))).ToList();
            }
            finally
            {
                if (os != null)
                    os.Dispose();
            }
  
            // Empty when the patient has no matching orders; an exception from the service
            // propagates after the finally block disposes it.
            return allOrderIds;
        }

        public void Dispose()
        {
            // Nothing is disposed here; a later GetPayers call would dereference the null
            // provider.
            this.sqlProviderService = null;
        }

        internal IEnumerable<MIVITIX.Core.DataTransferObjects.Billing.BillTypeDTO> GetBillTypes()
        {
            MIVITIX.Core.BusinessLogic.Services.Billing.BillTypeService wss = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<MIVITIX.Core.BusinessLogic.Services.Billing.BillTypeService>();
            try
            {
                // ToList runs the query before the finally block disposes the service, so the
                // caller gets an already filled list.
                return wss.GetActives().ToList();
            }
            finally
            {
                if (wss != null)
                    wss.Dispose();
            }
        }

        internal IEnumerable<MIVITIX.Core.DataTransferObjects.Billing.PayerDTO> GetPayers(int billTypeId)
        {
            using (IUnitOfWork unitOfWork = this.sqlProviderService.Create())
            {
                // Keeps active payers linked to billTypeId; ToList runs the query while the unit
                // of work is still open. An unknown bill type id yields an empty list.
                return unitOfWork.GetRepository<BillingPayer>().GetActives()
                    .Where(e => e.BillTypes.Any(m => m.Id == billTypeId))
                    .Select(e => new MIVITIX.Core.DataTransferObjects.Billing.PayerDTO
                    {
                        Id = e.Id,
                        Name = e.Name,
                        Active = e.Active,
                        Code = e.Code,
                    }).ToList();                   
            }
        }

              
        /// <summary>
        /// The status, office and sub-office values go to the service unchanged; this method adds
        /// no checks.
        /// </summary>
        internal void UpdatePatientBillingPosition(int patientId, int newStatus, int newOffice, int newSubOffice)
        {
            MIVITIX.Core.BusinessLogic.Services.Billing.BillingInformations.PatientBillingInformationService pbis = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<MIVITIX.Core.BusinessLogic.Services.Billing.BillingInformations.PatientBillingInformationService>();
            try
            {
                pbis.UpdatePositionPatientBillingInformation(patientId, newStatus, newOffice, newSubOffice);
            }
            finally
            {
                if (pbis != null)
                    pbis.Dispose();
            }          
        }

        /// <summary>
        /// The returned function maps an entity query to a DTO query, and its input type matches
        /// what QueryPatientBillingInformation returns.
        /// </summary>
        internal Func<IQueryable<MIVITIX.Core.Domain.Data.Entities.Billing.BillingInformations.PatientBillingInformation>, IQueryable<MIVITIX.Core.DataTransferObjects.Billing.BillingInformations.PatientBillingInformationDTO>> GetPatientBillingProjection()
        {
            return MIVITIX.Core.BusinessLogic.Services.Billing.BillingInformations.PatientBillingInformationService.Projection();
        }

        internal IQueryable<MIVITIX.Core.Domain.Data.Entities.Billing.BillingInformations.PatientBillingInformation> QueryPatientBillingInformation()
        {
            MIVITIX.Core.BusinessLogic.Services.Billing.BillingInformations.PatientBillingInformationService wss = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<MIVITIX.Core.BusinessLogic.Services.Billing.BillingInformations.PatientBillingInformationService>();

            // The query is deferred and runs when the caller enumerates it, so the service it
            // comes from is not disposed here.
            return wss.GetAllEntities().Where(e => e.PatientId == patientId);
        }

        /// <summary>
        /// Returns the service's maximum billing order for the patientId argument, which may differ
        /// from the id given to the constructor.
        /// </summary>
        public int FindMaxBillingOrder(int patientId, bool includeAutomatic)
        {
            int retValue = 0;

            MIVITIX.Core.BusinessLogic.Services.Billing.BillingInformations.PatientBillingInformationService wss =
                GlobalConfiguration.Current.Services.Get<IProviderService>().Create<PatientBillingInformationService>();
            try
            {
                retValue = wss.GetMaxBillingOrder(patientId, includeAutomatic);
            }
            finally
            {
                if (wss != null)
                    wss.Dispose();
            }

            return retValue; 
        }

        internal void UpdateBillingStatus(int patientId)
        {
            MIVITIX.Core.BusinessLogic.Services.Billing.BillingInformations.PatientBillingInformationService pbis =
                GlobalConfiguration.Current.Services.Get<IProviderService>().Create<PatientBillingInformationService>();
            try
            {
                pbis.UpdateStatusBillingInformation(patientId);
            }
            finally
            {
                if (pbis != null)
                    pbis.Dispose();
            }
        }

        internal bool IsBillingInformationValid(MIVITIX.Core.Domain.Data.Entities.Billing.BillingInformations.PatientBillingInformation patientBillingInformation)
        {
            // Starts true, and each check below can only set it to false, never back to true.
            bool dataInRange = true;
            // Local time is compared with inclusive bounds: a record starting yesterday and ending
            // tomorrow stays valid, one that ended yesterday does not, and one with neither date
            // passes the date checks.
            DateTime now = DateTime.Now;

            if (patientBillingInformation.StarDate != null && patientBillingInformation.EndDate != null)
                if (now < (DateTime)patientBillingInformation.StarDate || now > (DateTime)patientBillingInformation.EndDate)
                    dataInRange = false;
           
            if (patientBillingInformation.StarDate != null && patientBillingInformation.EndDate == null)
                if (now < (DateTime)patientBillingInformation.StarDate)
                    dataInRange = false;
            
            if (patientBillingInformation.StarDate == null && patientBillingInformation.EndDate != null)
                if (now > (DateTime)patientBillingInformation.EndDate)
                    dataInRange = false;
           
            // With no bill type, neither the bill type nor the payer is checked.
            if (patientBillingInformation.BillType != null)
            {
                // There is a bill type selected
                if (!patientBillingInformation.BillType.MultiplePayer) // The selected bill type doesn't accept multiple payers, so it needs to be active
                {
                    if (patientBillingInformation.BillType.Active == false)
                        dataInRange = false;
                }

                // For a single-payer bill type an assigned payer's Active flag is not checked;
                // only multiple-payer bill types require an active payer, while their own Active
                // flag is ignored.
                if (patientBillingInformation.Payer != null)        //There is a payer selected
                {
                    if (patientBillingInformation.BillType.MultiplePayer == true) //The selected bill type can handle multiple payers
                    {
                        if (patientBillingInformation.Payer.Active == false)//If the patient billing information has a payer assigned then the payer must be active
                            dataInRange = false;
                    }
                }
            }

            return dataInRange;
        }

        internal void ArrangeBillingPositions(int patientId)
        {
            MIVITIX.Core.BusinessLogic.Services.Billing.BillingInformations.PatientBillingInformationService pbis =
                GlobalConfiguration.Current.Services.Get<IProviderService>().Create<MIVITIX.Core.BusinessLogic.Services.Billing.BillingInformations.PatientBillingInformationService>();
            try
            {
                // The service reorders the billing positions for the patientId argument.
                pbis.ArrangePositionBillingInformation(patientId);
            }
            finally
            {
                if (pbis != null)
                    pbis.Dispose();
            }
        }
    }
}
