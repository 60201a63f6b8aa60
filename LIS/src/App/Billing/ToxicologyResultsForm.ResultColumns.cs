/*
 * Builds the toxicology result-entry grid for this form. It binds the filteredResults collection,
 * declares thirteen columns in display order, and adds eight toolbar items, each wired to a click
 * handler. Only the numeric result column ("New") and the ReportAs column ("Last") are set up for
 * editing. Each of these two saves its row through SaveToxicologyResult after an edit and uses its
 * own predicate to decide when the cell is read-only. The numeric column also validates its input
 * before the edit is accepted.
 */
using DevExpress.Utils;
using LIS.Express.Core.BarItems;
using LIS.Properties;
using MIVITIX.Core.Shared.Enums;

namespace App.Billing
{
    internal partial class ToxicologyResultsForm : ResultEntryForm3
    {
        /// <summary>
        /// Columns and bar items are added to the same fluent chain, so their order here is their
        /// order in the grid and toolbar. Every column gets a property selector plus a
        /// configuration delegate. The four trailing arguments are optional handlers and are left
        /// null where a column needs none.
        /// </summary>
        private void ApplyColumnBindings(GridEditor2<ToxicologyResult2> editor)
        {
            // The grid reads from filteredResults, so rows outside that filtered view never appear
            // in the grid or reach its edit handlers.
            editor.WithDataSource(filteredResults)
                .AddColumn<int>(r => r.Sort, DelegateCache2.Instance.ConfigureSortAscending, null, null, null, null)
                .AddColumn<int>(r => r.Id, DelegateCache2.Instance.ConfigureSortDescending, null, null, null, null)
                .AddColumn<string>(r => r.TestCode, DelegateCache2.Instance.ConfigureTextColumn2, null, null, null, null)
                .AddColumn<string>(r => r.TestName, DelegateCache2.Instance.ConfigureNameColumn, null, null, null, null)
                .AddColumn<decimal?>(r => r.DecimalResult, ConfigureDecimalColumn, OnCustomRowCellEdit, null, null, null)
                .AddColumn<string>(r => r.ReportAs, ConfigureReportAsColumn, CustomizeCellEditor, null, null, null)
                .AddColumn<string>(r => r.CutOffOrReferenceRange, DelegateCache2.Instance.ConfigureCodeColumn, null, null, null, null)
                .AddColumn<string>(r => r.DeltaCheckText, DelegateCache2.Instance.ConfigureShortColumn, null, null, null, BuildDeltaCheckText)
                .AddColumn<ToxicologyRxVerification>(r => r.RxVerification, DelegateCache2.Instance.ConfigureRxVerificationColumn, null, GetRxVerificationText, null, null)
                .AddColumn<string>(r => r.Flag, DelegateCache2.Instance.ConfigureRemarksColumn, null, ClearPlaceholderText, null, null)
                .AddColumn<string>(r => r.Comments, DelegateCache2.Instance.ConfigureDescriptionColumn, null, GetResultCommentText, null, null)
                .AddColumn<int>(r => r.OrderId, DelegateCache2.Instance.ConfigureCountColumn, null, null, null, null)
                .AddColumn<string>(r => r.OrderCode, DelegateCache2.Instance.ConfigureLabelColumn, null, null, null, null)
                .AddBarItem(new LISBarItem
                {
                    Name = "BarItemReviewResult",
                    Caption = "&Results",
                    Image = Resources.Minus,
                    ClickEvent = OnEditResultClick
                })
                .AddBarItem(new LISBarItem
                {
                    Name = "BarItemAddCmnt",
                    Caption = "&Add",
                    Image = Resources.edit_oclimg16,
                    ClickEvent = OnMinusOrderClick
                })
                .AddBarItem(new LISBarItem
                {
                    Name = firstToolbarItemName,
                    Caption = "&Save",
                    ClickEvent = OnSaveClick
                })
                .AddBarItem(new LISBarItem
                {
                    Name = deltaCheckLabel,
                    Caption = "&Erase",
                    ClickEvent = OpenCases
                })
                .AddBarItem(new LISBarItem
                {
                    Name = alertHeader,
                    Caption = "&Print",
                    ClickEvent = OnCriticalDataClick
                })
                .AddBarItem(new LISBarItem
                {
                    Name = fourthToolbarItemName,
                    Caption = "E&xport",
                    ClickEvent = RepositoryItemButtonEdit8_Click
                })
                .AddBarItem(new LISBarItem
                {
                    Name = fifthToolbarItemName,
                    Caption = "&Find",
                    ClickEvent = SaveToxicologyResults
                })
                .AddBarItem(new LISBarItem
                {
                    Name = exportTitle,
                    Caption = ResourceStrings.GetString2(16329),
                    ClickEvent = OpenDocuments
                });
        }

        /// <summary>
        /// Left-aligned, focusable and editable. Before a value is kept, MatchesDecimalFilter must
        /// accept it, otherwise the given message is shown. An accepted edit is saved at once, and
        /// CanEditResult decides per row whether the cell becomes read-only.
        /// </summary>
        private void ConfigureDecimalColumn(GridColumnBuilder2<ToxicologyResult2, decimal?> column)
        {
            column.WithCaption("New")
                .WithHeaderAndCellAlignment(HorzAlignment.Near, VertAlignment.Center)
                .WithAllowEdit(true)
                .WithReadOnly(false)
                .WithAllowFocus(true)
                .WithValidator(MatchesDecimalFilter, "New cannnot be blank, Please enter New.")
                .WithPostEdit(SaveToxicologyResult, true)
                .WithReadOnlyWhen(CanEditResult, null);
        }

        /// <summary>
        /// A null value becomes an empty string, so a cleared cell goes through ValidateResultEntry
        /// the same way as blank text. Non-null values use decimal.ToString under the current
        /// culture, so 12.5 may reach the validator as "12.5" or "12,5".
        /// </summary>
        private bool MatchesDecimalFilter(ToxicologyResult2 result, decimal? value)
        {
            string text = value?.ToString() ?? string.Empty;
            return ValidateResultEntry(result, text);
        }

        /// <summary>
        /// Editable like the numeric column, but read-only is decided by CanEditResult2. Rows for
        /// which NeedsComment holds get a border drawn with the shared highlight brush, and
        /// BuildCommentRequirementMessage supplies the text shown with it.
        /// </summary>
        private void ConfigureReportAsColumn(GridColumnBuilder2<ToxicologyResult2, string> column)
        {
            column.WithCaption("Last")
                .WithAllowEdit(true)
                .WithReadOnly(false)
                .WithAllowFocus(true)
                .WithPostEdit(SaveToxicologyResult, true)
                .WithBorder(NeedsComment, DelegateCache2.Instance.GetHighlightBrush, BuildCommentRequirementMessage)
                .WithReadOnlyWhen(CanEditResult2, null);
        }

        /// <summary>
        /// Overwrites the row's flag with the current preference value, so a row reflects the
        /// setting in force when this is called, not any value it held before.
        /// </summary>
        private void ApplyAdditionalInfoPolicy(ToxicologyResult2 result)
        {
            result.AllowCriticalAdditionalInfo = Preferences.AllowCriticalAdditionalInfo;
        }
    }
}
