namespace App.Billing
{
    
    internal partial class ReportRuleEditor : GridForm
    {
        
        private sealed partial class DelegateCache
        {
            
            internal void ApplyGlassSort(GridColumnConfigurator<global::LIS.Express.ViewModels.Physicians.PhysicianGlassDTO> configurator)
            {
                GridColumnConfigurator<global::LIS.Express.ViewModels.Physicians.PhysicianGlassDTO> withNpi = configurator.AddEditableColumn<string>(x => x.NPI, null, null, null, null, null, false, Priority2.None, null, default(global::System.Nullable<DevExpress.Utils.FormatType>), default(global::System.Nullable<DevExpress.XtraEditors.Mask.MaskType>), null, false);
                GridColumnConfigurator<global::LIS.Express.ViewModels.Physicians.PhysicianGlassDTO> withLastName = withNpi.AddEditableColumn<string>(x => x.LastName, null, null, null, null, null, false, Priority2.None, null, default(global::System.Nullable<DevExpress.Utils.FormatType>), default(global::System.Nullable<DevExpress.XtraEditors.Mask.MaskType>), null, false);
                GridColumnConfigurator<global::LIS.Express.ViewModels.Physicians.PhysicianGlassDTO> withFirstName = withLastName.AddEditableColumn<string>(x => x.FirstName, null, null, null, null, null, false, Priority2.None, null, default(global::System.Nullable<DevExpress.Utils.FormatType>), default(global::System.Nullable<DevExpress.XtraEditors.Mask.MaskType>), null, false);
                global::System.Linq.Expressions.Expression<global::System.Func<global::LIS.Express.ViewModels.Physicians.PhysicianGlassDTO, string>> statusColumn = x => x.StatusFormatted;
                global::System.Action<GridColumnBuilder2<global::LIS.Express.ViewModels.Physicians.PhysicianGlassDTO, string>> statusSetter = GlassStatusSetter;
                if ((statusSetter == null))
                {
                    statusSetter = new global::System.Action<GridColumnBuilder2<global::LIS.Express.ViewModels.Physicians.PhysicianGlassDTO, string>>(Instance.ApplyStatusSetting);
                    GlassStatusSetter = statusSetter;
                }
                GridColumnConfigurator<global::LIS.Express.ViewModels.Physicians.PhysicianGlassDTO> withStatus = withFirstName.AddEditableColumn<string>(statusColumn, statusSetter, null, null, null, null, false, Priority2.None, null, default(global::System.Nullable<DevExpress.Utils.FormatType>), default(global::System.Nullable<DevExpress.XtraEditors.Mask.MaskType>), null, false);
            }
            
            internal void ApplyStatusSetting(GridColumnBuilder2<global::LIS.Express.ViewModels.Physicians.PhysicianGlassDTO, string> column)
            {
                GridColumnBuilder2<global::LIS.Express.ViewModels.Physicians.PhysicianGlassDTO, string> configured = column.WithCaption(ResourceStrings.GetString2(13842)).FitToBestWidth();
            }
            
            internal void ApplyGlassSecondarySort(GridColumnConfigurator<global::LIS.Express.ViewModels.Physicians.PhysicianGlassDTO> configurator)
            {
                GridColumnConfigurator<global::LIS.Express.ViewModels.Physicians.PhysicianGlassDTO> withNpi = configurator.AddEditableColumn<string>(x => x.NPI, null, null, null, null, null, false, Priority2.None, null, default(global::System.Nullable<DevExpress.Utils.FormatType>), default(global::System.Nullable<DevExpress.XtraEditors.Mask.MaskType>), null, false);
                GridColumnConfigurator<global::LIS.Express.ViewModels.Physicians.PhysicianGlassDTO> withLastName = withNpi.AddEditableColumn<string>(x => x.LastName, null, null, null, null, null, false, Priority2.None, null, default(global::System.Nullable<DevExpress.Utils.FormatType>), default(global::System.Nullable<DevExpress.XtraEditors.Mask.MaskType>), null, false);
                GridColumnConfigurator<global::LIS.Express.ViewModels.Physicians.PhysicianGlassDTO> withFirstName = withLastName.AddEditableColumn<string>(x => x.FirstName, null, null, null, null, null, false, Priority2.None, null, default(global::System.Nullable<DevExpress.Utils.FormatType>), default(global::System.Nullable<DevExpress.XtraEditors.Mask.MaskType>), null, false);
                global::System.Linq.Expressions.Expression<global::System.Func<global::LIS.Express.ViewModels.Physicians.PhysicianGlassDTO, string>> statusColumn = x => x.StatusFormatted;
                global::System.Action<GridColumnBuilder2<global::LIS.Express.ViewModels.Physicians.PhysicianGlassDTO, string>> statusSetter = GlassStatusSetterAlt;
                if ((statusSetter == null))
                {
                    statusSetter = new global::System.Action<GridColumnBuilder2<global::LIS.Express.ViewModels.Physicians.PhysicianGlassDTO, string>>(Instance.ApplyStatusSettingSecondary);
                    GlassStatusSetterAlt = statusSetter;
                }
                withFirstName.AddEditableColumn<string>(statusColumn, statusSetter, null, null, null, null, false, Priority2.None, null, default(global::System.Nullable<DevExpress.Utils.FormatType>), default(global::System.Nullable<DevExpress.XtraEditors.Mask.MaskType>), null, false);
            }
            
