/*
 * Sets up the grid columns and the descending sort orders for the unit, physician and worksheet
 * lists of the order entry form. Each entry method receives a binder or query and hands it
 * column-building callbacks. Those callbacks are methods on Instance, wrapped in delegates that
 * are stored in static fields the first time they are needed and reused after that. A column chain
 * is built by calling AddColumn or AddEditableColumn on the value the previous call returned, so
 * columns appear in the order of the calls.
 */
namespace App.Billing {
    internal partial class OrderEntryForm2 : GridForm {
        private sealed partial class DelegateCache {
            /// <summary>
            /// Each of these static delegate fields starts as null and is filled by the `??`
            /// assignment in the method that needs it. Later calls reuse that same delegate instead
            /// of creating a new one from Instance.
            /// </summary>
            public static global::System.Action<GridColumnBuilder2<LIS.Express.ViewModels.UnitGlassDTO, string>> UnitCodeSorter;
            public static global::System.Action<GridColumnBuilder2<LIS.Express.ViewModels.UnitGlassDTO, string>> UnitGlassStringSetter4;
            public static global::System.Action<GridColumnConfigurator<LIS.Express.ViewModels.Physicians.PhysicianGlassDTO>> PhysicianClearer1;
            public static global::System.Action<GridColumnConfigurator<LIS.Express.ViewModels.Physicians.PhysicianGlassDTO>> PhysicianClearer2;
            public static global::System.Action<GridColumnBuilder2<LIS.Express.ViewModels.Physicians.PhysicianGlassDTO, string>> PhysicianStatusSorter;
            public static global::System.Action<GridColumnBuilder2<LIS.Express.ViewModels.Physicians.PhysicianGlassDTO, string>> PhysicianStatusAltSorter;
            public static global::System.Action<GridColumnConfigurator<LIS.Express.ViewModels.WorksheetGlassDTO>> WorksheetClearer1;
            public static global::System.Action<GridColumnConfigurator<LIS.Express.ViewModels.WorksheetGlassDTO>> WorksheetClearer2;
            public static global::System.Action<GridColumnBuilder2<LIS.Express.ViewModels.WorksheetGlassDTO, string>> WorksheetStatusSorter;
            /// <summary>
            /// Adds the Code column and then the Name column to the unit binder. The second
            /// AddColumn is called on what the first returned, so Code comes before Name. The three
            /// trailing nulls leave the other column options unset.
            /// </summary>
            internal void ApplyUnitSort(GridBinder<MIVITIX.Core.DataTransferObjects.OrderEntry.Clients.UnitDTO, LIS.Express.ViewModels.UnitGlassDTO> binder) {
                System.Action<GridColumnBuilder2<LIS.Express.ViewModels.UnitGlassDTO, string>> codeKey = UnitCodeSorter ?? (UnitCodeSorter = Instance.ApplyUnitCodeKey);
                // Only the Code column gets the cached caption delegate here; the Name column gets
                // its own delegate on the next line.
                var withCode = binder.AddColumn<string>(unit => unit.Code, codeKey, null, null, null);
                withCode.AddColumn<string>(unit => unit.Name, UnitGlassStringSetter4 ?? (UnitGlassStringSetter4 = Instance.ApplyUnitNameKey), null, null, null);
            }

            /// <summary>
            /// Sets nothing but the caption of the unit code column, taken from a resource string
            /// looked up by its numeric key.
            /// </summary>
            internal void ApplyUnitCodeKey(GridColumnBuilder2<LIS.Express.ViewModels.UnitGlassDTO, string> column) {
                column.WithCaption(ResourceStrings.GetString2(160893));
            }

            /// <summary>
            /// Captions the unit name column in the same way, using a different resource key.
            /// </summary>
            internal void ApplyUnitNameKey(GridColumnBuilder2<LIS.Express.ViewModels.UnitGlassDTO, string> column) {
                column.WithCaption(ResourceStrings.GetString2(160931));
            }

