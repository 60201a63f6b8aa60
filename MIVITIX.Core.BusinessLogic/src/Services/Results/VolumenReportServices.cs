/*
 * Builds billing volume report rows for invoices, payments, adjustment codes and remark codes.
 * Each public method reads one repository from a shared unit of work, filters and projects the
 * rows into report DTOs, and returns a materialized list. The payment, adjustment and remark
 * queries keep only transactions of type Payment with no hold criteria; the invoice query applies
 * no such filter. The constructor creates the unit of work and Dispose releases it, so every query
 * must run before disposal.
 */
using AutoMapper;
using AutoMapper.QueryableExtensions;
using LinqKit;
using MIVITIX.Core.BusinessLogic.Interfaces.Services.Reports;
using MIVITIX.Core.DataTransferObjects.Billing.Reports.Volume;
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Domain.Data.EntityFramework;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.Domain.Data.Entities.Billing;
using MIVITIX.Core.Domain.Data.Entities.Billing.Transactions.Invoices;
using MIVITIX.Core.Domain.Data.Entities.Billing.Transactions.Payments;
using MIVITIX.Core.Projections;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.Core.Shared.Enums.Transactions.Payments;
using MIVITIX.Core.Shared.Enums.Transactions;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Linq.Expressions;

namespace MIVITIX.Core.BusinessLogic.Services.Results
{
  public class VolumenReportServices : IVolumeReportServices, IDisposable
  {
    protected readonly IUnitOfWork _context;

    /// <summary>
    /// Opens an Entity Framework unit of work from the connection string; this instance owns it for
    /// its whole lifetime.
    /// </summary>
    public VolumenReportServices(string connectionString,
      SqlConfiguration configuration)
    {
      _context = new EfUnitOfWork(connectionString);
    }

    public virtual void Dispose()
    {
      // Releases the owned unit of work; no query method should be called after this.
      _context?.Dispose();
    }

    public IList<InvoiceVolumeDTO> GetInvoiceVolume()
    {
      // ProjectTo turns the shared mapper configuration into the SQL select, so only the columns
      // that the DTO maps are read.
      return _context.GetRepository<BillingInvoice>()
                     .GetAll(false)
                     .ProjectTo<InvoiceVolumeDTO>(DataAccessMapper.Instance.ConfigurationProvider)
                     .ToList();
    }


    public IList<PaymentVolumeDTO> GetPaymentVolume(DateTime? startDate, DateTime? endDate)
    {
      // The start is inclusive and the end exclusive: a start at midnight and an end 24 hours
      // later selects exactly one day of payments.
      return _context.GetRepository<BillingPayment>().GetActives()
                     .Where(t => t.TransactionType == BillingTransactionType.Payment)
                     .Where(t => t.HoldCriteria == BillingHoldCriteria.None)
                     .Where(t => t.Date >= startDate && t.Date < endDate)
                     .Select(t => new { t, t.Code, t.Amount, Date = DbFunctions.TruncateTime(t.Date), t.TransactionPatientId, t.TransactionClientId,
                       BillTypeName = t.TransactionBillType.Name, PayerName = t.TransactionPayer.Name, ClientName = t.TransactionClient.Name,
                       t.TransactionPatient,
                       ParentAmount = (decimal?)t.ParentTransaction.Amount,
                       ParentCode = t.ParentTransaction.Code,
                       ParentDate = (DateTime?)t.ParentTransaction.Date, })
                     .ToList()
                     .Select(x => new PaymentVolumeDTO
                                  {
                                    Code = x.Code,
                                    AmountPaid = x.Amount,
                                    Date = x.Date,
                                    BillTo = x.TransactionPatientId != null ? BillingType.Patient : (x.TransactionClientId != null ? BillingType.Client : BillingType.Payer),
                                    BillType = x.BillTypeName,
                                    Payer = x.PayerName,
                                    Client = x.ClientName,
                                    Patient = x.TransactionPatient != null ? $"{x.TransactionPatient.LastName} {x.TransactionPatient.FirstName}" : null,
                                    NumberOfPayment = 1,
                                    AmountBilled = x.ParentAmount.GetValueOrDefault(),
                                    InvoiceCode = x.ParentCode,
                                    InvoiceDate = x.ParentDate,
                                    PaymentMethod = GetPaymentMethodCode(x.t)
                                  })
                     .ToList();
    }

