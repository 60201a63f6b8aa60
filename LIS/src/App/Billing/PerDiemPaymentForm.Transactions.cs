/*
 * Loads per-diem payment data from a PaymentPerDiemService on a worker thread and puts it into the
 * form, either as detail fields for one payment or as rows in the payment list.
 * OpenTransactionAsync calls BeginEdit first and then fetches and fills the payment details. A
 * splash form is shown while the list and transaction window load.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

using DevExpress.XtraSplashScreen;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.Billing.Transactions.Payments;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Payments;
using MIVITIX.Core.Shared.Enums.Transactions;
using MIVITIX.LIS.Environment;

namespace App.Billing
{
  internal partial class PerDiemPaymentForm
  {
    internal async Task EditTransactionAsync(int paymentId, bool isCorrection, BillingTransactionTypePerDiem payTransactionType)
    {
      using (var service = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<PaymentPerDiemService>())
      {
        // Task.Run keeps the blocking service call off the UI thread, and the service stays open
        // until the result has been applied.
        PaymentPerDiemInfoDTO resultPaymentPerDiem = await Task.Run(() => service.GetInfoByPaid(paymentId, payTransactionType));
        FillPaymentDetails(resultPaymentPerDiem);
        ConfigureColumnsForType(transactionType);
      }
    }

    internal async Task LoadPerDiemListAsync(IEnumerable<int> paymentPerDiemIDs)
    {
      // Except drops IDs already visible and any duplicates, so requested {3,5,5,8} with visible
      // {5} gives [3,8].
      List<int> missingPaymentPerDiemIDs = paymentPerDiemIDs.Except(paymentList.GetVisibleRows().Select(p => p.Id)).ToList();
      // If every requested ID is already shown, this returns before any splash or service call.
      if (!missingPaymentPerDiemIDs.Any())
      {
        return;
      }

      SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Unlocked);
      using (var service = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<PaymentPerDiemService>())
      {
        IList<PaymentPerDiemDTO> paymentPerDiemList = await Task.Run(() => service.GetInvoicesInfo(missingPaymentPerDiemIDs));
        paymentList.BindRows(paymentPerDiemList);
        paymentList.RefreshView();
      }
      SplashHelper.CloseSplash(true);
    }

    private async Task OpenTransactionAsync(int paymentId, BillingTransactionTypePerDiem payTransactionType, bool isCorrection)
    {
      // BeginEdit runs before the details are fetched and filled.
      BeginEdit(paymentId, payTransactionType, isCorrection);
      await EditTransactionAsync(paymentId, isCorrection, payTransactionType);
    }

    private async void ShowPerDiemTransactions()
    {
      SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Unlocked);
      // Single throws unless the list holds exactly one row ID.
      using (PerDiemTransactionsForm transactionsForm = await PerDiemTransactionsForm.CreateAsync(paymentList.GetRowIds().Single(), BillingTransactionTypePerDiem.Payment))
      {
        // The splash closes once the transactions form is built, before the modal dialog opens.
        SplashHelper.CloseSplash(true);
        WinFormsHelpers.ShowDialogTracked(transactionsForm, this);
      }
    }
  }
}
