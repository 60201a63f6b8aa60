/*
 * Opens the main form's child windows from bar-item clicks. Each of the 29 handlers shows a splash
 * over this form, builds one child form while the splash is up, closes the splash, and then hands
 * the child to WinFormsHelpers.ShowModeless along with this form. Every splash uses caption
 * resource 14725. Six handlers also pass a second resource string as the description, and the rest
 * pass null. No field or shared state is touched, so every click builds a new window instance,
 * even if an earlier one from the same item is still open.
 */
using App.Billing;
using DevExpress.XtraBars;
using DevExpress.XtraSplashScreen;
using MIVITIX.LIS.ExpressBasicForm;

namespace LIS.Forms.Main
{
	public partial class ExpressMainForm : ExpressForm
	{
		#region Event handlers for the child forms

		/// <summary>
		/// The handler signature matches a DevExpress bar item's ItemClick event. Like every
		/// handler here, it ignores sender and e, so the item that raised the click does not change
		/// what opens.
		/// </summary>
		private void OpenChildForm01(object sender, ItemClickEventArgs e)
		{
			// The splash appears before the constructor runs, so any loading done while the child
			// form is built happens behind it. ParentFormState.Locked keeps this form locked until
			// CloseSplash is called below.
			SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);

			// This constructor call is the only step that differs between handlers, apart from the
			// optional splash description.
			CollectionSiteEditForm collectionSiteEditForm = new CollectionSiteEditForm();
			// The splash closes after construction but before showing, so the splash does not stay
			// up over the new window. Moving this line below ShowModeless would keep this form
			// locked while the child is being shown.
			SplashHelper.CloseSplash(true);

			// Passing this links the child to the main form. The handler keeps no reference to the
			// child afterwards.
			WinFormsHelpers.ShowModeless(collectionSiteEditForm, this, true, true);
		}

		/// <summary>
		/// Same splash, construct, close, show sequence as OpenChildForm01, but opening
		/// CancellationReasonForm2.
		/// </summary>
		private void OpenChildForm02(object sender, ItemClickEventArgs e)
		{
			SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);

			CancellationReasonForm2 cancellationReasonForm = new CancellationReasonForm2();
			SplashHelper.CloseSplash(true);

