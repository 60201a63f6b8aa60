/*
 * Helpers for a partial form that edits numeric clinical ranges. They read and save the report
 * comment of the range identified by RowLimit through ClinicalRangeNumericService, set up a
 * unit-of-measure lookup, format grid values, filter ranges and units by id, and configure grid
 * columns. The column helpers come in three identical groups: a captioned unsortable column, a
 * plain unsortable column, and a captioned, unsortable, width-60 column. Gender values are wrapped
 * as EnumItem options for a picker.
 */
namespace App.Billing
{
    using System;
    using System.Linq;
    using System.Windows.Forms;
    using LIS.Express.ViewModels.ClinicalRange;
    using MIVITIX.Core.BusinessLogic.Services.Results.ClinicalRanges;
    using MIVITIX.Core.DataTransferObjects.Common;
    using MIVITIX.Core.DataTransferObjects.Results.ClinicalRanges;
    using MIVITIX.Core.Shared.Enums;
    using EnumHelper = MIVITIX.Core.BusinessLogic.Utils.EnumHelper;

    internal partial class ClinicalRangeNumericForm : EntityEditForm
    {
        #region " Methods "

        private string GetSelectedReportComment(ClinicalRangeNumericService rangeService)
        {
            // Only active ranges are searched, so this yields null when the selected id is
            // inactive or absent, or when the matching range has no comment.
            return rangeService.GetActives().FirstOrDefault(x => x.Id == this.RowLimit.Value)?.ReportComment;
        }

        private void SaveReportComment(ClinicalRangeNumericService rangeService)
        {
            // The comment button's selection key is stored as the comment of the range that
            // RowLimit points to.
            rangeService.UpdateRangeComments(this.RowLimit.Value, this.commentButton.GetSelectionKey());
        }

        private static void BuildUnitQuery(IQueryable<UnitOfMeasureDTO> unitQuery, LookupEditor<UnitOfMeasureDTO> builder)
        {
            // The value member is Id and the display member is ShortName. The three added columns
            // show long name, short name and active state.
            builder.SetSource(unitQuery, null, ResourceStrings.GetString2(82514))
                .SetDisplayMember(ExpressionHelper.GetExpressionPath<UnitOfMeasureDTO, string>(x => x.ShortName))
                .SetValueMember(ExpressionHelper.GetExpressionPath<UnitOfMeasureDTO, int>(x => x.Id))
                .AddColumn<string>(x => x.LongName, column => column.WithCaption(ResourceStrings.GetString2(265187)), null, null, null)
                .AddColumn<string>(x => x.ShortName, column => column.WithCaption(ResourceStrings.GetString2(251186)), null, null, null)
                .AddColumn<string>(x => x.ActiveDisplay, column => column.WithCaption(ResourceStrings.GetString2(13842)), null, null, null);
        }

        private bool IsOtherActiveRange(ClinicalRangeNumericDTO range)
        {
            // With a row limit, the range being edited is excluded. For example, with RowLimit 5,
            // an active range with Id 5 gives false and an active range with Id 6 gives true.
            // Without a row limit, every active range counts.
            return range.Active && (this.HasRowLimit ? range.Id != this.RowLimit : true);
        }

        private static bool MatchesSelectedId(int? id, int? unitId)
        {
            // This is nullable equality, so two nulls match but null against a number does not.
            return id == unitId;
        }

        private static string FormatDecimal(decimal? value, int decimalPlaces)
        {
            // The format is "F" plus the place count. For example, 3.14159 with 2 places gives
            // "3.14" in the current culture's notation. A null value shows the Star resource
            // instead of a number.
            return value.HasValue ? value.Value.ToString($"F{decimalPlaces}") : LIS.Properties.Resources.Star;
        }

        private static void HideLeadingColumn(GridColumnBuilder2<ClinicalRangeNumericGrid, string> column)
        {
            // This gives the same result as HideDisplayedColumn and HideUnitColumn. It only sets a
            // caption and turns off sorting.
            column.WithCaption(ResourceStrings.GetString2(302160)).WithAllowSort(false);
        }

        private static void DisableColumnSorting(GridColumnBuilder2<ClinicalRangeNumericGrid, string> column)
        {
            column.WithAllowSort(false);
        }

        private static string FormatShortDate(DateTime date)
        {
            // The output follows the current culture's short date pattern.
            return date.ToShortDateString();
        }

        private static void ConfigureNumericGrid(GridColumnBuilder2<ClinicalRangeNumericGrid, string> column)
        {
            // This uses the same caption resource as the active column in the unit lookup. Cells
            // auto-size to their displayed content, and the width is set to 60.
            column.WithCaption(ResourceStrings.GetString2(13842))
                .WithAllowSort(false)
                .WithAutoSizeMode(DataGridViewAutoSizeColumnMode.DisplayedCells)
                .WithWidth(60);
        }

        private static void HideDisplayedColumn(GridColumnBuilder2<ClinicalRangeNumericGrid, string> column)
        {
            column.WithCaption(ResourceStrings.GetString2(302160)).WithAllowSort(false);
        }

        private static void DisableSortingForRange(GridColumnBuilder2<ClinicalRangeNumericGrid, string> column)
        {
            column.WithAllowSort(false);
        }

        private static string FormatShortDateText(DateTime date)
        {
            return date.ToShortDateString();
        }

        private static void ConfigureNumericGridWidth(GridColumnBuilder2<ClinicalRangeNumericGrid, string> column)
        {
            column.WithCaption(ResourceStrings.GetString2(13842))
                .WithAllowSort(false)
                .WithAutoSizeMode(DataGridViewAutoSizeColumnMode.DisplayedCells)
                .WithWidth(60);
        }

        private static void HideUnitColumn(GridColumnBuilder2<ClinicalRangeNumericGrid, string> column)
        {
            column.WithCaption(ResourceStrings.GetString2(302160)).WithAllowSort(false);
        }

        private static void DisableSortingForUnit(GridColumnBuilder2<ClinicalRangeNumericGrid, string> column)
        {
            column.WithAllowSort(false);
        }

        private static string FormatShortDateLabel(DateTime date)
        {
            return date.ToShortDateString();
        }

        private static void SetNumericGridLayout(GridColumnBuilder2<ClinicalRangeNumericGrid, string> column)
        {
            column.WithCaption(ResourceStrings.GetString2(13842))
                .WithAllowSort(false)
                .WithAutoSizeMode(DataGridViewAutoSizeColumnMode.DisplayedCells)
                .WithWidth(60);
        }

        private static EnumItem ToGenderOption(Gender gender)
        {
            // The display text comes from EnumHelper and is paired with the enum value itself.
            return new EnumItem(EnumHelper.ValueToString(gender, true), gender);
        }

        private static int? GetMeasuringUnitId(ClinicalRangeNumericDTO range)
        {
            // The result is null when the range has no measuring unit.
            return range.MeasuringUnitId;
        }

        #endregion
    }
}
