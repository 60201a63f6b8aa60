/*
 * Runs the billing charge form's toolbar commands for charges and invoices, and checks for unsaved
 * work before the form closes. Charge commands act on rows taken from chargeList, invoice commands
 * act on invoiceSource, and most commands finish by refreshing or reloading a grid. Before
 * closing, each visible invoice and charge gets a freshly computed checksum that is compared with
 * its stored CheckSum, and any difference counts as an unsaved change. UpdateChargeChecksums
 * writes current charge checksums back, so charges it has processed stop showing up as changed.
 */
using DevExpress.XtraBars;
using DevExpress.XtraSplashScreen;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.Billing;
using MIVITIX.Core.DataTransferObjects.Billing;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.Core.Shared.Enums.MasterFiles;
using MIVITIX.LIS.Environment;
using MIVITIX.LIS.Logging.NLog;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

namespace App.Billing;

internal partial class BillingChargeForm : ScannerForm
{
    /// <summary>
    /// Removes the selected charges from chargeList and from their parent invoices' Charges,
    /// matching by ChargeId. Each selected charge's parent invoice must be among invoiceSource's
    /// rows, because First throws when it finds no match.
    /// </summary>
    private void RemoveSelectedCharges(object sender, ItemClickEventArgs e)
    {
        List<ChargeClientPatientDTO> selectedCharges = chargeList.GetRows().ToList();
        // Charges whose ChargeId is not positive are dropped here too; for ids 3, 5 and 0 with 5
        // selected, only 3 remains.
        chargeList.FilterRows(c => c.ChargeId > 0 && !selectedCharges.Select(s => s.ChargeId).Contains(c.ChargeId));
        RefreshChargesGrid();
        IEnumerable<InvoiceClientPatientDTO> invoicesNotConfirmed = invoiceSource.GetRows();
        foreach (ChargeClientPatientDTO selectedCharge in selectedCharges)
        {
            InvoiceClientPatientDTO invoice = invoicesNotConfirmed.First(c => c.InvoiceId == selectedCharge.Parent.InvoiceId);
            var charges = new List<ChargeClientPatientDTO>();
            // Charges is replaced with a new list instead of being changed in place.
            charges = invoice.Charges.ToList();
            int removed = charges.RemoveAll(c => c.ChargeId == selectedCharge.ChargeId);
            invoice.Charges = charges;
        }

        invoiceSource.SaveLayout();

        chargeGrid.UnSelectAllRow();
    }

    /// <summary>
    /// Opens the editor that matches the charge type of the first charge row. The splash shown here
    /// is closed in this method only when the type is not recognised. A successful edit clears the
    /// invoice selection.
    /// </summary>
    private void OnChargeActionClicked(object sender, ItemClickEventArgs e)
    {
        ChargeClientPatientDTO charge = chargeList.GetRows().First();
        SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, true, ParentFormState.Locked);
        bool result = false;
        switch (charge.ChargeType)
        {
            case BillingCharge.OrderEntry:
                result = OrderSelectionHelper.EditOrderEntryById(this, charge.ChargeId);
                break;
            case BillingCharge.AdditionalFee:
                result = OrderSelectionHelper.EditAdditionalFeeById(this, charge.ChargeId);
                break;
            case BillingCharge.Procedure:
                result = OrderSelectionHelper.EditProcedureById(this, charge.ChargeId);
                break;
            case BillingCharge.Record:
                result = OrderSelectionHelper.EditRecordById(this, charge.ChargeId);
                break;
            case BillingCharge.Organism:
                result = OrderSelectionHelper.EditOrganismById(this, charge.ChargeId);
                break;
            case BillingCharge.Sensitivity:
                result = OrderSelectionHelper.EditSensitivityById(this, charge.ChargeId);
                break;
            case BillingCharge.Identifier:
                result = OrderSelectionHelper.EditIdentifierById(this, charge.ChargeId);
                break;
            default:
                SplashHelper.CloseSplash(true);
                break;
        }