            internal void ApplyStatusSettingSecondary(GridColumnBuilder2<global::LIS.Express.ViewModels.Physicians.PhysicianGlassDTO, string> column)
            {
                GridColumnBuilder2<global::LIS.Express.ViewModels.Physicians.PhysicianGlassDTO, string> configured = column.WithCaption(ResourceStrings.GetString2(13842)).FitToBestWidth();
            }
            
            internal void ApplyPhysicianDtoSort(GridBinder<global::MIVITIX.Core.DataTransferObjects.OrderEntry.Physicians.PhysicianDTO, global::LIS.Express.ViewModels.Physicians.PhysicianGlassDTO> binder)
            {
                GridBinder<global::MIVITIX.Core.DataTransferObjects.OrderEntry.Physicians.PhysicianDTO, global::LIS.Express.ViewModels.Physicians.PhysicianGlassDTO> withNpi = binder.AddColumn<string>(x => x.NPI, null, null, null, null);
                GridBinder<global::MIVITIX.Core.DataTransferObjects.OrderEntry.Physicians.PhysicianDTO, global::LIS.Express.ViewModels.Physicians.PhysicianGlassDTO> withLastName = withNpi.AddColumn<string>(x => x.LastName, null, null, null, null);
                GridBinder<global::MIVITIX.Core.DataTransferObjects.OrderEntry.Physicians.PhysicianDTO, global::LIS.Express.ViewModels.Physicians.PhysicianGlassDTO> withFirstName = withLastName.AddColumn<string>(x => x.FirstName, null, null, null, null);
            }
            
            internal void ApplyDestinationSort(GridColumnConfigurator<DestinationGlassDTO> configurator)
            {
                GridColumnConfigurator<DestinationGlassDTO> withCode = configurator.AddEditableColumn<string>(x => x.Code, null, null, null, null, null, false, Priority2.None, null, default(global::System.Nullable<DevExpress.Utils.FormatType>), default(global::System.Nullable<DevExpress.XtraEditors.Mask.MaskType>), null, false);
                GridColumnConfigurator<DestinationGlassDTO> withName = withCode.AddEditableColumn<string>(x => x.Name, null, null, null, null, null, false, Priority2.None, null, default(global::System.Nullable<DevExpress.Utils.FormatType>), default(global::System.Nullable<DevExpress.XtraEditors.Mask.MaskType>), null, false);
                global::System.Linq.Expressions.Expression<global::System.Func<DestinationGlassDTO, global::MIVITIX.Core.Shared.Enums.DestinationType>> typeColumn = x => x.Type;
                global::System.Action<GridColumnBuilder2<DestinationGlassDTO, global::MIVITIX.Core.Shared.Enums.DestinationType>> typeSetter = DestinationTypeColumnSetup;
                if ((typeSetter == null))
                {
                    typeSetter = new global::System.Action<GridColumnBuilder2<DestinationGlassDTO, global::MIVITIX.Core.Shared.Enums.DestinationType>>(Instance.ApplyTypeSetting);
                    DestinationTypeColumnSetup = typeSetter;
                }
                GridColumnConfigurator<DestinationGlassDTO> withType = withName.AddEditableColumn<global::MIVITIX.Core.Shared.Enums.DestinationType>(typeColumn, typeSetter, null, null, null, null, false, Priority2.None, null, default(global::System.Nullable<DevExpress.Utils.FormatType>), default(global::System.Nullable<DevExpress.XtraEditors.Mask.MaskType>), null, false);
                GridColumnConfigurator<DestinationGlassDTO> withContactInfo = withType.AddEditableColumn<string>(x => x.ContactInfo, ContactInfoSetter ?? (ContactInfoSetter = new global::System.Action<GridColumnBuilder2<DestinationGlassDTO, string>>(Instance.ApplyContactInfoSetting)), null, null, null, null, false, Priority2.None, null, default(global::System.Nullable<DevExpress.Utils.FormatType>), default(global::System.Nullable<DevExpress.XtraEditors.Mask.MaskType>), null, false);
                GridColumnConfigurator<DestinationGlassDTO> withStatus = withContactInfo.AddEditableColumn<string>(x => x.StatusFormatted, DestinationCodeColumnSetup ?? (DestinationCodeColumnSetup = new global::System.Action<GridColumnBuilder2<DestinationGlassDTO, string>>(Instance.ApplyDestinationStatusSetting)), null, null, null, null, false, Priority2.None, null, default(global::System.Nullable<DevExpress.Utils.FormatType>), default(global::System.Nullable<DevExpress.XtraEditors.Mask.MaskType>), null, false);
            }
            
            internal void ApplyTypeSetting(GridColumnBuilder2<DestinationGlassDTO, global::MIVITIX.Core.Shared.Enums.DestinationType> column)
            {
                GridColumnBuilder2<DestinationGlassDTO, global::MIVITIX.Core.Shared.Enums.DestinationType> configured = column.WithCaption(ResourceStrings.GetString2(173193));
            }
            
            internal void ApplyContactInfoSetting(GridColumnBuilder2<DestinationGlassDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(289322));
            }
            
            internal void ApplyDestinationStatusSetting(GridColumnBuilder2<DestinationGlassDTO, string> column)
            {
                GridColumnBuilder2<DestinationGlassDTO, string> configured = column.WithCaption(ResourceStrings.GetString2(13842)).FitToBestWidth();
            }
        }
    }
}
