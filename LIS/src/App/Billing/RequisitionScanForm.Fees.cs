/*
 * Nested helpers of the requisition scan form supply grid column setups for additional and travel
 * fees, fee-to-view-model and fee-to-order mappings, and small predicates and selectors over
 * requisition summaries. The DelegateCache methods are used as delegates. The caption setters are
 * created once from DelegateCache.Instance and then reused from cached fields. The small context
 * classes hold a query source, services with id lists, a requisition or an id in fields, so their
 * methods can be passed as lookup builders, loaders or filters.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using LIS.Express.Forms.Orders.ViewModels;
using MIVITIX.Core.BusinessLogic.Archive.ViewModels;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry.Patients;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry.Requisitions;
using MIVITIX.Core.DataTransferObjects;
using MIVITIX.Core.DataTransferObjects.Billing;
using MIVITIX.Core.DataTransferObjects.Billing.AdditionalFees;
using MIVITIX.Core.DataTransferObjects.Billing.TravelFees;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Requisitions;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.Core.Shared.Enums.MasterFiles;
using MIVITIX.LIS.Zebra.Thermal;

namespace App.Billing {
  internal partial class RequisitionScanForm : ScannerForm, ISelectionTracker {
    private sealed partial class DelegateCache {
        /// <summary>
        /// Each AddEditableColumn call returns the configurator for the next one, so the chain
        /// order (code, name, active display) is the column order. Only the third column gets a
        /// customizing setter.
        /// </summary>
        internal void BuildAdditionalFeeFilter(GridColumnConfigurator<AditionalFeeDTO> configurator) {
            GridColumnConfigurator<AditionalFeeDTO> withCode =
                configurator.AddEditableColumn<string>(fee => fee.Code, null, null, null, null, null, false, Priority2.None, null, default(System.Nullable<DevExpress.Utils.FormatType>), default(System.Nullable<DevExpress.XtraEditors.Mask.MaskType>), null, false);

            GridColumnConfigurator<AditionalFeeDTO> withName =
                withCode.AddEditableColumn<string>(fee => fee.Name, null, null, null, null, null, false, Priority2.None, null, default(System.Nullable<DevExpress.Utils.FormatType>), default(System.Nullable<DevExpress.XtraEditors.Mask.MaskType>), null, false);

            Expression<Func<AditionalFeeDTO, string>> activeDisplay = fee => fee.ActiveDisplay;
            Action<GridColumnBuilder2<AditionalFeeDTO, string>> setter = AdditionalFeeCodeSetter;
            // The setter delegate is bound to Instance only on first use and stored in
            // AdditionalFeeCodeSetter, so later calls reuse the same delegate.
            if (setter == null)
            {
                setter = AdditionalFeeCodeSetter = Instance.SetAdditionalFeeCode;
            }

            withName.AddEditableColumn<string>(activeDisplay, setter, null, null, null, null, false, Priority2.None, null, default(System.Nullable<DevExpress.Utils.FormatType>), default(System.Nullable<DevExpress.XtraEditors.Mask.MaskType>), null, false);
        }

        /// <summary>
        /// Serves as the setter for the active display column and only sets its caption from a
        /// resource string.
        /// </summary>
        internal void SetAdditionalFeeCode(GridColumnBuilder2<AditionalFeeDTO, string> column) {
            column.WithCaption(ResourceStrings.GetString2(13842));
        }

        /// <summary>
        /// Chains two plain columns, code then name, in the same way as the editable filter.
        /// </summary>
        internal void ApplyAdditionalFeeOrdering(GridConfigurator<AditionalFeeDTO> configurator) {
            GridConfigurator<AditionalFeeDTO> withCode = configurator.AddColumn<string>(fee => fee.Code, null, null, null, null);
            withCode.AddColumn<string>(fee => fee.Name, null, null, null, null);
        }

        /// <summary>
        /// Same caption as SetAdditionalFeeCode, but for travel fee columns;
        /// TravelFeeQuery.BuildLookUp binds it through the cached TravelFeeColumnSetup field.
        /// </summary>
        internal void SetTravelFeeCode(GridColumnBuilder2<TravelFeeDTO, string> column) {
            column.WithCaption(ResourceStrings.GetString2(13842));
        }

        /// <summary>
        /// A null fee maps to null instead of throwing. BillingUnits is not copied here, so it is
        /// not set from the DTO.
        /// </summary>
        internal TravelFeeVM MapToTravelFeeVm(TravelFeeDTO fee) {
            if (fee != null) {
                return new TravelFeeVM {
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
        /// Code, name and type use AddColumn, while BillingUnits is added through AddDisplayColumn.
        /// </summary>
        internal void BuildTravelFeeViewFilter(GridBuilder<TravelFeeVM> builder) {
            GridBuilder<TravelFeeVM> withCode = builder.AddColumn<string>(fee => fee.Code, null, null, null, null);
            GridBuilder<TravelFeeVM> withName = withCode.AddColumn<string>(fee => fee.Name, null, null, null, null);
            GridBuilder<TravelFeeVM> withType = withName.AddColumn<BillingTravelFeeType>(fee => fee.Type, null, null, null, null);
            withType.AddDisplayColumn<int>(fee => fee.BillingUnits, null, null, null, null);
        }

        internal int GetRequisitionId(RequisitionSummary summary)
            => summary.Id;

        internal bool IsRequisitionActive(RequisitionToOrderDTO requisition)
            => requisition.Status == RequisitionStatus.Active;

        internal int GetRequisitionPatientId(RequisitionToOrderDTO requisition)
            => requisition.PatientId;

        internal string GetPayerOrderEntryAlert(PayerCommentsDTO comment)
            => comment.OrderEntryAlert;

        /// <summary>
        /// Returns true when any of the three alert strings is non-empty or InactiveTests is set,
        /// and also when RequisitionStatusJob is None. Only when all alerts are empty, there are no
        /// inactive tests and a status job is set does HasUnansweredAoes decide. Example: empty
        /// alerts, no inactive tests, status job set, no unanswered AOEs gives false.
        /// </summary>
        internal bool RequiresAoeReview(RequisitionSummary summary) {
            if (string.IsNullOrEmpty(summary.OrderEntryAlert)) {
                if (string.IsNullOrEmpty(summary.PatientOrderEntryAlert)) {
                    if (string.IsNullOrEmpty(summary.ClientOrderEntryAlert) && !summary.InactiveTests) {
                        if (summary.RequisitionStatusJob != OrderRequisitionStatus.None) {
                            return summary.HasUnansweredAoes;
                        }
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// A travel fee counts as set whenever a view model exists; its contents are not checked.
        /// </summary>
        internal bool IsTravelFeeSet(TravelFeeVM travelFee)
            => travelFee != null;

        internal bool HasRequisitionStatusJob(RequisitionSummary summary)
            => summary.RequisitionStatusJob != OrderRequisitionStatus.None;

        internal int GetBillingPatientId(RequisitionSummary summary)
            => summary.PatientId;

        internal int GetBillingRowId(RequisitionSummary summary)
            => summary.Id;

        /// <summary>
        /// Only fee.Id is carried into the link DTO. Unlike MapToTravelFeeVm, there is no null
        /// check, so a null fee throws.
        /// </summary>
        internal M2MBillingAdditionalFeeOrderDTO MapToAdditionalFeeOrder(AditionalFeeDTO fee) {
            return new M2MBillingAdditionalFeeOrderDTO {
                AdditionalFeeId = fee.Id
            };
        }

        /// <summary>
        /// Carries BillingUnits from the view model, which is the value shown in the BillingUnits
        /// display column.
        /// </summary>
        internal M2MBillingTravelFeeOrderDTO MapToTravelFeeOrder(TravelFeeVM travelFee) {
            return new M2MBillingTravelFeeOrderDTO {
                TravelFeeId = travelFee.TravelFeeId,
                BillingUnits = travelFee.BillingUnits
            };
        }

        internal int GetBillingRowIdAlt(RequisitionSummary summary)
            => summary.Id;

        /// <summary>
        /// True only for insurance billing with an ABN whose status is not Completed. Example:
        /// insurance, HasABN, status None gives true; any other billing type gives false whatever
        /// the ABN state.
        /// </summary>
        internal bool HasActiveAbn(RequisitionSummary summary) {
            if (summary.BillingInfoType == BillingType.Insurance)
                if (summary.HasABN)
                    return summary.ABNStatus != ABNStatus.Completed;
            return false;
        }

        internal bool IsAbnStatusNone(RequisitionSummary summary)
            => summary.ABNStatus == ABNStatus.None;

        internal bool IsAbnStatusPending(RequisitionSummary summary)
            => summary.ABNStatus == ABNStatus.None;

        internal int GetBillingRowKey(RequisitionSummary summary)
            => summary.Id;

        internal int GetRequisitionRowId(RequisitionSummary summary)
            => summary.Id;

        /// <summary>
        /// Selector that projects a label to its category text.
        /// </summary>
        internal string GetZebraCategory(ZebraLabel<ZebraOrderDataFieldSet> label) {
            return label.Category;
        }

        /// <summary>
        /// Selector that takes the text side of an id/text pair.
        /// </summary>
        internal string GetKeyValueText(KeyValuePair<int, string> pair) {
            return pair.Value;
        }
    }

    /// <summary>
    /// Holds the travel fee source in a field so BuildLookUp can be passed as a builder callback.
    /// travelFees must be assigned before BuildLookUp runs.
    /// </summary>
    private sealed class TravelFeeQuery {
        public IQueryable<TravelFeeDTO> travelFees;

        /// <summary>
        /// Binds the lookup to travelFees, with the same resource key used for the source key and
        /// the value member. It then adds code, name and active display columns in that order.
        /// </summary>
        internal void BuildLookUp(GridLookUpBuilder<TravelFeeVM, TravelFeeDTO> builder)
        {
            GridLookUpBuilder<TravelFeeVM, TravelFeeDTO> lookUp =
                builder.WithSource(travelFees, null, ResourceStrings.GetString2(82514)).WithDisplayMember(ResourceStrings.GetString2(160931)).WithValueMember(ResourceStrings.GetString2(82514));

            GridLookUpBuilder<TravelFeeVM, TravelFeeDTO> withCode =
                lookUp.AddColumn<string>(fee => fee.Code, null, null, null, null);

            GridLookUpBuilder<TravelFeeVM, TravelFeeDTO> withName =
                withCode.AddColumn<string>(fee => fee.Name, null, null, null, null);

            Expression<Func<TravelFeeDTO, string>> activeDisplay = fee => fee.ActiveDisplay;
            // Uses the same lazy delegate caching as BuildAdditionalFeeFilter, but through the
            // type-level TravelFeeColumnSetup field.
            Action<GridColumnBuilder2<TravelFeeDTO, string>> setter = RequisitionScanForm.DelegateCache.TravelFeeColumnSetup;
            if (setter == null)
            {
                setter = RequisitionScanForm.DelegateCache.TravelFeeColumnSetup = RequisitionScanForm.DelegateCache.Instance.SetTravelFeeCode;
            }

            withName.AddColumn<string>(activeDisplay, setter, null, null, null);
        }
    }

    /// <summary>
    /// Groups the services and both id lists that the two fetch methods read. Each method uses a
    /// different list.
    /// </summary>
    private sealed class LoadContext {
        public RequisitionService requisitionService;
        public List<int> missingIds;
        public PatientServices patientServices;
        public List<int> requisitionIds;

        /// <summary>
        /// Loads requisitions for missingIds and keeps only those whose status is Active. The
        /// filter runs in memory on the returned sequence.
        /// </summary>
        internal List<RequisitionToOrderDTO> FetchRequisitions() {
            return requisitionService.GetRequisitionToOrder(missingIds)
                .Where(DelegateCache.Instance.IsRequisitionActive).ToList();
        }
        /// <summary>
        /// Payer alerts are requested with requisitionIds, not missingIds, so the two fetches can
        /// cover different sets.
        /// </summary>
        internal List<PayerCommentsDTO> FetchPayerComments() {
            return patientServices.GetPayerAlertsByPatient(requisitionIds);
        }
    }

    /// <summary>
    /// Holds one requisition so MatchesPatient can filter payer comments to that requisition's
    /// patient.
    /// </summary>
    private sealed class RequisitionCopyContext {
        public RequisitionToOrderDTO Requisition2;

        internal bool MatchesPatient(PayerCommentsDTO comment)
            => comment.PatientId == Requisition2.PatientId;
    }

    /// <summary>
    /// Holds a single id so MatchesId can be used as a predicate that finds the summary with that
    /// Id.
    /// </summary>
    private sealed class RequisitionHolder {
        public int id;

        internal bool MatchesId(RequisitionSummary summary) {
            return summary.Id == id;
        }
    }
  }
}