            /// <summary>
            /// Sorts the physician query in descending order by the columns BuildPhysicianOrder
            /// produces, then by those BuildPhysicianOrderAlt produces. ThenOrderBy is chained on
            /// the result of OrderBy, so the second set is applied after the first.
            /// </summary>
            internal void ApplyPhysicianSort(IDtoQuery<MIVITIX.Core.DataTransferObjects.OrderEntry.Physicians.PhysicianDTO, LIS.Express.ViewModels.Physicians.PhysicianGlassDTO> query) {
                System.Action<GridColumnConfigurator<LIS.Express.ViewModels.Physicians.PhysicianGlassDTO>> primaryOrder = PhysicianClearer1 ?? (PhysicianClearer1 = Instance.BuildPhysicianOrder);
                query.OrderBy(primaryOrder, DevExpress.Data.ColumnSortOrder.Descending)
                     .ThenOrderBy(PhysicianClearer2 ?? (PhysicianClearer2 = Instance.BuildPhysicianOrderAlt), DevExpress.Data.ColumnSortOrder.Descending);
            }

            /// <summary>
            /// Adds NPI, LastName, FirstName and StatusFormatted in that order. All four receive
            /// identical option arguments, and only the status column gets a configuring delegate,
            /// which is cached in PhysicianStatusSorter.
            /// </summary>
            internal void BuildPhysicianOrder(GridColumnConfigurator<LIS.Express.ViewModels.Physicians.PhysicianGlassDTO> columns) {
                var withNpi = columns.AddEditableColumn<string>(physician => physician.NPI, null, null, null, null, null, false, Priority2.None, null, default(System.Nullable<DevExpress.Utils.FormatType>), default(System.Nullable<DevExpress.XtraEditors.Mask.MaskType>), null, false);
                var withLastName = withNpi.AddEditableColumn<string>(physician => physician.LastName, null, null, null, null, null, false, Priority2.None, null, default(System.Nullable<DevExpress.Utils.FormatType>), default(System.Nullable<DevExpress.XtraEditors.Mask.MaskType>), null, false);
                var withFirstName = withLastName.AddEditableColumn<string>(physician => physician.FirstName, null, null, null, null, null, false, Priority2.None, null, default(System.Nullable<DevExpress.Utils.FormatType>), default(System.Nullable<DevExpress.XtraEditors.Mask.MaskType>), null, false);
                System.Action<GridColumnBuilder2<LIS.Express.ViewModels.Physicians.PhysicianGlassDTO, string>> statusKey = PhysicianStatusSorter ?? (PhysicianStatusSorter = Instance.ApplyPhysicianStatusKey);
                withFirstName.AddEditableColumn<string>(physician => physician.StatusFormatted, statusKey, null, null, null, null, false, Priority2.None, null, default(System.Nullable<DevExpress.Utils.FormatType>), default(System.Nullable<DevExpress.XtraEditors.Mask.MaskType>), null, false);
            }

            /// <summary>
            /// Captions the status column from a resource string and then calls FitToBestWidth on
            /// the builder WithCaption returns, so the column is sized after its caption is set.
            /// </summary>
            internal void ApplyPhysicianStatusKey(GridColumnBuilder2<LIS.Express.ViewModels.Physicians.PhysicianGlassDTO, string> column) {
                column.WithCaption(ResourceStrings.GetString2(13842)).FitToBestWidth();
            }

            /// <summary>
            /// Builds the same four columns as BuildPhysicianOrder. The only difference is that the
            /// status column's delegate is cached in PhysicianStatusAltSorter and points to
            /// ApplyPhysicianStatusAlt.
            /// </summary>
            internal void BuildPhysicianOrderAlt(GridColumnConfigurator<LIS.Express.ViewModels.Physicians.PhysicianGlassDTO> columns) {
                var withNpi = columns.AddEditableColumn<string>(physician => physician.NPI, null, null, null, null, null, false, Priority2.None, null, default(System.Nullable<DevExpress.Utils.FormatType>), default(System.Nullable<DevExpress.XtraEditors.Mask.MaskType>), null, false);
                var withLastName = withNpi.AddEditableColumn<string>(physician => physician.LastName, null, null, null, null, null, false, Priority2.None, null, default(System.Nullable<DevExpress.Utils.FormatType>), default(System.Nullable<DevExpress.XtraEditors.Mask.MaskType>), null, false);
                var withFirstName = withLastName.AddEditableColumn<string>(physician => physician.FirstName, null, null, null, null, null, false, Priority2.None, null, default(System.Nullable<DevExpress.Utils.FormatType>), default(System.Nullable<DevExpress.XtraEditors.Mask.MaskType>), null, false);
                System.Action<GridColumnBuilder2<LIS.Express.ViewModels.Physicians.PhysicianGlassDTO, string>> statusKey = PhysicianStatusAltSorter ?? (PhysicianStatusAltSorter = Instance.ApplyPhysicianStatusAlt);
                withFirstName.AddEditableColumn<string>(physician => physician.StatusFormatted, statusKey, null, null, null, null, false, Priority2.None, null, default(System.Nullable<DevExpress.Utils.FormatType>), default(System.Nullable<DevExpress.XtraEditors.Mask.MaskType>), null, false);
            }

