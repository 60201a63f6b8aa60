/*
 * Flattens archived invoices and their linked payments, adjustments, refunds and credits into one
 * list of TransactionViewModel rows, which callers can filter by invoice id or take whole. The
 * constructor builds the list eagerly in a fixed order: invoices (optional), then payments,
 * adjustments, refunds and credits. Payment, adjustment and credit amounts are negated, while
 * refund amounts keep their sign. Payment rows also carry a comment from GetComment, which masks
 * card numbers through MaskCardNumber.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MIVITIX.Core.Domain.Data.Entities.Archive;
using MIVITIX.LIS.Reports.Express.ViewModels.Billing;
using MIVITIX.Core.Shared.Enums;

namespace MIVITIX.LIS.Reports.Express.DataExpress.Billing;

public class TransactionItemManager
{
    private List<TransactionViewModel> _items;

    public TransactionItemManager(IEnumerable<Transaction> items, bool includeInvoices = true)
    {
        // Cast throws if any element is not an InvoiceBase. The sequence is lazy, so each AddRange
        // below enumerates items again, up to five times in all.
        var result = items.Cast<InvoiceBase>();
        _items = new List<TransactionViewModel>();

        if (includeInvoices)
        {
            _items.AddRange(result.Select(c => new TransactionViewModel
            {
                InvoiceId = c.Id,
                TransactionType = c.TransactionType.ToString(),
                AmountValue = MIVITIX.Core.BusinessLogic.Archive.TransactionBusinessManager.Amount(c),
                Date = c.Date.ToString("yyyy-MM-dd"),
                Code = c.Code,
				Comment = c.InvoiceComment
			}));

		}

		// Each transaction manager with a Payment yields one row. InvoiceId.Value throws if the
		// manager has no invoice id. For example, a PaymentValue of 50 is stored as -50.
		_items.AddRange(result.SelectMany(c => c.TransactionManagers).Where(c => c.Payment != null)
            .Select(c => new TransactionViewModel
            {
                InvoiceId = c.InvoiceId.Value,
                TransactionType = TransactionType.Payment.ToString(),
                AmountValue = c.PaymentValue * -1,
                Date = c.Payment.Date.ToString("yyyy-MM-dd"),
                Code = c.Payment.Code,
                Comment = GetComment(c.Payment, value: c.PaymentValue)
			}));

        _items.AddRange(result.SelectMany(c => c.TransactionManagers).Where(c => c.Adjustment != null)
        .Select(c => new TransactionViewModel
        {
            InvoiceId = c.InvoiceId.Value,
            TransactionType = TransactionType.Adjustment.ToString(),
            AmountValue = c.AdjustmentValue * -1,
            Date = c.Adjustment.Date.ToString("yyyy-MM-dd"),
            Code = c.Adjustment.Code
        }));

        _items.AddRange(result.SelectMany(c => c.TransactionManagers).Where(c => c.Refund != null)
        .Select(c => new TransactionViewModel
        {
            InvoiceId = c.InvoiceId.Value,
            TransactionType = TransactionType.Refund.ToString(),
            AmountValue = c.RefundValue,
            Date = c.Refund.Date.ToString("yyyy-MM-dd"),
            Code = c.Refund.Code
        }));

        // Credits whose Type is the enum's default value are skipped, as well as null credits.
        _items.AddRange(result.SelectMany(c => c.TransactionManagers).Where(c => c.Credit != null && c.Credit.Type != default)
        .Select(c => new TransactionViewModel
        {
            InvoiceId = c.InvoiceId.Value,
            TransactionType = TransactionType.Credit.ToString(),
            AmountValue = c.CreditValue *-1,
            Date = c.Credit.Date.ToString("yyyy-MM-dd"),
            Code = c.Credit.Code
        }));
    }

    /// <summary>
    /// Returns a deferred query over the list, so an unknown id gives an empty sequence rather than
    /// null.
    /// </summary>
    public IEnumerable<TransactionViewModel> Get(int id)
    {
        return _items.Where(c => c.InvoiceId == id);
    }

    /// <summary>
    /// Hands out the internal list itself, not a copy, so changes made through it show up in later
    /// Get results.
    /// </summary>
    public System.Collections.IList ToList()
    {
        return _items;
    }

    /// <summary>
    /// Payment methods with no case here produce an empty comment. The Check and Credit texts end
    /// with a trailing space.
    /// </summary>
    private string GetComment(Payment payment, decimal value)
    {
        var comment = string.Empty;
        switch (payment.Method)
        {
            case PaymentMethods.Cash:
                comment = $"Amount: {value}";
                break;
            case PaymentMethods.Check:
                comment += $"Number: {payment.CheckNumber}, Amount: {value} ";
                break;
            case PaymentMethods.Credit:
                comment += $"Credit Card Type: {payment.CreditCardType}";
                comment += $" Number: {MaskCardNumber(payment.CreditCardNumber)} ";
                comment += $"Exp: {payment.ExpirationDate} ";
                break;
            case PaymentMethods.ACH:
            case PaymentMethods.WireTransfer:
                comment = $"Transfer Type: {payment.Method}, Amount: {value}";
                comment += $" Number: {payment.CheckNumber} {(payment.CheckDateTime.HasValue ? "Date:" : "")}";
                if (payment.CheckDateTime.HasValue)
                {
                   comment += $" Exp: {payment.CheckDateTime.Value.ToShortDateString()} ";
                }
                break;
            default:
                break;
        }
        return comment;
    }

    /// <summary>
    /// Keeps only the last four characters and replaces the rest with '*'. For example,
    /// "1234567812345678" becomes twelve stars followed by "5678". Four or fewer characters are
    /// fully masked, so "123" becomes "***", and an empty or whitespace-only value gives an empty
    /// string.
    /// </summary>
    private static string MaskCardNumber(object number)
    {
        var text = (Convert.ToString(number) ?? string.Empty).Trim();
        if (text.Length <= 4)
        {
            return new string('*', text.Length);
        }
        return new string('*', text.Length - 4) + text.Substring(text.Length - 4);
    }
}
