/*
 * Handles the report center's buttons, tooltips and tile views, and keeps the custom reports
 * grouped by category. Custom reports live in the list bound to the custom report grid. A category
 * with no named report is held by a placeholder row: a row with that category and an empty
 * DisplayName, which is drawn as a blank tile and cannot be dragged out of the default view.
 * Dropping a tile, resetting categories and editing categories all change that bound list between
 * Begin and End update calls, so the view redraws once.
 */
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Tile;
using DevExpress.XtraGrid.Views.Tile.ViewInfo;
using DevExpress.XtraSplashScreen;
using MIVITIX.Core.DataTransferObjects.Reports.CustomReport;
using MIVITIX.Core.DataTransferObjects.Reports.DefaultReport;
using MIVITIX.Core.Shared.Enums;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace App.Billing
{
    internal partial class ReportCenterForm : ScannerForm
    {
        #region properties
        /// <summary>
        /// Yields null when the grid's data source is not a list of DefaultReportDTO.
        /// </summary>
        private IList<DefaultReportDTO> DefaultReports => defaultReportGrid.DataSource as IList<DefaultReportDTO>;

        #endregion
        #region overridde
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion
        #region events
        void OnRefreshRequested(object sender, EventArgs e)
        {
            LoadDefaultReports();
        }

        void OnCloseClicked(object sender, EventArgs e)
        {
            Close();
        }

        void OnEditCategoriesClick(object sender, EventArgs e)
        {
            // The splash covers the construction of CustomReportForm and is closed before the
            // dialog opens. It is shown again only while the custom reports reload.
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Unlocked);
            using (var frm = new CustomReportForm())
            {
                SplashHelper.CloseSplash(true);
                var result = WinFormsHelpers.ShowDialogTracked(frm, this);
                SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Unlocked);
                LoadCustomReports();
                SplashHelper.CloseSplash(true);

            }
        }
        void OnCustomColumnDisplayText(object sender, CustomColumnDisplayTextEventArgs e)
        {
            // The category is shown as the raw string of its value, so group headers read exactly
            // as the Category text stored on the rows.
            if (e.Column == customReportView.ColumnSet.GroupColumn)
            {
                e.DisplayText = e.Value.ToString();
            }
        }

        void OnRunSelectedReport(object sender, EventArgs e)
        {
            var selectedRows = customReportView.GetSelectedRows();
            if (selectedRows.Length == 0)
            {
                return;
            }
            // Only the first selected row is used, even when several tiles are selected.
            var selectedRow = selectedRows.First();
            var rowHandle = selectedRow;
            var selectedReport = customReportView.GetRow(rowHandle) as CustomReportCenterDTO;
            if (selectedReport != null)
            {
                // A report flagged Inestable first opens its status dialog. OK marks it Active but
                // still returns without running it. Ignore falls through and runs it. Any other
                // result cancels the run.
                if(selectedReport.Inestable)
                {
                    var result = ShowReportStatusDialog(selectedReport.Id, selectedReport.Status);
                    if (result == DialogResult.OK)
                    {
                        selectedReport.Status = CustomReportStatus.Active;
                    }
                    if(result != DialogResult.Ignore)
                    {
                        return;
                    }
                }
                var filterValues = new Dictionary<string, object>
                {
                    { "Id", selectedReport.Id}
                };
                // The report's Fax flag picks Fax or Pdf output, and the report Id is the only
                // filter value passed on.
                ExecuteReport(selectedReport.Report, selectedReport.Fax ? ReportFormat.Fax : ReportFormat.Pdf, filterValues);
            }
        }

        void OnDefaultViewToolTip(object sender, ToolTipControllerGetActiveObjectInfoEventArgs e)
        {
            TileViewHitInfo hitInfo = ((TileView)defaultReportGrid.MainView).CalcHitInfo(e.ControlMousePosition);

            if (hitInfo.HitTest == TileControlHitTest.Item)
            {
                foreach (TileViewElementInfo element in hitInfo.ItemInfo.Elements)
                {
                    // The tooltip attaches only to the first tile element whose text bounds
                    // contain the pointer, and it carries empty text.
                    if (element.TextBounds.Contains(e.ControlMousePosition))
                    {
                        e.Info = new ToolTipControlInfo(element, string.Empty);
                        break;
                    }
                }
            }
        }

        void OnCustomViewToolTip(object sender, ToolTipControllerGetActiveObjectInfoEventArgs e)
        {
            var tileView = (TileView)customReportGrid.MainView;
            TileViewHitInfo hitInfo = tileView.CalcHitInfo(e.ControlMousePosition);

            if (hitInfo.HitTest == TileControlHitTest.Item)
            {
                foreach (TileViewElementInfo element in hitInfo.ItemInfo.Elements)
                {
                    if (element.TextBounds.Contains(e.ControlMousePosition))
                    {
                        var longName = string.Empty;
                        var statusText = string.Empty;
                        var report = tileView.GetRow(hitInfo.RowHandle) as CustomReportCenterDTO;
                        if (report != null)
                        {
                            // The full name is added only when it is longer than
                            // LongNameThreshold. For example, with a threshold of 20, a
                            // 25-character name appears in the tooltip and a 12-character name
                            // leaves this part empty.
                            longName = report.DisplayName.Length > LongNameThreshold ? report.DisplayName : string.Empty;
                            if (report.Inestable)
                            {
                                statusText = ResourceStrings.GetString2(175935);
                            }
                        }
                        // The tooltip text is built from the long name, a resource string, the
                        // status text and a second resource string, in that order. Any of the
                        // first and third parts can be empty.
                        e.Info = new ToolTipControlInfo(element, longName + ResourceStrings.GetString2(81872) + statusText + ResourceStrings.GetString2(8515));
                        break;
                    }
                }
            }
        }

        void OnResetCategoriesClick(object sender, EventArgs e)
        {
            ResetCategories();
        }

        void OnRefreshCategoriesClick(object sender, EventArgs e)
        {
            LoadCustomReports();
        }

        void OnEmptyClick(object sender, EventArgs e)
        {
        }
        #endregion
        #region gridview fields
        private IList<CustomReportCenterDTO> CustomReports => customReportGrid.DataSource as IList<CustomReportCenterDTO>;

        DialogResult ShowReportStatusDialog(int reportId, CustomReportStatus status)
        {
            using (var frm = new CustomReportSendForm(reportId, status))
            {
                return frm.ShowDialog();
            }
        }

        void ResetCategories()
        {
            // Every named report goes back to NO_CATEGORY. NO_CATEGORY's placeholder is then
            // removed because the category now holds named rows. After that, placeholders are
            // added for any of the five default categories that has no row left. Placeholders of
            // other categories stay in the list.
            customReportView.BeginDataUpdate();
            var reports = CustomReports;
            foreach (CustomReportCenterDTO report in reports)
            {
                if (!string.IsNullOrEmpty(report.DisplayName))
                {
                    report.Category = ResultViewMessages.NO_CATEGORY;
                }
            }
            RemoveEmptyCategoryEntry(ResultViewMessages.NO_CATEGORY);
            EnsureDefaultCategories(reports);
            customReportView.EndDataUpdate();
        }
        void EnsureDefaultCategories(IList<CustomReportCenterDTO> reports)
        {
            // Builds the five default category names, from CATEGORY_REPORT followed by _1 up to
            // CATEGORY_REPORT followed by _5. A placeholder is added only for a name that no row,
            // named or not, already carries.
            for (var i = 1; i <= 5; i++)
            {
                var category = $"{ResultViewMessages.CATEGORY_REPORT}_{i}";
                if (!reports.Any(x => x.Category == category))
                {
                    var defaultRowCreationDto = new CustomReportCenterDTO
                    {
                        Category = category,
                        DisplayName = string.Empty,
                        Position = default
                    };
                    reports.Add(defaultRowCreationDto);
                }
            }
        }
        void AssignCurrentVersions(IList<CustomReportCenterDTO> reports)
        {
            // JobReport rows take the version of the InstrumentCharts definition. A report type
            // with no definition gets the default version. SingleOrDefault throws if two
            // definitions share a report type.
            var defaultReports = ReportDefinition.GetAllReports();
            foreach (var report in reports)
            {
                ReportTypeEnum reportType = report.Report == ReportTypeEnum.JobReport ? ReportTypeEnum.InstrumentCharts : report.Report;
                var defaultReport = defaultReports.SingleOrDefault(x => x.ReportType == reportType);
                report.CurrentVersion = defaultReport?.Version ?? default;
            }
        }
        void RemoveEmptyCategoryEntry(string category)
        {
            var customReports = CustomReports;
            // At most one placeholder is removed. The method returns right after RemoveAt, so the
            // shifted indexes are never read.
            for (var index = 0; index < customReports.Count; index++)
            {
                var customReport = customReports[index];
                if (string.IsNullOrEmpty(customReport.DisplayName) && customReport.Category == category)
                {
                    customReports.RemoveAt(index);
                    return;
                }
            }
        }

        public void EnsureCategory(string category)
        {
            var customReports = CustomReports;
            // Adds a placeholder only when the category has none, so repeated calls do not create
            // duplicate placeholders.
            var customReport = customReports.FirstOrDefault(x => string.IsNullOrEmpty(x.DisplayName) && x.Category == category);
            if (customReport == null)
            {
                var defaultRowCreationDto = new CustomReportCenterDTO
                {
                    Category = category,
                    DisplayName = string.Empty,
                    Position = default
                };
                customReports.Add(defaultRowCreationDto);
            }
        }
        #endregion
        #region tileViewMethods
        void OnDefaultItemBeforeDrag(object sender, BeforeItemDragEventArgs e)
        {
            // Rows that are not CustomReportCenterDTO are left draggable. Placeholder rows have
            // their drag cancelled.
            var report = defaultReportView.GetRow(e.RowHandle) as CustomReportCenterDTO;
            if (report == null)
            {
                return;
            }
            e.Cancel = IsUnnamed(report);
        }

        void OnCustomItemDrop(object sender, ItemDropEventArgs e)
        {
            var newCategory = e.GroupColumnValue as string;
            var oldCategory = e.PrevGroupColumnValue as string;
            // When a tile moves to another category, the target loses its placeholder because it
            // now holds a named report. The source category gets a placeholder only if it has
            // none, so it keeps a row when its last report leaves.
            if (!oldCategory.Equals(newCategory))
            {
                customReportView.BeginDataUpdate();
                RemoveEmptyCategoryEntry(newCategory);
                EnsureCategory(oldCategory);
                customReportView.EndDataUpdate();
            }

            // Finds the first row with the drop category. If that is a data row, its parent group
            // row is used, so the loop below walks the children of the group.
            var rowDropIndex = customReportView.LocateByValue("Category", e.GroupColumnValue);
            if (customReportView.IsGroupRow(rowDropIndex) == false)
                rowDropIndex = customReportView.GetParentRowHandle(rowDropIndex);

            customReportView.BeginSort();
            // Update the "Position" column cell values for updated data
            for (int i = 0; i < customReportView.GetChildRowCount(rowDropIndex); i++)
            {
                customReportView.SetRowCellValue(customReportView.GetChildRowHandle(rowDropIndex, i), "Position", i);
            }
            customReportView.EndSort();
        }

        void OnCustomItemCustomize(object sender, TileViewItemCustomizeEventArgs e)
        {
            var report = customReportView.GetRow(e.RowHandle) as CustomReportCenterDTO;
            if (report == null)
            {
                return;
            }
            // The status image is visible only on Inestable reports.
            e.Item["Image"].ImageVisible = report.Inestable;
            if (IsUnnamed(report))
            {
                // Placeholder tiles lose their title and are drawn white with dark gray text.
                // Their border takes the default view's empty-space color.
                e.Item["Title1"].Text = string.Empty;
                e.Item.AppearanceItem.Normal.BackColor = Color.White;
                e.Item.AppearanceItem.Normal.ForeColor = Color.DarkGray;
                e.Item.AppearanceItem.Normal.BorderColor = defaultReportView.Appearance.EmptySpace.BackColor;

            }
            else
            {
                e.Item["Title1"].Appearance.Normal.ForeColor = Color.SteelBlue;
            }

        }
        #endregion
        #region helpers
        bool IsUnnamed(CustomReportCenterDTO customReport)
        {
            // An empty or null DisplayName is what marks a placeholder row for a category.
            return string.IsNullOrEmpty(customReport.DisplayName);
        }

        void OnDefaultGridMouse(object sender, MouseEventArgs e)
        {
        }
        #endregion
    }
}
