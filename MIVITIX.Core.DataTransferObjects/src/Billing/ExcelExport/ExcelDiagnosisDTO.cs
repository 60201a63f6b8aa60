/*
 * Carries a diagnosis's code, name and short name, and formats a dot-padded display entry.
 */
namespace MIVITIX.Core.DataTransferObjects.Billing.ExcelExport
{
    public class ExcelDiagnosisDTO : LISDTO
    {
        public string Code { get; set; }

        public string Name { get; set; }

        public string ShortName { get; set; }

        public string EntryDisplay
        {
            get
            {
                // The nine-dot filler loses one dot per code character, so code "E11" leaves six
                // dots: "[E11] ...... ShortName". A null code, or one of nine or more characters,
                // gets no dots.
                if (this.Code != null && ".........".Length - this.Code.Length > 0)
                {
                    return $"[{this.Code}] {".........".Remove(0, this.Code.Length)} {this.ShortName}";
                }

                return $"[{this.Code}] {this.ShortName}";
            }
        }
    }
}
