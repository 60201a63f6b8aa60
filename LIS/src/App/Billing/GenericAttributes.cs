/*
 * Declares three attributes: two for classes, carrying an access-right integration or a QC result
 * format, and one for properties, carrying an export name.
 */
using System;

namespace App.Billing
{
    [AttributeUsage(AttributeTargets.Class)]
    class IntegrationAttribute : Attribute
    {
        public IntegrationAttribute(AccessRight integration)
        {
            Integration = integration;
        }
        public AccessRight Integration { get; }
    }

    [AttributeUsage(AttributeTargets.Class)]
    class ResultFormatAttribute : Attribute
    {
        public ResultFormatAttribute(MIVITIX.Core.Shared.Enums.QcResultFormat format)
        {
            Format = format;
        }

        public MIVITIX.Core.Shared.Enums.QcResultFormat Format { get; set; }
    }

    [AttributeUsage(AttributeTargets.Property)]
    class ExportNameAttribute : Attribute
    {
        /// <summary>
        /// Name is set through a named argument where the attribute is applied, and stays null when
        /// omitted.
        /// </summary>
        public ExportNameAttribute() { }

        public string Name { get; set; }
    }
}
