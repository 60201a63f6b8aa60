using System;
using App.Billing;
using MIVITIX.Core.DataTransferObjects.Billing.AdditionalFees;
using MIVITIX.Core.DataTransferObjects.Billing.Diagnosis;
using MIVITIX.Core.DataTransferObjects.OrderEntry.StandingOrders;
using MIVITIX.Core.Shared.Enums;

namespace LIS.Express.Controls.StandingOrders
{
    public partial class StandingOrderControl
    {
        /// <summary>
        /// The cache's single instance and the fields in which its pieces (ColumnDelegates, OrderDelegates, FeeFilters) keep each delegate once
        /// created: the grid-column configurators, the sort builders and the id selectors.
        /// </summary>
        private sealed partial class DelegateCache
        {
            public static readonly DelegateCache Instance = new DelegateCache();

            public static Action<GridColumnBuilder2<StandingOrderDTO, string>> SetOrderText, SetOrderNote, SetOrderReference, SetOrderCode,
                SetOrderDescription, SetOrderLabel, SetOrderTitle, SetOrderCategory;
            public static Action<GridColumnBuilder2<StandingOrderDTO, DateTime?>> SetOrderDate, SetOrderEndDate;
            public static Action<GridColumnBuilder2<StandingOrderDTO, StandingOrderStatus>> SetOrderStatus;
            public static Action<GridColumnConfigurator<DiagnosisDTO>> DiagnosisSortHandler, DiagnosisNameSortHandler;
            public static Action<GridColumnBuilder2<DiagnosisDTO, string>> DiagnosisCodeAction, DiagnosisNameAction;
            public static Action<GridColumnConfigurator<AditionalFeeDTO>> AdditionalFeeSortHandler, AdditionalFeeSecondSortHandler;
            public static Action<GridColumnBuilder2<AditionalFeeDTO, string>> CodeCallback, NameCallback;
            public static Func<StandingOrderDTO, int> GetOrderVersion, GetOrderRank, GetOrderSequence;
        }
    }
}
