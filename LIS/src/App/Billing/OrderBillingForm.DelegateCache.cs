namespace App.Billing
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using MIVITIX.Core.BusinessLogic.Interfaces;
    using MIVITIX.Core.BusinessLogic.Services.Billing;
    using MIVITIX.Core.BusinessLogic.Services.Billing.Payers;
    using MIVITIX.Core.BusinessLogic.Services.OrderEntry.Requisitions;
    using MIVITIX.Core.DataTransferObjects.Common.Comments;
    using MIVITIX.Core.DataTransferObjects.OrderEntry.Requisitions;
    using MIVITIX.Core.Shared.Enums;
    using MIVITIX.LIS.Environment;

    internal partial class OrderBillingForm : ScannerForm
    {
        /// <summary>
        /// Column setups of the requisition grid (the same captions as the order version of this
        /// screen, BillingOrdersForm) and the bill-to key the selection check groups by.
        /// </summary>
        private sealed class DelegateCache
        {
            public static readonly DelegateCache Default = new DelegateCache();

            internal void ApplyNoteText(GridColumnBuilder2<RequisitionViewExtendedDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(160893));
            }

            internal void ApplyBillingTypeText(GridColumnBuilder2<RequisitionViewExtendedDTO, BillingType> column)
            {
                column.WithCaption(ResourceStrings.GetString2(151131));
            }

            internal void ClearText(GridColumnBuilder2<RequisitionViewExtendedDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(151146));
            }

            internal void ApplyReferenceText(GridColumnBuilder2<RequisitionViewExtendedDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(168884));
            }

            internal void ApplyStatusLabel(GridColumnBuilder2<RequisitionViewExtendedDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(151852));
            }

            internal void ApplyProviderText(GridColumnBuilder2<RequisitionViewExtendedDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(151808));
            }

            internal void ApplyDepartmentText(GridColumnBuilder2<RequisitionViewExtendedDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(147337));
            }

            internal void ApplyLocationText(GridColumnBuilder2<RequisitionViewExtendedDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(107156));
            }

            internal void ApplyOrderText(GridColumnBuilder2<RequisitionViewExtendedDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(18281));
            }

            internal void ApplySpecimenText(GridColumnBuilder2<RequisitionViewExtendedDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(18080));
            }

            internal void ApplyCollectionDate(GridColumnBuilder2<RequisitionViewExtendedDTO, DateTime?> column)
            {
                column.WithCaption(ResourceStrings.GetString2(109136));
            }

            internal void ApplyRequisitionStatus(GridColumnBuilder2<RequisitionViewExtendedDTO, RequisitionStatus> column)
            {
                column.WithCaption(ResourceStrings.GetString2(13842));
            }

            /// <summary>
            /// Filter-only column: hidden, but still offered in the column customization.
            /// </summary>
            internal void ApplyFilteredText(GridColumnBuilder2<RequisitionViewExtendedDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(151914)).WithVisible(false);
            }

            internal BillToTriple<BillingType, string, string> BuildBillToTuple(RequisitionViewExtendedDTO requisition)
            {
                return new BillToTriple<BillingType, string, string>(requisition.BillTo, requisition.BillType, requisition.Payer);
            }
        }

        /// <summary>
        /// The bill-to key of a row (bill to, bill type, payer); two keys are equal when all three
        /// parts are equal, so rows can be grouped by it.
        /// </summary>
        private sealed class BillToTriple<TBillTo, TBillType, TPayer>
        {
            public BillToTriple(TBillTo billTo, TBillType billType, TPayer payer)
            {
                BillTo = billTo;
                BillType = billType;
                Payer = payer;
            }

            public TBillTo BillTo { get; }
            public TBillType BillType { get; }
            public TPayer Payer { get; }

            public override bool Equals(object obj)
            {
                return obj is BillToTriple<TBillTo, TBillType, TPayer> other
                    && EqualityComparer<TBillTo>.Default.Equals(BillTo, other.BillTo)
                    && EqualityComparer<TBillType>.Default.Equals(BillType, other.BillType)
                    && EqualityComparer<TPayer>.Default.Equals(Payer, other.Payer);
            }

            public override int GetHashCode()
            {
                unchecked
                {
                    int hash = EqualityComparer<TBillTo>.Default.GetHashCode(BillTo);
                    hash = hash * 31 + EqualityComparer<TBillType>.Default.GetHashCode(BillType);
                    return hash * 31 + EqualityComparer<TPayer>.Default.GetHashCode(Payer);
                }
            }
        }

        /// <summary>
        /// Matches the rows whose id is among SelectedIds.
        /// </summary>
        private sealed class RequisitionIdFilter
        {
            public int[] SelectedIds;

            internal bool IsSelectedRequisition(RequisitionViewExtendedDTO requisition) => SelectedIds.Contains(requisition.Id);
        }

        /// <summary>
        /// Matches the rows whose id is among AllowedIds; used to drop those rows before and after
        /// they are fetched again.
        /// </summary>
        private sealed class RequisitionIdFilter3
        {
            public List<int> AllowedIds;

            internal bool IsAllowed(RequisitionViewExtendedDTO requisition) => AllowedIds.Contains(requisition.Id);

            internal bool ContainsId(RequisitionViewExtendedDTO requisition) => AllowedIds.Contains(requisition.Id);
        }

        /// <summary>
        /// Whether the bill type TargetId exists and is active (an unknown id counts as inactive).
        /// </summary>
        private sealed class BillTypeLookup
        {
            public int TargetId;

            internal bool HasActiveBillType()
            {
                using (BillTypeService service = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<BillTypeService>())
                {
                    return service.GetAll()
                        .Where(billType => billType.Id == TargetId)
                        .Select(billType => billType.Active)
                        .SingleOrDefault();
                }
            }
        }

        /// <summary>
        /// Whether the payer TargetId exists and is active (an unknown id counts as inactive).
        /// </summary>
        private sealed class PayerLookup
        {
            public int TargetId;

            internal bool HasActivePayer()
            {
                using (PayerService service = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<PayerService>())
                {
                    return service.GetAll()
                        .Where(payer => payer.Id == TargetId)
                        .Select(payer => payer.Active)
                        .SingleOrDefault();
                }
            }
        }

        /// <summary>
        /// Puts freshly fetched requisitions in the grid in place of the rows with the same ids.
        /// Runs on the UI thread.
        /// </summary>
        private sealed class RequisitionLoadContext
        {
            public OrderBillingForm Owner;
            public List<int> SelectedIds;
            public IList<RequisitionViewExtendedDTO> Requisitions;

            internal void ApplySelection()
            {
                Owner.requisitions.FilterRows(requisition => SelectedIds.Contains(requisition.Id));
                Owner.requisitions.AddRange(Requisitions);
            }
        }

        /// <summary>
        /// Saves one internal comment on every requisition in RequisitionIds.
        /// </summary>
        private sealed class InternalCommentAdder
        {
            public List<int> RequisitionIds;
            public RequisitionInternalCommentDTO Comment;
            public RequisitionService Service;

            internal void SaveInternalComments()
            {
                Service.AddInternalComments(RequisitionIds, Comment);
            }
        }

        /// <summary>
        /// Applies Request's billing to one batch of requisitions through the form.
        /// </summary>
        private sealed class BillingRequisitionUpdater
        {
            public OrderBillingForm Owner;
            public BillingRequest Request;

            internal IEnumerable<int> ApplyBilling(IEnumerable<int> requisitionIds) => Owner.ApplyBilling(Request, requisitionIds);
        }
    }
}
