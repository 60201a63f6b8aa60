/*
 * Provides display strings for a PermittedDiagnosis. Optional client, bill type and payer
 * references fall back to "", and the CPT name comes from CptCode.FullName(). The linked diagnoses
 * are turned into a comma-separated list of short names.
 */
using MIVITIX.Core.Domain.Data.Entities.Archive;
using System.Linq;

namespace MIVITIX.Core.Domain.Data.Extensions
{
    public static class PermittedDiagnosisExtension
    {
        public static string GetCptCodeName(this PermittedDiagnosis self)
        {
            // No null check is made on CptCode before the call.
            return self.CptCode.FullName();
        }

        public static string GetClientName(this PermittedDiagnosis self)
        {
            if (self.Client == null)
                return string.Empty;
            return self.Client.Name;
        }

        public static string GetBillTypeName(this PermittedDiagnosis self)
        {
            if (self.BillType == null)
                return string.Empty;
            return self.BillType.Name;
        }

        public static string GetPayerName(this PermittedDiagnosis self)
        {
            if (self.Payer == null)
                return string.Empty;
            return self.Payer.Name;
        }

        public static string DiagnosisDisplayText(this PermittedDiagnosis permittedDiagnosis)
        {

            if (permittedDiagnosis.M2MDiagnosisPermitedDiagnosis == null ||
                permittedDiagnosis.M2MDiagnosisPermitedDiagnosis.Count == 0)
                return "";

            // Every short name is appended with ", ", so diagnoses "A" and "B" build "A, B, ".
            var aux = permittedDiagnosis.M2MDiagnosisPermitedDiagnosis.Aggregate("", (current, diag) => current + (diag.Diagnosis.ShortName + ", "));
            // Any non-empty result ends with ", ", and cutting the last two characters leaves "A,
            // B".
            if (aux.Length > 1)
                aux = aux.Substring(0, aux.Length - 2);
            return aux;
        }
    }
}
