/*
 * Opens the application's secondary windows from DevExpress bar item clicks on the main form, with
 * one private handler per window type. Every handler follows the same fixed order: show a splash
 * through SplashHelper with ParentFormState.Locked, construct the target form, close the splash,
 * then pass the form and this main form to WinFormsHelpers.ShowModeless. Because the constructor
 * runs while the splash is up, any slow setup inside a form's constructor happens behind the wait
 * indicator. The first splash string is always resource key 14725, and the second is null unless a
 * handler supplies its own resource key. No handler reads or writes fields of this class or calls
 * another handler.
 */
using App.Billing;
using DevExpress.XtraBars;
using DevExpress.XtraSplashScreen;
using MIVITIX.LIS.ExpressBasicForm;

namespace LIS.Forms.Main
{
    public partial class ExpressMainForm : ExpressForm
    {
        private void OpenOrderPanel(object sender, ItemClickEventArgs e)
        {
            // Unlike most handlers here, this one passes a second resource string (key 111607) to
            // the splash instead of null, next to the shared key 14725.
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(111607), false, false, ParentFormState.Locked);

            // Constructed between showing and closing the splash, so the work done in the
            // SensitivityEditForm constructor is covered by the wait indicator.
            var sensitivityEditForm = new SensitivityEditForm();
            // The splash is closed before ShowModeless runs, so it is already gone when the new
            // window is displayed.
            SplashHelper.CloseSplash(true);
            // A new SensitivityEditForm is built on every click and nothing is kept on the main
            // form, so each click hands a separate instance to ShowModeless.
            WinFormsHelpers.ShowModeless(sensitivityEditForm, this, true, true);
        }

        /// <summary>
        /// Opens a PermittedDiagnosisRuleAuditForm with a caption-only splash, because the second
        /// splash argument is null.
        /// </summary>
        private void OpenCustomerForm(object sender, ItemClickEventArgs e)
        {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);

