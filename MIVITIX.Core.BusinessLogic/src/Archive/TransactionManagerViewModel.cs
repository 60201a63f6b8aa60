/*
 * Wraps a TransactionManager as view data for applying payments. Most client, patient, bill type,
 * payment, adjustment, refund, credit, invoice and overpayment properties read and write straight
 * through to the manager, so every change lands on it at once. Other values are held only here:
 * check number and date, the comment lists, the on-hold payment id, available credit, an update
 * flag and billed payment view models. The refund and overpayment credit amounts both alias the
 * adjustment amount. AppliedPayment and TransferableId are worked out by the manager on each call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MIVITIX.Core.Domain.Data.Entities;
using MIVITIX.Core.Domain.Data.Entities.Archive;
using MIVITIX.Core.Domain.Data.Entities.Common.Comments;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Clients;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Patients;
using MIVITIX.Core.Domain.Data.Extensions;
using MIVITIX.Core.BusinessLogic.Archive.ViewModels.Billing;

namespace MIVITIX.Core.BusinessLogic.Archive
{
#pragma warning disable 618
    /// <summary>
    /// View data for applying payments; almost every property forwards to the wrapped
    /// TransactionManager, so that instance must never be null.
    /// </summary>
    [Obsolete("This wont be used anymore.")]
    public class TransactionManagerViewModel : LISEntity
    {
        /// <summary>
        /// Chains to the other constructor with a fresh TransactionManager, so the forwarding
        /// properties have an instance to read from as soon as the object exists.
        /// </summary>
        public TransactionManagerViewModel()
            : this(new TransactionManager())
        {
        }

        /// <summary>
        /// The argument is stored as given, with no null check; a null here makes every forwarding
        /// property throw NullReferenceException on first use.
        /// </summary>
        public TransactionManagerViewModel(TransactionManager transactionManager)
        {
            TransactionManager = transactionManager;
            // Only the added-comment lists start non-null; OrderInternalComments and
            // InvoiceInternalComments stay null until assigned.
            AddedOrderInternalComments = new List<OrderInternalComment>();
            AddedInvoiceInternalComments = new List<InvoiceInternalComment>();
        }

        public TransactionManager TransactionManager { get; set; }

        /// <summary>
        /// Held only in this object and not copied from TransactionManager, so it stays 0 unless a
        /// caller assigns it.
        /// </summary>
        public int TransactionManagerId { get; set; }

        /// <summary>
        /// Hides the entity Id and reports TransactionManagerId instead.
        /// </summary>
        public new int Id
        {
            // Because this property is declared with new, code that holds the object typed as
            // LISEntity reaches the base Id, not this one.
            get { return this.TransactionManagerId; }
        }

        /// <summary>
        /// Each forwarding property reads the manager on every access, so it reflects whatever
        /// instance TransactionManager holds at that moment, including one assigned later through
        /// its setter.
        /// </summary>
        public int? ClientId
        {
            get { return TransactionManager.ClientId; }
            set { TransactionManager.ClientId = value; }
        }

        public virtual Client Client
        {
            get
            {
                return TransactionManager.Client;
            }
            set { TransactionManager.Client = value; }
        }

        public int? PatientId
        {
            get
            {
                return TransactionManager.PatientId;
            }
            set { TransactionManager.PatientId = value; }
        }

        public virtual Patient Patient
        {
            get
            {
                return TransactionManager.Patient;
            }
            set { TransactionManager.Patient = value; }
        }

        public int? BillTypeId
        {
            get
            {
                return TransactionManager.BillTypeId;
            }
            set { TransactionManager.BillTypeId = value; }
        }

        public virtual BillType BillType
        {
            get { return TransactionManager.BillType; }
            set { TransactionManager.BillType = value; }
        }

        public int? PaymentId
        {
            get
            {
                return TransactionManager.PaymentId;
            }
            set { TransactionManager.PaymentId = value; }
        }

        public virtual Payment Payment
        {
            get { return TransactionManager.Payment; }
            set { TransactionManager.Payment = value; }
        }

        public decimal PaymentValue
        {
            get
            {
                return TransactionManager.PaymentValue;
            }
            set { TransactionManager.PaymentValue = value; }
        }

        public int? AdjustmentId
        {
            get { return TransactionManager.AdjustmentId; }
            set { TransactionManager.AdjustmentId = value; }
        }

        public virtual Adjustment Adjustment
        {
            get { return TransactionManager.Adjustment; }
            set { TransactionManager.Adjustment = value; }
        }

        public decimal AdjustmentValue
        {
            get
            {
                return TransactionManager.AdjustmentValue;
            }
            set { TransactionManager.AdjustmentValue = value; }
        }

        public int? RefundId
        {
            get { return TransactionManager.RefundId; }
            set { TransactionManager.RefundId = value; }
        }

        public virtual Refund Refund
        {
            get { return TransactionManager.Refund; }
            set { TransactionManager.Refund = value; }
        }

        /// <summary>
        /// Reads and writes AdjustmentValue, so refund and adjustment amounts share one stored
        /// value here.
        /// </summary>
        public decimal RefundValue
        {
            get
            {
                return TransactionManager.AdjustmentValue;
            }
            set { TransactionManager.AdjustmentValue = value; }
        }

        public int? CreditId
        {
            get { return TransactionManager.CreditId; }
            set { TransactionManager.CreditId = value; }
        }
        public virtual Credit Credit
        {
            get { return TransactionManager.Credit; }
            set { TransactionManager.Credit = value; }
        }
        public decimal CreditValue
        {
            get
            {
                // Unlike RefundValue and OverpayementCreditAmount, this reads the manager's own
                // CreditValue, not AdjustmentValue.
                return TransactionManager.CreditValue;
            }
            set { TransactionManager.CreditValue = value; }
        }

        public int InvoiceId
        {
            get
            {
                // Calling .Value on a null InvoiceId throws InvalidOperationException, so reading
                // this needs the manager to already have an invoice id; a value assigned here is
                // stored as a non-null int?.
                return TransactionManager.InvoiceId.Value;
            }
            set { TransactionManager.InvoiceId = value; }
        }

        public virtual InvoiceBase Invoice
        {
            get { return TransactionManager.Invoice; }
            set { TransactionManager.Invoice = value; }
        }

        public virtual int? OverpaymentCreditId
        {
            get
            {
                return TransactionManager.OverpaymentCreditId;
            }
            set { TransactionManager.OverpaymentCreditId = value; }
        }

        public virtual Credit OverpayementCredit
        {
            get { return TransactionManager.OverpayementCredit; }
            set { TransactionManager.OverpayementCredit = value; }
        }
        /// <summary>
        /// Also backed by AdjustmentValue, so setting it changes AdjustmentValue and RefundValue
        /// too.
        /// </summary>
        public decimal OverpayementCreditAmount
        {
            get
            {
                return TransactionManager.AdjustmentValue;
            }
            // Example: setting AdjustmentValue to 40 and then OverpayementCreditAmount to 15
            // leaves AdjustmentValue, RefundValue and this property all at 15, because the last
            // write wins.
            set { TransactionManager.AdjustmentValue = value; }
        }

        /// <summary>
        /// Returns a copied list; adding to or removing from it does not change the manager's
        /// collection, only the setter replaces it.
        /// </summary>
        public virtual IList<InsurancePayment> InsurancePayments
        {
            // ToList throws ArgumentNullException when the manager's collection is null, and each
            // read creates a new list, so two reads return different objects.
            get { return TransactionManager.InsurancePayments.ToList(); }
            set { TransactionManager.InsurancePayments = value; }
        }

        /// <summary>
        /// Computed on each read from the manager; there is no setter.
        /// </summary>
        public int TransferableId
        {
            get { return this.TransactionManager.TransferableId(); }
        }

        /// <summary>
        /// From here down, properties are stored in this object only, and writing them does not
        /// touch TransactionManager.
        /// </summary>
        public string CheckNumber { get; set; }
        public DateTime? CheckDateTime { get; set; }
        public List<OrderInternalComment> OrderInternalComments { get; set; }
        public List<OrderInternalComment> AddedOrderInternalComments { get; set; }

        public List<InvoiceInternalComment> InvoiceInternalComments { get; set; }
        public List<InvoiceInternalComment> AddedInvoiceInternalComments { get; set; }

        /// <summary>
        /// Plain stored values that start at 0; nothing here works them out from the manager's
        /// payments or credits.
        /// </summary>
        public int PaymentOnHoldId { get; set; }
        public decimal AvailableCredit { get; set; }
        /// <summary>
        /// Only stored here; this class neither sets nor reads the flag when PaymentValue changes.
        /// </summary>
        public bool IsPaymentValueUpdated { get; set; }

        /// <summary>
        /// Read-only alias that returns the same instance as TransactionManager, so assigning
        /// TransactionManager also changes what this returns.
        /// </summary>
        public TransactionManager Transaction
        {
            get { return TransactionManager; }
        }
#pragma warning restore 618
        /// <summary>
        /// Null until assigned, since neither constructor sets it.
        /// </summary>
        public List<BilledPaymentViewModel> PaymentViewModels { get; set; }
        /// <summary>
        /// Passes the call to the manager each time and caches nothing, so the result follows the
        /// manager's current state.
        /// </summary>
        public decimal AppliedPayment()
        {
            return this.TransactionManager.AppliedPayment();
        }
    }
}
