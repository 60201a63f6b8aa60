/*
 * Builds display text for the links between reference-lab tests and CPT codes, in both an order
 * flavour and a result flavour. The public entry point of each flavour picks one of three formats
 * by checking which related entities are set. Each format ends with the link's quantity in
 * brackets.
 */
namespace MIVITIX.Core.Domain.Data.Extensions
{
    using MIVITIX.Core.Domain;
    using MIVITIX.Core.Domain.Data;
    using MIVITIX.Core.Domain.Data.Entities.Archive;

    public static class ReferenceLabExtension
    {
        public static string DisplayCode(this M2MTestRefLabOrderCptCode self)
        {
            return $"{self.OrderCptCode.Code} [{self.Quantity}]";
        }

        public static string DisplayTest(this M2MTestRefLabOrderCptCode self)
        {
            return $"{self.TestReferenceLab.OrderTestName} [{self.Quantity}]";
        }

        /// <summary>
        /// Uses the form "test - code [quantity]"; for example, test "Panel A", code "X1" and
        /// quantity 2 give "Panel A - X1 [2]".
        /// </summary>
        private static string DisplayBoth(this M2MTestRefLabOrderCptCode self)
        {
            return string.Format("{0} - {1} [{2}]",
                self.TestReferenceLab.OrderTestName,
                self.OrderCptCode.Code, self.Quantity);
        }

        /// <summary>
        /// With both a code and a lab test, both are shown. With a code only, the code is shown.
        /// With no code, the lab test's order name is used.
        /// </summary>
        public static string ToCustomString(this M2MTestRefLabOrderCptCode self)
        {
            if (self.OrderCptCode != null)
            {
                if (self.TestReferenceLab != null)
                {
                    return DisplayBoth(self);
                }

                return self.DisplayCode();
            }

            return self.DisplayTest();
        }

        public static string DisplayCode(this M2MTestRefLabResultCptCode self)
        {
            return $"{self.ResultCptCode.Code} [{self.Quantity}]";
        }

        public static string DisplayTest(this M2MTestRefLabResultCptCode self)
        {
            return $"{self.TestReferenceLab.ResultTestName} [{self.Quantity}]";
        }

        /// <summary>
        /// Uses the same layout as the order flavour, but takes the lab test's result name instead
        /// of its order name.
        /// </summary>
        private static string DisplayBoth(this M2MTestRefLabResultCptCode self)
        {
            return string.Format("{0} - {1} [{2}]",
                self.TestReferenceLab.ResultTestName,
                self.ResultCptCode.Code, self.Quantity);
        }

        /// <summary>
        /// Picks a format in the same way as ToCustomString, but uses the result CPT code.
        /// </summary>
        public static string ToString(this M2MTestRefLabResultCptCode self)
        {
            if (self.ResultCptCode != null)
            {
                if (self.TestReferenceLab != null)
                {
                    return DisplayBoth(self);
                }

                return self.DisplayCode();
            }

            return self.DisplayTest();
        }
    }
}