			WinFormsHelpers.ShowModeless(cancellationReasonForm, this, true, true);
		}

		private void OpenChildForm03(object sender, ItemClickEventArgs e)
		{
			SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);

			CustomerDetailsForm customerDetailsForm = new CustomerDetailsForm();
			SplashHelper.CloseSplash(true);

			WinFormsHelpers.ShowModeless(customerDetailsForm, this, true, true);
		}

		/// <summary>
		/// Follows the shared sequence. Only the form type, LocationEditForm, differs.
		/// </summary>
		private void OpenChildForm04(object sender, ItemClickEventArgs e)
		{
			SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);

			LocationEditForm locationEditForm = new LocationEditForm();
			SplashHelper.CloseSplash(true);

			WinFormsHelpers.ShowModeless(locationEditForm, this, true, true);
		}

		/// <summary>
		/// DataGridBindings is opened through the same window path as the editor forms, so it must
		/// be a form type that ShowModeless accepts.
		/// </summary>
		private void OpenChildForm05(object sender, ItemClickEventArgs e)
		{
			SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);

			DataGridBindings dataGridBindings = new DataGridBindings();
			SplashHelper.CloseSplash(true);

			WinFormsHelpers.ShowModeless(dataGridBindings, this, true, true);
		}

		private void OpenChildForm06(object sender, ItemClickEventArgs e)
		{
			SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);

			SpecimenTypeForm specimenTypeForm = new SpecimenTypeForm();
			SplashHelper.CloseSplash(true);

			WinFormsHelpers.ShowModeless(specimenTypeForm, this, true, true);
		}

		private void OpenChildForm07(object sender, ItemClickEventArgs e)
		{
			// Unlike most handlers, this one gives the splash a description, resource 111969, in
			// addition to the shared caption 14725. A null description, as elsewhere, leaves only
			// the caption.
			SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(111969), false, false, ParentFormState.Locked);

			BillingLifeStageForm billingLifeStageForm = new BillingLifeStageForm();
			SplashHelper.CloseSplash(true);

			WinFormsHelpers.ShowModeless(billingLifeStageForm, this, true, true);
		}

		private void OpenChildForm08(object sender, ItemClickEventArgs e)
		{
			// Uses description resource 112016 with the shared caption. The rest of the sequence
			// is unchanged.
			SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(112016), false, false, ParentFormState.Locked);

			DestinationForm destinationForm = new DestinationForm();
			SplashHelper.CloseSplash(true);

			WinFormsHelpers.ShowModeless(destinationForm, this, true, true);
		}

		private void OpenChildForm09(object sender, ItemClickEventArgs e)
		{
			SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);

			InstrumentEditForm instrumentEditForm = new InstrumentEditForm();
			SplashHelper.CloseSplash(true);

			WinFormsHelpers.ShowModeless(instrumentEditForm, this, true, true);
		}

		private void OpenChildForm10(object sender, ItemClickEventArgs e)
		{
			SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);

			ZipCodeForm zipCodeForm = new ZipCodeForm();
			SplashHelper.CloseSplash(true);

			WinFormsHelpers.ShowModeless(zipCodeForm, this, true, true);
		}

		private void OpenChildForm11(object sender, ItemClickEventArgs e)
		{
			// Uses description resource 112063 on the splash before building CommentEditForm.
			SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(112063), false, false, ParentFormState.Locked);

			CommentEditForm commentEditForm = new CommentEditForm();
			SplashHelper.CloseSplash(true);

			WinFormsHelpers.ShowModeless(commentEditForm, this, true, true);
		}

		private void OpenChildForm12(object sender, ItemClickEventArgs e)
		{
			SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);

			QuestionEditForm questionEditForm = new QuestionEditForm();
			SplashHelper.CloseSplash(true);

			WinFormsHelpers.ShowModeless(questionEditForm, this, true, true);
		}

		private void OpenChildForm13(object sender, ItemClickEventArgs e)
		{
			SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);

			TagEditForm tagEditForm = new TagEditForm();
			SplashHelper.CloseSplash(true);

			WinFormsHelpers.ShowModeless(tagEditForm, this, true, true);
		}

		private void OpenChildForm14(object sender, ItemClickEventArgs e)
		{
			SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);

			// The local is named patientAuditForm, but the type built is PatientAuditEntryView.
			// Any type placed here must still derive from what ShowModeless expects.
			PatientAuditEntryView patientAuditForm = new PatientAuditEntryView();
			SplashHelper.CloseSplash(true);

			WinFormsHelpers.ShowModeless(patientAuditForm, this, true, true);
		}

		private void OpenChildForm15(object sender, ItemClickEventArgs e)
		{
			SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);

			// Opens TestAuditEntriesForm with the null-description splash, like the other audit
			// view above.
			TestAuditEntriesForm testAuditEntriesForm = new TestAuditEntriesForm();
			SplashHelper.CloseSplash(true);

			WinFormsHelpers.ShowModeless(testAuditEntriesForm, this, true, true);
		}

		private void OpenChildForm16(object sender, ItemClickEventArgs e)
		{
			SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);

			CaseEditForm caseEditForm = new CaseEditForm();
			SplashHelper.CloseSplash(true);

			WinFormsHelpers.ShowModeless(caseEditForm, this, true, true);
		}

		private void OpenChildForm17(object sender, ItemClickEventArgs e)
		{
			// Uses description resource 112102 with the shared caption before building
			// ReportCenterForm.
			SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(112102), false, false, ParentFormState.Locked);

			ReportCenterForm reportCenterForm = new ReportCenterForm();
			SplashHelper.CloseSplash(true);

			WinFormsHelpers.ShowModeless(reportCenterForm, this, true, true);
		}

		private void OpenChildForm18(object sender, ItemClickEventArgs e)
		{
			SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);

			// Unlike the other handlers, this constructor takes one argument, and null is passed
			// for it. A change to that parameter affects only this call and the one in
			// OpenChildForm19.
			TransmissionLogForm3 transmissionLogForm = new TransmissionLogForm3(null);
			SplashHelper.CloseSplash(true);

			WinFormsHelpers.ShowModeless(transmissionLogForm, this, true, true);
		}

		private void OpenChildForm19(object sender, ItemClickEventArgs e)
		{
			SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);

			// Same null-argument construction as OpenChildForm18, but for TransmissionLogForm
			// rather than TransmissionLogForm3. Two separate menu items therefore open two
			// different log window types.
			TransmissionLogForm transmissionLogForm = new TransmissionLogForm(null);
			SplashHelper.CloseSplash(true);

			WinFormsHelpers.ShowModeless(transmissionLogForm, this, true, true);
		}

		private void OpenChildForm20(object sender, ItemClickEventArgs e)
		{
			SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);

			// IxteVoPublisher is opened the same way as the editor and log windows.
			IxteVoPublisher ixteVoPublisher = new IxteVoPublisher();
			SplashHelper.CloseSplash(true);

			WinFormsHelpers.ShowModeless(ixteVoPublisher, this, true, true);
		}

		private void OpenChildForm21(object sender, ItemClickEventArgs e)
		{
			SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);

			// Opens CaseOrderForm with the shared caption and no description.
			CaseOrderForm caseOrderForm = new CaseOrderForm();
			SplashHelper.CloseSplash(true);

			WinFormsHelpers.ShowModeless(caseOrderForm, this, true, true);
		}

		private void OpenChildForm22(object sender, ItemClickEventArgs e)
		{
			SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);

			// Opens LabelTestGroupEditForm. The sibling handler below opens LabelFormatEditor the
			// same way.
			LabelTestGroupEditForm labelTestGroupEditForm = new LabelTestGroupEditForm();
			SplashHelper.CloseSplash(true);

			WinFormsHelpers.ShowModeless(labelTestGroupEditForm, this, true, true);
		}

		private void OpenChildForm23(object sender, ItemClickEventArgs e)
		{
			SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);

			// Builds LabelFormatEditor while the splash is shown, with no description.
			LabelFormatEditor labelFormatEditor = new LabelFormatEditor();
			SplashHelper.CloseSplash(true);

			WinFormsHelpers.ShowModeless(labelFormatEditor, this, true, true);
		}

		private void OpenChildForm24(object sender, ItemClickEventArgs e)
		{
			// Uses description resource 112133 on the splash before building PatientTransferForm.
			SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(112133), false, false, ParentFormState.Locked);

			PatientTransferForm patientTransferForm = new PatientTransferForm();
			SplashHelper.CloseSplash(true);

			WinFormsHelpers.ShowModeless(patientTransferForm, this, true, true);
		}

		private void OpenChildForm25(object sender, ItemClickEventArgs e)
		{
			SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);

			// Opens DocumentEditForm with the null-description splash.
			DocumentEditForm documentEditForm = new DocumentEditForm();
			SplashHelper.CloseSplash(true);

			WinFormsHelpers.ShowModeless(documentEditForm, this, true, true);
		}

		private void OpenChildForm26(object sender, ItemClickEventArgs e)
		{
			// Uses description resource 112190 with the shared caption before building
			// ActionLogForm. This is the last of the six handlers that supply a description.
			SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(112190), false, false, ParentFormState.Locked);

			ActionLogForm actionLogForm = new ActionLogForm();
			SplashHelper.CloseSplash(true);

			WinFormsHelpers.ShowModeless(actionLogForm, this, true, true);
		}

		private void OpenChildForm27(object sender, ItemClickEventArgs e)
		{
			SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);

			// Opens EdiBillingLogForm. The App.Billing using directive at the top brings billing
			// types such as this one and BillingLifeStageForm into scope.
			EdiBillingLogForm ediBillingLogForm = new EdiBillingLogForm();
			SplashHelper.CloseSplash(true);

			WinFormsHelpers.ShowModeless(ediBillingLogForm, this, true, true);
		}

		private void OpenChildForm28(object sender, ItemClickEventArgs e)
		{
			SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);

			// Opens LockedOrderTestsForm. The next handler opens LockedOrdersForm through the
			// identical sequence.
			LockedOrderTestsForm lockedOrderTestsForm = new LockedOrderTestsForm();
			SplashHelper.CloseSplash(true);

			WinFormsHelpers.ShowModeless(lockedOrderTestsForm, this, true, true);
		}

		private void OpenChildForm29(object sender, ItemClickEventArgs e)
		{
			SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);

			// The last handler in the region builds LockedOrdersForm and closes the splash before
			// showing it, like every handler above.
			LockedOrdersForm lockedOrdersForm = new LockedOrdersForm();
			SplashHelper.CloseSplash(true);

			// Each click opens another LockedOrdersForm, because no handler checks whether one is
			// already open.
			WinFormsHelpers.ShowModeless(lockedOrdersForm, this, true, true);
		}

		#endregion
	}
}
