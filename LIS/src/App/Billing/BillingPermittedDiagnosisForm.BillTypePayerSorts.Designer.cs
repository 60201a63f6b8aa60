namespace App.Billing {
    internal partial class BillingPermittedDiagnosisForm {
        private sealed partial class DelegateCache {
            public static global::System.Action<global::App.Billing.GridColumnConfigurator<global::MIVITIX.Core.DataTransferObjects.Billing.BillTypeDTO>> BillTypeSortAscending;
            public static global::System.Action<global::App.Billing.GridColumnConfigurator<global::MIVITIX.Core.DataTransferObjects.Billing.BillTypeDTO>> BillTypeGroupHandler;
            public static global::System.Action<global::App.Billing.GridColumnBuilder2<global::MIVITIX.Core.DataTransferObjects.Billing.BillTypeDTO, string>> BillTypeCodeHandler;
            public static global::System.Action<global::App.Billing.GridColumnBuilder2<global::MIVITIX.Core.DataTransferObjects.Billing.BillTypeDTO, string>> BillTypeCodeSetter;
            public static global::System.Action<global::App.Billing.GridColumnConfigurator<global::MIVITIX.Core.DataTransferObjects.Billing.PayerDTO>> PayerSortAscending;
            public static global::System.Action<global::App.Billing.GridColumnConfigurator<global::MIVITIX.Core.DataTransferObjects.Billing.PayerDTO>> PayerGroupHandler;
            public static global::System.Action<global::App.Billing.GridColumnBuilder2<global::MIVITIX.Core.DataTransferObjects.Billing.PayerDTO, string>> PayerCodeHandler;
            public static global::System.Action<global::App.Billing.GridColumnBuilder2<global::MIVITIX.Core.DataTransferObjects.Billing.PayerDTO, string>> PayerCodeSetter;
            public static global::System.Action<global::App.Billing.GridColumnConfigurator<global::LIS.Express.ViewModels.ClientGlassDTO>> ClientGlassSortAscending;
            public static global::System.Action<global::App.Billing.GridColumnConfigurator<global::LIS.Express.ViewModels.ClientGlassDTO>> ClientGlassGroupHandler;
            internal void ConfigureBillTypeSorting(global::App.Billing.GridColumnConfigurator<global::MIVITIX.Core.DataTransferObjects.Billing.BillTypeDTO> configurator) {
                configurator
                    .AddEditableColumn<string>(x => x.Code, null, null, null, null, null, false, global::App.Billing.Priority2.None, null, default(global::DevExpress.Utils.FormatType?), default(global::DevExpress.XtraEditors.Mask.MaskType?), null, false)
                    .AddEditableColumn<string>(x => x.Name, null, null, null, null, null, false, global::App.Billing.Priority2.None, null, default(global::DevExpress.Utils.FormatType?), default(global::DevExpress.XtraEditors.Mask.MaskType?), null, false)
                    .AddEditableColumn<string>(x => x.ActiveDisplay,
                        BillTypeCodeHandler ?? (BillTypeCodeHandler = new global::System.Action<global::App.Billing.GridColumnBuilder2<global::MIVITIX.Core.DataTransferObjects.Billing.BillTypeDTO, string>>(Instance.ShowBillTypeCode)),
                        null, null, null, null, false, global::App.Billing.Priority2.None, null, default(global::DevExpress.Utils.FormatType?), default(global::DevExpress.XtraEditors.Mask.MaskType?), null, false);
            }
            internal void ShowBillTypeCode(global::App.Billing.GridColumnBuilder2<global::MIVITIX.Core.DataTransferObjects.Billing.BillTypeDTO, string> builder) {
                builder.WithCaption(global::App.Billing.ResourceStrings.GetString2(13842));
            }
            internal void ConfigureBillTypeGrouping(global::App.Billing.GridColumnConfigurator<global::MIVITIX.Core.DataTransferObjects.Billing.BillTypeDTO> configurator) {
                configurator
                    .AddEditableColumn<string>(x => x.Code, null, null, null, null, null, false, global::App.Billing.Priority2.None, null, default(global::DevExpress.Utils.FormatType?), default(global::DevExpress.XtraEditors.Mask.MaskType?), null, false)
                    .AddEditableColumn<string>(x => x.Name, null, null, null, null, null, false, global::App.Billing.Priority2.None, null, default(global::DevExpress.Utils.FormatType?), default(global::DevExpress.XtraEditors.Mask.MaskType?), null, false)
                    .AddEditableColumn<string>(x => x.ActiveDisplay,
                        BillTypeCodeSetter ?? (BillTypeCodeSetter = new global::System.Action<global::App.Billing.GridColumnBuilder2<global::MIVITIX.Core.DataTransferObjects.Billing.BillTypeDTO, string>>(Instance.ShowBillTypeName)),
                        null, null, null, null, false, global::App.Billing.Priority2.None, null, default(global::DevExpress.Utils.FormatType?), default(global::DevExpress.XtraEditors.Mask.MaskType?), null, false);
            }
            internal void ShowBillTypeName(global::App.Billing.GridColumnBuilder2<global::MIVITIX.Core.DataTransferObjects.Billing.BillTypeDTO, string> builder) {
                builder.WithCaption(global::App.Billing.ResourceStrings.GetString2(13842));
            }
            internal void SortBillTypesByCodeName(global::App.Billing.GridConfigurator<global::MIVITIX.Core.DataTransferObjects.Billing.BillTypeDTO> grid) {
                grid
                    .AddColumn<string>(x => x.Code, null, null, null, null)
                    .AddColumn<string>(x => x.Name, null, null, null, null);
            }
            internal void SortBillTypes(global::App.Billing.IDtoQuery2<global::MIVITIX.Core.DataTransferObjects.Billing.BillTypeDTO> query) {
                query
                    .SortBy(BillTypeSortAscending ?? (BillTypeSortAscending = new global::System.Action<global::App.Billing.GridColumnConfigurator<global::MIVITIX.Core.DataTransferObjects.Billing.BillTypeDTO>>(Instance.ConfigureBillTypeSorting)), global::DevExpress.Data.ColumnSortOrder.Descending)
                    .ThenSortBy(BillTypeGroupHandler ?? (BillTypeGroupHandler = new global::System.Action<global::App.Billing.GridColumnConfigurator<global::MIVITIX.Core.DataTransferObjects.Billing.BillTypeDTO>>(Instance.ConfigureBillTypeGrouping)), global::DevExpress.Data.ColumnSortOrder.Descending);
            }
            internal void SortPayersByCode(global::App.Billing.IDtoQuery2<global::MIVITIX.Core.DataTransferObjects.Billing.PayerDTO> query) {
                global::System.Action<global::App.Billing.GridColumnConfigurator<global::MIVITIX.Core.DataTransferObjects.Billing.PayerDTO>> sorting = PayerSortAscending;
                if (sorting == null) {
                    sorting = new global::System.Action<global::App.Billing.GridColumnConfigurator<global::MIVITIX.Core.DataTransferObjects.Billing.PayerDTO>>(Instance.ConfigurePayerSorting);
                    PayerSortAscending = sorting;
                }
                query
                    .SortBy(sorting, global::DevExpress.Data.ColumnSortOrder.Descending)
                    .ThenSortBy(PayerGroupHandler ?? (PayerGroupHandler = new global::System.Action<global::App.Billing.GridColumnConfigurator<global::MIVITIX.Core.DataTransferObjects.Billing.PayerDTO>>(Instance.ConfigurePayerGrouping)), global::DevExpress.Data.ColumnSortOrder.Descending);
            }
            internal void ConfigurePayerSorting(global::App.Billing.GridColumnConfigurator<global::MIVITIX.Core.DataTransferObjects.Billing.PayerDTO> configurator) {
                global::App.Billing.GridColumnConfigurator<global::MIVITIX.Core.DataTransferObjects.Billing.PayerDTO> withName = configurator
                    .AddEditableColumn<string>(x => x.Code, null, null, null, null, null, false, global::App.Billing.Priority2.None, null, default(global::DevExpress.Utils.FormatType?), default(global::DevExpress.XtraEditors.Mask.MaskType?), null, false)
                    .AddEditableColumn<string>(x => x.Name, null, null, null, null, null, false, global::App.Billing.Priority2.None, null, default(global::DevExpress.Utils.FormatType?), default(global::DevExpress.XtraEditors.Mask.MaskType?), null, false);
                global::System.Action<global::App.Billing.GridColumnBuilder2<global::MIVITIX.Core.DataTransferObjects.Billing.PayerDTO, string>> caption = PayerCodeHandler;
                if (caption == null) {
                    caption = new global::System.Action<global::App.Billing.GridColumnBuilder2<global::MIVITIX.Core.DataTransferObjects.Billing.PayerDTO, string>>(Instance.ShowPayerCode);
                    PayerCodeHandler = caption;
                }
                withName.AddEditableColumn<string>(x => x.ActiveDisplay, caption, null, null, null, null, false, global::App.Billing.Priority2.None, null, default(global::DevExpress.Utils.FormatType?), default(global::DevExpress.XtraEditors.Mask.MaskType?), null, false);
            }
            internal void ShowPayerCode(global::App.Billing.GridColumnBuilder2<global::MIVITIX.Core.DataTransferObjects.Billing.PayerDTO, string> builder) {
                builder.WithCaption(global::App.Billing.ResourceStrings.GetString2(13842));
            }
            internal void ConfigurePayerGrouping(global::App.Billing.GridColumnConfigurator<global::MIVITIX.Core.DataTransferObjects.Billing.PayerDTO> configurator) {
                global::App.Billing.GridColumnConfigurator<global::MIVITIX.Core.DataTransferObjects.Billing.PayerDTO> withName = configurator
                    .AddEditableColumn<string>(x => x.Code, null, null, null, null, null, false, global::App.Billing.Priority2.None, null, default(global::DevExpress.Utils.FormatType?), default(global::DevExpress.XtraEditors.Mask.MaskType?), null, false)
                    .AddEditableColumn<string>(x => x.Name, null, null, null, null, null, false, global::App.Billing.Priority2.None, null, default(global::DevExpress.Utils.FormatType?), default(global::DevExpress.XtraEditors.Mask.MaskType?), null, false);
                global::System.Action<global::App.Billing.GridColumnBuilder2<global::MIVITIX.Core.DataTransferObjects.Billing.PayerDTO, string>> caption = PayerCodeSetter;
                if (caption == null) {
                    caption = new global::System.Action<global::App.Billing.GridColumnBuilder2<global::MIVITIX.Core.DataTransferObjects.Billing.PayerDTO, string>>(Instance.ShowPayerName);
                    PayerCodeSetter = caption;
                }
                withName.AddEditableColumn<string>(x => x.ActiveDisplay, caption, null, null, null, null, false, global::App.Billing.Priority2.None, null, default(global::DevExpress.Utils.FormatType?), default(global::DevExpress.XtraEditors.Mask.MaskType?), null, false);
            }
            internal void ShowPayerName(global::App.Billing.GridColumnBuilder2<global::MIVITIX.Core.DataTransferObjects.Billing.PayerDTO, string> builder) {
                builder.WithCaption(global::App.Billing.ResourceStrings.GetString2(13842));
            }
            internal void SortPayersByCodeName(global::App.Billing.GridConfigurator<global::MIVITIX.Core.DataTransferObjects.Billing.PayerDTO> grid) {
                grid
                    .AddColumn<string>(x => x.Code, null, null, null, null)
                    .AddColumn<string>(x => x.Name, null, null, null, null);
            }
            internal void SortClientGlasses(global::App.Billing.IDtoQuery<global::MIVITIX.Core.DataTransferObjects.OrderEntry.Clients.ClientDTO, global::LIS.Express.ViewModels.ClientGlassDTO> query) {
                global::System.Action<global::App.Billing.GridColumnConfigurator<global::LIS.Express.ViewModels.ClientGlassDTO>> sorting = ClientGlassSortAscending;
                if (sorting == null) {
                    sorting = new global::System.Action<global::App.Billing.GridColumnConfigurator<global::LIS.Express.ViewModels.ClientGlassDTO>>(Instance.BuildClientSortChain);
                    ClientGlassSortAscending = sorting;
                }
                query
                    .OrderBy(sorting, global::DevExpress.Data.ColumnSortOrder.Descending)
                    .ThenOrderBy(ClientGlassGroupHandler ?? (ClientGlassGroupHandler = new global::System.Action<global::App.Billing.GridColumnConfigurator<global::LIS.Express.ViewModels.ClientGlassDTO>>(Instance.BuildClientNameSort)), global::DevExpress.Data.ColumnSortOrder.Descending);
            }
        }
    }
}
