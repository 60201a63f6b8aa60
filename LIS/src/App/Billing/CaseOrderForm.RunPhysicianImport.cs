namespace App.Billing
{
    using DevExpress.XtraBars;
    using DevExpress.XtraSplashScreen;

    internal partial class CaseOrderForm
    {
        /// <summary>
        /// The "transmission log" toolbar item: opens the transmission log (all transmissions, as
        /// the order entry screen's item with the same icon does) next to this screen.
        /// </summary>
        private void RunPhysicianImportAsync(object sender, ItemClickEventArgs e)
        {
            SplashHelper.ShowSplashForm(reportGrid.Options, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);
            TransmissionLogForm3 transmissionLogForm = new TransmissionLogForm3(null);
            SplashHelper.CloseSplash(true);
            WinFormsHelpers.ShowModeless(transmissionLogForm, reportGrid.Options, true, true);
        }
    }
}
