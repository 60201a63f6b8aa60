namespace App.Billing
{
    using System.Collections.Generic;
    using System.Linq;
    using MIVITIX.Core.BusinessLogic.Interfaces;
    using MIVITIX.Core.BusinessLogic.Services.Billing.OrderEntry;
    using MIVITIX.Core.BusinessLogic.Services.Billing.Patients;
    using MIVITIX.Core.DataTransferObjects.Billing;
    using MIVITIX.Core.DataTransferObjects.Billing.Orders;
    using MIVITIX.Core.DataTransferObjects.OrderEntry.Patients;
    using MIVITIX.Core.Shared.Enums;
    using MIVITIX.LIS.Environment;

    internal partial class BillingDatesForm : ScannerForm
    {
        /// <summary>
        /// The patient bills SaveBillsAsync stores off the UI thread.
        /// </summary>
        private sealed class BillCreationClosure
        {
            public List<PatientBillDTO> Bills;

            internal void SaveBills()
            {
                using (var service = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<PatientBillService>())
                {
                    service.CreatePatientBill(Bills);
                }
            }
        }

        /// <summary>
        /// The inputs of one billing-by-date update; UpdateOrderBilling returns the ids the
        /// service updated.
        /// </summary>
        private sealed class BillingDaysClosure
        {
            public BillingOrderDateDTO BillingOrderDate;
            public BillingType BillingType;
            public BillingUpdateMode UpdateMode;
            public int? BillTypeId;
            public int? PayerId;

            internal IList<int> UpdateOrderBilling()
            {
                using (var service = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<BillingOrderServices>())
                {
                    return service.UpdateOrderBillingByDate(BillingOrderDate, BillingType, UpdateMode, BillTypeId, PayerId);
                }
            }
        }

        /// <summary>
        /// The patients whose billing-by-date rows LoadPatientBillingUpdatesAsync reads.
        /// </summary>
        private sealed class BillingUpdatesClosure
        {
            public List<int> PatientIds;

            internal List<PatientBillingUpdateByDateDTO> LoadPatients()
            {
                using (var service = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<BillingOrderServices>())
                {
                    return service.GetPatientByIds(PatientIds).ToList();
                }
            }
        }
    }
}
