/*
 * Turns a mixed sequence of transactions into per-diem invoice view models for the billing report.
 * The constructor keeps only per-diem invoices and builds one TransactionItemManager over them. It
 * then maps each invoice through ToViewModel, which maps every patient and each priced charge
 * through the two ToViewModelItem overloads. All mapping happens at construction, and ToList only
 * hands back the finished list.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Aoe;
using MIVITIX.Core.BusinessLogic.Archive.Invoice;
using MIVITIX.Core.BusinessLogic.Utils;
using MIVITIX.Core.Domain.Data.Entities;
using MIVITIX.Core.Domain.Data.Entities.Archive;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Reports.Express.ViewModels.Billing;
using DateHelper = MIVITIX.Core.BusinessLogic.Utils.DateHelper;
using MIVITIX.Core.BusinessLogic.Enums;

namespace MIVITIX.LIS.Reports.Express.DataExpress.Billing;

public class InvoicePerdiemManager
{
    private readonly IList<InvoicePerdiemViewModel> _viewModels;

    public InvoicePerdiemManager(IEnumerable<Transaction> items)
    {
        // Cast throws InvalidCastException if an item carries the InvoicePerDiem transaction type
        // but is not actually an InvoicePerDiem object.
        var invoicePerdiems = items
            .Where(x => x.TransactionType == TransactionType.InvoicePerDiem).Cast<InvoicePerDiem>();
        var transactionItemManager = new TransactionItemManager(invoicePerdiems, false);
        // The single TransactionItemManager is passed to every ToViewModel call, which reads each
        // invoice's transactions from it by invoice Id.
        _viewModels = invoicePerdiems.Select(x => ToViewModel(x, transactionItemManager)).ToList();
    }

    private InvoicePerdiemViewModel ToViewModel(InvoicePerDiem invoice, TransactionItemManager transactionItemManager)
    {
        return new InvoicePerdiemViewModel
        {
            Id = invoice.Id,
            TotalPrice = MIVITIX.Core.BusinessLogic.Archive.Invoice.InvoiceManager.Price(invoice),
            StartDate = DateHelper.ToFormattedString(invoice.StartDate, StringLookup.GetString(2732)),
            Code = invoice.Code,
            Date = invoice.Date.ToShortDateString(),
            Status = invoice.Status,
            SecretCode = invoice.SecretCode,
            Client = ClientInfoManager.Get(invoice.Client),
            Transactions = transactionItemManager.Get(invoice.Id),
            Items = invoice.PatientPerDiems.Select(ToViewModelItem),
            Balance = MIVITIX.Core.BusinessLogic.Archive.Invoice.InvoiceManager.Balance(invoice)
        };
    }

    private InvoicePerdiemViewModelItem ToViewModelItem(PatientPerDiem pi)
    {
        var item = new InvoicePerdiemViewModelItem { OwnerId = pi.InvoiceId };
        item.Patient = PatientInfoManager.Get(pi.Patient);
        // Charges priced at zero or below are dropped, so a patient whose charges are all zero
        // still appears, but with an empty charge list.
        item.PatientPerDiemCharges = pi.Charges
            .Where(x => x.Price > 0)
            .Select(ToViewModelItem).ToList();
        return item;
    }

    private PatientPerDiemChargeViewModel ToViewModelItem(PatientPerDiemCharge pch)
    {
        var item = new PatientPerDiemChargeViewModel
        {
            Description = getDescription(pch),
            Type = EnumHelper.ValueToString(pch.PerDiemType, true),
            Units = pch.Units,
            Price = pch.Price,
            SinglePrice = pch.SinglePrice
        };
        return item;
    }

    public string getDescription(PatientPerDiemCharge perdiem)
    {
        // Additional-fee charges are cast to AdditionalFeePerDiemCharge so the fee's own name is
        // shown. Every other per-diem type gets the same lookup text.
        if (perdiem.PerDiemType == InvoicePerDiemType.AdditionalFee)
        {
            return ((AdditionalFeePerDiemCharge)perdiem).AdditionalFee.Name;
        }

        return StringLookup.GetString(89304);

    }

    public IList ToList()
    {
        // Exposes the list built in the constructor through the non-generic IList interface; the
        // cast succeeds because List<T> implements IList.
        return _viewModels as IList;
    }
}