            /// <summary>
            /// Applies the same caption key and width fitting as ApplyPhysicianStatusKey.
            /// </summary>
            internal void ApplyPhysicianStatusAlt(GridColumnBuilder2<LIS.Express.ViewModels.Physicians.PhysicianGlassDTO, string> column) {
                column.WithCaption(ResourceStrings.GetString2(13842)).FitToBestWidth();
            }

            /// <summary>
            /// Binds NPI, LastName and FirstName with no configuring delegates and no status
            /// column. Unlike the sort methods, it reads and writes none of the cached fields.
            /// </summary>
            internal void ApplyPhysicianNameSort(GridBinder<MIVITIX.Core.DataTransferObjects.OrderEntry.Physicians.PhysicianDTO, LIS.Express.ViewModels.Physicians.PhysicianGlassDTO> binder) {
                var withNpi = binder.AddColumn<string>(physician => physician.NPI, null, null, null, null);
                var withLastName = withNpi.AddColumn<string>(physician => physician.LastName, null, null, null, null);
                withLastName.AddColumn<string>(physician => physician.FirstName, null, null, null, null);
            }

            /// <summary>
            /// Sorts the worksheet query in descending order by the BuildWorksheetOrder columns,
            /// then by the AddWorksheetSorts columns. Both delegates are cached before they are
            /// passed in.
            /// </summary>
            internal void ApplyWorksheetSort(IDtoQuery<MIVITIX.Core.DataTransferObjects.OrderEntry.WorksheetDTO, LIS.Express.ViewModels.WorksheetGlassDTO> query) {
                var ordered = query.OrderBy(WorksheetClearer1 ?? (WorksheetClearer1 = Instance.BuildWorksheetOrder), DevExpress.Data.ColumnSortOrder.Descending);
                System.Action<GridColumnConfigurator<LIS.Express.ViewModels.WorksheetGlassDTO>> secondaryOrder = WorksheetClearer2 ?? (WorksheetClearer2 = Instance.AddWorksheetSorts);
                ordered.ThenOrderBy(secondaryOrder, DevExpress.Data.ColumnSortOrder.Descending);
            }

            /// <summary>
            /// Adds Code, Name and StatusFormatted in that order with identical option arguments.
            /// Only the status column is configured further, by ApplyCodeSortHeader through the
            /// delegate cached in WorksheetStatusSorter.
            /// </summary>
            internal void BuildWorksheetOrder(GridColumnConfigurator<LIS.Express.ViewModels.WorksheetGlassDTO> columns) {
                var withCode = columns.AddEditableColumn<string>(worksheet => worksheet.Code, null, null, null, null, null, false, Priority2.None, null, default(System.Nullable<DevExpress.Utils.FormatType>), default(System.Nullable<DevExpress.XtraEditors.Mask.MaskType>), null, false);
                var withName = withCode.AddEditableColumn<string>(worksheet => worksheet.Name, null, null, null, null, null, false, Priority2.None, null, default(System.Nullable<DevExpress.Utils.FormatType>), default(System.Nullable<DevExpress.XtraEditors.Mask.MaskType>), null, false);
                System.Action<GridColumnBuilder2<LIS.Express.ViewModels.WorksheetGlassDTO, string>> statusKey = WorksheetStatusSorter ?? (WorksheetStatusSorter = Instance.ApplyCodeSortHeader);
                withName.AddEditableColumn<string>(worksheet => worksheet.StatusFormatted, statusKey, null, null, null, null, false, Priority2.None, null, default(System.Nullable<DevExpress.Utils.FormatType>), default(System.Nullable<DevExpress.XtraEditors.Mask.MaskType>), null, false);
            }
        }
    }
}
