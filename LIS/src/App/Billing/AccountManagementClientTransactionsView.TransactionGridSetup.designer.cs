namespace App.Billing
{
    internal partial class AccountManagementClientTransactionsView : ScannerForm
    {
        private void LoadTransactionGrid(IGridView<MIVITIX.Core.DataTransferObjects.Billing.Transactions.AccountManagement.AccountManagementClientTransactionsDTO> grid)
        {
            IGridView<MIVITIX.Core.DataTransferObjects.Billing.Transactions.AccountManagement.AccountManagementClientTransactionsDTO> dataSourceGrid = grid.SetDataSourceWithType(LIS.Express.Core.GridEntity2.Enum.GridDataSourceType.List, (System.Collections.Generic.IList<MIVITIX.Core.DataTransferObjects.Billing.Transactions.AccountManagement.AccountManagementClientTransactionsDTO>)new System.Collections.Generic.List<MIVITIX.Core.DataTransferObjects.Billing.Transactions.AccountManagement.AccountManagementClientTransactionsDTO>());
            System.Action<GridColumnBuilder5<MIVITIX.Core.DataTransferObjects.Billing.Transactions.AccountManagement.AccountManagementClientTransactionsDTO>> columnsAction = DelegateCache.SortAction;
            if (columnsAction == null)
            {
                columnsAction = new System.Action<GridColumnBuilder5<MIVITIX.Core.DataTransferObjects.Billing.Transactions.AccountManagement.AccountManagementClientTransactionsDTO>>(DelegateCache.Instance.BuildTransactionColumns);
                DelegateCache.SortAction = columnsAction;
            }
            IGridView<MIVITIX.Core.DataTransferObjects.Billing.Transactions.AccountManagement.AccountManagementClientTransactionsDTO> configuredGrid = dataSourceGrid.ConfigureGrid(columnsAction).SetShowGroupPanel(true).OnDataChanged(RefreshAccount);

            configuredGrid = configuredGrid.SetAutoFilter(false);

            configuredGrid = configuredGrid.AddBarItem(new LIS.Express.Core.BarItems.LISBarItem
            {
                Name = ResourceStrings.GetString2(334079),
                Caption = ResourceStrings.GetString2(161678),
                Image = global::LIS.Properties.Resources.edit_oclimg16,
                ClickEvent = new DevExpress.XtraBars.ItemClickEventHandler(OnPaymentItemClickAsync)
            });

            IGridView<MIVITIX.Core.DataTransferObjects.Billing.Transactions.AccountManagement.AccountManagementClientTransactionsDTO> toolbarGrid = configuredGrid.AddBarItem(new LIS.Express.Core.BarItems.LISBarItem
            {
                Name = ResourceStrings.GetString2(335421),
                Caption = ResourceStrings.GetString2(186313),
                Children = new System.Collections.Generic.List<LIS.Express.Core.BarItems.LISBarItem>
                {
                    new LIS.Express.Core.BarItems.LISBarItem
                    {
                        Name = ResourceStrings.GetString2(334157),
                        Caption = ResourceStrings.GetString2(333528),
                        Image = global::LIS.Properties.Resources.Provider_img16,
                        ClickEvent = new DevExpress.XtraBars.ItemClickEventHandler(OnExportItemClickAsync)
                    },
                    new LIS.Express.Core.BarItems.LISBarItem
                    {
                        Name = ResourceStrings.GetString2(334108),
                        Caption = ResourceStrings.GetString2(119056),
                        Image = global::LIS.Properties.Resources.Payments,
                        ClickEvent = new DevExpress.XtraBars.ItemClickEventHandler(OnPrintItemClickAsync)
                    },
                    new LIS.Express.Core.BarItems.LISBarItem
                    {
                        Name = ResourceStrings.GetString2(210307),
                        Caption = ResourceStrings.GetString2(15981),
                        Image = global::LIS.Properties.Resources.Cases,
                        ClickEvent = new DevExpress.XtraBars.ItemClickEventHandler(OnEmailItemClickAsync)
                    },
                    new LIS.Express.Core.BarItems.LISBarItem
                    {
                        Name = ResourceStrings.GetString2(210336),
                        Caption = ResourceStrings.GetString2(16329),
                        Image = global::LIS.Properties.Resources.Attachment,
                        ClickEvent = new DevExpress.XtraBars.ItemClickEventHandler(OnRefundItemClickAsync)
                    },
                    new LIS.Express.Core.BarItems.LISBarItem
                    {
                        Name = ResourceStrings.GetString2(334200),
                        Caption = ResourceStrings.GetString2(335458),
                        Image = global::LIS.Properties.Resources.CancellationReason_img21,
                        ClickEvent = new DevExpress.XtraBars.ItemClickEventHandler(OnVoidItemClickAsync)
                    },
                    new LIS.Express.Core.BarItems.LISBarItem
                    {
                        Name = ResourceStrings.GetString2(334249),
                        Caption = ResourceStrings.GetString2(56488),
                        Image = global::LIS.Properties.Resources.Update_billing_info_by_date_16,
                        ClickEvent = new DevExpress.XtraBars.ItemClickEventHandler(OnAdjustItemClickAsync)
                    },
                    new LIS.Express.Core.BarItems.LISBarItem
                    {
                        Name = ResourceStrings.GetString2(346908),
                        Caption = ResourceStrings.GetString2(347387),
                        Image = global::LIS.Properties.Resources.Billing_Settings,
                        ClickEvent = new DevExpress.XtraBars.ItemClickEventHandler(OnCreditItemClickAsync)
                    },
                    new LIS.Express.Core.BarItems.LISBarItem
                    {
                        Name = ResourceStrings.GetString2(334288),
                        Caption = ResourceStrings.GetString2(333555),
                        Image = global::LIS.Properties.Resources.TransactionsImg,
                        ClickEvent = new DevExpress.XtraBars.ItemClickEventHandler(OnItemClick)
                    }
                }
            });

            toolbarGrid.SortBy<int>(transaction => transaction.Id, DevExpress.Data.ColumnSortOrder.Descending);
        }

        [System.Serializable]
        private sealed partial class DelegateCache
        {
            public static System.Action<GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Billing.Transactions.AccountManagement.AccountManagementClientTransactionsDTO, int>> CachedIdSetter;
            public static System.Action<GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Billing.Transactions.AccountManagement.AccountManagementClientTransactionsDTO, string>> CachedCodeSetter;
            public static System.Action<GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Billing.Transactions.AccountManagement.AccountManagementClientTransactionsDTO, string>> CachedNameSetter;
            public static System.Action<GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Billing.Transactions.AccountManagement.AccountManagementClientTransactionsDTO, MIVITIX.Core.Shared.Enums.Transactions.BillingTransactionType>> CachedTypeSetter;
            public static System.Action<GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Billing.Transactions.AccountManagement.AccountManagementClientTransactionsDTO, decimal>> CachedBalanceSetter;
            public static System.Action<GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Billing.Transactions.AccountManagement.AccountManagementClientTransactionsDTO, System.Nullable<MIVITIX.Core.Shared.Enums.Transactions.BillingInvoiceStatus>>> CachedStatusSetter;
            public static System.Action<GridColumnBuilder5<MIVITIX.Core.DataTransferObjects.Billing.Transactions.AccountManagement.AccountManagementClientTransactionsDTO>> SortAction;
            public static System.Func<MIVITIX.Core.DataTransferObjects.Billing.Transactions.AccountManagement.AccountManagementClientTransactionsDTO, MIVITIX.Core.Shared.Enums.Transactions.BillingTransactionType> SelectTransactionType;
            public static System.Func<System.Linq.IGrouping<MIVITIX.Core.Shared.Enums.Transactions.BillingTransactionType, MIVITIX.Core.DataTransferObjects.Billing.Transactions.AccountManagement.AccountManagementClientTransactionsDTO>, bool> FilterTypeGroupsA;
            public static System.Func<MIVITIX.Core.DataTransferObjects.Billing.Transactions.AccountManagement.AccountManagementClientTransactionsDTO, decimal> SelectAmountA;
            public static System.Func<System.Linq.IGrouping<MIVITIX.Core.Shared.Enums.Transactions.BillingTransactionType, MIVITIX.Core.DataTransferObjects.Billing.Transactions.AccountManagement.AccountManagementClientTransactionsDTO>, bool> FilterTypeGroupsB;
            public static System.Func<MIVITIX.Core.DataTransferObjects.Billing.Transactions.AccountManagement.AccountManagementClientTransactionsDTO, decimal> SelectAmountB;
            public static System.Func<System.Linq.IGrouping<MIVITIX.Core.Shared.Enums.Transactions.BillingTransactionType, MIVITIX.Core.DataTransferObjects.Billing.Transactions.AccountManagement.AccountManagementClientTransactionsDTO>, bool> FilterTypeGroupsC;
            public static System.Func<MIVITIX.Core.DataTransferObjects.Billing.Transactions.AccountManagement.AccountManagementClientTransactionsDTO, bool> TestPredicateA;
            public static System.Func<MIVITIX.Core.DataTransferObjects.Billing.Transactions.AccountManagement.AccountManagementClientTransactionsDTO, decimal> SelectAmountC;
            public static System.Func<System.Linq.IGrouping<MIVITIX.Core.Shared.Enums.Transactions.BillingTransactionType, MIVITIX.Core.DataTransferObjects.Billing.Transactions.AccountManagement.AccountManagementClientTransactionsDTO>, bool> FilterTypeGroupsD;
            public static System.Func<MIVITIX.Core.DataTransferObjects.Billing.Transactions.AccountManagement.AccountManagementClientTransactionsDTO, bool> TestPredicateB;
            public static System.Func<MIVITIX.Core.DataTransferObjects.Billing.Transactions.AccountManagement.AccountManagementClientTransactionsDTO, decimal> SelectAmountD;
            public static System.Func<System.Linq.IGrouping<MIVITIX.Core.Shared.Enums.Transactions.BillingTransactionType, MIVITIX.Core.DataTransferObjects.Billing.Transactions.AccountManagement.AccountManagementClientTransactionsDTO>, bool> FilterTypeGroupsE;
            public static System.Func<MIVITIX.Core.DataTransferObjects.Billing.Transactions.AccountManagement.AccountManagementClientTransactionsDTO, decimal> SelectAmountE;
            public static System.Func<System.Linq.IGrouping<MIVITIX.Core.Shared.Enums.Transactions.BillingTransactionType, MIVITIX.Core.DataTransferObjects.Billing.Transactions.AccountManagement.AccountManagementClientTransactionsDTO>, bool> FilterTypeGroupsF;
            public static System.Func<MIVITIX.Core.DataTransferObjects.Billing.Transactions.AccountManagement.AccountManagementClientTransactionsDTO, decimal> SelectAmountF;
            public static System.Func<System.Linq.IGrouping<MIVITIX.Core.Shared.Enums.Transactions.BillingTransactionType, MIVITIX.Core.DataTransferObjects.Billing.Transactions.AccountManagement.AccountManagementClientTransactionsDTO>, bool> FilterTypeGroupsG;
            public static System.Func<MIVITIX.Core.DataTransferObjects.Billing.Transactions.AccountManagement.AccountManagementClientTransactionsDTO, decimal> SelectAmountG;
            public static System.Func<System.Linq.IGrouping<MIVITIX.Core.Shared.Enums.Transactions.BillingTransactionType, MIVITIX.Core.DataTransferObjects.Billing.Transactions.AccountManagement.AccountManagementClientTransactionsDTO>, bool> FilterTypeGroupsH;
            public static System.Func<MIVITIX.Core.DataTransferObjects.Billing.Transactions.AccountManagement.AccountManagementClientTransactionsDTO, decimal> SelectAmountH;
            public static System.Action<GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.OrderEntry.Clients.ClientDTO, string>> SetClientNameValue;
            public static System.Func<MIVITIX.Core.DataTransferObjects.Billing.Transactions.AccountManagement.AccountManagementClientTransactionsDTO, int> SelectIdentifier;
            public static System.Func<MIVITIX.Core.DataTransferObjects.Billing.Transactions.AccountManagement.AccountManagementClientTransactionsDTO, bool> TestPredicateC;
            public static System.Func<MIVITIX.Core.DataTransferObjects.Billing.Transactions.AccountManagement.AccountManagementClientTransactionsDTO, bool> TestPredicateD;
            public static System.Func<MIVITIX.Core.DataTransferObjects.Billing.Transactions.AccountManagement.AccountManagementClientTransactionsDTO, bool> TestPredicateE;
            public static System.Func<MIVITIX.Core.DataTransferObjects.Billing.Transactions.AccountManagement.AccountManagementClientTransactionsDTO, int> SelectSortKey;
            public static System.Func<MIVITIX.Core.DataTransferObjects.Billing.Transactions.AccountManagement.AccountManagementClientTransactionsDTO, int> SelectSortKeyB;
            public static System.Func<MIVITIX.Core.DataTransferObjects.Billing.Transactions.AccountManagement.AccountManagementClientTransactionsDTO, MIVITIX.Core.Shared.Enums.Transactions.BillingTransactionType> SelectTypeB;
            public static readonly DelegateCache Instance = new DelegateCache();

            public DelegateCache()
            {
            }
        }
    }
}
