/*
 * Caches delegates and small helper methods that the order entry form hands to grid and query
 * builders. Fee and tag queries each get a primary and a secondary column-configuring action. Each
 * action adds Code, Name and ActiveDisplay columns through hand-built expression trees, and the
 * last column gets a caption from a resource string. The static delegate fields are filled from
 * methods of Instance the first time they are read, so later calls pass the same delegate objects.
 * The remaining members map an OrderViewDTO to its Id or PatientId, or build an HL7 export log
 * entry for an order.
 */
using System;
using System.Linq.Expressions;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraEditors.Mask;
using MIVITIX.Core.DataTransferObjects;
using MIVITIX.Core.DataTransferObjects.Billing.AdditionalFees;
using MIVITIX.Core.DataTransferObjects.HL7ExportLogs;
using MIVITIX.Core.DataTransferObjects.OrderEntry;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Orders;
using MIVITIX.Core.Shared.Enums;

namespace App.Billing
{
    internal partial class OrderEntryForm2 : GridForm
    {
        private sealed partial class DelegateCache
        {
            /// <summary>
            /// These delegate slots start out null. The first method that reads a slot stores a
            /// delegate bound to Instance in it, and later reads reuse that delegate.
            /// </summary>
            public static Action<GridColumnConfigurator<AditionalFeeDTO>> AdditionalFeeClearer1;
            public static Action<GridColumnConfigurator<AditionalFeeDTO>> AdditionalFeeClearer2;
            public static Action<GridColumnBuilder2<AditionalFeeDTO, string>> AdditionalFeeStringSetter1;
            public static Action<GridColumnBuilder2<AditionalFeeDTO, string>> AdditionalFeeStringSetter2;
            public static Action<GridColumnConfigurator<TagDTO>> TagClearer1;
            public static Action<GridColumnConfigurator<TagDTO>> TagClearer2;
            public static Action<GridColumnBuilder2<TagDTO, string>> TagCodeParameterAction;
            public static Action<GridColumnBuilder2<TagDTO, string>> TagNameParameterAction;
            /// <summary>
            /// Registers FilterFeesByCodeAndName as the primary descending sort and
            /// FilterFeesByCodeOrName as the secondary descending sort. ThenSortBy is called on the
            /// object that SortBy returns, so the call order decides which action is primary.
            /// </summary>
            internal void SortFeesByCode(IDtoQuery2<AditionalFeeDTO> query)
            {
                // On the first call AdditionalFeeClearer1 is null, so a delegate over
                // Instance.FilterFeesByCodeAndName is created and stored. Later calls reuse that
                // stored delegate.
                Action<GridColumnConfigurator<AditionalFeeDTO>> codeAndName = AdditionalFeeClearer1 ?? (AdditionalFeeClearer1 = new Action<GridColumnConfigurator<AditionalFeeDTO>>(Instance.FilterFeesByCodeAndName));
                query.SortBy(codeAndName, ColumnSortOrder.Descending).ThenSortBy(AdditionalFeeClearer2 ?? (AdditionalFeeClearer2 = new Action<GridColumnConfigurator<AditionalFeeDTO>>(Instance.FilterFeesByCodeOrName)), ColumnSortOrder.Descending);
            }

