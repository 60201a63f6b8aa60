/*
 * Defines the test grid's columns, adding Id, Code, Name and then TestStatus, whose caption and
 * editor ApplyTestStatus sets up.
 */
using System;
using MIVITIX.Core.Shared.Enums;

namespace App.Billing
{
    internal partial class BillingOrderExporter : GridForm
    {
        private void BuildTestStatusFilter(GridConfigurator<TestItem> configurator)
        {
            // Columns are added in chain order; only Id and TestStatus get a setup callback, and
            // every other argument is null.
            configurator
                .AddColumn<int>(x => x.Id, DelegateCache.Instance.ApplyIdSortFlag, null, null, null)
                .AddColumn<string>(x => x.Code, null, null, null, null)
                .AddColumn<string>(x => x.Name, null, null, null, null)
                .AddDisplayingColumn<TestStatus>(x => x.TestStatus, ApplyTestStatus, null, null, null, null);
        }

        private void ApplyTestStatus(GridColumnBuilder2<TestItem, TestStatus> column)
        {
            // Editor configuration is handed to ConfigureTestStatusEditor.
            column
                .WithCaption(ResourceStrings.GetString2(107934))
                .AddRepositoryItem(CommentFlags.All, new Action<ColumnEditorBuilder<TestItem, TestStatus>>(ConfigureTestStatusEditor));
        }
    }
}