        if (result)
        {
            invoiceSource.ClearSelection6();
        }
    }

    private void OnRemoveInvoicesClicked(object sender, ItemClickEventArgs e)
    {
        var selectedIds = invoiceSource.GetRowIds();
        invoiceSource.FilterRows(invoice => selectedIds.Contains(invoice.InvoiceId));
        RefreshMissingGrid();
        RefreshGridDeferred();
    }

    private void OnEditChargeClicked(object sender, ItemClickEventArgs e)
    {
        // Single throws unless exactly one charge row is returned. The charge is always edited
        // with BillingType.Cash, and the grid is then reloaded.
        ChargeClientPatientDTO dto = chargeList.GetRows().Single();
        SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(339035), false, true, ParentFormState.Locked);
        OrderSelectionHelper.EditBillingCharge(this, dto.ChargeType, dto.ChargeId, BillingType.Cash);
        ReloadGridAsync();
    }

    private void OnViewChargeClicked(object sender, ItemClickEventArgs e)
    {
        ChargeClientPatientDTO charge = chargeList.GetRows().Single();
        // A charge with ChargeId 0 has no rule form to open, so nothing happens.
        if (charge.ChargeId == 0)
        {
            return;
        }

        SplashHelper.ShowSplashForm(this.ParentForm, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(339080), false, true, ParentFormState.Locked);
        using var ruleForm = new BillingRuleEditForm(charge.ChargeId);
        // The splash covers only the construction of the rule form and closes before the dialog
        // appears.
        SplashHelper.CloseSplash(true);

        WinFormsHelpers.ShowDialogTracked(ruleForm, this.ParentForm);
    }

    private IList<ModifierDTO> GetModifiers()
    {
        // Active modifiers are fetched from the service again on every call; nothing is cached.
        return GlobalConfiguration.Current.Services.Get<IProviderService>().Create<ModifierService>().GetActives().ToList();
    }

    /// <summary>
    /// Asks for confirmation only when no other handler has already cancelled the close. The close
    /// is cancelled only if changes exist and the user answers No. An exception is logged and not
    /// rethrown; if it happens before base.OnClosing, that call is skipped.
    /// </summary>
    protected override void OnClosing(CancelEventArgs e)
    {
        try
        {
            if (!e.Cancel)
            {
                // Because of short-circuit evaluation, invoice checksums are computed only when no
                // charge checksum differs.
                bool hasChanges = HasUnsavedInvoiceCharges() || HasInvalidInvoiceChecksums();
                e.Cancel = hasChanges && NotificationDialogs.ShowNotification(ItemStyle.Enabled, DialogResult.Yes, this) == DialogResult.No;
            }

            base.OnClosing(e);
        }
        catch (Exception ex)
        {
            LISLogger.WriteErrorLog(ex, null);
        }
    }

    #region Checksum

    /// <summary>
    /// Returns true at the first charge, across all visible invoices, whose recomputed checksum
    /// differs from its stored CheckSum.
    /// </summary>
    private bool HasUnsavedInvoiceCharges()
    {
        IEnumerable<InvoiceClientPatientDTO> invoicesToSearchInAndManipulateCharges = invoiceSource.GetVisibleRows();

        IEnumerable<ChargeClientPatientDTO>
            chargesToSearchInAndManipulate = invoicesToSearchInAndManipulateCharges.SelectMany(c => c.Charges);

        foreach (ChargeClientPatientDTO charge in chargesToSearchInAndManipulate)
        {
            string currentChecksum = ComputeChargeChecksum(charge);
            string originalChecksum = charge.CheckSum;

            if (!currentChecksum.Equals(originalChecksum))
            {
                return true;
            }
        }

        return false;
    }

    private bool HasInvalidInvoiceChecksums()
    {
        // ToList takes a snapshot of the visible rows before any checksums are computed.
        foreach (InvoiceClientPatientDTO invoice in invoiceSource.GetVisibleRows().ToList())
        {
            {
                string currentChecksum = ComputeInvoiceChecksum(invoice);
                string originalChecksum = invoice.CheckSum;
                if (!currentChecksum.Equals(originalChecksum))
                {
                    return true;
                }
            }
        }

        return false;
    }

    /// <summary>
    /// Only charge checksums are refreshed; invoice CheckSum values are left unchanged, so
    /// HasInvalidInvoiceChecksums can still report a difference.
    /// </summary>
    private void UpdateChargeChecksums(IEnumerable<InvoiceClientPatientDTO> invoices)
    {
        foreach (ChargeClientPatientDTO charge in invoices
                     .SelectMany(c => c.Charges))
        {
            charge.CheckSum = ComputeChargeChecksum(charge);
        }
    }

    #endregion Checksum
}
