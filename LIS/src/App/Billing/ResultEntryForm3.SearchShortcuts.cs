using System;
using DevExpress.XtraBars;

namespace App.Billing
{
    internal partial class ResultEntryForm3 : ScannerForm
    {
        /// <summary>
        /// Result-grid "edit" item (edit icon, caption 161678) of the subclasses: opens the tests of
        /// the selected results for editing.
        /// </summary>
        protected void OnMinusOrderClick(object sender, ItemClickEventArgs e) => SearchButton_Click(sender, e);

        /// <summary>
        /// Opens the tests of the selected results in the test details form and refreshes the
        /// results once it closes.
        /// </summary>
        protected void OpenSelectedResultTests() => SearchButton_Click(this, EventArgs.Empty);
    }
}
