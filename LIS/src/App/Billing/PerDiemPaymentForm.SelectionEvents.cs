/*
 * Drives the per-diem payment form's interactive behavior from grid-selection, ribbon-button and
 * editor events. Selection changes decide which grid columns and buttons are available. The
 * payment method and client-source editors decide which input panels show and whether client name
 * and address are filled from the grid rows. Selected rows can have their whole balance written
 * off. The dialog and editor defaults are reset as well.
 */
using DevExpress.XtraSplashScreen;
using LIS.Express.Core.ExpressGridEditEntity;
using MIVITIX.Core.BusinessLogic.Utils;
using MIVITIX.Core.DataTransferObjects;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Payments;
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Shared;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.Core.Shared.Enums.Transactions;
using MIVITIX.Core.Shared.Enums.Transactions.Payments;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace App.Billing {
internal partial class PerDiemPaymentForm : ScannerForm {
  /// <summary>
  /// For each selected row that passes the client filter, the full balance replaces any prior
  /// adjustment and the balance becomes zero, so a balance of 40 gives adjustment 40, balance 0;
  /// the layout is saved afterwards.
  /// </summary>
  private void WriteOffBalances(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
    PerDiemPaymentForm.SelectedIdFilterScope scope = new PerDiemPaymentForm.SelectedIdFilterScope();
    scope.ClientIds = paymentList.GetRowIds().ToList();
    foreach (PaymentPerDiemDTO paymentPerDiemDTO in paymentList.GetSelectedRows3().Where(scope.IsClientSelected)) {
      paymentPerDiemDTO.Adjustment = paymentPerDiemDTO.Balance;
      paymentPerDiemDTO.Balance = decimal.Zero;
    }
    paymentList.SaveLayout();
  }
  
  private void OpenClientDialog(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
    SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);
    // Uses the first grid row's client, so an empty grid makes First throw; the splash is closed
    // before the dialog opens so it does not sit over the modal view.
    AccountManagementClientTransactionsView view = new AccountManagementClientTransactionsView(paymentList.GetRows().First<PaymentPerDiemDTO>().ClientId);
    SplashHelper.CloseSplash(true);
    DialogResult result = WinFormsHelpers.ShowDialogTracked(view, this);
  }
  
  private void ExecuteAsync(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
      // Runs the internal-comment handler directly and synchronously with the same sender and
      // arguments.
      this.OnAddInternalComment(sender, e);
  }
  
  private void OnPaymentMethodChanged(object sender, EventArgs e) {
    // The combo's edit value is converted to text and parsed back into a PaymentMethod; any method
    // not listed falls to the default branch, which shows only the bank panel.
    switch (EnumHelper.StringToValue<PaymentMethod>(this.paymentMethodCombo.EditValue.ToString())) {
      case PaymentMethod.Cash:
      case PaymentMethod.FamilyAbroad:
        this.bankPanel.Visible = false;
        this.cardPanel.Visible = false;
        this.addressControl.Visible = false;
        break;
      case PaymentMethod.Transferential:
        this.bankPanel.Visible = false;
        this.cardPanel.Visible = true;
        this.addressControl.Visible = true;
        break;
      default:
        this.bankPanel.Visible = true;
        this.cardPanel.Visible = false;
        this.addressControl.Visible = false;
        break;
    }
  }
  
  private void OnRowSelected(object sender, RowselectedEventArgs e) {
    // Three columns appear once at least one row is selected, while the next three appear only for
    // exactly one row.
    this.paymentList.SetColumnsVisibility(e.RowCount >= 1, new string[] { ResourceStrings.GetString2(336206), ResourceStrings.GetString2(336131), ResourceStrings.GetString2(336390) });
    this.paymentList.SetColumnsVisibility(e.RowCount == 1, new string[] { ResourceStrings.GetString2(336288), ResourceStrings.GetString2(336237), ResourceStrings.GetString2(336337) });
    // Enabled when canSave is true, or otherwise when at least one row is selected; with canSave
    // false and no selection it is disabled.
    this.processButton.Enabled = ((!this.canSave ? (e.RowCount >= 1 ? true : false) : true) ? true : false);
    this.lookupButton.Enabled = e.RowCount >= 1;
  }
  
  private void OnClientSourceChanged(object sender, EventArgs e) {
    IEnumerable<PaymentPerDiemDTO> dtos = this.paymentList.GetRows();
    Func<PaymentPerDiemDTO, int> func;

    func = (PerDiemPaymentForm.DelegateCache.SelectRecordId ?? (PerDiemPaymentForm.DelegateCache.SelectRecordId = new Func<PaymentPerDiemDTO, int>(PerDiemPaymentForm.DelegateCache.Instance.GetOwnerClientId)));
    
    // Continues only when every row shares one owner client id; an empty grid counts zero distinct
    // ids and returns, which keeps the First call below from failing.
    if (dtos.Select<PaymentPerDiemDTO, int>(func).Distinct<int>().Count<int>() != 1)
      return;
    PaymentPerDiemDTO paymentPerDiemDto = this.paymentList.GetRows().First<PaymentPerDiemDTO>();
    string editValue = this.clientSourceGroup.EditValue.ToString();
    // One client-source value fills name and address from the first row, a second clears them, and
    // any other value leaves them unchanged.
    if (!(editValue != ResourceStrings.GetString2(147337)))
    {
      this.clientNameBox.Text = paymentPerDiemDto.ClientName;
      this.addressControl.Fill(paymentPerDiemDto.Address, paymentPerDiemDto.ZipCodeExtra, paymentPerDiemDto.ZipCodeId, paymentPerDiemDto.CityId, paymentPerDiemDto.StateId, paymentPerDiemDto.CountryId);
    }
    else
    {
      if (editValue != ResourceStrings.GetString2(336516))
        return;
      this.clientNameBox.Text = string.Empty;
      this.addressControl.ClearAll();
    }
  }
  
  /// <summary>
  /// Passing false keeps the chosen payment method but still resets card type, both dates to now,
  /// and the amount.
  /// </summary>
  private void InitializeDefaults(bool resetPaymentMethod = true) {
    if (resetPaymentMethod)
      this.paymentMethodCombo.EditValue = new EnumItem(EnumHelper.ValueToString<PaymentMethod>(PaymentMethod.Cash, true), PaymentMethod.Cash);
    this.cardTypeEdit.EditValue = new EnumItem(EnumHelper.ValueToString<BillingCreditCardType>(BillingCreditCardType.Visa, true), BillingCreditCardType.Visa);
    this.checkDateEdit.EditValue = DateTime.Now;
    this.expirationDateEdit.EditValue = DateTime.Now;
    this.amountTextBox.ClearText();
  }
  
  protected override void Dispose(bool disposing) {
    if (disposing)
    {
      // Releases the designer-created components before the base form disposes itself.
      IContainer container = this.components;
      if (container != null)
        container.Dispose();
    }
    base.Dispose(disposing);
  }
}
}
