/*
 * Formats an additional-fee/CPT link as "label [quantity]". For example, code X with Quantity 2
 * becomes "X [2]". CptCode and AditionalFee are read without a null check.
 */
using MIVITIX.Core.Domain.Data.Entities.Archive;

namespace MIVITIX.Core.Domain.Data.Extensions
{
    public static class M2MAdditionalFeeCptCodeExtension
    {
        public static string DisplayCode(this M2MAdditionalFeeCptCode self)
        {
            return string.Format("{0} [{1}]", self.CptCode.Code, self.Quantity);
        }

        public static string DisplayAdditionalFee(this M2MAdditionalFeeCptCode self)
        {
            return string.Format("{0} [{1}]", self.AditionalFee.Name, self.Quantity);
        }
    }
}
