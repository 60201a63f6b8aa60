/*
 * Class-level attribute that links a class to a ReportTypeEnum value; AllowMultiple lets one class
 * carry several, and Inherited = false keeps them off subclasses.
 */
using MIVITIX.Core.Shared.Enums;
using System;
using MIVITIX.LIS.Reports.Express.Enums;

namespace MIVITIX.LIS.Reports.Express.Attributes
{
    [AttributeUsage(System.AttributeTargets.Class, AllowMultiple = true, Inherited = false)]
    public class ReportTemplateAttribute : Attribute
    {
        public ReportTemplateAttribute(ReportTypeEnum reportTemplate)
        {
            this.ReportTemplate = reportTemplate;
        }

        public ReportTypeEnum ReportTemplate { get; set; }
    }
}
