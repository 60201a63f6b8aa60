/*
 * Sets, from the current selection and form state, which invoice and charge grid columns can be
 * seen, and filters charges by price. The charge row-selection handler shows charge columns by
 * selected row count, charge type, claim-number match and the patients' ordering physicians. A
 * price filter change swaps the shared chargeFilter predicate and queues a charge refresh. Other
 * helpers build a modifier description string, save the grid layout under the isBusy flag, and set
 * invoice column visibility and the apply button state.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using LIS.Express.Core.ExpressGridEditEntity;
using LIS.Express.Forms.Billing.Enums;

using MIVITIX.Core.DataTransferObjects.Billing;
using MIVITIX.Core.DataTransferObjects.Billing.Enums;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;
using MIVITIX.Core.Shared.Enums.MasterFiles;

// ReSharper disable InconsistentNaming

namespace App.Billing
{
    internal partial class InsuranceInvoiceForm : ScannerForm
    {
        #region Methods

        private void OnRowSelected2(object sender, RowselectedEventArgs e)
        {
            // Several charge columns below need exactly one selected row, because they are read
            // from the first DTO in the selection.
            var isSingleRowSelected = e.RowCount == 1;
            // If any invoice row's claim number, as text, equals the claim number text box, every
            // column set in this handler is hidden.
            var matchingClaimNumberDtos = invoiceInsurances.GetRows()
                .Any(x => x.ClaimNumber.ToString() == txtClaimNumber.Text);

            UpdatePrimaryTotal(sender);
            // True whenever the form status is anything other than Update, and it gates most of
            // the columns below.
            var isUpdate = formStatus != InvoiceFormStatus.Update;

            chargeInsuranceRules.SetColumnsVisibility(
                isUpdate && e.RowCount >= 1 && !matchingClaimNumberDtos,
                new[]
                {
                    nameof(ChargeInsuranceDTO.CptCodeId),
                    nameof(ChargeInsuranceDTO.Modifier)
                });

            chargeInsuranceRules.SetColumnsVisibility(isUpdate && isSingleRowSelected && !matchingClaimNumberDtos,
                new[] { nameof(ChargeInsuranceDTO.AuthorizationId) });

            chargeInsuranceRules.SetColumnsVisibility(
                isUpdate && isSingleRowSelected &&
                (e.ListDto.FirstOrDefault() as ChargeInsuranceDTO)?.ChargeType != BillingCharge.Charge &&
                !matchingClaimNumberDtos,
                new[] { nameof(ChargeInsuranceDTO.OrderingPhysicianId) });

            // Unlike the other charge columns, ServiceIcdCodes does not check form status: one
            // selected row of type Charge with no claim-number match is enough.
            chargeInsuranceRules.SetColumnsVisibility(isSingleRowSelected &&
                                                      (e.ListDto.FirstOrDefault() as ChargeInsuranceDTO)
                                                      ?.ChargeType ==
                                                      BillingCharge.Charge &&
                                                      !matchingClaimNumberDtos,
                new[] { nameof(ChargeInsuranceDTO.ServiceIcdCodes) });

            // ChargeExtendedAmount is shown only when the single selected row already has a CPT
            // code.
            chargeInsuranceRules.SetColumnsVisibility(
                isUpdate && e.RowCount == 1 &&
                (e.ListDto.FirstOrDefault() as ChargeInsuranceDTO)?.CptCodeId != null &&
                !matchingClaimNumberDtos,
                new[] { nameof(ChargeInsuranceDTO.ChargeExtendedAmount) });

            // If ListDto is not a sequence of ChargeInsuranceDTO, the list is empty and
            // ProviderCode stays hidden.
            var charges = e.ListDto as IEnumerable<ChargeInsuranceDTO> ?? Enumerable.Empty<ChargeInsuranceDTO>();
            var chargesList = charges.ToList();
            // All returns true on an empty list, so the Count > 0 check below is what keeps an
            // empty selection from counting as all credits.
            var allChargeTypesAreCredits =
                chargesList.All(x => x.ChargeType is BillingCharge.Payment or BillingCharge.Adjustment);
            var distinctPatientIds = chargesList.Select(x => x.PatientId).Distinct().ToList();
            // Physicians are looked up only when every selected charge has the same patient; for
            // example, charges for patients 5 and 7 give two distinct ids, so the value is null
            // and ProviderCode is hidden.
            var orderPhysicians = distinctPatientIds.Count == 1
                ? invoiceInsurances.GetRows().FirstOrDefault(x => x.PatientID == distinctPatientIds.First())
                    ?.OrderingPhysicians
                : null;

            chargeInsuranceRules.SetColumnsVisibility(isUpdate && !matchingClaimNumberDtos && chargesList.Count > 0 &&
                                                      allChargeTypesAreCredits && orderPhysicians != null &&
                                                      orderPhysicians.Any(),
                new[] { nameof(ChargeInsuranceDTO.ProviderCode) });
        }

        private void OnChargesFilterChanged(object sender, SelectedValueEventArgs e)
        {
            // Any value other than WithPrice or WithoutPrice falls to the default arm, which keeps
            // every charge.
            var rdgSelectedChargesFilter = (ChargesFilters)e.SelectedValue;
            chargeFilter = rdgSelectedChargesFilter switch
            {
                ChargesFilters.WithPrice => x => x.Price != decimal.Zero,
                ChargesFilters.WithoutPrice => x => x.Price == decimal.Zero,
                _ => x => true
            };

            // The new predicate is stored in shared state first, so the queued refresh uses it.
            QueueChargeRefresh();
        }

        private string BuildModifierText(ChargeInsuranceDTO dto)
        {
            var modifierStr = string.Empty;

            // A modifier string such as "25, 59" is split on commas and trimmed to ["25", "59"].
            var modifiersArr = string.IsNullOrEmpty(dto.Modifier)
                ? Array.Empty<string>()
                : dto.Modifier.Split(',').Select(x => x.Trim()).ToArray();

            // Descriptions come out in the order of the modifiers collection, not the order in the
            // DTO string, and codes with no match are dropped.
            var modifierDtos = modifiers?.Where(x => modifiersArr.Contains(x.Value))
                .Select(x => x.Description).ToList();

            // With a null modifiers collection or no matches, the result stays an empty string.
            if (modifierDtos != null && modifierDtos.Any())
            {
                // Descriptions are joined with hyphens, so two matches with descriptions A and B
                // give "A-B".
                modifierStr = modifierDtos.Aggregate(
                    (current, modifierDtoDescription) => current + "-" + modifierDtoDescription);
            }

            return modifierStr;
        }

        private void RefreshGrid(bool isEligibilityButtonEnabled = true)
        {
            // isBusy is set only for the duration of the layout save.
            isBusy = true;
            invoiceGrid.SaveLayout(isEligibilityButtonEnabled);
            isBusy = false;
        }

        private void UpdateButtonStates(bool showComments, bool canEdit, bool hasRows)
        {
            // Editable columns need both edit rights and at least one invoice row.
            var isEditable = canEdit && hasRows;
            var isUpdate = formStatus != InvoiceFormStatus.Update;

            invoiceInsurances.SetColumnsVisibility(isEditable,
                new[]
                {
                    nameof(InvoiceInsuranceDTO.ClaimType),
                    nameof(InvoiceInsuranceDTO.CarrierId),
                    nameof(InvoiceInsuranceDTO.BillingProviderId),
                    nameof(InvoiceInsuranceDTO.BillingProviderGroupTaxIdNPIId),
                    nameof(InvoiceInsuranceDTO.BillingProviderIndividualTaxIdNPIId),
                    nameof(InvoiceInsuranceDTO.BillingProviderCbciTaxIdId),
                    nameof(InvoiceInsuranceDTO.SubscriberGroupPolicyId),
                    nameof(InvoiceInsuranceDTO.NonInsuredSelfPay),
                    nameof(InvoiceInsuranceDTO.ActualBillProcessDate)
                });

            // This column and the group below are named by resource lookups rather than DTO
            // property names.
            invoiceInsurances.SetColumnsVisibility(isUpdate && canEdit,
                new[] { ResourceStrings.GetString2(210373) });

            invoiceInsurances.SetColumnsVisibility(isUpdate && isEditable,
                new[]
                {
                    ResourceStrings.GetString2(338386),
                    ResourceStrings.GetString2(338437),
                    ResourceStrings.GetString2(338474),
                    ResourceStrings.GetString2(338115),
                    ResourceStrings.GetString2(338160),
                    ResourceStrings.GetString2(338223),
                    ResourceStrings.GetString2(338278),
                    ResourceStrings.GetString2(338329),
                    ResourceStrings.GetString2(338513),
                    ResourceStrings.GetString2(338560),
                    ResourceStrings.GetString2(338599),
                    ResourceStrings.GetString2(338691)
                });

            invoiceInsurances.SetColumnsVisibility(showComments && hasRows,
                new[] { ResourceStrings.GetString2(215330) });

            // When the form status is Update, the button is always enabled; otherwise it needs
            // edit rights and rows.
            applyButton.Enabled = (isUpdate && isEditable) || !isUpdate;
        }
        #endregion
    }
}
