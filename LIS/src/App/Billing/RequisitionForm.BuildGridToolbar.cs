/*
 * Builds the toolbar and column setup for a grid of requisition search rows, and passes grid
 * selection changes on to a row-selected handler. BuildGridToolbar binds the grid to an empty list
 * and applies column settings through a delegate cached in DelegateCache. It then turns the group
 * panel on and auto filter off, and adds toolbar items by chaining AddBarItem calls, each on the
 * view returned by the one before. RaiseRowSelected reads the current selection from dataSource.
 * DelegateCache keeps one shared instance and static delegate fields that stay null until a caller
 * stores a delegate in them.
 */
namespace App.Billing {
    internal partial class RequisitionForm : ScannerForm {
        /// <summary>
        /// Toolbar items are added in the order of the calls below: remove-all, cancel, patient
        /// search, then one parent item holding three children.
        /// </summary>
        void BuildGridToolbar(IGridView<MIVITIX.Core.DataTransferObjects.OrderEntry.Requisitions.RequisitionSearchDTO> gridView) {
            // The grid is bound to a new, empty List, so it has zero rows when the method
            // finishes; every later call uses the returned view, not gridView.
            IGridView<MIVITIX.Core.DataTransferObjects.OrderEntry.Requisitions.RequisitionSearchDTO>
                 view = gridView.SetDataSourceWithType(LIS.Express.Core.GridEntity2.Enum.GridDataSourceType.List,
                  
                    new System.Collections.Generic.List<
                        MIVITIX.Core.DataTransferObjects.OrderEntry.Requisitions.RequisitionSearchDTO>());
            // The cached delegate is null until the first call stores it, so the method-group
            // delegate over the shared Instance is built once and reused after that.
            System.Action<GridColumnBuilder5<MIVITIX.Core.DataTransferObjects.OrderEntry.Requisitions.RequisitionSearchDTO>>
                configure = DelegateCache.ConfigureGrid;
            // Example: on the first call the field is null, so a delegate is created and stored;
            // on a second call the field is non-null and this block is skipped.
            if(configure == null) {
                configure = new System.Action<GridColumnBuilder5
                    <MIVITIX.Core.DataTransferObjects.OrderEntry.Requisitions.RequisitionSearchDTO>>(DelegateCache.Instance.ApplyColumnFilters);
                DelegateCache.ConfigureGrid = configure;
            }
            // Columns are configured before the grouping and filter settings are applied; Name and
            // Caption for each item come from numeric resource keys.
            IGridView<
                MIVITIX.Core.DataTransferObjects.OrderEntry.Requisitions.RequisitionSearchDTO> withRemoveAll = view.ConfigureGrid(configure).SetShowGroupPanel(true).SetAutoFilter(false).AddBarItem(new LIS.Express.Core.BarItems.LISBarItem() {
                Name = ResourceStrings.GetString2(255356),
                Caption = ResourceStrings.GetString2(47961),
                Image = LIS.Properties.Resources.Minus,
                ClickEvent = new DevExpress.XtraBars.ItemClickEventHandler(OnRemoveAllClick)
            });
     // Continuing from withRemoveAll keeps the chain intact; starting from view instead would
     // change the point in the chain where this item is added.
     IGridView<MIVITIX.Core.DataTransferObjects.OrderEntry.Requisitions.RequisitionSearchDTO> withCancel = withRemoveAll.AddBarItem(new LIS.Express.Core.BarItems.LISBarItem()
     {
         Name = ResourceStrings.GetString2(215330),
         Caption = ResourceStrings.GetString2(161678),
         Image = LIS.Properties.Resources.edit_oclimg16,
         ClickEvent = new DevExpress.XtraBars.ItemClickEventHandler(OnCancelClickAsync)
     });
            IGridView<MIVITIX.Core.DataTransferObjects.OrderEntry.Requisitions.RequisitionSearchDTO> withSearchPatient = withCancel.AddBarItem(new LIS.Express.Core.BarItems.LISBarItem() {
                Name = ResourceStrings.GetString2(259061),
                 Caption = ResourceStrings.GetString2(259442),
                Image = LIS.Properties.Resources.Patient_img16,
                ClickEvent = new DevExpress.XtraBars.ItemClickEventHandler(OnSearchPatientClick)
            });
            // This last item has no image or click handler of its own and only groups three
            // children. Its return value is discarded because no more items follow.
            withSearchPatient.AddBarItem(new LIS.Express.Core.BarItems.LISBarItem()
            {
                Name = ResourceStrings.GetString2(211408),
                Caption = ResourceStrings.GetString2(186313),
                Children = new System.Collections.Generic.List<LIS.Express.Core.BarItems.LISBarItem>() {
                new LIS.Express.Core.BarItems.LISBarItem() {
                    // The two send children use different handlers, OnSendClick and
                    // OnSendClickAsync, and the third child calls OnRefreshClickAsync.
                    Name = ResourceStrings.GetString2(210307),
                    Caption = ResourceStrings.GetString2(15981),
                    Image = LIS.Properties.Resources.Cases,
                    ClickEvent = new DevExpress.XtraBars.ItemClickEventHandler(OnSendClick)
                },
                new LIS.Express.Core.BarItems.LISBarItem() {
                    Name = ResourceStrings.GetString2(210336),
                    Caption = ResourceStrings.GetString2(16329),
                    Image = LIS.Properties.Resources.Attachment,
                    ClickEvent = new DevExpress.XtraBars.ItemClickEventHandler(OnSendClickAsync)
                },new LIS.Express.Core.BarItems.LISBarItem() {
                    Name = ResourceStrings.GetString2(259112),
                    Caption = ResourceStrings.GetString2(259469),
                    Image = LIS.Properties.Resources.search_oclimg16,
                    ClickEvent = new DevExpress.XtraBars.ItemClickEventHandler(OnRefreshClickAsync)
                } }
            });
        }
        /// <summary>
        /// Builds event arguments from the current selection and calls OnRowSelected directly with
        /// the grid view as sender, so no event subscription is involved here.
        /// </summary>
        void RaiseRowSelected() {
            // The selected count is read before the rows; both reflect dataSource as it is at this
            // moment.
            int selectedCount = dataSource.GetSelectedCount();
            System.Collections.Generic.IEnumerable<MIVITIX.Core.DataTransferObjects.OrderEntry.Requisitions.RequisitionSearchDTO>
                rows = dataSource.GetRows();
            // The first argument of RowselectedEventArgs is passed as null; only the count and the
            // row sequence carry selection data.
            OnRowSelected(dataSource.GetGridView(), new LIS.Express.Core.ExpressGridEditEntity.RowselectedEventArgs(null, selectedCount, rows));
        }
        [System.Serializable]
        sealed partial class DelegateCache {
            /// <summary>
            /// The single shared instance whose instance methods, such as ApplyColumnFilters, are
            /// the targets of the cached delegates.
            /// </summary>
            public static readonly RequisitionForm.DelegateCache Instance = new DelegateCache();
            /// <summary>
            /// Each static field holds one delegate that is shared across all forms; like
            /// ConfigureGrid, a field stays null until code assigns it.
            /// </summary>
            public static System.Action<GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.OrderEntry.Requisitions.RequisitionSearchDTO, string>> SetDisplayText;
            public static System.Action<GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.OrderEntry.Requisitions.RequisitionSearchDTO, System.Nullable<System.DateTime>>> SetRequestedDate;
            public static System.Action<GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.OrderEntry.Requisitions.RequisitionSearchDTO, string>> SetOwnerName;
            public static System.Action<GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.OrderEntry.Requisitions.RequisitionSearchDTO, string>> SetDepartmentName;
            public static System.Action<GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.OrderEntry.Requisitions.RequisitionSearchDTO, System.Nullable<System.DateTime>>> SetCompletedDate;
            public static System.Action<GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.OrderEntry.Requisitions.RequisitionSearchDTO, string>> SetReferenceCode;
            public static System.Action<GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.OrderEntry.Requisitions.RequisitionSearchDTO, string>> SetRequesterName;
            public static System.Action<GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.OrderEntry.Requisitions.RequisitionSearchDTO, string>> SetComments;
			public static System.Func<MIVITIX.Core.Shared.Enums.RequisitionStatus, string> StatusToText;
			public static System.Func<MIVITIX.Core.DataTransferObjects.OrderEntry.Requisitions.RequisitionSearchDTO, string> GetRowLabel;
            public static System.Action<GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.OrderEntry.Requisitions.RequisitionSearchDTO, System.Nullable<System.DateTime>>> SetApprovedDate;
            public static System.Action<GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.OrderEntry.Requisitions.RequisitionSearchDTO, MIVITIX.Core.Shared.Enums.BillingType>> SetBillingType;
            public static System.Func<MIVITIX.Core.Shared.Enums.BillingType, string> BillingTypeToText;
			/// <summary>
			/// Read and filled by BuildGridToolbar; once set, it keeps its value for every later
			/// call in the process.
			/// </summary>
			public static System.Action<GridColumnBuilder5<MIVITIX.Core.DataTransferObjects.OrderEntry.Requisitions.RequisitionSearchDTO>> ConfigureGrid;
            public static System.Func<MIVITIX.Core.DataTransferObjects.OrderEntry.Requisitions.RequisitionSearchDTO, int> GetRowId;
            public static System.Func<MIVITIX.Core.DataTransferObjects.OrderEntry.Requisitions.RequisitionSearchDTO, int> GetRowSortKey;
            /// <summary>
            /// From here on, most fields take CancellationReasonDTO instead of
            /// RequisitionSearchDTO, so their delegates configure a separate grid type.
            /// </summary>
            public static System.Action<GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.OrderEntry.CancellationReasonDTO, string>> ActiveDisplayAscendingAction;
            public static System.Action<GridColumnConfigurator<MIVITIX.Core.DataTransferObjects.OrderEntry.CancellationReasonDTO>> CodeNameSortAction;
            public static System.Action<GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.OrderEntry.CancellationReasonDTO, string>> ActiveDisplayFilterAction;
            public static System.Action<GridColumnConfigurator<MIVITIX.Core.DataTransferObjects.OrderEntry.CancellationReasonDTO>> CodeNameFilterAction;
            public static System.Action<IDtoQuery2<MIVITIX.Core.DataTransferObjects.OrderEntry.CancellationReasonDTO>> ConfigureCancellationButtons;
            public static System.Action<GridConfigurator<MIVITIX.Core.DataTransferObjects.OrderEntry.CancellationReasonDTO>> ConfigureCancellationLayout;
            public static System.Func<MIVITIX.Core.DataTransferObjects.OrderEntry.Requisitions.RequisitionSearchDTO, int> GetRequisitionId2;
            public static System.Func<MIVITIX.Core.DataTransferObjects.OrderEntry.Requisitions.RequisitionSearchDTO, int> GetRequisitionOrder;
            /// <summary>
            /// The empty public constructor is the one used to create Instance.
            /// </summary>
            public DelegateCache() { }
        }
    }
}
