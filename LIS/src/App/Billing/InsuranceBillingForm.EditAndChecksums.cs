/*
 * Handles the billing form's toolbar actions for internal comments, charge details, billing rules,
 * CPT codes, modifiers and diagnosis pointers, and decides whether the form may close. Each charge
 * action reads one charge row from chargeInsurances, shows a splash that locks the form and opens
 * a modal editor. Some actions then reload or reset data. Stored checksums on each visible invoice
 * and its charges act as a baseline. UpdateChargeChecksums and UpdateInvoiceChecksums set that
 * baseline, and OnClosing recomputes the checksums, so a row counts as changed only relative to
 * the last time those methods ran.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using Castle.Core.Internal;
using DevExpress.XtraBars;
using DevExpress.XtraSplashScreen;
using LIS.Express.Controls.ButtonComments;
using LIS.Express.ViewModels.InternalComments;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.Billing;
using MIVITIX.Core.DataTransferObjects.Billing;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;
using MIVITIX.Core.DataTransferObjects.Common.Comments;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Environment;
using MIVITIX.LIS.Logging.NLog;

namespace App.Billing;
internal partial class InsuranceBillingForm : ScannerForm
{
	/// <summary>
	/// Collects the order ids from invoiceInsurances and returns without showing anything when
	/// there are none. The splash is closed before the modal comment dialog opens, so it does not
	/// sit over the dialog.
	/// </summary>
	private void ShowInternalComments(object sender, ItemClickEventArgs e)
	{
		IEnumerable<int> ordersIds = invoiceInsurances.GetRowIds();

		if(!ordersIds.Any())
			return;

		SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(273647), false, false, ParentFormState.Locked);

		using CommentDialog formOrder = new CommentDialog();
		formOrder.SetCommentType(TypeComment.TabComment);
		formOrder.LoadForLocation<OrderInternalCommentDTO, OrderInternalCommentGridDTO>(LocationType.Order, ResourceStrings.GetString2(310034));
		formOrder.SetSelectedIds(ordersIds);
		SplashHelper.CloseSplash(true);
		WinFormsHelpers.ShowDialogTracked(formOrder, this);
	}
	
	private void ShowChargeDetails(object sender, ItemClickEventArgs e)
	{
		// Single() throws unless GetRows returns exactly one charge row.
		ChargeInsuranceDTO InvoiceInsurance = chargeInsurances.GetRows().Single();

		SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(339035), false, true, ParentFormState.Locked);

		bool dialogResult = OrderSelectionHelper.EditBillingCharge(this, InvoiceInsurance.ChargeType, InvoiceInsurance.ChargeId, default(BillingType));

		// Pending invoices are reset once the editor returns, whatever it returned.
		ResetPendingInvoices();
	}
	
	private void EditCharge(object sender, ItemClickEventArgs e)
	{
		ChargeInsuranceDTO InvoiceInsurance = chargeInsurances.GetRows().Single();
		// A ChargeId of zero returns here, before any splash is shown.
		if (InvoiceInsurance.ChargeId == 0) return;
		SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(339080), false, true, ParentFormState.Locked);
		using BillingRuleEditForm form = new BillingRuleEditForm(InvoiceInsurance.ChargeId);
		SplashHelper.CloseSplash(true);
		DialogResult dialogResult = WinFormsHelpers.ShowDialogTracked(form, ParentForm);
	}

	private void EditCptCode(object sender, ItemClickEventArgs e)
	{
		ChargeInsuranceDTO chargeDto = chargeInsurances.GetRows().Single();
		// A charge without a CPT code id opens nothing.
		if (!chargeDto.CptCodeId.HasValue) return;
		SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(344780), false, true, ParentFormState.Locked);
		using (AgeSelectionForm form = new AgeSelectionForm(chargeDto.CptCodeId))
		{
			SplashHelper.CloseSplash(true);
			DialogResult dialogResult = WinFormsHelpers.ShowDialogTracked(form, ParentForm);
		}
		// Charges are reloaded after the dialog closes, whatever its result.
		ReloadCharges(true);
	}

	private void RefreshOnIdle()
	{
		// Raises the row-selected events through InvokeOnUiThread3, which passes it
		// RaiseRowSelectedEvents as an Action.
		InvokeOnUiThread3(new Action(RaiseRowSelectedEvents));
	}

	#region Manejadores de eventos

	/// <summary>
	/// A close that is already cancelled goes straight to the base class. While IsLoaded is true, a
	/// message is shown and closing is always cancelled. Otherwise the user is asked to confirm
	/// only when a checksum differs, and a No answer cancels. Exceptions are logged and swallowed,
	/// which also skips base.OnClosing.
	/// </summary>
	protected override void OnClosing(CancelEventArgs e)
	{
		try
		{
			if (!e.Cancel)
			{
				if (IsLoaded)
				{
					DialogResult result = MessageDialogs.ShowMessage(ResourceStrings.GetString2(339129), ReviewStage.Approved, MessageBoxButtons.OK, "", this);
					e.Cancel = true;
					return;
				}
				// Short-circuits, so invoice checksums are computed only when every charge
				// checksum matches.
				bool hasChanges = HasChargeChecksumMismatch() || HasInvoiceChecksumMismatch();
				e.Cancel = hasChanges && NotificationDialogs.ShowNotification(ItemStyle.Enabled, DialogResult.Yes, this) == DialogResult.No;
			}
			base.OnClosing(e);
		}
		catch (Exception exception)
		{
			LISLogger.WriteErrorLog(exception, null);
		}
	}

	#endregion
	
	#region Componente DevExpress: RepositoryItemComboBox

	/// <summary>
	/// Builds a new list of active modifiers from the service on every call.
	/// </summary>
	private IList<ModifierDTO> GetActiveModifiers()=>  GlobalConfiguration.Current.Services.Get<IProviderService>().Create<ModifierService>().GetActives().ToList();

	/// <summary>
	/// Walks the four pointer slots with keys such as "12_5_3" for order 12, charge 5, slot 3. Only
	/// slots with an existing editor are updated. Each such editor gets the charge's diagnoses
	/// whose Id is in allowedIds, or an empty source when Diagnosis is null.
	/// </summary>
	private void BindDiagnosisLookups(ChargeInsuranceDTO charge, IList<int> allowedIds)
	{
		for (int i = 1; i <= 4; i++)
		{
			string key = $"{charge.OrderId}_{charge.Id}_{i}";
			{
				if (diagnosisLookUpEditors.ContainsKey(key))
				{
					List<DiagnosisInsuranceDTO> dataSource =
						charge?.Diagnosis?.Where(x => allowedIds.Contains(x.Id)).ToList();
					diagnosisLookUpEditors[key].DataSource = dataSource ?? Enumerable.Empty<DiagnosisInsuranceDTO>();
				}
			}
		}
	}
	
	/// <summary>
	/// Writes the first four ids into the four pointer fields, and any missing position gets 0. For
	/// example, [7, 9] stores 7, 9, 0 and 0. Ids after the fourth are ignored.
	/// </summary>
	private void SaveDiagnosisPointers(IList<int> ids)
	{
		var coneypointer1 = ids.ElementAtOrDefault(0);
		var coneypointer2 = ids.ElementAtOrDefault(1);
		var coneypointer3 = ids.ElementAtOrDefault(2);
		var coneypointer4 = ids.ElementAtOrDefault(3);
		chargeInsurances.SetFieldValue("ordq_cony_pointer1", coneypointer1);
		chargeInsurances.SetFieldValue("ordq_cony_pointer2", coneypointer2);
		chargeInsurances.SetFieldValue("ordq_cony_pointer3", coneypointer3);
		chargeInsurances.SetFieldValue("ordq_cony_pointer4", coneypointer4);
	}

	#endregion
	
	#region Boton de edicion de codigos de modificador

	private void SaveModifiers(object sender, ItemClickEventArgs e)
	{
		IEnumerable<ModifierDTO> modifiers = OrderSelectionHelper.PickModifiers(this);

		// A null result from the picker leaves the modifiers unchanged.
		if (modifiers == null)
			return;
		string[] seleccion = modifiers.Select(x => x.Code).ToArray();
		StoreModifierCodes(seleccion);
	}
	
	/// <summary>
	/// Assigns the same array to every row from GetRows, then stores the codes comma-joined, so
	/// {"A","B"} becomes "A,B". A null array gives an empty string.
	/// </summary>
	private void StoreModifierCodes(string[] modifier)
	{
		chargeInsurances.GetRows().ToList().ForEach(x => x.Modifiers = modifier);

		var stringJoin = (modifier != null ? string.Join(",", modifier) : string.Empty);
		chargeInsurances.SetFieldValue("ordq_cony_modifiers", stringJoin);
	}

	#endregion
	
	#region Codigo heredado

	/// <summary>
	/// Returns true at the first visible charge whose recomputed checksum differs from its stored
	/// one.
	/// </summary>
	private bool HasChargeChecksumMismatch()
	{
		// Like UpdateChargeChecksums, this skips invoices whose Charges is null.
		IEnumerable<ChargeInsuranceDTO> chargesDto = invoiceInsurances.GetVisibleRows().Where(x => x.Charges != null).SelectMany(x => x.Charges);
		foreach (ChargeInsuranceDTO charge in chargesDto)
		{
			if (!ComputeChargeChecksum(charge).Equals(charge.CheckSum))
				return true;
		}
		return false;
	}
	
	
	/// <summary>
	/// Returns true at the first visible invoice whose recomputed checksum differs from its stored
	/// one.
	/// </summary>
	private bool HasInvoiceChecksumMismatch()
	{
		foreach (InvoiceInsuranceDTO invoice in invoiceInsurances.GetVisibleRows().ToList())
		{
			if (!ComputeInvoiceChecksum(invoice).Equals(invoice.CheckSum))
				return true;
		}
		return false;
	}
	
	/// <summary>
	/// When no invoices are passed, uses a snapshot of the visible rows and recomputes the checksum
	/// of every charge under them.
	/// </summary>
	private void UpdateChargeChecksums(IEnumerable<InvoiceInsuranceDTO> invoice = null)
	{
		invoice ??= invoiceInsurances.GetVisibleRows().ToList();
		foreach (ChargeInsuranceDTO charge in invoice.Where(x => x.Charges != null).SelectMany(x => x.Charges))
			charge.CheckSum = ComputeChargeChecksum(charge);
	}
	
	/// <summary>
	/// When no invoices are passed, uses a snapshot of the visible rows and stores a fresh checksum
	/// on each invoice.
	/// </summary>
	private void UpdateInvoiceChecksums(IEnumerable<InvoiceInsuranceDTO> invoice = null)
	{
		invoice ??= invoiceInsurances.GetVisibleRows().ToList();
		foreach (InvoiceInsuranceDTO invoices in invoice)
			invoices.CheckSum = ComputeInvoiceChecksum(invoices);
	}
	#endregion
}
