/*
 * Builds display strings for a cancellation rule, turning its reason, patient, physician and tests
 * into text and giving an empty string when a part is missing.
 */
using System;
using System.Linq;
using MIVITIX.Core.Domain.Data.Entities.Rules;

namespace MIVITIX.Core.Domain.Data.Extensions
{
    public static class CancellationRuleExtension
    {
        public static String GetCancellationReasonName(this CancellationRule self)
        {
            return self.CancellationReason.Name != null
                 ? self.CancellationReason.Name
                 : String.Empty;
        }

        public static String GetPatientName(this CancellationRule self)
        {
            return self.Patient != null
                ? self.Patient.FullName()
                : String.Empty;
        }

        public static String GetPhysicianName(this CancellationRule self)
        {
            return self.Physician != null
                ? self.Physician.FullName()
                : String.Empty;
        }

        /// <summary>
        /// Joins each test's short name, or its full name when the short name is null or empty,
        /// with ", " and then cuts the trailing separator; a test with short name "GLU" and one
        /// named "Lipid Panel" with no short name give "GLU, Lipid Panel".
        /// </summary>
        public static String GetTestDisplayText(this CancellationRule self)
        {
            if ((self.Tests == null) || (self.Tests.Count == 0)) return "";

            var result = self.Tests.Aggregate("", (current, ot) => current + (!String.IsNullOrEmpty(ot.ShortName) ? ot.ShortName : ot.Name) + ", ");

            if (result.Length > 1)
                result = result.Substring(0, result.Length - 2);

            return result;
        }
    }
}
