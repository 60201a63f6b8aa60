using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using MIVITIX.Core.DataTransferObjects.Billing.Reports.CMS1500;

namespace App.Billing
{
    /// <summary>
    /// Writes insurance claims (CMS-1500 / HCFA-1500 form data) to a text file: one form per claim,
    /// its items listed by box number, and the service lines in groups of six, the number of
    /// lines one form holds (a claim with more lines continues on further forms).
    /// </summary>
    internal class InvoiceExporter
    {
        private const int ServiceLinesPerForm = 6;

        public void WriteHCFMA1500File(Stream stream, IEnumerable<CMS1500> claims)
        {
            // The caller owns the stream, so it stays open; the writer is flushed at the end.
            var writer = new StreamWriter(stream, new UTF8Encoding(false), 4096, true);
            foreach (CMS1500 claim in claims)
            {
                List<CMS1500ServiceLine> lines = (claim.Charges ?? new List<CMS1500ServiceLine>()).ToList();
                int forms = Math.Max(1, (lines.Count + ServiceLinesPerForm - 1) / ServiceLinesPerForm);
                for (int form = 0; form < forms; form++)
                {
                    WriteForm(writer, claim, lines.Skip(form * ServiceLinesPerForm).Take(ServiceLinesPerForm).ToList(), form + 1, forms);
                }
            }

            writer.Flush();
        }

        private static void WriteForm(TextWriter writer, CMS1500 claim, List<CMS1500ServiceLine> lines, int page, int pages)
        {
            CMS1500BillingInfo billing = claim.BillingInfo;
            writer.WriteLine("CMS-1500 " + claim.InvoiceCode + " " + page.ToString(CultureInfo.InvariantCulture) + "/" + pages.ToString(CultureInfo.InvariantCulture));
            Box(writer, "PAYER", billing?.Payer?.Name);
            Box(writer, "PAYER ADDRESS", Join(billing?.InsuranceAddress, billing?.InsuranceCity, billing?.InsuranceState, Zip(billing?.InsuranceZipCode, billing?.InsuranceZipCodeExtra)));
            Box(writer, "1", billing == null ? null : billing.IsMedicare ? "MEDICARE" : billing.IsMedicaid ? "MEDICAID" : billing.IsGroupHealtPlan ? "GROUP HEALTH PLAN" : "OTHER");
            Box(writer, "1a", billing?.InsurancedID);
            Box(writer, "2", claim.PatientName);
            Box(writer, "3", Join(Date(claim.PatientBirthDate), claim.IsMale ? "M" : claim.IsFemale ? "F" : null));
            Box(writer, "4", billing?.InsuredFullName);
            Box(writer, "5", Join(claim.PatientAddress_Street, claim.PatientAddress_City, claim.PatientAddress_State, claim.PatientAddress_Zip, claim.PatientAddress_TelephoneFormatted));
            Box(writer, "6", billing == null ? null : billing.IsSelf ? "SELF" : billing.IsSpouse ? "SPOUSE" : billing.IsChildOf ? "CHILD" : "OTHER");
            Box(writer, "7", Join(claim.InsuredAddress_Street, claim.InsuredAddress_City, claim.InsuredAddress_State, claim.InsuredAddress_Zip, claim.InsuredAddress_Telephone));
            Box(writer, "11", billing?.InsuranceGroup);
            Box(writer, "11a", Join(Date(claim.InsuredBirthDate ?? billing?.BirthDate), billing == null ? null : billing.IsMale ? "M" : billing.IsFemale ? "F" : null));
            Box(writer, "11b", claim.InsuredEmployerOrSchool);
            Box(writer, "11c", claim.INsuredPlan ?? billing?.InsurancPlan);
            Box(writer, "17", claim.PhysicianNameOrEmpty());
            Box(writer, "17b", claim.PhysicianNpiOrEmpty());
            Box(writer, "21", string.Join(" ", claim.Diagnoses.Select(dx => dx.Key + "." + dx.Value)));
            int lineNumber = 0;
            foreach (CMS1500ServiceLine line in lines)
            {
                lineNumber++;
                Box(writer, "24." + lineNumber.ToString(CultureInfo.InvariantCulture),
                    Join(Date(line.CollectionDate ?? claim.CollectionDate),
                         line.PlaceOfService,
                         line.CptCode,
                         Join(line.Mod1code, line.Mod2code, line.Mod3code, line.Mod4code),
                         Join(line.DiagnosisPointer1, line.DiagnosisPointer2, line.DiagnosisPointer3, line.DiagnosisPointer4),
                         line.Price.ToString("0.00", CultureInfo.InvariantCulture),
                         line.UnitCount.ToString(CultureInfo.InvariantCulture),
                         line.providerNPI));
            }

            Box(writer, "25", claim.FederalId);
            Box(writer, "26", claim.OrderId.ToString(CultureInfo.InvariantCulture));
            // The total of a continued claim is given on its last form only.
            Box(writer, "28", page == pages ? claim.TotalCharge.ToString("0.00", CultureInfo.InvariantCulture) : null);
            Box(writer, "31", Date(claim.Date));
            Box(writer, "32", claim.Location == null ? null : Join(claim.Location.Name, claim.Location.Street, claim.Location.City, claim.Location.State, Zip(claim.Location.ZipCode, claim.Location.ZipCodeExtra)));
            writer.WriteLine();
        }

        private static void Box(TextWriter writer, string box, string value)
        {
            writer.WriteLine(box + "\t" + (value ?? string.Empty));
        }

        private static string Join(params string[] parts)
        {
            return string.Join(" ", parts.Where(part => !string.IsNullOrEmpty(part)));
        }

        private static string Zip(string zip, string extra)
        {
            return string.IsNullOrEmpty(extra) ? zip : zip + "-" + extra;
        }

        private static string Date(DateTime? date)
        {
            return date?.ToString("MM dd yyyy", CultureInfo.InvariantCulture);
        }
    }

    internal static class Cms1500Extensions
    {
        // PhysicianName/PhysicianNPI take the first charge's physician and throw without one; a
        // claim without charges or physician leaves box 17 empty.
        internal static string PhysicianNameOrEmpty(this CMS1500 claim)
        {
            return claim.Charges != null && claim.Charges.Any() && claim.Charges.First().OrderingPhysician != null ? claim.PhysicianName : null;
        }

        internal static string PhysicianNpiOrEmpty(this CMS1500 claim)
        {
            return claim.Charges != null && claim.Charges.Any() && claim.Charges.First().OrderingPhysician != null ? claim.PhysicianNPI : null;
        }
    }
}
