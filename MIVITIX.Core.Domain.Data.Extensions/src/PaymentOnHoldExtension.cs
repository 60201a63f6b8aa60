/*
 * Summarizes the adjustment and remark reason codes on a PaymentOnHold's billed payments. For each
 * kind there is a distinct code list, a semicolon-joined string built from that list, and a
 * multi-line detail text. The detail text has one entry per adjustment or remark, tagged with the
 * billed item's name and CPT code.
 */
using Humanizer;
using MIVITIX.Core.Domain.Data.Entities.Archive;
using System.Collections.Generic;
using System.Linq;

namespace MIVITIX.Core.Domain.Data.Extensions
{
    public static class PaymentOnHoldExtension
    {
        public static IEnumerable<string> GetAdjustmentCodes(this PaymentOnHold self)
        {

            // Flattens the adjustments of every billed payment and keeps each ReasonCode once.
            // ToList materializes the result, so the joined string below reads a fixed snapshot.
            return self.BilledPayments.SelectMany(b => b.Adjusments).Select(t => t.ReasonCode).Distinct().ToList();
        }

        public static string GetAdjustmentCode(this PaymentOnHold self)
        {
            var adjustments = self.GetAdjustmentCodes();
            // Codes "A" and "B" become "A;B". With no adjustments the result is "".
            var code = string.Join(";", adjustments);
            return code;
        }

        public static string GetAdjustmentCodeDetails(this PaymentOnHold self)
        {
            // Only bills with a non-null, non-empty adjustment list are visited. If there are
            // none, the method returns "" before any formatting.
            var billsWithAdjustments = self.BilledPayments.Where(t => t.Adjusments != null && t.Adjusments.Count > 0).ToList();
            if (billsWithAdjustments.Count == 0)
                return "";

            string aux = "";
            foreach (var bill in billsWithAdjustments)
            {
                var code = bill.BilledEntity.BillableEntity.Name();
                var cptCode = bill.CptCode;

                foreach (var billAdjustment in bill.Adjusments)
                {
                    string adjustmentCode = billAdjustment.ReasonCode;
                    var reason = billAdjustment.ReasonDescription;
                    // Humanizer's FormatWith fills the placeholders like string.Format. Name
                    // "CBC", CPT "85025", code "A1" and description "Note" give "CBC[85025]:
                    // [A1]Note" plus two newlines.
                    var item = "{0}[{1}]: [{2}]{3}\n\n".FormatWith(code, cptCode, adjustmentCode, reason);
                    aux = aux + item;
                }
            }
            return aux;
        }

        public static IEnumerable<string> GetRemarkCodes(this PaymentOnHold self)
        {
            // Same flattening as GetAdjustmentCodes, applied to Remarks instead of Adjusments.
            return self.BilledPayments.SelectMany(b => b.Remarks).Select(t => t.ReasonCode).Distinct().ToList();
        }

        public static string GetRemarkCode(this PaymentOnHold self)
        {
            var adjustments = self.GetRemarkCodes();
            var code = string.Join(";", adjustments);
            return code;
        }

        public static string GetRemarkCodeDetails(this PaymentOnHold self)
        {
            // Mirrors GetAdjustmentCodeDetails, but filters and iterates the Remarks list. The
            // local names still say "adjustment".
            var billsWithAdjustments = self.BilledPayments.Where(t => t.Remarks != null && t.Remarks.Count > 0).ToList();
            if (billsWithAdjustments.Count == 0)
                return "";

            string aux = "";
            foreach (var bill in billsWithAdjustments)
            {
                var code = bill.BilledEntity.BillableEntity.Name();
                var cptCode = bill.CptCode;

                foreach (var billAdjustment in bill.Remarks)
                {
                    string adjustmentCode = billAdjustment.ReasonCode;
                    var reason = billAdjustment.ReasonDescription;
                    var item = "{0}[{1}]: [{2}]{3}\n\n".FormatWith(code, cptCode, adjustmentCode, reason);
                    aux = aux + item;
                }
            }
            return aux;
        }
    }
}