    /// <summary>
    /// Maps the payment's method entity to the report enum by its runtime type; checks are further
    /// split by check type, and any unmatched type or check type yields null.
    /// </summary>
    private PaymentMethod? GetPaymentMethodCode(BillingPayment p)
    {
      switch (p.PaymentMethod)
      {
        case null:
          return null;
        case BillingPaymentCash _:
          return PaymentMethod.Cash;
        case BillingPaymentCreditCard _:
          return PaymentMethod.CreditCard;
        case BillingPaymentCheck bcp:
          switch (bcp.CheckType)
          {
            case BillingCheckType.Personal:
              return PaymentMethod.PersonalCheck;
            case BillingCheckType.Cashier:
              return PaymentMethod.CashierCheck;
            case BillingCheckType.Corporate:
              return PaymentMethod.CorporateCheck;
            case BillingCheckType.Bank:
              return PaymentMethod.BankCheck;
            default:
              return null;
          }
        // Only the Medicare third-party payment maps; any other third-party value falls through to
        // the default and yields null.
        case ThirdPartyPaymentMethod tpp when tpp.ThirdPartyPayment == ThirdPartyPayment.Medicare:
          return PaymentMethod.Medicare ;
        default:
          return null;
      }
    }

    /// <summary>
    /// Pairs each payment charge with each of its adjustment codes and groups the pairs, giving one
    /// row per distinct code per payment. For example, a payment whose two charges both carry code
    /// X and one also carries Y yields two rows, X and Y.
    /// </summary>
    public IList<AdjusmentCodeVolumeDTO> GetAdjusmentCodeVolume()
    {
      return (from t in _context.GetRepository<BillingPaymentCharges>()
                                .GetAll(false)
                                .Where(t => t.BillingPayment.TransactionType == BillingTransactionType.Payment)
                                .Where(t => t.BillingPayment.HoldCriteria == BillingHoldCriteria.None)
                                .SelectMany(t => t.AdjustmentCodes, (pay, adj) => new { pay, adj })
              group t by new
                         {
                           // Grouping on the payment id keeps separate payments apart even when
                           // all their other fields match; the remaining keys repeat per-payment
                           // values so the select can read them from the key.
                           t.pay.BillingPaymentId,
                           t.adj.AdjustmentCode.Code,
                           PaymentCode = t.pay.BillingPayment.Code,
                           t.pay.BillingPayment.TransactionBillType.Name,
                           PayerName = t.pay.BillingPayment.TransactionPayer.Name,
                           t.pay.BillingPayment.Amount,
                           t.pay.BillingPayment.Date,
                           InvoiceCode = t.pay.BillingPayment.ParentTransaction.Code,
                           AmountBilled = t.pay.BillingPayment.ParentTransaction.Amount
                         }
                into t
              select new AdjusmentCodeVolumeDTO
                     {
                       AdjusmentCode = t.Key.Code,
                       PaymentCode = t.Key.PaymentCode,
                       BillType = t.Key.Name,
                       Payer = t.Key.PayerName,
                       AmountPaid = t.Key.Amount,
                       Date = (DateTime)DbFunctions.TruncateTime(t.Key.Date),
                       InvoiceCode = t.Key.InvoiceCode,
                       AmountBilled = t.Key.AmountBilled,
                       NumberOfPayment = 1
                     }).ToList();
    }

    /// <summary>
    /// Works like the adjustment code report but pairs charges with remark codes; charges without
    /// remark codes produce no rows because SelectMany drops them.
    /// </summary>
    public IList<RemarkCodeVolumeDTO> GetRemarkCodeVolume()
    {
      return (from t in _context.GetRepository<BillingPaymentCharges>()
                      .GetAll(false)
                      .Where(t => t.BillingPayment.TransactionType == BillingTransactionType.Payment)
                      .Where(t => t.BillingPayment.HoldCriteria == BillingHoldCriteria.None)
                      .SelectMany(t => t.RemarkCodes, (pay, adj) => new { pay, adj })
              group t by new
                         {
                           // Payment id plus remark code defines each row; the other keys only
                           // carry payment fields into the select.
                           t.pay.BillingPaymentId,
                           RemarkCode = t.adj.Code,
                           PaymentCode = t.pay.BillingPayment.Code,
                           t.pay.BillingPayment.TransactionBillType.Name,
                           PayerName = t.pay.BillingPayment.TransactionPayer.Name,
                           t.pay.BillingPayment.Amount,
                           t.pay.BillingPayment.Date,
                           InvoiceCode = t.pay.BillingPayment.ParentTransaction.Code,
                           AmountBilled = t.pay.BillingPayment.ParentTransaction.Amount
                         }
                into t
              select new RemarkCodeVolumeDTO
                     {
                       // NumberOfPayment is 1 per group, so repeated codes on several charges of
                       // one payment still count as a single payment.
                       RemarkCode = t.Key.RemarkCode,
                       PaymentCode = t.Key.PaymentCode,
                       BillType = t.Key.Name,
                       Payer = t.Key.PayerName,
                       AmountPaid = t.Key.Amount,
                       Date = (DateTime)DbFunctions.TruncateTime(t.Key.Date),
                       InvoiceCode = t.Key.InvoiceCode,
                       AmountBilled = t.Key.AmountBilled,
                       NumberOfPayment = 1
                     }).ToList();
    }
  }
}
