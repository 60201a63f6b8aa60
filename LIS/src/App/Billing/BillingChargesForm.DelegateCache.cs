using System;
using System.Collections.Generic;
using System.Linq;
using DevExpress.Data;
using DevExpress.XtraEditors.Controls;
using LIS.Express.Controls.ExpressOrderRequisitionFeesControl.ViewModels;
using LIS.Express.ViewModels;
using MIVITIX.Core.BusinessLogic.Utils;
using MIVITIX.Core.DataTransferObjects.Billing;
using MIVITIX.Core.DataTransferObjects.Billing.AdditionalFees;
using MIVITIX.Core.DataTransferObjects.Billing.Charges;
using MIVITIX.Core.DataTransferObjects.Billing.TravelFees;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Clients;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Patients;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.Core.Shared.Enums.MasterFiles;

namespace App.Billing
{
    internal partial class BillingChargesForm
    {
        private sealed partial class DelegateCache
        {
            public static Action<GridColumnBuilder2<BillTypeDTO, bool>> BillTypeActiveSetter;
            public static Action<GridColumnBuilder2<ClientDTO, bool>> ClientFlagSetter;
            public static Action<LookupEditor<PayerDTO>> PayerConfigurer;
            /// <summary>
            /// Sets the caption of the price column in the price search grid.
            /// </summary>
            internal void ApplyPriceSearch(GridColumnBuilder2<PriceSearchDTO, decimal> column)
            {
                column.WithCaption(ResourceStrings.GetString2(170995));
            }

            /// <summary>
            /// Tells whether a price search row is bound to a price rule.
            /// </summary>
            internal bool HasPriceRule(PriceSearchDTO priceSearch)
            {
                // A row with no rule id counts as having no price rule, whatever its price is.
                return priceSearch.Price_RuleId.HasValue;
            }

            /// <summary>
            /// Creates a radio group item for a billing type.
            /// </summary>
            internal RadioGroupItem CreateBillingTypeItem(BillingType billingType)
            {
                // The enum value itself is the item's value, and the text shown comes from
                // EnumHelper.
                return new RadioGroupItem(billingType, EnumHelper.ValueToString<BillingType>(billingType, true));
            }

            /// <summary>
            /// Hides the active column of the bill type grid.
            /// </summary>
            internal void ApplyBillTypeFilter(GridColumnBuilder2<BillTypeDTO, bool> column)
            {
                // The column is hidden but stays in the grid, so it can still be used to filter
                // rows.
                column.WithVisible(false);
            }

            /// <summary>
            /// Sets up the payer lookup with its source and columns.
            /// </summary>
            internal void OrderPayers(LookupEditor<PayerDTO> editor)
            {
                // The lookup starts on an empty source, so it has no rows until another source is
                // set. The key passed to SetSource and the value member use the same resource id,
                // 82514, so they name the same member. The display member uses a different one; if
                // either id changes, change them together.
                editor.SetSource(new List<PayerDTO>().AsQueryable(), null, ResourceStrings.GetString2(82514))
                    .SetDisplayMember(ResourceStrings.GetString2(160931))
                    .SetValueMember(ResourceStrings.GetString2(82514))
                    .AddColumn(payer => payer.Code, null, null, null, null)
                    .AddColumn(payer => payer.Name, null, null, null, null)
                    .AddColumn(payer => payer.ActiveDisplay, Instance.ApplyPayerDisplay, null, null, null);
            }

            /// <summary>
            /// Sets the caption of the payer's active column.
            /// </summary>
            internal void ApplyPayerDisplay(GridColumnBuilder2<PayerDTO, string> column)
            {
                // This uses the same resource id, 13842, as the other active and status captions
                // on this form, so all of those headers read alike.
                column.WithCaption(ResourceStrings.GetString2(13842));
            }

            /// <summary>
            /// Hides the active column of the client grid.
            /// </summary>
            internal void ApplyClientFilter(GridColumnBuilder2<ClientDTO, bool> column)
            {
                // The column is hidden but still present, so filtering on it keeps working.
                column.WithVisible(false);
            }

            /// <summary>
            /// Hides the active column of the patient grid.
            /// </summary>
            internal void ApplyPatientFilter(GridColumnBuilder2<PatientDTO, bool> column)
            {
                // The column is hidden but still present, so filtering on it keeps working.
                column.WithVisible(false);
            }