            /// <summary>
            /// Adds three editable string columns in a chain: Code, then Name, then ActiveDisplay.
            /// Each AddEditableColumn result is the configurator used for the next call, so the
            /// column order follows the call order.
            /// </summary>
            internal void FilterFeesByCodeAndName(GridColumnConfigurator<AditionalFeeDTO> configurator)
            {
                // Each column gets its own lambda built from a fresh parameter.
                // Expression.Property with the getter's MethodInfo reads the same value as fee =>
                // fee.Code. It throws if GetMethod finds no public getter of that name and returns
                // null.
                ParameterExpression parameterExpression = Expression.Parameter(typeof(AditionalFeeDTO), ResourceStrings.GetString2(145935));
                GridColumnConfigurator<AditionalFeeDTO> withCode = configurator.AddEditableColumn<string>(Expression.Lambda<Func<AditionalFeeDTO, string>>(Expression.Property(parameterExpression, typeof(AditionalFeeDTO).GetMethod("get_Code")), parameterExpression), null, null, null, null, null, false, Priority2.None, null, default(FormatType?), default(MaskType?), null, false);
                parameterExpression = Expression.Parameter(typeof(AditionalFeeDTO), ResourceStrings.GetString2(145935));
                GridColumnConfigurator<AditionalFeeDTO> withName = withCode.AddEditableColumn<string>(Expression.Lambda<Func<AditionalFeeDTO, string>>(Expression.Property(parameterExpression, typeof(AditionalFeeDTO).GetMethod("get_Name")), parameterExpression), null, null, null, null, null, false, Priority2.None, null, default(FormatType?), default(MaskType?), null, false);
                parameterExpression = Expression.Parameter(typeof(AditionalFeeDTO), ResourceStrings.GetString2(145935));
                // The ActiveDisplay getter is taken from LISDTO, so this lambda only builds when
                // AditionalFeeDTO is assignable to LISDTO. This is the only one of the three
                // columns given a builder callback, and that callback sets its caption.
                withName.AddEditableColumn<string>(Expression.Lambda<Func<AditionalFeeDTO, string>>(Expression.Property(parameterExpression, typeof(LISDTO).GetMethod("get_ActiveDisplay")), parameterExpression), AdditionalFeeStringSetter1 ?? (AdditionalFeeStringSetter1 = new Action<GridColumnBuilder2<AditionalFeeDTO, string>>(Instance.ApplyFeeCodeParameter)), null, null, null, null, false, Priority2.None, null, default(FormatType?), default(MaskType?), null, false);
            }

            /// <summary>
            /// Sets the caption of the primary fee sort's ActiveDisplay column from a resource
            /// string.
            /// </summary>
            internal void ApplyFeeCodeParameter(GridColumnBuilder2<AditionalFeeDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(13842));
            }

            /// <summary>
            /// Builds the same three columns as FilterFeesByCodeAndName, in the same order. Its
            /// caption callback is cached in a separate field, AdditionalFeeStringSetter2.
            /// </summary>
            internal void FilterFeesByCodeOrName(GridColumnConfigurator<AditionalFeeDTO> configurator)
            {
                ParameterExpression parameterExpression = Expression.Parameter(typeof(AditionalFeeDTO), ResourceStrings.GetString2(145935));
                GridColumnConfigurator<AditionalFeeDTO> withCode = configurator.AddEditableColumn<string>(Expression.Lambda<Func<AditionalFeeDTO, string>>(Expression.Property(parameterExpression, typeof(AditionalFeeDTO).GetMethod("get_Code")), parameterExpression), null, null, null, null, null, false, Priority2.None, null, default(FormatType?), default(MaskType?), null, false);
                parameterExpression = Expression.Parameter(typeof(AditionalFeeDTO), ResourceStrings.GetString2(145935));
                GridColumnConfigurator<AditionalFeeDTO> withName = withCode.AddEditableColumn<string>(Expression.Lambda<Func<AditionalFeeDTO, string>>(Expression.Property(parameterExpression, typeof(AditionalFeeDTO).GetMethod("get_Name")), parameterExpression), null, null, null, null, null, false, Priority2.None, null, default(FormatType?), default(MaskType?), null, false);
                parameterExpression = Expression.Parameter(typeof(AditionalFeeDTO), ResourceStrings.GetString2(145935));
                withName.AddEditableColumn<string>(Expression.Lambda<Func<AditionalFeeDTO, string>>(Expression.Property(parameterExpression, typeof(LISDTO).GetMethod("get_ActiveDisplay")), parameterExpression), AdditionalFeeStringSetter2 ?? (AdditionalFeeStringSetter2 = new Action<GridColumnBuilder2<AditionalFeeDTO, string>>(Instance.ApplyFeeActiveDisplay)), null, null, null, null, false, Priority2.None, null, default(FormatType?), default(MaskType?), null, false);
            }

