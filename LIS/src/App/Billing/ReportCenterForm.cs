#region Using directives

using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Tile;
using DevExpress.XtraGrid.Views.Tile.ViewInfo;
using DevExpress.XtraTab;
using MIVITIX.Core.BusinessLogic.Utils;
using MIVITIX.Core.DataTransferObjects.Reports.DefaultReport;
using MIVITIX.Core.Shared.Enums;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

#endregion Using directives

namespace App.Billing {
    [Area(typeof(ResourceEntry14))]
    internal partial class ReportCenterForm : ScannerForm {
        private const string HaveFaxFieldName = "HaveFax";

        private const string DisplayNameFieldName = "DisplayName";

        private const string PositionFieldName = "Position";

        private const string CategoryFieldName = "Category";

        private const string ColumnFieldName = "Column";

        private const string DropHintText = "Drop a report...";

        private const string DoubleClickHintText = "Double click to run report";

        private const string ChangedReportWarningText = "This report has been affected by rencent changes in the LIS";

        private const int LongNameThreshold = 23;

        private Dictionary<string, object> ExtraValues;

        private ReportTypeEnum reportType;

        private IContainer components;
        private XtraTabControl tabControl;
        private XtraTabPage mainTabPage;
        private PanelControl topPanel;
        private PanelControl topButtonPanel;
        private XtraTabPage historyTabPage;
        private PanelControl bottomPanel;
        private PanelControl bottomButtonPanel;
        private SimpleButton refreshButton;
        private GridControl defaultReportGrid;
        private TileView defaultReportView;
        private TileViewColumn categoryColumn;
        private TileViewColumn positionColumn;
        private TileViewColumn columnColumn;
        private TileViewColumn haveFaxColumn;
        private GridControl customReportGrid;
        private TileView customReportView;
        private TileViewColumn secondaryNameColumn;
        private TileViewColumn secondaryPositionColumn;
        private TileViewColumn secondaryCategoryColumn;
        private TileViewColumn secondaryDisplayNameColumn;
        private SimpleButton moveUpButton;
        private SimpleButton moveDownButton;
        private SimpleButton addButton;
        private LabelControl hintLabel;
        private LabelControl warningLabel;
        private ToolTipController toolTipController;
        private SimpleButton saveButton;
        private SimpleButton cancelButton;
        private SimpleButton resetButton;
        private ToolTipController secondaryToolTipController;
        private PanelControl dropPanel;

        private ReportFormat reportFormat = ReportFormat.Excel;

        private readonly string[] resultFlagLabels = new string[] {
            EnumHelper.ValueToString(ResultFlagNumeric.Final, true),
            EnumHelper.ValueToString(ResultFlagNumeric.Non, true),
            EnumHelper.ValueToString(ResultFlagAlpha.Non, true)
        };

        private readonly string[] allResultFlagLabels = new string[] {
            EnumHelper.ValueToString(ResultFlagNumeric.OOR, true),
            EnumHelper.ValueToString(ResultFlagNumeric.ABS, true),
            EnumHelper.ValueToString(ResultFlagNumeric.HIGH, true),
            EnumHelper.ValueToString(ResultFlagNumeric.Final, true),
            EnumHelper.ValueToString(ResultFlagNumeric.Non, true),
            EnumHelper.ValueToString(ResultFlagAlpha.Non, true)
        };

        public ReportCenterForm() {
            InitializeComponent();
            InitializeReportView();
        }

        private void InitializeReportView() {
            LoadDefaultReports();
            LoadCustomReports();
        }

        #region Event handler of ReportTileView