            var permittedDiagnosisRuleAuditForm = new PermittedDiagnosisRuleAuditForm();
            SplashHelper.CloseSplash(true);
            WinFormsHelpers.ShowModeless(permittedDiagnosisRuleAuditForm, this, true, true);
        }

        /// <summary>
        /// Opens a ModifierRuleAuditForm through the shared order: show splash, construct, close
        /// splash, show modeless.
        /// </summary>
        private void OpenInvoiceForm(object sender, ItemClickEventArgs e)
        {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);

            var modifierRuleAuditForm = new ModifierRuleAuditForm();
            SplashHelper.CloseSplash(true);
            WinFormsHelpers.ShowModeless(modifierRuleAuditForm, this, true, true);
        }

        /// <summary>
        /// Opens a PriceRuleAuditForm; only resource key 14725 reaches the splash here.
        /// </summary>
        private void OpenShipmentForm(object sender, ItemClickEventArgs e)
        {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);

            var priceRuleAuditForm = new PriceRuleAuditForm();
            SplashHelper.CloseSplash(true);
            WinFormsHelpers.ShowModeless(priceRuleAuditForm, this, true, true);
        }

        /// <summary>
        /// Opens a BillingRuleAuditForm with the same locked-parent splash settings as the
        /// neighbouring handlers.
        /// </summary>
        private void OpenSupplierForm(object sender, ItemClickEventArgs e)
        {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);

            var billingRuleAuditForm = new BillingRuleAuditForm();
            SplashHelper.CloseSplash(true);
            WinFormsHelpers.ShowModeless(billingRuleAuditForm, this, true, true);
        }

        /// <summary>
        /// Opens a PanelBillingRuleAuditForm2, the exact type named in the constructor call,
        /// through the standard four steps.
        /// </summary>
        private void OpenWarehouseForm(object sender, ItemClickEventArgs e)
        {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);

            var panelBillingRuleAuditForm = new PanelBillingRuleAuditForm2();
            SplashHelper.CloseSplash(true);
            WinFormsHelpers.ShowModeless(panelBillingRuleAuditForm, this, true, true);
        }

        /// <summary>
        /// Opens a QCControlEditor; it is created directly with no arguments, like every form in
        /// this file.
        /// </summary>
        private void OpenProductForm(object sender, ItemClickEventArgs e)
        {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);

            var qcControlEditor = new QCControlEditor();
            SplashHelper.CloseSplash(true);
            WinFormsHelpers.ShowModeless(qcControlEditor, this, true, true);
        }

        /// <summary>
        /// Opens a QcLotEditForm; the splash stays up only while the constructor runs.
        /// </summary>
        private void OpenPriceListForm(object sender, ItemClickEventArgs e)
        {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);

            var qcLotEditForm = new QcLotEditForm();
            SplashHelper.CloseSplash(true);
            WinFormsHelpers.ShowModeless(qcLotEditForm, this, true, true);
        }

        /// <summary>
        /// ControlResultGridBuilder is handed to ShowModeless like the other forms, so it must be a
        /// type that helper accepts.
        /// </summary>
        private void OpenCategoryForm(object sender, ItemClickEventArgs e)
        {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);

            var controlResultGridBuilder = new ControlResultGridBuilder();
            SplashHelper.CloseSplash(true);
            WinFormsHelpers.ShowModeless(controlResultGridBuilder, this, true, true);
        }

        /// <summary>
        /// Opens a QcResultsForm with a caption-only splash.
        /// </summary>
        private void OpenReturnForm(object sender, ItemClickEventArgs e)
        {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);

            var qcResultsForm = new QcResultsForm();
            SplashHelper.CloseSplash(true);
            WinFormsHelpers.ShowModeless(qcResultsForm, this, true, true);
        }

        /// <summary>
        /// Opens a ClientEditForm; the third and fourth ShowModeless arguments are both true, as in
        /// most handlers.
        /// </summary>
        private void OpenAccountForm(object sender, ItemClickEventArgs e)
        {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);

            var clientEditForm = new ClientEditForm();
            SplashHelper.CloseSplash(true);
            WinFormsHelpers.ShowModeless(clientEditForm, this, true, true);
        }

        private void OpenPaymentForm(object sender, ItemClickEventArgs e)
        {
            // Passes resource key 111658 as the second splash string, so this splash shows two
            // texts instead of one.
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(111658), false, false, ParentFormState.Locked);

            var patientForm = new PatientForm();
            SplashHelper.CloseSplash(true);
            WinFormsHelpers.ShowModeless(patientForm, this, true, true);
        }

        /// <summary>
        /// Opens an EmployeeDetailsForm; its ShowModeless call below differs from the rest.
        /// </summary>
        private void OpenUserForm(object sender, ItemClickEventArgs e)
        {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);

            var employeeDetailsForm = new EmployeeDetailsForm();
            SplashHelper.CloseSplash(true);
            // The only call in this file that passes false as the third ShowModeless argument;
            // every other handler passes true, true, so changing it here affects just this window.
            WinFormsHelpers.ShowModeless(employeeDetailsForm, this, false, true);
        }

        /// <summary>
        /// Opens an EmployerEditForm with a caption-only splash.
        /// </summary>
        private void OpenRoleForm(object sender, ItemClickEventArgs e)
        {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);

            var employerEditForm = new EmployerEditForm();
            SplashHelper.CloseSplash(true);
            WinFormsHelpers.ShowModeless(employerEditForm, this, true, true);
        }

        /// <summary>
        /// Opens a ContactFilterBuilder through the same splash-then-show order.
        /// </summary>
        private void OpenReportForm2(object sender, ItemClickEventArgs e)
        {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);

            var contactFilterBuilder = new ContactFilterBuilder();
            SplashHelper.CloseSplash(true);
            WinFormsHelpers.ShowModeless(contactFilterBuilder, this, true, true);
        }

        /// <summary>
        /// Opens a ContactEditForm; no data is passed in, so the form starts from whatever its
        /// parameterless constructor sets up.
        /// </summary>
        private void OpenAuditForm(object sender, ItemClickEventArgs e)
        {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);

            var contactEditForm = new ContactEditForm();
            SplashHelper.CloseSplash(true);
            WinFormsHelpers.ShowModeless(contactEditForm, this, true, true);
        }

        /// <summary>
        /// Opens a SalesmanForm with the shared locked-parent splash.
        /// </summary>
        private void OpenBackupForm(object sender, ItemClickEventArgs e)
        {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);

            var salesmanForm = new SalesmanForm();
            SplashHelper.CloseSplash(true);
            WinFormsHelpers.ShowModeless(salesmanForm, this, true, true);
        }

        private void OpenSettingsForm(object sender, ItemClickEventArgs e)
        {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);

            // IPartyFilter is instantiated with new and passed to ShowModeless exactly like the
            // other forms.
            var partyFilter = new IPartyFilter();
            SplashHelper.CloseSplash(true);
            WinFormsHelpers.ShowModeless(partyFilter, this, true, true);
        }

        /// <summary>
        /// Opens a TestDetailsForm with a caption-only splash.
        /// </summary>
        private void OpenLogForm(object sender, ItemClickEventArgs e)
        {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);

            var testDetailsForm = new TestDetailsForm();
            SplashHelper.CloseSplash(true);
            WinFormsHelpers.ShowModeless(testDetailsForm, this, true, true);
        }

        /// <summary>
        /// Opens a TestGroupForm; the splash closes as soon as construction finishes.
        /// </summary>
        private void OpenArchiveForm2(object sender, ItemClickEventArgs e)
        {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);

            var testGroupForm = new TestGroupForm();
            SplashHelper.CloseSplash(true);
            WinFormsHelpers.ShowModeless(testGroupForm, this, true, true);
        }

        /// <summary>
        /// Opens a MedicationEditForm through the standard order.
        /// </summary>
        private void OpenContractForm(object sender, ItemClickEventArgs e)
        {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);

            var medicationEditForm = new MedicationEditForm();
            SplashHelper.CloseSplash(true);
            WinFormsHelpers.ShowModeless(medicationEditForm, this, true, true);
        }

        private void OpenOrderHistoryForm(object sender, ItemClickEventArgs e)
        {
            // Supplies resource key 111697 as the second splash string before constructing the
            // CptCodeEditForm.
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(111697), false, false, ParentFormState.Locked);

            var cptCodeEditForm = new CptCodeEditForm();
            SplashHelper.CloseSplash(true);
            WinFormsHelpers.ShowModeless(cptCodeEditForm, this, true, true);
        }

        /// <summary>
        /// Opens a LoincCodeForm with a caption-only splash.
        /// </summary>
        private void OpenStockForm(object sender, ItemClickEventArgs e)
        {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);

            var loincCodeForm = new LoincCodeForm();
            SplashHelper.CloseSplash(true);
            WinFormsHelpers.ShowModeless(loincCodeForm, this, true, true);
        }

        /// <summary>
        /// Opens a WorksheetForm; as elsewhere, the main form is passed as the second ShowModeless
        /// argument.
        /// </summary>
        private void OpenTransferForm(object sender, ItemClickEventArgs e)
        {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);

            var worksheetForm = new WorksheetForm();
            SplashHelper.CloseSplash(true);
            WinFormsHelpers.ShowModeless(worksheetForm, this, true, true);
        }

        private void OpenDispatchForm(object sender, ItemClickEventArgs e)
        {
            // Supplies resource key 111740 as the second splash string before building the
            // BillingDiagnosisForm.
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(111740), false, false, ParentFormState.Locked);

            var billingDiagnosisForm = new BillingDiagnosisForm();
            SplashHelper.CloseSplash(true);
            WinFormsHelpers.ShowModeless(billingDiagnosisForm, this, true, true);
        }

        /// <summary>
        /// Opens a UnitOfMeasureForm with a caption-only splash.
        /// </summary>
        private void OpenInventoryForm(object sender, ItemClickEventArgs e)
        {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);

            var unitOfMeasureForm = new UnitOfMeasureForm();
            SplashHelper.CloseSplash(true);
            WinFormsHelpers.ShowModeless(unitOfMeasureForm, this, true, true);
        }

        private void OpenInvoiceListForm(object sender, ItemClickEventArgs e)
        {
            // Supplies resource key 111781 as the second splash string before building the
            // BillTypeEditor.
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(111781), false, false, ParentFormState.Locked);

            var billTypeEditor = new BillTypeEditor();
            SplashHelper.CloseSplash(true);
            WinFormsHelpers.ShowModeless(billTypeEditor, this, true, true);
        }

        private void OpenQuoteForm(object sender, ItemClickEventArgs e)
        {
            // Supplies resource key 111826 as the second splash string; the PayerEditorBinder
            // built below is shown as a modeless window like the forms.
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(111826), false, false, ParentFormState.Locked);

            var payerEditorBinder = new PayerEditorBinder();
            SplashHelper.CloseSplash(true);
            WinFormsHelpers.ShowModeless(payerEditorBinder, this, true, true);
        }

        private void OpenDiscountForm(object sender, ItemClickEventArgs e)
        {
            // Supplies resource key 111863 as the second splash string before building the
            // RemarkCodeForm.
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(111863), false, false, ParentFormState.Locked);

            var remarkCodeForm = new RemarkCodeForm();
            SplashHelper.CloseSplash(true);
            WinFormsHelpers.ShowModeless(remarkCodeForm, this, true, true);
        }

        private void OpenTaxForm(object sender, ItemClickEventArgs e)
        {
            // Supplies resource key 111912 as the second splash string; this last handler opens an
            // AdjustmentCodeForm in the same four steps as the rest.
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(111912), false, false, ParentFormState.Locked);

            var adjustmentCodeForm = new AdjustmentCodeForm();
            SplashHelper.CloseSplash(true);
            WinFormsHelpers.ShowModeless(adjustmentCodeForm, this, true, true);
        }
    }
}