            /// <summary>
            /// Caption callback for the secondary fee sort's ActiveDisplay column. It reads the
            /// same resource id as ApplyFeeCodeParameter.
            /// </summary>
            internal void ApplyFeeActiveDisplay(GridColumnBuilder2<AditionalFeeDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(13842));
            }

            /// <summary>
            /// Each key selector here returns order.Id or order.PatientId unchanged, so a null
            /// order makes it throw NullReferenceException.
            /// </summary>
            internal int GetOrderIdKey1(OrderViewDTO order) => order.Id;

            internal int GetOrderIdKey2(OrderViewDTO order) => order.Id;

            internal int GetOrderIdKey3(OrderViewDTO order) => order.Id;

            internal int GetPatientIdKey1(OrderViewDTO order) => order.PatientId;

            internal int GetPatientIdKey2(OrderViewDTO order) => order.PatientId;

            internal int GetOrderIdKey4(OrderViewDTO order) => order.Id;

            internal int GetOrderIdKey5(OrderViewDTO order) => order.Id;

            /// <summary>
            /// Tag counterpart of SortFeesByCode. FilterTagsByCodeAndName is the primary descending
            /// sort and ThenSortTagsByName the secondary one, with their delegates cached in
            /// TagClearer1 and TagClearer2.
            /// </summary>
            internal void SortTagsByCode(IDtoQuery2<TagDTO> query)
            {
                Action<GridColumnConfigurator<TagDTO>> codeAndName = TagClearer1 ?? (TagClearer1 = new Action<GridColumnConfigurator<TagDTO>>(Instance.FilterTagsByCodeAndName));
                query.SortBy(codeAndName, ColumnSortOrder.Descending).ThenSortBy(TagClearer2 ?? (TagClearer2 = new Action<GridColumnConfigurator<TagDTO>>(Instance.ThenSortTagsByName)), ColumnSortOrder.Descending);
            }

            /// <summary>
            /// Adds Code, Name and ActiveDisplay columns for TagDTO in that order, using the same
            /// expression pattern as the fee methods. ActiveDisplay again comes from LISDTO, so
            /// TagDTO must be assignable to it.
            /// </summary>
            internal void FilterTagsByCodeAndName(GridColumnConfigurator<TagDTO> configurator)
            {
                ParameterExpression parameterExpression = Expression.Parameter(typeof(TagDTO), ResourceStrings.GetString2(145935));
                GridColumnConfigurator<TagDTO> withCode = configurator.AddEditableColumn<string>(Expression.Lambda<Func<TagDTO, string>>(Expression.Property(parameterExpression, typeof(TagDTO).GetMethod("get_Code")), parameterExpression), null, null, null, null, null, false, Priority2.None, null, default(FormatType?), default(MaskType?), null, false);
                parameterExpression = Expression.Parameter(typeof(TagDTO), ResourceStrings.GetString2(145935));
                GridColumnConfigurator<TagDTO> withName = withCode.AddEditableColumn<string>(Expression.Lambda<Func<TagDTO, string>>(Expression.Property(parameterExpression, typeof(TagDTO).GetMethod("get_Name")), parameterExpression), null, null, null, null, null, false, Priority2.None, null, default(FormatType?), default(MaskType?), null, false);
                parameterExpression = Expression.Parameter(typeof(TagDTO), ResourceStrings.GetString2(145935));
                // The delegate for ApplyTagNameParameter is stored in TagCodeParameterAction. That
                // field, not TagNameParameterAction, holds the primary tag sort's caption
                // callback.
                withName.AddEditableColumn<string>(Expression.Lambda<Func<TagDTO, string>>(Expression.Property(parameterExpression, typeof(LISDTO).GetMethod("get_ActiveDisplay")), parameterExpression), TagCodeParameterAction ?? (TagCodeParameterAction = new Action<GridColumnBuilder2<TagDTO, string>>(Instance.ApplyTagNameParameter)), null, null, null, null, false, Priority2.None, null, default(FormatType?), default(MaskType?), null, false);
            }

