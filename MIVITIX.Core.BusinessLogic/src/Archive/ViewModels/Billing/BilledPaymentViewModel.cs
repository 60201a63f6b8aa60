/*
 * Mirrors one billed line and its insurance payment as an editable model, and converts it to and
 * from the BilledPaymentOnHold entity. The constructor copies the on-hold amounts and wraps each
 * held adjustment and remark in its own view model. CreateBilledPaymentOnHold reverses this, so an
 * edit session can start from an on-hold record and write one back. Neither direction carries
 * InsurancePaymentId or TransactionManager; only the scalar amounts, codes and child lists make
 * the round trip. The totals and Balance are computed on each read, so they always reflect the
 * current property values.
 */
using MIVITIX.Core.Domain.Data.Entities;
using MIVITIX.Core.Domain.Data.Entities.Archive;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace MIVITIX.Core.BusinessLogic.Archive.ViewModels.Billing
{
    [Obsolete("This wont be used anymore.")]
    public class BilledPaymentViewModel : LISEntity
    {
        public BilledPaymentViewModel()
        {
        }

        /// <summary>
        /// Builds the model from a held payment. The child lists are new lists of new view models,
        /// so later edits to Adjusments or Remarks do not touch the source entity's collections.
        /// </summary>
        public BilledPaymentViewModel(BilledPaymentOnHold billedPaymentOnHold, TransactionManager transactionManager)
        {
            BilledEntityId = billedPaymentOnHold.BilledEntityId;
            CptCodeId = billedPaymentOnHold.CptCodeId;
            CptCode = billedPaymentOnHold.CptCode;
            Charge = billedPaymentOnHold.Charge;
            Description = billedPaymentOnHold.Description;
            Billed = billedPaymentOnHold.Billed;
            Payment = billedPaymentOnHold.Payment;
            Paid = billedPaymentOnHold.Paid;
            SimilarPayment = billedPaymentOnHold.SimilarPayment;
            Adjustment = billedPaymentOnHold.Adjustment;
            Adjusted = billedPaymentOnHold.Adjusted;
            SimilarAdjustment = billedPaymentOnHold.SimilarAdjustment;
            DeductibleAmount = billedPaymentOnHold.DeductibleAmount;
            CoInsuranceAmount = billedPaymentOnHold.CoInsuranceAmount;
            CoPaymentAmount = billedPaymentOnHold.CoPaymentAmount;

            TransactionManager = transactionManager;

            Adjusments = new List<BilledEntityAdjustmentViewModel>();
            Remarks = new List<BilledEntityRemarkViewModel>();

            foreach (BilledEntityAdjustmentOnHold adjustmentOnHold in billedPaymentOnHold.Adjusments)
            {
                BilledEntityAdjustmentViewModel adjustmentViewModel = new BilledEntityAdjustmentViewModel(adjustmentOnHold);
                Adjusments.Add(adjustmentViewModel);
            }

            foreach (BilledEntityRemarkOnHold remarkOnHold in billedPaymentOnHold.Remarks)
            {
                BilledEntityRemarkViewModel remarkViewModel = new BilledEntityRemarkViewModel(remarkOnHold);
                Remarks.Add(remarkViewModel);
            }
        }

        public int InsurancePaymentId { get; set; }
        public int BilledEntityId { get; set; }
        public int CptCodeId { get; set; }
        public string CptCode { get; set; }
        public string Charge { get; set; }
        public string Description { get; set; }
        public decimal Billed { get; set; }
        public IList<BilledEntityAdjustmentViewModel> Adjusments { get; set; }
        public IList<BilledEntityRemarkViewModel> Remarks { get; set; }
        public decimal Payment { get; set; }
        public decimal Paid { get; set; }
        public decimal SimilarPayment { get; set; }
        public decimal DeductibleAmount { get; set; }
        public decimal CoInsuranceAmount { get; set; }
        public decimal CoPaymentAmount { get; set; }
        /// <summary>
        /// Sum of the three patient-owed shares. For example, 50 deductible, 20 coinsurance and 10
        /// copay give 80.
        /// </summary>
        public decimal PatientResponsibility { get { return DeductibleAmount + CoInsuranceAmount + CoPaymentAmount; } }
        /// <summary>
        /// Includes SimilarPayment, so amounts recorded as similar payments count as paid when
        /// Balance is computed.
        /// </summary>
        public decimal TotalPaid { get { return Paid + Payment + SimilarPayment; } }
        public decimal Adjustment { get; set; }
        public decimal Adjusted { get; set; }
        public decimal SimilarAdjustment { get; set; }
        /// <summary>
        /// Adjustments are totalled the same way as payments, with SimilarAdjustment included.
        /// </summary>
        public decimal TotalAdjusted { get { return Adjusted + Adjustment + SimilarAdjustment; } }

        public TransactionManager TransactionManager { get; set; }

        /// <summary>
        /// Returns the remaining amount to correctly match the Billed amount
        /// </summary>
        public decimal Balance
        {
            get
            {
                // For example, Billed 100, TotalPaid 50 and TotalAdjusted 15 give 35. If payments
                // and adjustments exceed the billed amount, for instance 120 paid on 100 billed,
                // the result is clamped to 0 instead of going negative.
                return Math.Max(Billed - TotalPaid - TotalAdjusted, 0);
            }
        }





        /// <summary>
        /// Produces a fresh on-hold entity from the current values. Each child is converted through
        /// its own Create method, so the entity receives new objects rather than the view models
        /// themselves.
        /// </summary>
        public BilledPaymentOnHold CreateBilledPaymentOnHold()
        {
            BilledPaymentOnHold billedPaymentOnHold = new BilledPaymentOnHold()
            {
                BilledEntityId = BilledEntityId,
                CptCodeId = CptCodeId,
                CptCode = CptCode,
                Charge = Charge,
                Description = Description,
                Billed = Billed,
                Payment = Payment,
                Paid = Paid,
                SimilarPayment = SimilarPayment,
                Adjustment = Adjustment,
                Adjusted = Adjusted,
                SimilarAdjustment = SimilarAdjustment,
                DeductibleAmount = DeductibleAmount,
                CoInsuranceAmount = CoInsuranceAmount,
                CoPaymentAmount = CoPaymentAmount,
                Adjusments = new List<BilledEntityAdjustmentOnHold>(),
                Remarks = new List<BilledEntityRemarkOnHold>()
            };
        
            // A null Adjusments list is treated as empty, so the entity always gets its own list,
            // which may be empty.
            foreach(var adjustmentVM in Adjusments ?? new List<BilledEntityAdjustmentViewModel>())
            {
                var adjustmentOH = adjustmentVM.CreateAdjustmentOnHold();
                billedPaymentOnHold.Adjusments.Add(adjustmentOH);
            }
        
            // Remarks get the same null-as-empty handling as adjustments.
            foreach(var remarkVM in Remarks ?? new List<BilledEntityRemarkViewModel>())
            {
                var remarkOH = remarkVM.CreateRemarkOnHold();
                billedPaymentOnHold.Remarks.Add(remarkOH);
            }
        
            return billedPaymentOnHold;
        }
    }
} 
