/*
 * Saves the specimen handling and storage comments for the currently saved test. It reads both
 * values from the comments editor and sends them through a reference-lab service on a background
 * task while a splash screen locks the parent form.
 */
namespace App.Billing
{
    #region Using Directives

    using DevExpress.XtraSplashScreen;
    using MIVITIX.Core.BusinessLogic.Interfaces;
    using MIVITIX.Core.BusinessLogic.Interfaces.Services.Vendors.ReferenceLabs;
    using MIVITIX.Core.BusinessLogic.Services.Vendors.ReferenceLabs;
    using MIVITIX.Core.DataTransferObjects.Vendors.ReferenceLabs;
    using MIVITIX.LIS.Environment;
    using System.Threading.Tasks;

    #endregion

    internal partial class TestReferenceLabForm : ScannerForm
    {
        private async void OnSaveComments()
        {
            // Without a saved test id there is nothing to attach comments to, so the method does
            // nothing.
            if (this.savedTestId.HasValue)
            {
                SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), LIS.Properties.Resources.SavingComments, false, true, ParentFormState.Locked);
                try
                {
                    using ITestReferenceLabServices testReferenceLabServices = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<TestReferenceLabServices>();
                    var data = new TestReferenceLabCommentsDTO
                    {
                        SpecimenHandle = this.commentsEdit.GetFieldValue(ResourceStrings.GetString2(403467)),
                        SpecimenStorage = this.commentsEdit.GetFieldValue(ResourceStrings.GetString2(403496))
                    };
                    // The update runs off the UI thread, and the service is disposed only after
                    // this await finishes.
                    await Task.Run(() => testReferenceLabServices.UpdateComments(this.savedTestId.Value, data));
                }
                finally
                {
                    // Closing in finally removes the splash even when the update throws.
                    SplashHelper.CloseSplash(true);
                }
            }
        }
    }
}
