/*
 * Static helpers used while building reports: a factory for a large diagonal watermark, a fixed
 * mapping of two status words to codes, rounding of numeric text to a set number of places, and
 * lenient parsing of any object as a boolean.
 */
using DevExpress.XtraPrinting.Drawing;
using System.Globalization;

namespace Aoe
{
    internal static class ReportHelper
    {
        public static Watermark CreateWatermark(string text, System.Drawing.Color watermarkColor)
        {
            Watermark watermark = new Watermark
            {
                Text = text,
                TextDirection = DevExpress.XtraPrinting.Drawing.DirectionMode.ForwardDiagonal
            };
            // Keeps the default font's name and changes only the size to 72.
            watermark.Font = new DevExpress.Drawing.DXFont(watermark.Font.Name, 72);
            watermark.ForeColor = watermarkColor;
            watermark.TextTransparency = 140;
            // False puts the watermark text in front of the page content.
            watermark.ShowBehind = false;
            return watermark;
        }

        public static string GetLocalizedStatus(string strStatusSearch)
        {
            // The comparison is exact and case-sensitive. Any other input, including null, falls
            // through to the literal returned at the end.
            if (strStatusSearch == "Final")
            {
                return "4";
            }

            if (strStatusSearch == "Definitivo")
            {
                return "9";
            }

            return "@StatusSearch2";
        }

        /// <summary>
        /// Negative place counts and text that does not parse return the input unchanged.
        /// </summary>
        public static string FormatDecimal(string strValue, int decimalPlaceResult)
        {
            // 0, 1, 2
            // 0.0, 1.1, 2.2
            // 0.00  1.10 10.20
            if (decimalPlaceResult >= 0)  {
                decimal value;
                // Parsing uses the current culture, while the output at 48 always uses "." as the
                // decimal separator.
                bool ok = decimal.TryParse(strValue, out value);
                if (ok) {
                    // Banker's rounding: "2.345" with 2 places gives "2.34" and "2.355" gives
                    // "2.36". Rounding only removes digits and never pads, so "1.1" with 2 places
                    // stays "1.1". A place count above 28 throws.
                    decimal newValue = decimal.Round(value, decimalPlaceResult);
                    return newValue.ToString(CultureInfo.InvariantCulture);
                }
            }

            return strValue;
        }

        public static bool ParseBoolOrDefault(object value, bool defaultValue = false)
        {
            bool result;
            // Null becomes an empty string and fails to parse. Matching of "true" or "false"
            // ignores case, but "1" fails, so both return the default.
            bool ok = bool.TryParse($"{value}", out result);

            return ok ? result : defaultValue;
        }
    }
}
