/*
 * Runs the per-order actions of the billing order grid on the items returned by
 * orderSearchSource.GetItems(). Every handler returns early on an empty selection, then shows a
 * locked splash over the grid's parent form, awaits the operation or the creation of a dialog, and
 * closes the splash. Four handlers then show a tracked modal dialog, and three of them reload the
 * grid afterwards, two only under a condition.
 */
namespace App.Billing;

using System.Collections.Generic;
using System.Linq;
using DevExpress.XtraSplashScreen;
using LIS.Express.Forms.Orders.Enums;
using MIVITIX.Core.DataTransferObjects;
using MIVITIX.Core.DataTransferObjects.Billing.Orders;
using MIVITIX.Core.Shared.Enums;

internal partial class BillingOrderActions : GridEditForm
{
  /// <summary>
  /// Links the cases of all selected orders in one call; the splash stays up until the await
  /// completes, and the grid is not reloaded.
  /// </summary>
  private async void LinkSelectedOrderCases()
  {
    List<BillingOrderSearchDTO> orders = orderSearchSource.GetItems().ToList<BillingOrderSearchDTO>();
    if (!orders.Any<BillingOrderSearchDTO>())
      return;
    // The ids come from DelegateCache's GetOrderRecordId selector, and the lazy sequence is
    // materialized by the ToArray call below.
    IEnumerable<int> orderIds = orders.Select<BillingOrderSearchDTO, int>(DelegateCache.Instance.GetOrderRecordId);
    SplashHelper.ShowSplashForm(gridEditor.ParentForm, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);
    await CaseLinkHelpers.LinkOrderCasesAsync(gridEditor.ParentForm, orderIds.ToArray<int>());
    SplashHelper.CloseSplash(true);
  }

  /// <summary>
  /// Only the first selected order is opened, so selecting three orders edits the charges of just
  /// the first one.
  /// </summary>
  private async void EditSelectedOrderCharges()
  {
    BillingOrderSearchDTO first = orderSearchSource.GetItems().FirstOrDefault<BillingOrderSearchDTO>();
    if (first == null)
      return;
    SplashHelper.ShowSplashForm(gridEditor.ParentForm, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);
    using (ChargeOrderForm chargeForm = await ChargeOrderForm.CreateAsync(first.Id, true))
    {
      // Closing the splash inside the using block, after creation has finished but before
      // ShowDialogTracked, keeps it from sitting over the modal dialog.
      SplashHelper.CloseSplash(true);
      WinFormsHelpers.ShowDialogTracked(chargeForm, gridEditor.ParentForm);
      // The grid is reloaded only when the closed form still reports HasUnsavedChanges; otherwise
      // the current rows are kept.
      if (chargeForm.HasUnsavedChanges)
        gridEditor.ReloadData();
    }
  }

  private async void ShowSelectedOrderComments()
  {
    List<BillingOrderSearchDTO> orders = orderSearchSource.GetItems().ToList<BillingOrderSearchDTO>();
    if (!orders.Any<BillingOrderSearchDTO>())
      return;
    // These ids come from the GetRowId selector, not the GetOrderRecordId or GetAnchorId selectors
    // the other handlers use.
    List<int> orderIds = orders.Select<BillingOrderSearchDTO, int>(DelegateCache.Instance.GetRowId).ToList<int>();
    SplashHelper.ShowSplashForm(gridEditor.ParentForm, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);
    using (OrderCommentsForm commentsForm = await OrderCommentsForm.CreateAsync(orderIds))
    {
      SplashHelper.CloseSplash(true);
      WinFormsHelpers.ShowDialogTracked(commentsForm, gridEditor.ParentForm);
    }
  }

  private async void ShowSelectedOrderInvoices()
  {
    List<BillingOrderSearchDTO> orders = orderSearchSource.GetItems().ToList<BillingOrderSearchDTO>();
    if (!orders.Any<BillingOrderSearchDTO>())
      return;
    List<int> orderIds = orders.Select<BillingOrderSearchDTO, int>(DelegateCache.Instance.GetAnchorId).ToList<int>();
    SplashHelper.ShowSplashForm(gridEditor.ParentForm, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);
    bool invoiceWindowShown = false;
    // The billing type of the first selected order picks the invoice form for every id. For
    // example, if it is Client, all ids go to InvoiceForm2, whatever the other orders' types are.
    switch (orders.First<BillingOrderSearchDTO>().OrderBillTo)
    {
      case BillingType.Insurance:
        using (InvoiceInsuranceForm insuranceForm = await InvoiceInsuranceForm.CreateAsync(orderIds, false))
        {
          SplashHelper.CloseSplash(true);
          insuranceForm.AutoCalculate = false;
          WinFormsHelpers.ShowDialogTracked(insuranceForm, gridEditor.ParentForm);
          invoiceWindowShown = true;
        }
        break;
      case BillingType.Client:
        using (InvoiceForm2 clientForm = await InvoiceForm2.Task_ctor_with_ids(false, orderIds, true))
        {
          SplashHelper.CloseSplash(true);
          clientForm.autoRefresh = false;
          WinFormsHelpers.ShowDialogTracked(clientForm, gridEditor.ParentForm);
          invoiceWindowShown = true;
        }
        break;
      case BillingType.Patient:
        using (InvoiceForm3 patientForm = await InvoiceForm3.CreateAndRunAsync(false, orderIds, true))
        {
          SplashHelper.CloseSplash(true);
          patientForm.CloseWhenDone = false;
          WinFormsHelpers.ShowDialogTracked(patientForm, gridEditor.ParentForm);
          invoiceWindowShown = true;
        }
        break;
      default:
        // For an unrecognised billing type no window opens, so only the splash is closed and
        // invoiceWindowShown stays false, which skips the reload.
        SplashHelper.CloseSplash(true);
        break;
    }
    if (invoiceWindowShown)
      gridEditor.ReloadData();
  }

  private async void EditSelectedOrder()
  {
    List<BillingOrderSearchDTO> list = orderSearchSource.GetItems().ToList<BillingOrderSearchDTO>();
    // Exactly one order is required; a selection of zero or of two or more does nothing.
    if (list.Count != 1)
      return;
    int orderId = list.First<BillingOrderSearchDTO>().Id;
    SplashHelper.ShowSplashForm(gridEditor.ParentForm, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);
    using (OrderRequisitionForm2 orderEditor = new OrderRequisitionForm2())
    {
      SplashHelper.CloseSplash(true);
      await orderEditor.ShowOrder(gridEditor.ParentForm, OrderEditSource.Default, orderId, true);
    }
    // This reload runs after the editor is disposed, whether or not the order was changed.
    gridEditor.ReloadData();
  }
}
