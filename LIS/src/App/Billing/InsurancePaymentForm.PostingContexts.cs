/*
 * Holds the small predicate, selector and action objects that the insurance payment form passes to
 * LINQ queries and posting steps. PredicateCache has no state of its own in the members shown
 * here: each member maps a payment, charge or search DTO to one value or test. The other nested
 * classes carry a few fields set by the caller, and one method that reads them as a filter, or
 * that calls a billing or order service with them. Most service-calling methods create their
 * service through GlobalConfiguration's provider and dispose it before returning;
 * LoadServiceClosure uses a service the caller supplies and does not dispose it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Export;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.Billing.Transactions.Invoices;
using MIVITIX.Core.BusinessLogic.Services.Billing.Transactions.Payments;
using MIVITIX.Core.DataTransferObjects;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Payments;
using MIVITIX.Core.DataTransferObjects.Common.Comments;
using MIVITIX.Core.Shared;
using MIVITIX.Core.Shared.Enums.Transactions;
using MIVITIX.LIS.Environment;


namespace App.Billing
{
   internal partial class InsurancePaymentForm : ScannerForm
   {
      [Serializable]
      private sealed partial class PredicateCache
      {
         internal IEnumerable<PaymentInsuranceChargesDTO> SelectCharges(PaymentInsuranceDTO payment) => payment.Charges;
         /// <summary>
         /// True when posted, adjusting and adjusted amounts together exceed the billed amount; for
         /// example TotalPaid 60, Adjustment 30 and Adjusted 20 give 110, which is more than Billed
         /// 100, so the result is true. An exact match with Billed gives false.
         /// </summary>
         internal bool HasOverpayment(PaymentInsuranceDTO payment) => payment.TotalPaid + payment.Adjustment + payment.Adjusted > payment.Billed;
         internal string SelectInvoiceCode(PaymentInsuranceDTO payment) => payment.InvoiceCode;
         internal bool IsImportedPayment(PaymentInsuranceDTO payment) => payment.ImportedPayment;
         internal bool IsNotImportedPayment(PaymentInsuranceDTO payment) => !payment.ImportedPayment;
         /// <summary>
         /// Balance is checked only when some patient responsibility exists, previous or edited.
         /// With both at 0 the result is false even when Balance is 0.
         /// </summary>
         internal bool
         IsPaidInFull(PaymentInsuranceDTO payment) => payment.PreviousPatientResponsibility > 0 || payment.PatientResponsibilityEdit > 0 ? payment.Balance == 0 : false;
         internal int SelectOrderId(PaymentInsuranceDTO payment) => payment.OrderId;
         internal int SelectPaymentId(PaymentInsuranceDTO payment) => payment.Id;
         internal int SelectSearchId(TransactionSearchDTO search) => search.Id;
         internal bool IsOnHold(TransactionSearchDTO search) => search.OnHold;
         internal int SelectSearchRecordId(TransactionSearchDTO search) => search.Id;
         /// <summary>
         /// Uses the same test that IsPaidInFull uses to decide whether to check Balance.
         /// </summary>
         internal bool
         HasPatientResponsibility(PaymentInsuranceDTO payment) => payment.PreviousPatientResponsibility > 0 || payment.PatientResponsibilityEdit > 0;
         /// <summary>
         /// Needs an edited responsibility above zero on a payment that was not imported; a
         /// previous responsibility alone does not count.
         /// </summary>
         internal bool HasEditedResponsibilityNotImported(PaymentInsuranceDTO payment) => payment.PatientResponsibilityEdit > 0 && !payment.ImportedPayment;
         /// <summary>
         /// Zero and negative amounts both count as absent, so a payment with only a negative
         /// adjustment gives false.
         /// </summary>
         internal bool HasPaymentOrAdjustment(PaymentInsuranceDTO payment) => payment.Payment > 0 || payment.Adjustment > 0;
         internal int SelectBillingOrderId(PaymentInsuranceDTO payment) => payment.OrderId;
         internal int SelectPostingOrderId(PaymentInsuranceDTO payment) => payment.OrderId;
         internal int SelectInvoiceId(PaymentInsuranceDTO payment) => payment.InvoiceId;
         /// <summary>
         /// Keeps only charges that carry some patient-owed amount. The filter delegate is stored
         /// in ChargeFilterCache on first use, and later calls reuse it.
         /// </summary>
         internal IEnumerable<PaymentInsuranceChargesDTO>
         SelectPayableCharges(PaymentInsuranceDTO payment) => payment.Charges.Where(ChargeFilterCache ?? (ChargeFilterCache = Instance.HasChargeAmount));
         /// <summary>
         /// Any one positive amount is enough; for example Deductible 0, CoIns 0 and CoPay 15 keep
         /// the charge. A charge with every amount at zero or below is dropped.
         /// </summary>
         internal bool
         HasChargeAmount(PaymentInsuranceChargesDTO charge) => charge.Deductible > 0 || charge.CoIns > 0 || charge.CoPay > 0 || charge.OtherPatientResponsabilityAmount > 0;
         internal bool IsImportedInsurance(PaymentInsuranceDTO payment) => payment.ImportedPayment;
         internal bool IsNotImportedInsurance(PaymentInsuranceDTO payment) => !payment.ImportedPayment;
         internal bool
         HasPaymentOrAdjustmentFlag(PaymentInsuranceDTO payment) => payment.Payment > 0 || payment.Adjustment > 0;
         internal IEnumerable<PaymentInsuranceChargesDTO> SelectChargesForPosting(PaymentInsuranceDTO payment) => payment.Charges;
         internal decimal SelectChargePayment(PaymentInsuranceChargesDTO charge) => charge.Payment;
         internal decimal SelectChargeAdjustment(PaymentInsuranceChargesDTO charge) => charge.Adjustment;
         internal int SelectPaymentLisId(PaymentInsuranceDTO payment) => payment.Id;
         internal int SelectPaymentLisKey(PaymentInsuranceDTO payment) => payment.Id;
         internal string SelectPaymentIdentifier(PaymentInsuranceDTO payment) => payment.PaymentIdentifier;
         internal bool IsImportedCharge(PaymentInsuranceDTO payment) => payment.ImportedPayment;
         internal int SelectPaymentLisRecord(PaymentInsuranceDTO payment) => payment.Id;
         internal bool IsNotImportedCharge(PaymentInsuranceDTO payment) => !payment.ImportedPayment;
         internal int SelectLisRecordForPayment(PaymentInsuranceDTO payment) => payment.Id;
         internal int SelectLisRecordAlt(PaymentInsuranceDTO payment) => payment.Id;
         /// <summary>
         /// Tests only that the list is present; an empty Charges list still gives true.
         /// </summary>
         internal bool HasCharges(PaymentInsuranceDTO payment) => payment.Charges != null;
         internal IEnumerable<PaymentInsuranceChargesDTO> SelectChargeList(PaymentInsuranceDTO payment) => payment.Charges;
         internal IEnumerable<int> SelectChargeDetailIds(PaymentInsuranceChargesDTO charge) => charge.PaymentChargeDetailIds;
         internal int SelectSearchLisId(TransactionSearchDTO search) => search.Id;
      }

      /// <summary>
      /// Carries the arguments for one reload of the form, so the reload can run later as a
      /// parameterless action.
      /// </summary>
      private sealed class ResponsibilityUpdateContext
      {
         public InsurancePaymentForm                            Poster;
         public int                                             OrderId;
         public BillingTransactionType                          BillingType;
         public bool                                            ApplyDefaults;
         /// <summary>
         /// Passes OrderId, BillingType and ApplyDefaults unchanged to the form's LoadTransaction
         /// on the Poster instance, so Poster must be set before the call.
         /// </summary>
         internal void                                          ApplyResponsibilityUpdate() => Poster.LoadTransaction(OrderId, BillingType, ApplyDefaults);
      }

      /// <summary>
      /// Payments and OrderIds are filled by the caller before either predicate is used.
      /// </summary>
      private sealed class InsuranceFilterContext
      {
         public List<PaymentInsuranceDTO>   Payments;
         public IEnumerable<int>            OrderIds;
         /// <summary>
         /// Compares with the first payment in Payments, so Payments must not be empty; First
         /// throws InvalidOperationException on an empty list.
         /// </summary>
         internal bool                      HasDifferentBillType(PaymentInsuranceDTO payment) => payment.BillTypeId != Payments.First().BillTypeId;
         /// <summary>
         /// Matches the payment's Id, not its OrderId, against OrderIds.
         /// </summary>
         internal bool                      ContainsLisId(PaymentInsuranceDTO payment) => OrderIds.Contains(payment.Id);
      }

      private sealed class CommentWorkItem
      {
         public IEnumerable<int>                         CommentOrderIds;
         public OrderInternalCommentDTO                  Comment;
         /// <summary>
         /// A new OrderService is created for each call and disposed when the using block ends,
         /// even if AddInternalComment throws.
         /// </summary>
         internal void                                   AddOrderComment()
         {
            using (MIVITIX.Core.BusinessLogic.Services.OrderEntry.OrderService orderService = GlobalConfiguration.Current.Services.Get<MIVITIX.Core.BusinessLogic.Interfaces.IProviderService>().Create<MIVITIX.Core.BusinessLogic.Services.OrderEntry.OrderService>())
            {
               orderService.AddInternalComment(CommentOrderIds, Comment);
            }
         }
      }

      /// <summary>
      /// Membership test over OrderIds, matched against payment.Id.
      /// </summary>
      private sealed class OrderIdFilter
      {
         public IEnumerable<int>             OrderIds;
         internal bool                       ContainsOrderLisId(PaymentInsuranceDTO payment) => OrderIds.Contains(payment.Id);
      }

      /// <summary>
      /// Same test as OrderIdFilter, but over an array the caller fills before use.
      /// </summary>
      private sealed class InvoiceStateHolder
      {
         public int[]                        OrderIdArray;
         internal bool                       ArrayContainsLisId(PaymentInsuranceDTO payment) => OrderIdArray.Contains(payment.Id);
      }

      private sealed class OrderIdSetFilter
      {
         public IEnumerable<int>             OrderIds;
         internal bool                       ContainsLisIdSet(PaymentInsuranceDTO payment) => OrderIds.Contains(payment.Id);
      }

      private sealed class InsurancePostingContext
      {
         public List<int>                    OrderIdList;
         /// <summary>
         /// Unlike the filters above, this one matches payment.OrderId.
         /// </summary>
         internal bool                       ListContainsOrderId(PaymentInsuranceDTO payment) => OrderIdList.Contains(payment.OrderId);
      }

      private sealed class ImportedPaymentSet
      {
         public IEnumerable<int>                          PaymentIds;
         public Func<PaymentInsuranceDTO, bool>           PaymentPredicate;
         /// <summary>
         /// Matches payment.Id against PaymentIds; PaymentPredicate is not read by this method.
         /// </summary>
         internal bool PaymentContainsLisId(PaymentInsuranceDTO payment) => PaymentIds.Contains(payment.Id);
      }

      private sealed class InvoiceIdHolder
      {
         public List<int>                                 InvoiceIds;
      }

      private sealed class InvoiceOrderFilter
      {
         public List<int>                    OrderIdList;
         /// <summary>
         /// Matches payment.OrderId, so the list must hold order ids, not payment ids.
         /// </summary>
         internal bool                       ListContainsOrder(PaymentInsuranceDTO payment) => OrderIdList.Contains(payment.OrderId);
      }

      private sealed class InvoiceBillingContext
      {
         public IEnumerable<PaymentInsuranceChargesDTO>   Charges;
         public List<int>                                 OrderIds;
         /// <summary>
         /// Creates patient responsibility for the given charges, then updates responsibility on
         /// the listed orders.
         /// </summary>
         internal void CreatePatientResponsibilities()
         {
            using (MIVITIX.Core.BusinessLogic.Services.Billing.Transactions.Invoices.InvoiceService invoiceService = GlobalConfiguration.Current.Services.Get<MIVITIX.Core.BusinessLogic.Interfaces.IProviderService>().Create<MIVITIX.Core.BusinessLogic.Services.Billing.Transactions.Invoices.InvoiceService>())
            {
               // This service is created outside a using block, so the finally below is what
               // disposes it.
               InvoicePatientResponsabilityService invoicePatientResponsabilityService = GlobalConfiguration.Current.Services.Get<MIVITIX.Core.BusinessLogic.Interfaces.IProviderService>().Create<MIVITIX.Core.BusinessLogic.Services.Billing.Transactions.Invoices.InvoicePatientResponsabilityService>();
               try
               {
                  invoiceService.CreatePatientResponsibilityForInvoices(Charges);
                  // Runs only if CreatePatientResponsibilityForInvoices returns without throwing.
                  invoicePatientResponsabilityService.UpdateOrderPatientResponsability(OrderIds);
               }
               finally
               {
                  // Runs whether or not the two calls throw, and the InvoiceService is disposed
                  // afterwards by its using block.
                  invoicePatientResponsabilityService?.Dispose();
               }
            }
         }

      }

      /// <summary>
      /// Matches payment.Id against PaymentOrderIds.
      /// </summary>
      private sealed class ChargeCheckContext
      {
         public IEnumerable<int>                                                PaymentOrderIds;
         internal bool PaymentOrderContainsId(PaymentInsuranceDTO payment) => PaymentOrderIds.Contains(payment.Id);
      }

      private sealed class FullyPaidOrderFilter
      {
         public IEnumerable<int>             OrderIds;
         /// <summary>
         /// All three conditions must hold: Id is in OrderIds, Balance is 0 and
         /// PreviousPatientResponsibility is 0. A listed payment with Balance 0 but a previous
         /// responsibility of 5 gives false.
         /// </summary>
         internal bool
         IsFullyPaidOrder(PaymentInsuranceDTO payment) => OrderIds.Contains(payment.Id) ? payment.Balance == 0 ? payment.PreviousPatientResponsibility == 0 : false : false;
      }

      /// <summary>
      /// Bundles the arguments for one PostPayment call so it can run as a parameterless action.
      /// </summary>
      private sealed class LoadServiceClosure
      {
         public List<PaymentInsuranceDTO>                        Payments;
         /// <summary>
         /// Supplied by the caller and not disposed here; its lifetime stays with whoever created
         /// it.
         /// </summary>
         public MIVITIX.Core.BusinessLogic.Services.Billing.Transactions.Payments.PaymentInsuranceService
                                                                 PaymentService;
         public PaymentInfoDTO                                   PaymentInfo;

         /// <summary>
         /// Adds the id of the signed-in user, read at call time and not when the fields were set.
         /// </summary>
         internal void                                           PostPaymentsNow() => PaymentService.PostPayment(Payments, PaymentInfo, UserAuthenticator.CurrentUserId);
      }

      private sealed class PaymentInsuranceClosure
      {
         public List<PaymentInsuranceDTO>    Payments;
         public PaymentInfoDTO               PaymentInfo;

         /// <summary>
         /// Creates its own PaymentInsuranceService and disposes it after updating the posted
         /// payments with the current user's id.
         /// </summary>
         internal void                       UpdatePostedPayments()
         {
            using (MIVITIX.Core.BusinessLogic.Services.Billing.Transactions.Payments.PaymentInsuranceService paymentInsuranceService = GlobalConfiguration.Current.Services.Get<MIVITIX.Core.BusinessLogic.Interfaces.IProviderService>().Create<MIVITIX.Core.BusinessLogic.Services.Billing.Transactions.Payments.PaymentInsuranceService>())
            {
               paymentInsuranceService.UpdatePostPayments(Payments, PaymentInfo, UserAuthenticator.CurrentUserId, false);
            }
         }

         /// <summary>
         /// Looks up the orders linked to the payments and then updates their billing status, in
         /// that order, since the update needs the looked-up ids.
         /// </summary>
         internal void UpdateBillingStatusForInvoices()
         {
            // Created outside a using block and disposed in the finally below, so the
            // BillingOrderService is disposed first.
            InvoiceService invoiceService = GlobalConfiguration.Current.Services.Get<MIVITIX.Core.BusinessLogic.Interfaces.IProviderService>().Create<MIVITIX.Core.BusinessLogic.Services.Billing.Transactions.Invoices.InvoiceService>();
            try
            {
               using (MIVITIX.Core.BusinessLogic.Services.Billing.OrderEntry.BillingOrderService orderService = GlobalConfiguration.Current.Services.Get<MIVITIX.Core.BusinessLogic.Interfaces.IProviderService>().Create<MIVITIX.Core.BusinessLogic.Services.Billing.OrderEntry.BillingOrderService>())
               {
                  // Maps each payment to its Id through the selector cached in
                  // GetPaymentInsuranceLineId, which is filled on first use, and materializes the
                  // returned orders into a list.
                  List<int> orderIds = invoiceService.GetOrderByInvoiceIds(Payments.Select(PredicateCache.GetPaymentInsuranceLineId ?? (PredicateCache.GetPaymentInsuranceLineId = PredicateCache.Instance.SelectPaymentLisId))).ToList();
                  orderService.UpdateBillingStatus(orderIds);
               }
            }
            finally
            {
               // The null-conditional call disposes the service whether the lookup and update
               // succeed or throw.
               invoiceService?.Dispose();
            }
         }
      }
   }
}
