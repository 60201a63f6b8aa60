using System;
using System.Collections.Generic;
using MIVITIX.Core.Shared.Enums;

namespace MIVITIX.LIS.Reports.Core
{
    /// <summary>
    /// The report settings handed to report builders: values by key, read with GetValue. A key that was not given
    /// reads as null.
    /// </summary>
    public class ReportParams
    {
        public const string ESP001Urine = "ESP001Urine";

        private readonly IDictionary<string, object> _values;

        public ReportParams(IDictionary<string, object> values)
        {
            _values = values;
        }

        public object GetValue(string key)
        {
            return _values.TryGetValue(key, out var value) ? value : null;
        }

        /// <summary>
        /// The name of the laboratory result report the laboratory uses by default.
        /// </summary>
        public string GetLaboratoryResultDefault()
        {
            return GetValue(ParameterNames.DefaultLaboratoryResult)?.ToString();
        }

        /// <summary>
        /// The default laboratory result as a report type (003's builders choose their layout by it); a setting that
        /// names no report type reads as LaboratoryResult.
        /// </summary>
        public ReportTypeEnum GetLaboratoryResultDefaultType()
        {
            return Enum.TryParse(GetLaboratoryResultDefault(), out ReportTypeEnum type) ? type : ReportTypeEnum.LaboratoryResult;
        }

        public byte[] GetLogo()
        {
            return GetValue(ParameterNames.Logo) as byte[];
        }
    }
}
