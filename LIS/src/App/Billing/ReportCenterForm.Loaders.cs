using System.Collections.Generic;
using System.Linq;
using MIVITIX.Core.BusinessLogic.Services.Reports;
using MIVITIX.Core.DataTransferObjects.Reports.CustomReport;
using MIVITIX.Core.DataTransferObjects.Reports.DefaultReport;

namespace App.Billing
{
    internal partial class ReportCenterForm
    {
        /// <summary>
        /// Category names the custom report grid stores on its rows: NO_CATEGORY for reports moved
        /// out of every category, CATEGORY_REPORT followed by _1 to _5 for the default categories.
        /// </summary>
        private static class ResultViewMessages
        {
            public const string NO_CATEGORY = "NO_CATEGORY";

            public const string CATEGORY_REPORT = "CATEGORY_REPORT";
        }

        /// <summary>
        /// Loads the signed-in user's saved default report settings on a worker thread.
        /// </summary>
        private sealed class DefaultUserSettingsLoader
        {
            public int ReportId;

            public DefaultReportService Service;

            internal List<ReportUserSettingDTO> LoadUserSettings()
            {
                return Service.GetDefaultreportUserSetting(ReportId).ToList();
            }
        }

        /// <summary>
        /// Saves the user's custom report layout (display names, categories, positions).
        /// </summary>
        private sealed class CustomReportsLoader2
        {
            public int ReportId;

            public CustomReportCenterDTO[] Settings;

            public CustomReportService Service;

            internal void SaveSettings()
            {
                Service.UpdateCustomReportUserSetting(ReportId, Settings);
            }
        }

        /// <summary>
        /// Saves the user's default report layout.
        /// </summary>
        private sealed class DefaultReportsLoader
        {
            public int ReportId;

            public IList<DefaultReportDTO> Settings;

            public DefaultReportService Service;

            internal void SaveSettings()
            {
                Service.UpdateDefaultreportUserSetting(ReportId, Settings);
            }
        }

        /// <summary>
        /// A standard report together with the user's saved settings for it (none, or one).
        /// </summary>
        private sealed class DefaultReportSettings
        {
            public DefaultReportDTO Report;

            public IEnumerable<ReportUserSettingDTO> Settings;
        }

        private sealed class DelegateCache
        {
            public static readonly DelegateCache Instance = new DelegateCache();

            internal MIVITIX.Core.Shared.Enums.ReportTypeEnum GetReport(DefaultReportDTO report)
            {
                return report.Report;
            }

            internal MIVITIX.Core.Shared.Enums.ReportTypeEnum GetUserSettingReport(ReportUserSettingDTO setting)
            {
                return setting.Report;
            }

            internal DefaultReportSettings CreateGroup(DefaultReportDTO report, IEnumerable<ReportUserSettingDTO> settings)
            {
                return new DefaultReportSettings { Report = report, Settings = settings };
            }

            /// <summary>
            /// A report without a saved setting yields one null entry, so it still gets a row.
            /// </summary>
            internal IEnumerable<ReportUserSettingDTO> GetSettingsOrDefault(DefaultReportSettings group)
            {
                return group.Settings.DefaultIfEmpty();
            }

            /// <summary>
            /// Copies the standard report; the user's saved category and position replace the
            /// standard ones when a setting exists.
            /// </summary>
            internal DefaultReportDTO CreateDefaultReportCopy(DefaultReportSettings group, ReportUserSettingDTO setting)
            {
                DefaultReportDTO report = group.Report;
                return new DefaultReportDTO
                {
                    Id = report.Id,
                    Report = report.Report,
                    Category = setting != null ? setting.Category : report.Category,
                    HaveFax = report.HaveFax,
                    DisplayName = report.DisplayName,
                    Position = setting != null ? setting.Position : report.Position,
                    OtherCategory = report.OtherCategory
                };
            }

            internal MIVITIX.Core.Shared.Enums.ReportDefaultCategory GetCategory(DefaultReportDTO report)
            {
                return report.Category;
            }

            internal int GetPosition(DefaultReportDTO report)
            {
                return report.Position;
            }

            internal bool HasCustomDisplayName(CustomReportCenterDTO report)
            {
                return !string.IsNullOrEmpty(report.DisplayName);
            }
        }
    }
}
