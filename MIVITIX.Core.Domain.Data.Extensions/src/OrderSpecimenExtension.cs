/*
 * Reads display values from an Order_Specimen's SpecimenType, returning an empty string for each
 * value when no SpecimenType is attached.
 */
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Specimens;

namespace MIVITIX.Core.Domain.Data.Extensions
{
    public static class OrderSpecimenExtension
    {
        public static string Code(this Order_Specimen self)
        {
            if (self.SpecimenType == null)
                return "";

            return self.SpecimenType.Code;
        }

        public static string Name(this Order_Specimen self)
        {
            if (self.SpecimenType == null)
                return "";

            return self.SpecimenType.Name;
        }

        /// <summary>
        /// Checks SpecimenType itself before calling Name(), so a specimen without a type yields ""
        /// rather than " - " followed by the amount.
        /// </summary>
        public static string FullName(this Order_Specimen self)
        {
            if (self.SpecimenType == null)
                return "";

            // For example, Name "Serum" and Ammount 2 give "Serum - 2", with the amount in its
            // default string form.
            return $"{self.Name()} - {self.Ammount}";
        }
    }
}
