/*
 * Adds to the ReportUserSetting IDAO an update of one user's default report settings from a list
 * of DTOs, and a read that returns ReportUserSettingDTO for that user.
 */
using System.Collections.Generic;
using MIVITIX.Core.DataTransferObjects.Reports.DefaultReport;
using MIVITIX.Core.Domain.Data.Entities.Settings.Reports;

namespace MIVITIX.Core.Domain.Services.Reports.DefaultReports
{
	public interface IDAODefaultReport : IDAO<ReportUserSetting>
	{
		void UpdateDefaultreportUserSetting(int userId, IList<DefaultReportDTO> reportDto);

		IEnumerable<ReportUserSettingDTO> GetDefaultreportUserSetting(int userId);

	}
}
