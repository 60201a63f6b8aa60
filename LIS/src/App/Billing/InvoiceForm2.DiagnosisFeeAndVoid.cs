/*
 * Handles diagnosis assignment, travel fees and void claims for the invoice form. Each action
 * shows a locked splash while it reads the selected invoice rows, closes the splash to show a
 * modal dialog, and then reopens it for the follow-up work. After diagnoses or a void claim are
 * applied, the form re-runs its billing rules on the affected rows through RunRulesAsync before
 * closing the splash.
 */
using DevExpress.XtraSplashScreen;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.Billing;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Environment;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace App.Billing
{
	internal partial class InvoiceForm2 : ScannerForm
	{
		#region Source Methods
		public async void AddDiagnosis()
		{
			var context = new DiagnosisContext();
			SplashHelper.ShowSplashForm( this, true, true, ResourceStrings.GetString2( 14725 ), ResourceStrings.GetString2( 409252 ), false, true, ParentFormState.Locked );
			// Order ids are read before the picker opens, so the diagnoses go to the rows selected
			// when the action started.
			context.OrderIds = invoices.GetRowIds().ToList();
			using ( var dialog = new DiagnosisPickerForm( null, 0 ) )
			{
				SplashHelper.CloseSplash( true );
				// The splash is already closed at this point, so a cancelled picker returns with
				// nothing left open.
				if ( WinFormsHelpers.ShowDialogTracked( dialog, this ) != DialogResult.OK ) return;
				SplashHelper.ShowSplashForm( this, true, true, ResourceStrings.GetString2( 14725 ), ResourceStrings.GetString2( 321208 ), false, true, ParentFormState.Locked );
				context.DiagnosisIds = dialog.GetSelectedIds().ToList();
				context.Diagnoses = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<DiagnosisService>();
				// The service is disposed after the rules run, so it must stay alive until
				// RunRulesAsync finishes.
				using ( context.Diagnoses )
				{
					// Runs the update on the thread pool so the form stays responsive; the await
					// then resumes on the UI thread for the grid calls that follow.
					await Task.Run( () => context.AddDiagnosesToOrders() );
					await RunRulesAsync( context.OrderIds, true );
					invoiceEditEntity.UnSelectAllRow();
					chargeEditEntity.Clear();
					SplashHelper.CloseSplash( true );
				}
			}
		}

		public async void AddPatientDiagnosis()
		{
			var context = new DiagnosisAssignment();
			SplashHelper.ShowSplashForm( ParentForm, true, true, ResourceStrings.GetString2( 14725 ), ResourceStrings.GetString2( 409252 ), false, true, ParentFormState.Locked );
			// These are patient keys from each row, so diagnoses attach to patients rather than
			// orders; rules later use record keys read from the rows again.
			context.OrderIds = invoices.GetRows().Select( DelegateCache.Instance.GetInvoicePatientKey ).ToList();
			using ( var dialog = new DiagnosisPickerForm( null, 0 ) )
			{
				SplashHelper.CloseSplash( true );
				if ( WinFormsHelpers.ShowDialogTracked( dialog, this ) != DialogResult.OK ) return;
				SplashHelper.ShowSplashForm( this, true, true, ResourceStrings.GetString2( 14725 ), ResourceStrings.GetString2( 321208 ), false, true, ParentFormState.Locked );
				context.DiagnosisIds = dialog.GetSelectedIds().ToList();
				context.DiagnosisService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<DiagnosisService>();
				// Unlike AddDiagnosis, the service is disposed before the rules run, since
				// RunRulesAsync does not receive it.
				using ( context.DiagnosisService )
				{
					await Task.Run( () => context.AssignDiagnoses() );
				}
				invoiceEditEntity.UnSelectAllRow();
				await RunRulesAsync( invoices.GetRows().Select( DelegateCache.Instance.GetInvoiceRecordKey ), true );
				SplashHelper.CloseSplash( true );
			}
		}

		public async void AddTravelFee()
		{
			SplashHelper.ShowSplashForm( this, true, true, ResourceStrings.GetString2( 14725 ), null, false, false, ParentFormState.Locked );

			using ( var _frm = new TravelFeeForm2( TravelFeeType.Invoice, null ) )
			{
				// The handler is attached before the dialog opens so a fee calculated inside it
				// triggers OnDataLoaded on this form.
				_frm.FeeCalculated += OnDataLoaded;
				SplashHelper.CloseSplash( true );
				WinFormsHelpers.ShowDialogTracked( _frm, this );
			}
		}

		public async void CreateVoidClaim()
		{
			// Ids are copied to an array so the same set is used for the rules rerun after the
			// void dialog closes.
			var getSelectedIds = invoices.GetRowIds().ToArray();
			SplashHelper.ShowSplashForm( this, true, true, ResourceStrings.GetString2( 14725 ), ResourceStrings.GetString2( 391095 ), false, false, ParentFormState.Locked );
			// The orders form is built asynchronously with status Billed while the splash is
			// shown, and disposed once its dialog closes.
			using ( var frm = await BillingOrdersForm.ProcessOrdersAsync( getSelectedIds, BillingStatus.Billed, false ) )
			{
				SplashHelper.CloseSplash( true );
				WinFormsHelpers.ShowDialogTracked( frm, this );
			}
			SplashHelper.ShowSplashForm( this, true, true, ResourceStrings.GetString2( 14725 ), null, false, false, ParentFormState.Locked );

			await RunRulesAsync( getSelectedIds, true );
			SplashHelper.CloseSplash( true );
		}
		#endregion
	}
}
