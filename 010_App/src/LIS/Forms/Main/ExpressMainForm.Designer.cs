using App.Billing;
using DevExpress.XtraBars;
using DevExpress.XtraSplashScreen;

namespace LIS.Forms.Main
{
    public partial class ExpressMainForm
    {
        #region Event Handlers

        private void OpenPanel01(object sender, ItemClickEventArgs e)
        {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(111126), false, false, ParentFormState.Unlocked);
            ColumnSortConfigurator _form = new ColumnSortConfigurator();
            SplashHelper.CloseSplash(true);
            WinFormsHelpers.ShowModeless(_form, this, true, true);
        }

        private void OpenPanel02(object sender, ItemClickEventArgs e)
        {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(111179), false, false, ParentFormState.Unlocked);
            BillingGridFilters _form = new BillingGridFilters();
            SplashHelper.CloseSplash(true);
            WinFormsHelpers.ShowModeless(_form, this, true, true);
        }

        private void OpenPanel03(object sender, ItemClickEventArgs e)
        {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(111226), false, false, ParentFormState.Unlocked);
            BillingRuleEditForm _form = new BillingRuleEditForm();
            SplashHelper.CloseSplash(true);
            WinFormsHelpers.ShowModeless(_form, this, true, true);
        }

        private void OpenPanel04(object sender, ItemClickEventArgs e)
        {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(111275), false, false, ParentFormState.Unlocked);
            BillingGridSortBehavior _form = new BillingGridSortBehavior();
            SplashHelper.CloseSplash(true);
            WinFormsHelpers.ShowModeless(_form, this, true, true);
        }

        private void OpenPanel05(object sender, ItemClickEventArgs e)
        {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(111338), false, false, ParentFormState.Unlocked);
            BillingDatesForm _form = new BillingDatesForm();
            SplashHelper.CloseSplash(true);
            WinFormsHelpers.ShowModeless(_form, this, true, true);
        }

        private void OpenPanel06(object sender, ItemClickEventArgs e)
        {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Unlocked);
            InvoiceForm2 _form = new InvoiceForm2();
            SplashHelper.CloseSplash(true);
            WinFormsHelpers.ShowModeless(_form, this, true, true);
        }

        private void OpenPanel07(object sender, ItemClickEventArgs e)
        {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Unlocked);
            PaymentEntryForm _form = new PaymentEntryForm(false);
            SplashHelper.CloseSplash(true);
            WinFormsHelpers.ShowModeless(_form, this, true, true);
        }

        private void OpenPanel08(object sender, ItemClickEventArgs e)
        {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Unlocked);
            AccountManagementClientTransactionsView _form = new AccountManagementClientTransactionsView();
            SplashHelper.CloseSplash(true);
            WinFormsHelpers.ShowModeless(_form, this, true, true);
        }

        private void OpenPanel09(object sender, ItemClickEventArgs e)
        {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Unlocked);
            PerDiemInvoiceForm _form = new PerDiemInvoiceForm();
            SplashHelper.CloseSplash(true);
            WinFormsHelpers.ShowModeless(_form, this, true, true);
        }

        private void OpenPanel10(object sender, ItemClickEventArgs e)
        {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Unlocked);
            PerDiemPaymentForm _form = new PerDiemPaymentForm();
            SplashHelper.CloseSplash(true);
            WinFormsHelpers.ShowModeless(_form, this, true, true);
        }

        private void OpenPanel11(object sender, ItemClickEventArgs e)
        {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Unlocked);
            AccountCreditsForm2 _form = new AccountCreditsForm2();
            SplashHelper.CloseSplash(true);
            WinFormsHelpers.ShowModeless(_form, this, true, true);
        }

        private void OpenPanel12(object sender, ItemClickEventArgs e)
        {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Unlocked);
            InvoiceForm3 _form = new InvoiceForm3();
            SplashHelper.CloseSplash(true);
            WinFormsHelpers.ShowModeless(_form, this, true, true);
        }

        private void OpenPanel13(object sender, ItemClickEventArgs e)
        {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Unlocked);
            PaymentPostingForm _form = new PaymentPostingForm(false);
            SplashHelper.CloseSplash(true);
            WinFormsHelpers.ShowModeless(_form, this, true, true);
        }

        private void OpenPanel14(object sender, ItemClickEventArgs e)
        {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Unlocked);
            AccountManagementPatientForm _form = new AccountManagementPatientForm();
            SplashHelper.CloseSplash(true);
            WinFormsHelpers.ShowModeless(_form, this, true, true);
        }

        private void OpenPanel15(object sender, ItemClickEventArgs e)
        {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Unlocked);
            InvoiceForm _form = new InvoiceForm();
            _form.ActionButtonVisible = true;
            SplashHelper.CloseSplash(true);
            WinFormsHelpers.ShowModeless(_form, this, true, true);
        }

        private void OpenPanel16(object sender, ItemClickEventArgs e)
        {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Unlocked);
            AccountCreditsForm _form = new AccountCreditsForm();
            SplashHelper.CloseSplash(true);
            WinFormsHelpers.ShowModeless(_form, this, true, true);
        }

        private void OpenPanel17(object sender, ItemClickEventArgs e)
        {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Unlocked);
            InvoiceInsuranceForm _form = new InvoiceInsuranceForm();
            SplashHelper.CloseSplash(true);
            WinFormsHelpers.ShowModeless(_form, this, true, true);
        }

        private void OpenPanel18(object sender, ItemClickEventArgs e)
        {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Unlocked);
            PaymentInsuranceForm _form = new PaymentInsuranceForm();
            SplashHelper.CloseSplash(true);
            WinFormsHelpers.ShowModeless(_form, this, true, true);
        }

        private void OpenPanel19(object sender, ItemClickEventArgs e)
        {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Unlocked);
            PaymentInsuranceForm2 _form = new PaymentInsuranceForm2();
            SplashHelper.CloseSplash(true);
            WinFormsHelpers.ShowModeless(_form, this, true, true);
        }

        private void OpenPanel20(object sender, ItemClickEventArgs e)
        {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Unlocked);
            TransactionActions _form = new TransactionActions(true, null, false);
            SplashHelper.CloseSplash(true);
            WinFormsHelpers.ShowModeless(_form, this, true, true);
        }

        private void OpenPanel21(object sender, ItemClickEventArgs e)
        {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Unlocked);
            CollectionLettersForm _form = new CollectionLettersForm(null);
            SplashHelper.CloseSplash(true);
            WinFormsHelpers.ShowModeless(_form, this, true, true);
        }

        private void OpenPanel22(object sender, ItemClickEventArgs e)
        {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Unlocked);
            InvoiceCollectionLetterForm _form = new InvoiceCollectionLetterForm(null);
            SplashHelper.CloseSplash(true);
            WinFormsHelpers.ShowModeless(_form, this, true, true);
        }

        private void OpenPanel23(object sender, ItemClickEventArgs e)
        {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(111399), false, false, ParentFormState.Unlocked);
            AbnOrdersForm _form = new AbnOrdersForm(true, null);
            SplashHelper.CloseSplash(true);
            WinFormsHelpers.ShowModeless(_form, this, true, true);
        }

        private void OpenPanel24(object sender, ItemClickEventArgs e)
        {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(111446), false, false, ParentFormState.Unlocked);
            AbnRequisitionForm _form = new AbnRequisitionForm(null);
            SplashHelper.CloseSplash(true);
            WinFormsHelpers.ShowModeless(_form, this, true, true);
        }

        private void OpenPanel25(object sender, ItemClickEventArgs e)
        {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(111505), false, false, ParentFormState.Unlocked);
            ClearingHouseForm _form = new ClearingHouseForm();
            SplashHelper.CloseSplash(true);
            WinFormsHelpers.ShowModeless(_form, this, true, true);
        }

        private void OpenPanel26(object sender, ItemClickEventArgs e)
        {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(111560), false, false, ParentFormState.Unlocked);
            TravelFeeForm _form = new TravelFeeForm();
            SplashHelper.CloseSplash(true);
            WinFormsHelpers.ShowModeless(_form, this, true, true);
        }

        #endregion
    }
}
