/*
 * Summarises how a credit was spread across transaction managers, counting and listing only the
 * entries with a positive credit value.
 */
using System.Linq;
using MIVITIX.Core.Domain.Data.Entities.Archive;
using MIVITIX.Core.Shared.Enums;

namespace MIVITIX.Core.Domain.Data.Extensions;

public static class CreditExtension
{
    public static int GetInnerDetailsCount(this Credit self)
    {
        return self.UsedFromTransactionManagers.Count(t => t.CreditValue > 0);
    }

    public static string GetDetails(this Credit self)
    {
        // Only credits of type FromCredit get a table; other types return empty text.
        if (self.Type != CreditType.FromCredit)
            return "";

        var result = "Invoice ID               Credit";
        foreach (var transManager in self.UsedFromTransactionManagers.Where(t => t.CreditValue > 0))
        {
            var code = transManager.Invoice.Code;
            // Values are negated for display, so a credit of 50 is listed as -50 under its invoice
            // code.
            var creditValue = -transManager.CreditValue;
            var item = $"\n{code}    {creditValue}";
            result += item;
        }

        return result;
    }
}
