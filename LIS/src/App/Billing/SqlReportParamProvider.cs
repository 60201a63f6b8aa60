using System.Collections.Generic;
using System.Linq;
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Domain.Data.Entities.Settings;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.LIS.Reports.Core;

namespace App.Billing
{
    /// <summary>
    /// Reads the laboratory's report settings (the ReportSetting row of the system setting) from the database and
    /// hands them to the report builders as ReportParams, under the ParameterNames keys the layouts read.
    /// </summary>
    internal sealed class SqlReportParamProvider
    {
        public static SqlReportParamProvider Default() => new SqlReportParamProvider();

        public ReportParams GetParams(ISqlProviderService sqlProvider)
        {
            var values = new Dictionary<string, object>();
            using (IUnitOfWork unitOfWork = sqlProvider.Create())
            {
                var setting = unitOfWork.GetRepository<SystemSetting>().GetActives().FirstOrDefault()?.ReportSetting;
                if (setting != null)
                {
                    values[ParameterNames.Address] = setting.Address;
                    values[ParameterNames.Fax] = setting.Fax;
                    values[ParameterNames.Url] = setting.Url;
                    values[ParameterNames.Phone] = setting.Phone;
                    values[ParameterNames.FooterDescription] = setting.Footer;
                    values[ParameterNames.Logo] = setting.Logo;
                    values[ParameterNames.LogoBlankrequisition] = setting.LogoBlankRequisition;
                    values[ParameterNames.LabnamHeader] = setting.LaboratoryNameHeader;
                    values[ParameterNames.CoverPageName] = setting.CoverPageName;
                    values[ParameterNames.DefaultLaboratoryResult] = setting.ResultDefault.ToString();
                    values[ParameterNames.HeaderAddressAlign] = setting.ResultAddressAlign;
                    values[ParameterNames.LabResultCustomId] = setting.CustomReportId;
                    values[ParameterNames.LabResultFaxCustomId] = setting.CustomReportFaxId;
                    values[ParameterNames.RequisitionCustomId] = setting.RequsitionCustomReportId;
                    values[ParameterNames.requisitionFaxCustomId] = setting.RequsitionCustomReportFaxId;
                }
            }

            return new ReportParams(values);
        }
    }
}
