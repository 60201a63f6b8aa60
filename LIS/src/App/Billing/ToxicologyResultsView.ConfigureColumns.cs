using MIVITIX.Core.Shared.Enums;

namespace App.Billing
{
    internal partial class ToxicologyResultsView : ResultEntryForm3
    {
        /// <summary>
        /// Result grid columns, laid out like the toxicology result entry grid
        /// (ToxicologyResultsForm.ApplyColumnBindings) and the standard one (ResultEntryForm2),
        /// each with the column helper that carries the same caption.
        /// </summary>
        private void ConfigureColumns(GridEditor2<ResultToxicology> editor)
        {
            editor.WithDataSource(cases)
                .AddColumn<int>(r => r.Id, DelegateCache.Instance.ConfigureRunIdColumn, null, null, null, null)
                .AddColumn<string>(r => r.TestCode, DelegateCache.Instance.ConfigureRunNameColumn, null, null, null, null)
                .AddColumn<string>(r => r.TestName, DelegateCache.Instance.ConfigureRunTextColumn, null, null, null, null)
                .AddColumn<int>(r => r.RunNumber, DelegateCache.Instance.ConfigureRunOrderColumn, null, null, null, null)
                .AddColumn<decimal?>(r => r.DecimalResult, DelegateCache.Instance.ConfigureRunAmountColumn, null, null, null, null)
                .AddColumn<string>(r => r.Result, ApplyBrushStyle, null, null, null, null)
                .AddColumn<string>(r => r.CutOffOrReferenceRange, DelegateCache.Instance.ConfigureRunCaptionColumn, null, null, null, null)
                .AddColumn<string>(r => r.DeltaCheckText, DelegateCache.Instance.ConfigureRunFormatColumn, null, null, null, BuildDeltaCheckText)
                .AddColumn<ToxicologyRxVerification>(r => r.RxVerification, DelegateCache.Instance.ConfigureRxVerificationColumn, null, GetRxVerificationLabel, null, null)
                .AddColumn<string>(r => r.ReferenceRange, DelegateCache.Instance.ConfigureRunDateColumn, null, null, null, null)
                .AddColumn<string>(r => r.Comments, DelegateCache.Instance.ConfigureRunTitleColumn, null, null, null, null)
                .AddColumn<TestStatus>(r => r.Status, DelegateCache.Instance.ConfigureRunStatusColumn, null, null, null, null)
                .AddColumn<bool>(r => r.Updated, DelegateCache.Instance.ConfigureRunFlagColumn, null, null, null, null);
        }
    }
}
