namespace App.Billing
{
    internal partial class DocumentEditForm
    {
        /// <summary>
        /// Name and caption of the document grid's bar items (BindingClosure.BuildDocumentQuery):
        /// the first saves the selected document to a folder (OnExportClick), the second opens it
        /// (OnBarButtonItemClick).
        /// </summary>
        private const string EmailQueryBarItem = "Save to Folder";
        private const string FrmInOutBarItem = "Open Document";
    }
}
