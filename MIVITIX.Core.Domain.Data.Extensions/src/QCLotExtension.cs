/*
 * Describes the expected results of a QC lot as one "; "-separated string.
 */
using MIVITIX.Core.Domain.Data.Entities.QC;
using MIVITIX.Core.Shared.Enums;
using System.Linq;

namespace MIVITIX.Core.Domain.Data.Extensions
{
    public static class QCLotExtension
    {
        public static string ExpectedResult(this QCLot self)
        {
            // Any lot type other than Alpha uses each numeric result's own ExpectedResult text.
            if (self.QcLotType != QCLotType.Alpha)
                return string.Join("; ", self.NumericResults.Select(n => n.ExpectedResult()));

            // Alpha lots list only results marked IsExpected, each written as "Result {Flag}", for
            // example "POS {H}; NEG {N}".
            return string.Join("; ", self.AlphaResults.Where(a => a.IsExpected).Select(m => m.Result + " {" + m.Flag + "}"));
        }
    }
}
