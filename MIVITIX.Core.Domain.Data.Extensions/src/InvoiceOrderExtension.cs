/*
 * Null-tolerant readers for an invoice order's insured city and zip code, collection date, first
 * order and billed total.
 */
using System;
using System.Linq;
using MIVITIX.Core.Domain.Data.Entities.Archive;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;

namespace MIVITIX.Core.Domain.Data.Extensions;

public static class InvoiceOrderExtension
{
    public static string InsuredCityName(this InvoiceOrder self)
    {
        if (self.InsuredCity != null) return self.InsuredCity.Name;
        return "";
    }

    public static string InsuredFullZipCodeNumber(this InvoiceOrder self)
    {
        if (self.InsuredZipCode != null) return $"{self.InsuredZipCode.Code}{self.InsuredZipCodeExtra ?? ""}";
        return "";
    }


    public static DateTime CollectionDateValue(this InvoiceOrder self)
    {
        // A missing collection date falls back to the current local time, so the result changes
        // between calls.
        return self.CollectionDate ?? DateTime.Now;
    }

    public static Order Order(this InvoiceOrder self)
    {
        // Only the first billed entity's order is used, and the result is null when any link in
        // the chain is missing.
        return self.BilledEntities?.FirstOrDefault()?.BillableEntity?.Order;
    }

    public static decimal AmountBilled(this InvoiceOrder self)
    {
        // A null entity list sums to 0.
        return self.BilledEntities != null ? self.BilledEntities.Sum(m => m.Price) : 0;
    }
}
