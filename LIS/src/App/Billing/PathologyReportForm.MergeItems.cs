using System.Collections.Generic;
using DevExpress.XtraRichEdit;

namespace App.Billing
{
    internal partial class PathologyReportForm
    {
        /// <summary>
        /// One row of a merged list field (medications, fees, specimens, collection sites, life
        /// stages): the list template merges each row's Value.
        /// </summary>
        internal sealed class ListMergeItem
        {
            public ListMergeItem(string value)
            {
                Value = value;
            }

            public string Value { get; }
        }

        /// <summary>
        /// Cached projections of the document-variable handler (PathologyReportForm.CalculateDocumentVariable.cs): they
        /// turn the loaded lists into the rows the mail-merge templates read.
        /// </summary>
        private sealed class DelegateCache
        {
            public static readonly DelegateCache Instance = new DelegateCache();

            /// <summary>A diagnosis row of the diagnosis template: its code and name.</summary>
            internal KeyValuePair<string, string> ToKeyValue(DiagnosisControlModel diagnosis) => new KeyValuePair<string, string>(diagnosis.Code, diagnosis.Name);

            internal ListMergeItem ToTextItem(string medication) => new ListMergeItem(medication);

            internal ListMergeItem ToDescriptionItem(string additionalFee) => new ListMergeItem(additionalFee);

            internal ListMergeItem ToCodeItem(string specimen) => new ListMergeItem(specimen);

            internal ListMergeItem ToNameItem(string collectionSite) => new ListMergeItem(collectionSite);

            internal ListMergeItem ToValueItem(string lifeStage) => new ListMergeItem(lifeStage);

            /// <summary>The text of one argument of a Notes field.</summary>
            internal string GetArgumentValue(Argument argument) => argument.Value;
        }
    }
}
