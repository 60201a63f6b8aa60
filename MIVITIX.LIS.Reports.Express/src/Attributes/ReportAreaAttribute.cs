/*
 * Class-level attribute that tags a report with a ReportArea, a license flag and a text. One class
 * may carry several, and subclasses do not inherit them.
 */
using System;
using MIVITIX.LIS.Reports.Express.Enums;

namespace MIVITIX.LIS.Reports.Express.Attributes
{
    [AttributeUsage(System.AttributeTargets.Class, AllowMultiple = true, Inherited = false)]
    public class ReportAreaAttribute : Attribute
    {
        /// <summary>
        /// Defaults are no license needed and the text "Purchase Module"; all three values remain
        /// settable after construction.
        /// </summary>
        public ReportAreaAttribute(MIVITIX.LIS.Reports.Express.Enums.ReportArea area, bool needLicense = false, string text = "Purchase Module")
        {
            this.Area = area;
            this.NeedLicense = needLicense;
            this.Text = text;
        }

        public MIVITIX.LIS.Reports.Express.Enums.ReportArea Area { get; set; }

        public bool NeedLicense { get; set; }

        public string Text { get; set; }
    }
}