            internal void ApplyTagNameParameter(GridColumnBuilder2<TagDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(13842));
            }

            /// <summary>
            /// Secondary sort action registered by SortTagsByCode. It builds the same Code, Name
            /// and ActiveDisplay columns as FilterTagsByCodeAndName and caches its caption callback
            /// in TagNameParameterAction.
            /// </summary>
            internal void ThenSortTagsByName(GridColumnConfigurator<TagDTO> configurator)
            {
                ParameterExpression parameterExpression = Expression.Parameter(typeof(TagDTO), ResourceStrings.GetString2(145935));
                GridColumnConfigurator<TagDTO> withCode = configurator.AddEditableColumn<string>(Expression.Lambda<Func<TagDTO, string>>(Expression.Property(parameterExpression, typeof(TagDTO).GetMethod("get_Code")), parameterExpression), null, null, null, null, null, false, Priority2.None, null, default(FormatType?), default(MaskType?), null, false);
                parameterExpression = Expression.Parameter(typeof(TagDTO), ResourceStrings.GetString2(145935));
                GridColumnConfigurator<TagDTO> withName = withCode.AddEditableColumn<string>(Expression.Lambda<Func<TagDTO, string>>(Expression.Property(parameterExpression, typeof(TagDTO).GetMethod("get_Name")), parameterExpression), null, null, null, null, null, false, Priority2.None, null, default(FormatType?), default(MaskType?), null, false);
                parameterExpression = Expression.Parameter(typeof(TagDTO), ResourceStrings.GetString2(145935));
                withName.AddEditableColumn<string>(Expression.Lambda<Func<TagDTO, string>>(Expression.Property(parameterExpression, typeof(LISDTO).GetMethod("get_ActiveDisplay")), parameterExpression), TagNameParameterAction ?? (TagNameParameterAction = new Action<GridColumnBuilder2<TagDTO, string>>(Instance.ApplyTagActiveDisplay)), null, null, null, null, false, Priority2.None, null, default(FormatType?), default(MaskType?), null, false);
            }

            /// <summary>
            /// Caption callback for the secondary tag sort's ActiveDisplay column, using the same
            /// resource id as the other caption callbacks.
            /// </summary>
            internal void ApplyTagActiveDisplay(GridColumnBuilder2<TagDTO, string> column) => column.WithCaption(ResourceStrings.GetString2(13842));

            /// <summary>
            /// The order keys return Id and GetPatientIdKey3 returns PatientId. For example, an
            /// order with Id 42 and PatientId 7 yields 42 from GetOrderIdKey6 and 7 from
            /// GetPatientIdKey3.
            /// </summary>
            internal int GetOrderIdKey6(OrderViewDTO order) => order.Id;

            internal int GetOrderIdKey7(OrderViewDTO order) => order.Id;

            internal int GetPatientIdKey3(OrderViewDTO order) => order.PatientId;

            internal int GetOrderIdKey8(OrderViewDTO order) => order.Id;

            internal int GetOrderIdKey9(OrderViewDTO order) => order.Id;

            /// <summary>
            /// Builds a new export log entry for the order, marked Active, typed as a Resulted
            /// export and linked by OrderId. For example, an order with Id 42 gives a log with
            /// OrderId 42, and all other properties keep their defaults.
            /// </summary>
            internal HL7ExportLogDTO CreateHl7ExportLog(OrderViewDTO order) => new HL7ExportLogDTO
            {
                Active = true,
                ExportType = HL7ExportType.Resulted,
                OrderId = order.Id
            };
        }
    }
}
