/*
 * Sets up an editable string column for test results by chaining a caption, validation, saving
 * after edits, a conditional border and a read-only condition onto the given builder.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace App.Billing
{
    internal partial class ResultEntryForm : ResultEntryForm3
    {
        private void ConfigureResultFilter(GridColumnBuilder2<TestResultItem, string> column)
        {
                // Each edited value is checked by ValidateEnteredResult, and SaveResults is handed
                // the indexed item afterwards.
                var columnStyleFormat = column.WithCaption(ResourceStrings.GetString2(6419)).WithAllowEdit(true).WithReadOnly(false).WithAllowFocus(true).WithValidator(new Func<TestResultItem, string, bool>(ValidateEnteredResult), ResourceStrings.GetString2(216374)).WithPostEdit(new Func<IndexedItem<TestResultItem>, IEnumerable<int>>(SaveResults), true);
                Func<TestResultItem, bool> commentRule = ValidateCommentRules;
                // The brush ignores its item, so every bordered row gets the same salmon colour.
                Func<TestResultItem, Brush> rowBrush = (s) => { return Brushes.Salmon; };

                Func<TestResultItem, string> commentText = BuildCommentRequirementText;

                // ShouldSkipValidation decides, item by item, when the cell turns read-only.
                columnStyleFormat.WithBorder(commentRule, rowBrush, commentText).WithReadOnlyWhen(new Func<TestResultItem, bool>(ShouldSkipValidation), null);
        }
    }
}
