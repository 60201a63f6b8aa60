/*
 * Submits the rows of the invoice grid for invoicing once two checks pass. A form in update mode
 * just closes. Otherwise the reload button is locked and a splash is shown. A state object holding
 * the rows and a service from a using block then runs a missing-information check on a background
 * thread. Any required results stop submission and only offer a report. Rows with canceled tests
 * lead to a three-way choice: invoice anyway, filter the grid to those rows, or cancel. Without
 * such rows, a yes/no confirmation comes before invoicing.
 */
using DevExpress.XtraSplashScreen;
using LIS.Express.Forms.Billing.Enums;
using LIS.Properties;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.Billing.Transactions.Invoices;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;
using MIVITIX.LIS.Environment;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace App.Billing
{
  internal partial class InvoiceForm2 : ScannerForm
  {
    private async void SubmitInvoices()
    {
      MissingInfoCheckState missingInfo = new MissingInfoCheckState();
      // In update mode nothing is submitted and the form simply closes.
      if (this.formStatus == InvoiceFormStatus.Update)
      {
        this.Close();
        return;
      }
      // Locked so the grid cannot be reloaded while the check and the dialogs run; every path that
      // returns without invoicing unlocks it again.
      this.reloadButton.Enabled = false;
      SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);
      missingInfo.Patients = this.invoices.GetRows().ToList();
      // The service exists only inside this using block, so the background check finishes before
      // the service is disposed.
      using (missingInfo.InvoiceService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<InvoiceClientService>())
      {
        // The check runs off the UI thread through the state object's method, and the await
        // resumes on the form's context, so the dialogs below can use the UI safely.
        List<RequiredResultDTO> requiredResultDtoList = await Task.Run<List<RequiredResultDTO>>(new Func<List<RequiredResultDTO>>(missingInfo.RunMissingInfoCheck));
        SplashHelper.CloseSplash(true);
        // Any required result blocks invoicing; the user can only choose whether to open the
        // report.
        if (requiredResultDtoList.Any<RequiredResultDTO>())
        {
          if (MessageDialogs.ShowMessage(Resources.InvoiceRejectionReport, null, ResourceStrings.GetString2(304792), null, ReviewStage.Submitted, MessageBoxButtons.YesNo, "", this.ParentForm, SwitchState.Off) != DialogResult.Yes)
          {
            this.reloadButton.Enabled = true;
            return;
          }
          SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);
          this.ShowRequiredResultsReport(requiredResultDtoList);
          this.reloadButton.Enabled = true;
          return;
        }
        // The rows are read from the grid again here rather than reusing the list given to the
        // check.
        List<InvoiceClientPatientDTO> patients = this.invoices.GetRows().ToList<InvoiceClientPatientDTO>();
        // Order ids of rows with canceled tests; the list only decides whether the warning below
        // is shown.
        List<int> list = patients.Where<InvoiceClientPatientDTO>(DelegateCache.Instance.HasCanceledTests).Select<InvoiceClientPatientDTO, int>(DelegateCache.Instance.GetInvoiceOrderId).ToList<int>();
        if (patients.Any<InvoiceClientPatientDTO>() && list.Any<int>())
        {
          MessageDialog2 ahg = new MessageDialog2(ResourceStrings.GetString2(409428), Resources.InvoiceClientCanceledTestAlert, MessageBoxButtons.YesNoCancel, SystemIcons.Warning, ResourceStrings.GetString2(137237), ResourceStrings.GetString2(308173), ResourceStrings.GetString2(106295), null, null, SwitchState.Off);
          ahg.StartPosition = FormStartPosition.CenterParent;
          switch (ahg.ShowOwnedDialog(this))
          {
            // Yes invoices every row, including those with canceled tests.
            case DialogResult.Yes:
              await this.InvoicePatientsAsync(patients);
              this.ShowCompletionMessage();
              break;
            // No invoices nothing; it sorts by the canceled-test text and filters the grid so the
            // user can review only the affected rows.
            case DialogResult.No:
              this.invoices.SortByColumn(p => p.CanceledTestFormatted, true);
              Expression<Func<InvoiceClientPatientDTO, string>> expression = p => p.CanceledTestFormatted;
              string member = ExpressionHelper.GetExpressionPath<InvoiceClientPatientDTO, string>(expression);
              DevExpress.Data.Filtering.GroupOperator groupOperator = new DevExpress.Data.Filtering.GroupOperator(DevExpress.Data.Filtering.GroupOperatorType.And, new DevExpress.Data.Filtering.CriteriaOperator[0]);
              // The criterion is Not(IsNullOrEmpty(column)) inside an And group, so rows whose
              // canceled-test text is null or empty are hidden.
              groupOperator.Operands.Add(new DevExpress.Data.Filtering.UnaryOperator(DevExpress.Data.Filtering.UnaryOperatorType.Not, new DevExpress.Data.Filtering.FunctionOperator(DevExpress.Data.Filtering.FunctionOperatorType.IsNullOrEmpty, new DevExpress.Data.Filtering.OperandProperty(member))));
              this.invoiceEditEntity.AddColumnFilter<InvoiceClientPatientDTO, string>(expression, groupOperator);
              this.reloadButton.Enabled = true;
              break;
            case DialogResult.Cancel:
              this.reloadButton.Enabled = true;
              break;
          }
        }
        else
        {
          // With no canceled tests, a plain yes/no confirmation comes before invoicing all rows.
          if (MessageDialogs.ShowMessage(ResourceStrings.GetString2(408858), ReviewStage.Rejected, MessageBoxButtons.YesNo, "", this, new object[0]) != DialogResult.Yes)
          {
            this.reloadButton.Enabled = true;
            return;
          }
          await this.InvoicePatientsAsync(patients);
          this.ShowCompletionMessage();
        }
      }
    }

    /// <summary>
    /// The invoices to check for missing billing information, and the service that checks them.
    /// </summary>
    private sealed class MissingInfoCheckState
    {
      public List<InvoiceClientPatientDTO> Patients;
      public InvoiceClientService InvoiceService;

      /// <summary>
      /// This method is passed to Task.Run and reads both fields, so Patients and InvoiceService
      /// must be set before the task starts, as the caller does just before awaiting.
      /// </summary>
      internal List<RequiredResultDTO> RunMissingInfoCheck()
      {
        return InvoiceService.CheckMissingInfo(Patients);
      }
    }
  }
}
