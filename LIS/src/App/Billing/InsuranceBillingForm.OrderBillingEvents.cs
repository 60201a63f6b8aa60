/*
 * Handles billing actions on the insurance billing form. These actions are waiving charges, adding
 * diagnoses to the first charge's order, waiving and updating billing for the listed invoice
 * orders, and assigning picked diagnoses to every listed order. Each handler first reads ids from
 * the grids on the UI thread. It then creates a service from the global provider and hands the
 * work to a helper object run on a thread-pool task. Once that task is awaited, the handler
 * refreshes the grids back on the form. Services live in using blocks, so they are disposed only
 * after the awaited task completes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using Castle.Core.Internal;
using DevExpress.XtraSplashScreen;
using LIS.Properties;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.Billing;
using MIVITIX.Core.BusinessLogic.Services.Billing.Charges;
using MIVITIX.Core.BusinessLogic.Services.Billing.OrderEntry;
using MIVITIX.Core.DataTransferObjects.Billing.Diagnosis;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;
using MIVITIX.Core.Shared.Enums.MasterFiles;
using MIVITIX.LIS.Environment;

namespace App.Billing
{
  internal partial class InsuranceBillingForm : ScannerForm
  {
    private async void NoClaimToBillEvent(object sender, EventArgs e)
    {
      // Any answer other than OK leaves the charge status unchanged.
      if (MessageDialogs.ShowMessage(Resources.AlertWaivedcharges, "", ResourceStrings.GetString2(137237), ResourceStrings.GetString2(106295), ReviewStage.Approved, MessageBoxButtons.OKCancel, "", this, SwitchState.Off) != DialogResult.OK)
        return;
      await this.UpdateChargeStatusAsync(BillingChargeStatus.Waived);
    }

    private async void AddDiagnosisEvent(object sender, EventArgs e)
    {
      ChargeScope scope = new ChargeScope();
      // Only the first charge row is used; with no rows the handler stops before any dialog opens.
      scope.Charge = this.chargeInsurances.GetRows().FirstOrDefault<ChargeInsuranceDTO>();
      if (scope.Charge == null)
        return;
      scope.OrderId = scope.Charge.OrderId;
      // A null diagnosis collection becomes an empty sequence, so the picker opens with nothing
      // preselected.
      IEnumerable<int> diagnosisIds = scope.Charge.Diagnosis?.Select<DiagnosisInsuranceDTO, int>(x => x.Id) ?? Enumerable.Empty<int>();
      using (DiagnosisPickerForm dialogueForm = new DiagnosisPickerForm(diagnosisIds, 0))
      {
        if (WinFormsHelpers.ShowDialogTracked(dialogueForm, this) != DialogResult.OK)
          return;
        List<DiagnosisDTO> list = dialogueForm.GetSelectedDiagnoses().ToList<DiagnosisDTO>();
        // An empty selection returns before any lookup, pointer or order is touched.
        if (!list.Any<DiagnosisDTO>())
          return;
        scope.DiagnosisIds = list.Select<DiagnosisDTO, int>(x => x.Id).ToList<int>();
        // The grid lookups and pointers are updated locally before the background save starts.
        this.BindDiagnosisLookups(scope.Charge, scope.DiagnosisIds);
        this.SaveDiagnosisPointers(scope.DiagnosisIds);
        using (scope.DiagnosisManager = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<DiagnosisService>())
        {
          // Awaiting inside the using block keeps the diagnosis service undisposed until
          // AddDiagnosisToOrder finishes.
          await Task.Run(new Action(scope.AddDiagnosisToOrder));
          // Visible invoice rows that the scope matches to the charge's order receive the new
          // diagnosis ids.
          this.invoiceInsurances.GetVisibleRows().Where<InvoiceInsuranceDTO>(new Func<InvoiceInsuranceDTO, bool>(scope.MatchesChargeOrder)).ToList().ForEach(new Action<InvoiceInsuranceDTO>(scope.SetDiagnosisIds));
        }
      }
    }

    private async void TransferBillingOrdersEvent(object sender, EventArgs e)
    {
      InvoiceHolder2 holder = new InvoiceHolder2();
      SplashHelper.ShowSplashForm(this, true, true, Resources.ApplyingChanges, Resources.PleaseWaitPopulatingServices, false, false, ParentFormState.Locked);
      // Order ids are copied from the grid here on the UI thread, because the background action
      // reads them from the holder.
      holder.OrderIds = this.invoiceInsurances.GetRows().Select<InvoiceInsuranceDTO, int>(x => x.Id).ToList<int>();
      ChargeSaveContext context = new ChargeSaveContext();
      context.OrderContext = holder;
      using (context.ChargeManager = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<ChargeService>())
      {
        using (context.BillingStatusService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<BillingOrderService>())
        {
          await Task.Run(new Action(context.WaiveAndUpdateBilling));
        }
      }
      // The grid is filtered only after both services are disposed, using the holder that the
      // background work used.
      this.invoiceInsurances.FilterRows(new Predicate<InvoiceInsuranceDTO>(holder.ContainsInvoiceOrderId));
      SplashHelper.CloseSplash(true);
    }

    private async void WaitOtherServicesOrderRateEvent(object sender, EventArgs e)
    {
      DiagnosisAssignment assignment = new DiagnosisAssignment();
      SplashHelper.ShowSplashForm(this, true, true, Resources.ApplyingChanges, Resources.PleaseWaitPopulatingDiagnosySourceThatServiceHasBeenSelectedhasNoForPlugin, false, true, ParentFormState.Locked);
      assignment.orderIds = this.invoiceInsurances.GetRowIds().ToList<int>();
      using (DiagnosisPickerForm dialogueForm = new DiagnosisPickerForm(null, 0))
      {
        // The splash is closed before the modal picker appears, so cancelling returns with no
        // splash left open.
        SplashHelper.CloseSplash(true);
        if (WinFormsHelpers.ShowDialogTracked(dialogueForm, this) != DialogResult.OK)
          return;
        SplashHelper.ShowSplashForm(this, true, true, Resources.ApplyingChanges, ResourceStrings.GetString2(321208), false, true, ParentFormState.Locked);
        assignment.diagnosisIds = dialogueForm.GetSelectedIds().ToList<int>();
        using (assignment.diagnosisService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<DiagnosisService>())
        {
          await Task.Run(new Action(assignment.AssignDiagnoses));
          // Charges are reloaded for the same order ids after the assignment completes, then
          // selection and the second grid are cleared.
          await this.SelectChargesAsync(assignment.orderIds, false);
          this.chargeGrid.UnSelectAllRow();
          this.chargeGrid2.Clear();
          SplashHelper.CloseSplash(true);
        }
      }
    }
  }
}
