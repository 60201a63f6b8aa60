/*
 * Returns the linked additional fee's name, giving an empty string when the name is null or empty.
 */
using MIVITIX.Core.Domain.Data.Entities.Archive;

namespace MIVITIX.Core.Domain.Data.Extensions
{
    public static class M2MOrderAdditionalFeesExtension
    {
        public static string GetName(this M2MOrderAdditionalFees self)
        {
            // AditionalFee itself is dereferenced unchecked; only its Name is tested.
            if (string.IsNullOrEmpty(self.AditionalFee.Name))
            {
                return "";
            }

            return self.AditionalFee.Name;
        }
    }
}
