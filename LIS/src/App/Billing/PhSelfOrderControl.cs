/*
 * Holds billing option data with a one-line text summary, and checks whether a requisition has
 * already become an order. RequisitionOrderLookup runs its query on a thread-pool thread through
 * the unit of work given to its constructor. If a converted order is found, it shows an alert and
 * reports false. Dispose clears the unit of work, so the check must run before disposal.
 */
#region Imports

using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Requisitions;

using System;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;

#endregion

namespace App.Billing
{
    internal class BillingOption
    {
        private int id;
        private string billTypeName;
        private string payerName;
        private string insuranceId;
        private bool active;
        private bool abnCheck;

        public int Id
        {
            get { return id; }
            set { id = value; }
        }

        public string BillTypeName
        {
            get { return billTypeName; }
            set { billTypeName = value; }
        }

        public string PayerName
        {
            get { return payerName; }
            set { payerName = value; }
        }

        public string InsuranceId
        {
            get { return insuranceId; }
            set { insuranceId = value; }
        }

        public bool Active
        {
            get { return active; }
            set { active = value; }
        }

        public bool ABNCheck
        {
            get { return abnCheck; }
            set { abnCheck = value; }
        }

        /// <summary>
        /// Appends the payer and insurance parts only when their values are non-empty; with both
        /// empty, the summary is just BillTypeName.
        /// </summary>
        public string Summary
        {
            get
            {
                var billType = BillTypeName;
                var payer = !string.IsNullOrEmpty(PayerName) ? ResourceStrings.GetString2(105914) + PayerName : ""
                    ;
                // The insurance id is wrapped between two resource strings, so both wrappers are
                // dropped together when the id is missing.
                var insurance = !string.IsNullOrEmpty(InsuranceId) ? ResourceStrings.GetString2(105919) + InsuranceId + ResourceStrings.GetString2(105926)
                    : ""
                    ;
                return billType + payer + insurance;
            }
        }
    }

    internal class RequisitionOrderLookup : IDisposable
    {
        private IUnitOfWork unitOfWork;
        private readonly int requisitionId;

        public RequisitionOrderLookup(IUnitOfWork unitOfWork, int requisitionId)
        {
            this.unitOfWork = unitOfWork;
            this.requisitionId = requisitionId;
        }

        /// <summary>
        /// Resolves to true when the requisition has no converted order and may proceed, and to
        /// false after the user has been alerted.
        /// </summary>
        public async Task<bool> CheckAlreadyConvertedAsync()
        {
            // Task.Run moves the blocking repository query off the calling thread; the rest of the
            // method resumes after the await.
            var converted = await Task.Run(new Func<OrderRequisition2>(QueryOrderCodes));

            // A match with an empty order code counts as not converted.
            if (converted != null && !string.IsNullOrEmpty(converted.OrderCode))
            {
                var result = MessageDialogs.ShowMessage(() => LIS.Properties.Resources.AlreadyConvertedRequisitonAlert, ReviewStage.Submitted, MessageBoxButtons.OK, "", null, converted.RequisitionCode, converted.OrderCode);
                return false;
            }

            return true;
        }

        public void Dispose()
        {
            unitOfWork = null;
        }

        private OrderRequisition2 QueryOrderCodes()
        {
            // The RelatedEntryId filter keeps RelatedEntry.CodeValue reachable in the projection,
            // and records whose cast Status is 1 are skipped. FirstOrDefault yields null when
            // nothing matches.
            return unitOfWork.GetRepository<Requisition>().GetAll(false).Where(requisition => requisition.Id == requisitionId
                                                                                            && (int)requisition.Status != 1
                                                                                            && requisition.RelatedEntryId != null)
                             .Select(requisition => new OrderRequisition2
                             {
                                 OrderCode = requisition.RelatedEntry.CodeValue,
                                 RequisitionCode = requisition.CodeValue
                             }).FirstOrDefault();
        }

        /// <summary>
        /// A projection carrying only the two codes that the alert message needs.
        /// </summary>
        private class OrderRequisition2
        {
            public string OrderCode { get; set; }
            public string RequisitionCode { get; set; }
        }
    }
}
