/*
 * Sets up an editable, focusable result-item grid column whose border uses HasBlockingIssue, a
 * salmon brush and BuildWarningText.
 */
using System.Drawing;

namespace App.Billing
{
    internal partial class ResultEntryForm2 : ResultEntryForm3
    {
        private void BuildColumn(GridColumnBuilder2<ResultStandardItem, string> builder)
        {
            var column = builder.WithCaption(ResourceStrings.GetString2(6419))
                .WithAllowEdit(true)
                .WithReadOnly(false)
                .WithAllowFocus(true);

            // The brush lambda ignores its item, so every bordered cell gets the same colour.
            column.WithBorder(HasBlockingIssue, item => Brushes.Salmon, BuildWarningText);
        }
    }
}