        /// <summary>
        /// Action to perform when a report is double clicked: run report.
        /// </summary>
        /// <param name="sender">Event source</param>
        /// <param name="e">Event arguments</param>
        private void HandleTileItemClick(object sender,
                                         TileViewItemClickEventArgs e) {
            // The report comes from the first selected row rather than from the clicked item; with
            // no selected row First() throws.
            int selectedRows = defaultReportView.GetSelectedRows().First();
            DefaultReportDTO row = defaultReportView.GetRow(selectedRows) as
                                   DefaultReportDTO;
            if (row != null) {
                ExecuteReport(row.Report, ReportFormat.Excel, null);
            }
        }

        /// <summary>
        /// Action to perform when the mouse is pressed on the fax element: run report as PDF.
        /// </summary>
        /// <param name="sender">Event source</param>
        /// <param name="e">Event argument</param>
        private void HandleTileMouseClick(object sender, MouseEventArgs e) {
            TileViewHitInfo hitInfo = (sender as TileView).CalcHitInfo(e.Location);
            if (hitInfo.InItem) {
                // Elements[1] is taken as the fax icon element of the tile template; a click
                // elsewhere in the tile does nothing here, so reordering template elements changes
                // which area sends the PDF.
                if (hitInfo.ItemInfo.Elements[1].EntireElementBounds.Contains(e.Location)) {
                    int rowHandle = hitInfo.RowHandle;
                    DefaultReportDTO row = defaultReportView.GetRow(rowHandle) as
                                           DefaultReportDTO;
                    if (row != null) {
                        ExecuteReport(row.Report, ReportFormat.Pdf, null);
                    }
                }
            }
        }

        /// <summary>
        /// Action to perform when show window with report.
        /// </summary>
        /// <param name="sender">Event source</param>
        /// <param name="e">Event arguments</param>
        private void HandleTileItemCustomize(object sender,
                                             TileViewItemCustomizeEventArgs e) {
            DefaultReportDTO row = defaultReportView.GetRow(e.RowHandle) as
                                   DefaultReportDTO;
            if (row == null) {
                return;
            }

            // The fax image shows only for reports whose HaveFax is set, so the PDF click target
            // is visible only where it applies.
            e.Item[ResourceStrings.GetString2(175520)].ImageVisible = row.HaveFax;

            // A tile with an empty display name is the category's drop slot: it gets hint text,
            // white background, grey text and a border matching the empty space so it looks like a
            // gap.
            if (IsDisplayNameEmpty(row)) {
                e.Item[ResourceStrings.GetString2(175535)].Text = ResourceStrings.GetString2(175558);
                e.Item.AppearanceItem.Normal.BackColor = Color.White;
                e.Item.AppearanceItem.Normal.ForeColor = Color.DarkGray;
                e.Item.AppearanceItem.Normal.BorderColor
                    = defaultReportView.Appearance.EmptySpace.BackColor;
            } else {
                e.Item[ResourceStrings.GetString2(175535)].Appearance.Normal.ForeColor
                    = Color.SteelBlue;
            }
        }

        /// <summary>
        /// Get if the name of a report in the view is blank.
        /// </summary>
        /// <param name="report">Report to analyse</param>
        /// <returns>True if the name of the report is blank</returns>
        private bool IsDisplayNameEmpty(DefaultReportDTO report) {
            return String.IsNullOrEmpty(report.DisplayName);
        }

        /// <summary>
        /// Action perform when dragging a report: avoid dragging of invalid reports.
        /// </summary>
        /// <param name="sender">Event source</param>
        /// <param name="e">Event paramenter</param>
        private void HandleBeforeItemDrag(object sender,
                                          BeforeItemDragEventArgs e) {
            DefaultReportDTO row = defaultReportView.GetRow(e.RowHandle) as
                                   DefaultReportDTO;
            if (row == null) {
                return;
            }

            // Blank drop slots can never be dragged; cancelling here keeps each category's slot in
            // place.
            e.Cancel = IsDisplayNameEmpty(row);
        }

