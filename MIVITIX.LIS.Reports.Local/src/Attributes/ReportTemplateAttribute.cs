using System;
using MIVITIX.Core.Shared.Enums;

namespace MIVITIX.LIS.Reports.Local.Attributes
{
    /// <summary>
    /// This attribute is used in all local classes that have the responsibility of displaying the information of a report.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true, Inherited = false)]
    public class ReportTemplateAttribute : Attribute
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ReportTemplateAttribute"/> class.
        /// </summary>
        /// <param name="reportTemplate">The report template.</param>
        public ReportTemplateAttribute(ReportTypeEnum reportTemplate)
        {
            // AllowMultiple is true, so one class can carry this attribute several times and serve
            // several report types; Inherited is false, so a subclass serves none unless it is
            // marked itself.
            ReportTemplate = reportTemplate;
        }

        /// <summary>
        /// Gets or sets the report template.
        /// </summary>
        /// <value>
        /// The report template.
        /// </value>
        public ReportTypeEnum ReportTemplate { get; set; }
    }
}
