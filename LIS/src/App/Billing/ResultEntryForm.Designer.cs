using LIS.Express.Core.BarItems;
using System;
using System.Drawing;
using System.Linq.Expressions;

using DevExpress.XtraGrid;
using DevExpress.XtraEditors.Repository;
using DevExpress.Utils.Menu;
using DevExpress.XtraGrid.Localization;
using System.Drawing.Printing;
using MIVITIX.Core.Shared.Enums;

namespace App.Billing
{
    /// <summary>
    /// Result entry form
    /// </summary>
    internal partial class ResultEntryForm : ResultEntryForm3
    {
        #region Private methods

        /// <summary>
        /// Configure data grid control
        /// </summary>

        private void BuildFilters(GridEditor2<TestResultItem> gridEditor)
        {
            GridEditor2<TestResultItem> grid = gridEditor.WithDataSource(this.results);

            grid.AddColumn<int>(a => a.Id, ApplyIntValue, null, null, null, null)
                .AddColumn<string>(a => a.TestCode, ApplyReadOnlyText, null, null, null, null)
                .AddColumn<string>(a => a.TestName, ApplyHeaderStyle, null, null, null, null)
                .AddColumn<string>(a => a.Symbol, this.ConfigureTextColumn, this.SetSymbolCellEditor, null, null, null)
                .AddColumn<string>(a => a.ResultFormatted, this.ConfigureResultFilter, this.SetResultCellEditor, null, null, null)
                .AddColumn<string>(a => a.ReportAs, ApplyNoEditStyle, null, null, null, null)
                .AddColumn<string>(a => a.CutOff, ApplyReadOnlyStyle, null, null, null, null)
                .AddColumn<string>(a => a.Flag, ClearStatusText, null, null, null, null)
                .AddColumn<string>(a => a.DeltaCheckText, ApplyBoldStyle, null, null, null, this.BuildDeltaCheckText)
                .AddColumn<string>(a => a.MeasuringUnit, ApplyDisabledStyle, null, null, null, null)
                .AddColumn<string>(a => a.ReferenceRange, DelegateCache.Instance.ConfigureTitleColumn, null, null, null, null)
                .AddColumn<string>(a => a.Comments, DelegateCache.Instance.ConfigureNameColumn, null, this.GetResultCommentText, null, null)
                .AddColumn<TestStatus>(a => a.Status, DelegateCache.Instance.ConfigureStatusColumn, null, this.GetTestStatusText, null, null)
                .AddColumn<int>(a => a.OrderId, DelegateCache.Instance.ConfigureCountColumn, null, null, null, null)
                .AddColumn<string>(a => a.OrderCode, DelegateCache.Instance.ConfigureCodeColumn, null, null, null, null)
                .AddColumn<int>(a => a.Sort, DelegateCache.Instance.ConfigureSortColumn, null, null, null, null)
                .AddBarItem(new LISBarItem() { Name = "barItemDeleteTest", Caption = "Delete Test", Image = LIS.Properties.Resources.Minus, ClickEvent = new DevExpress.XtraBars.ItemClickEventHandler(this.OnEditResultClick) })
                .AddBarItem(new LISBarItem() { Name = "barItemItemComment", Caption = "Item Comment", Image = LIS.Properties.Resources.edit_oclimg16, ClickEvent = new DevExpress.XtraBars.ItemClickEventHandler(this.HandleEditClick) })
                .AddBarItem(new LISBarItem() { Name = this.editItemName, Caption = "Show Message", ClickEvent = new DevExpress.XtraBars.ItemClickEventHandler(this.HandleEditClickAsync) })
                .AddBarItem(new LISBarItem() { Name = this.deleteItemName, Caption = "Instrument Information", ClickEvent = new DevExpress.XtraBars.ItemClickEventHandler(this.OpenCases) })
                .AddBarItem(new LISBarItem() { Name = this.commentHeaderText, Caption = "Result Comment", ClickEvent = new DevExpress.XtraBars.ItemClickEventHandler(this.OnEditCommentsClick) })
                .AddBarItem(new LISBarItem() { Name = this.exportItemName, Caption = "Print Tube Labels", ClickEvent = new DevExpress.XtraBars.ItemClickEventHandler(this.OnMassiveUpdateClick) })
                .AddBarItem(new LISBarItem() { Name = this.emptyEntryMessage, Caption = "Print Order Label and Tube Labels", ClickEvent = (s, e) => this.RefreshSelectedResults() })
                .AddBarItem(new LISBarItem() { Name = this.closeItemName, Caption = "Format&»", ClickEvent = new DevExpress.XtraBars.ItemClickEventHandler(this.OpenDocuments) });
        }

        /// <summary>
        /// The id column is kept out of sight, as the result entry grid of ResultEntryForm2 does.
        /// </summary>
        private void ApplyIntValue(GridColumnBuilder2<TestResultItem, int> column)
        {
            column.WithCaption(ResourceStrings.GetString2(82514))
                .WithVisible(false)
                .HideFromCustomization();
        }

        private void ApplyReadOnlyText(GridColumnBuilder2<TestResultItem, string> column)
        {
            column.WithCaption(ResourceStrings.GetString2(172419)).WithAllowFocus(false);
        }

        private void ApplyHeaderStyle(GridColumnBuilder2<TestResultItem, string> column)
        {
            column.WithCaption(ResourceStrings.GetString2(6776)).WithWidth(200).WithAllowFocus(false);
        }

        /// <summary>
        /// Report-as, cut-off, flag, delta-check and unit columns are shown for reading only.
        /// </summary>
        private void ApplyNoEditStyle(GridColumnBuilder2<TestResultItem, string> column)
        {
            column.WithAllowFocus(false);
        }

        private void ApplyReadOnlyStyle(GridColumnBuilder2<TestResultItem, string> column)
        {
            column.WithAllowFocus(false);
        }

        private void ClearStatusText(GridColumnBuilder2<TestResultItem, string> column)
        {
            column.WithAllowFocus(false);
        }

        private void ApplyBoldStyle(GridColumnBuilder2<TestResultItem, string> column)
        {
            column.WithAllowFocus(false);
        }

        private void ApplyDisabledStyle(GridColumnBuilder2<TestResultItem, string> column)
        {
            column.WithAllowFocus(false);
        }

        /// <summary>
        /// Configure the editable text column
        /// </summary>
        private void ConfigureTextColumn(GridColumnBuilder2<TestResultItem, string> column)
        {
            column.WithCaption(ResourceStrings.GetString2(145280))
                .WithAllowEdit(true)
                .WithReadOnly(false)
                .WithAllowFocus(true)
                .WithPostEdit(this.SaveResults, true)
                .WithReadOnlyWhen(this.IsResultEditable, null);
        }

        #endregion
    }
}