            /// <summary>
            /// Sets the caption of the travel fee display column.
            /// </summary>
            internal void SetTravelFeeDisplay(GridColumnBuilder2<TravelFeeDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(13842));
            }

            /// <summary>
            /// Maps a travel fee to its view model.
            /// </summary>
            internal TravelFeeVM MapTravelFee(TravelFeeDTO fee)
            {
                // A null fee maps to a null row rather than throwing.
                if (fee != null)
                {
                    // Id and TravelFeeId both take fee.Id, so the row key and the fee reference
                    // always match on a freshly mapped row. BillingUnits is not set here and keeps
                    // its default value.
                    return new TravelFeeVM()
                    {
                        Id = fee.Id,
                        TravelFeeId = fee.Id,
                        Code = fee.Code,
                        Name = fee.Name,
                        Type = fee.Type,
                        Active = fee.Active
                    };
                }
                return null;
            }

            /// <summary>
            /// Adds the travel fee columns to the grid.
            /// </summary>
            internal void OrderTravelFees(GridBuilder<TravelFeeVM> builder)
            {
                // Rows built by MapTravelFee leave BillingUnits at its default, so this column
                // shows that default until something assigns a value.
                builder.AddColumn(fee => fee.Code, null, null, null, null)
                    .AddColumn(fee => fee.Name, null, null, null, null)
                    .AddColumn<BillingTravelFeeType>(fee => fee.Type, null, null, null, null)
                    .AddColumn(fee => fee.BillingUnits, null, null, null, null);
            }

            /// <summary>
            /// Sorts the additional fees by code, then by name, both descending.
            /// </summary>
            internal void SortAdditionalFees(IDtoQuery<AdditionalFeeBasicDTO, AdditionalFeeGlassDTO> query)
            {
                // The name sort only orders rows whose codes are equal. Both keys sort descending,
                // so for example codes B, A, A come out as B first, then the two A rows in
                // descending name order.
                query.OrderBy(Instance.SortFeesByCode, ColumnSortOrder.Descending)
                    .ThenOrderBy(Instance.SortFeesByName, ColumnSortOrder.Descending);
            }

            /// <summary>
            /// Adds the fee columns used when sorting by code.
            /// </summary>
            internal void SortFeesByCode(GridColumnConfigurator<AdditionalFeeGlassDTO> configurator)
            {
                // This column set must stay identical to the one in SortFeesByName. The two differ
                // only in the status callback, and both callbacks apply the same caption and
                // width.
                configurator.AddEditableColumn(fee => fee.Code, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn(fee => fee.Name, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn(fee => fee.StatusFormatted, Instance.ApplyFeeCode, null, null, null, null, false, Priority2.None, null, null, null, null, false);
            }

            /// <summary>
            /// Sets the caption of the fee status column and fits its width.
            /// </summary>
            internal void ApplyFeeCode(GridColumnBuilder2<AdditionalFeeGlassDTO, string> column)
            {
                // FitToBestWidth runs after the caption is set, so the width also fits the header
                // text.
                column.WithCaption(ResourceStrings.GetString2(13842)).FitToBestWidth();
            }

            /// <summary>
            /// Adds the fee columns used when sorting by name.
            /// </summary>
            internal void SortFeesByName(GridColumnConfigurator<AdditionalFeeGlassDTO> configurator)
            {
                // Keep this column list in step with SortFeesByCode, since either configurator may
                // be the one in effect.
                configurator.AddEditableColumn(fee => fee.Code, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn(fee => fee.Name, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn(fee => fee.StatusFormatted, Instance.ApplyFeeStatus, null, null, null, null, false, Priority2.None, null, null, null, null, false);
            }

            /// <summary>
            /// Sets the caption of the fee status column and fits its width.
            /// </summary>
            internal void ApplyFeeStatus(GridColumnBuilder2<AdditionalFeeGlassDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(13842)).FitToBestWidth();
            }

            /// <summary>
            /// Binds the code and name columns of the additional fee grid.
            /// </summary>
            internal void BindFeeColumns(GridBinder<AdditionalFeeBasicDTO, AdditionalFeeGlassDTO> binder)
            {
                binder.AddColumn(fee => fee.Code, null, null, null, null)
                    .AddColumn(fee => fee.Name, null, null, null, null);
            }
        }
    }
}
