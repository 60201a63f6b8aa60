/*
 * Configures the reflex rule editor. One method chains the editor's search control, callbacks and
 * two text bindings, and hands grid setup to a method that keeps rows for the current sectionId
 * and adds three columns. A separate query filter sorts tests by two cached delegates and drops
 * antidrug tests and the test whose Id equals sectionId.
 */
using System.Windows.Forms;
using DevExpress.Data;
using LIS.Express.Controls.AdvancedTextEdit;
using LIS.Express.Forms.MasterFiles.Tests.ReflexRules.ViewModels;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Tests;
using MIVITIX.Core.DataTransferObjects.Rules.ReflexRules;
using MIVITIX.Core.Shared.Enums;

namespace App.Billing
{
    [Area(typeof(LocaleEntry26))]
    internal partial class ReflexRuleEditor : EntityEditForm
    {
        private void BindReflexRuleDetails(EntityEditor2<ReflexRuleDTO, ReflexRuleDetails, ReflexRuleGrid> editor)
        {
            // Each call returns the editor so the settings chain. codeEdit is the only search
            // control, and Code and Name bind to codeEdit and nameEdit through their Text.
            editor.AddSearchControls(new Control[] { codeEdit })
                .AddSaved(ShowRuleDetails)
                .AddValueChanged(FillDetails)
                .AddValidating(ResetForm, true)
                .AddAsyncLoader(CreateAsync)
                .AddLoaded(ValidateInput)
                .BindControl<string, AdvancedTextEdit>((details) => details.Code, codeEdit, (edit) => edit.Text, null)
                .BindControl<string, AdvancedTextEdit>((details) => details.Name, nameEdit, (edit) => edit.Text, null)
                .AddGridLoaded(FilterByTestId);
        }

        private void FilterByTestId(EntityGridController<ReflexRuleDTO, ReflexRuleGrid> grid)
        {
            // Only rows whose TestId equals this.sectionId reach the grid. Name fills the leftover
            // width, while Code and status size to their displayed cells.
            grid.WithSourceFilter((dto) => dto.TestId == this.sectionId)
                .AddColumn<string>((row) => row.Code, (column) => column.WithAutoSizeMode(DataGridViewAutoSizeColumnMode.DisplayedCells), null, null, null, false, Priority2.None, null, false)
                .AddColumn<string>((row) => row.Name, (column) => column.WithAutoSizeMode(DataGridViewAutoSizeColumnMode.Fill), null, null, null, false, Priority2.None, null, false)
                .AddColumn<string>((row) => row.StatusFormatted, (column) => column.WithCaption("Estado").WithAutoSizeMode(DataGridViewAutoSizeColumnMode.DisplayedCells).WithWidth(60), null, null, null, false, Priority2.None, null, false);
        }

        private void FilterTestsByTypeAndId(IDtoQuery<TestWithoutRelationsDTO, TestSummary> query)
        {
            query.OrderBy(ColumnDelegateCache.Default.AddStatusSortAscending, ColumnSortOrder.Descending)
                .ThenOrderBy(ColumnDelegateCache.Default.AddStatusSortDescending, ColumnSortOrder.Descending)
                .WhereMatches((test) => test.Type != TestType.AntidrugTest && test.Id != this.sectionId);
        }

        private sealed partial class ColumnDelegateCache
        {
            /// <summary>
            /// One shared instance supplies the sort delegates used by the test query.
            /// </summary>
            public static readonly ColumnDelegateCache Default = new ColumnDelegateCache();
        }
    }
}