        /// <summary>
        /// Action to perform when report is dropped: change visual group.
        /// Resort elements to mantain correct position.
        /// </summary>
        /// <param name="sender">Event source</param>
        /// <param name="e">Event argument</param>
        private void HandleItemDrop(object sender,
                                    ItemDropEventArgs e) {
            // Both group values are cast to ReportDefaultCategory, so the group column must hold
            // that enum; a null or other type throws here.
            var newCategory = (ReportDefaultCategory) e.GroupColumnValue;
            var oldCategory = (ReportDefaultCategory) e.PrevGroupColumnValue;
            // On a move across categories, the blank slot in the target category is removed and
            // a blank one is added to the source category only if it has none left. Data updates
            // are batched so the view regroups once.
            if (!(oldCategory.Equals(newCategory))) {
                defaultReportView.BeginDataUpdate();
                // RemoveCategoryReport removes only the blank slot of the category, if any.
                RemoveCategoryReport(newCategory);
                AddCategoryReport(oldCategory);
                defaultReportView.EndDataUpdate();
            }
            // LocateByValue can return a data row rather than the group row, so its parent is
            // taken to reach the group whose children are renumbered.
            int groupRow = defaultReportView.LocateByValue(ResourceStrings.GetString2(147018),
                            e.GroupColumnValue);
            if (!defaultReportView.IsGroupRow(groupRow)) {
                groupRow = defaultReportView.GetParentRowHandle(groupRow);
            }
            defaultReportView.BeginSort();
            // Positions are rewritten as 0, 1, 2… in the current visual order of the group, e.g.
            // after dropping into a group of three the tiles get positions 0, 1 and 2. Sorting is
            // suspended so rows do not move while being renumbered.
            for (int i = 0; i < defaultReportView.GetChildRowCount(groupRow); i++) {
                defaultReportView
                    .SetRowCellValue(
                        defaultReportView.GetChildRowHandle(groupRow, i),
                        ResourceStrings.GetString2(175591), i);
            }

            defaultReportView.EndSort();
        }

        /// <summary>
        /// Set value to show in group instead of a numeric value.
        /// </summary>
        /// <param name="sender">Event source</param>
        /// <param name="e">Event argument</param>
        private void HandleCustomColumnDisplayText(object sender,
            CustomColumnDisplayTextEventArgs e) {
            if (e.Column == defaultReportView.ColumnSet.GroupColumn) {
                // The group value is a ReportDefaultCategory; its text form is shown instead of
                // the numeric value.
                e.DisplayText = EnumHelper.ValueToString((ReportDefaultCategory) e.Value, true);
            }
        }

        #endregion Event handler of ReportTileView

        #region Methods

        /// <summary>
        /// Remove the blank report from the category reports.
        /// </summary>
        /// <param name="category">The category that it is neccesary to update</param>
        private void RemoveCategoryReport(ReportDefaultCategory category) {
            // Changes go straight to the DefaultReports list, so the view only reflects them after
            // a data update is ended.
            IList<DefaultReportDTO> reports = DefaultReports;
            DefaultReportDTO reportInTransit = reports.FirstOrDefault(
                                                    re => re.Category == category && IsDisplayNameEmpty(re));
            if (reportInTransit != null) {
                bool _result = reports.Remove(reportInTransit);
            }
        }

        /// <summary>
        /// Add a blank report to a category without reports.
        /// </summary>
        /// <param name="category">The category that it is neccesary to update</param>
        public void AddCategoryReport(ReportDefaultCategory category) {
            IList<DefaultReportDTO> reports = DefaultReports;
            DefaultReportDTO reportInTransit = reports.FirstOrDefault(
                                                    re => re.Category == category);
            // A blank is added only when the category has no report at all, so each category keeps
            // at most one blank and never ends up empty after a drag.
            if (reportInTransit == null) {
                var reportBlank = new DefaultReportDTO() {
                    Category = category,
                    DisplayName = String.Empty,
                    Position = 0
                };
                reports.Add(reportBlank);
            }
        }

        #endregion Methods
    }
}
