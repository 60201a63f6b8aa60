using MIVITIX.LIS.Interfaces.Parser;
using MIVITIX.Core.Shared.Enums;
using System;

namespace MIVITIX.LIS.Interfaces.Attributes
{
    /// <summary>
    /// Структура данных по QC, получаемая различным оборудованием, которое поддерживает выполнение контроля качества (QC)
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class QcFormatAttribute : Attribute
    {
        /// <summary>
        /// Tags a QC result class with the instrument format it is parsed from.
        /// </summary>
        public QcFormatAttribute(QcResultFormat format) => Format = format;

        public QcResultFormat Format { get; set; }
    }

    /// <summary>
    /// Marks a property of a QC result type as a field filled by a QC parser.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class QCPropertyAttribute : Attribute
    {
        public QCPropertyAttribute()
        {
        }

        /// <summary>
        /// Field name to match; unset when the property name is used as is.
        /// </summary>
        public string Name { get; set; }
    }
}
