/*
 * Supplies the column definitions, sort steps and value converters that IxteVoPublisher's grids
 * and filter controls call. The column builders build lambda expressions over the Code, Name and
 * ActiveDisplay getters of TestItem and UnitDTO and chain them onto a configurator, so the columns
 * appear in that order. Where a column needs a caption callback, the delegate is created from
 * Instance on first use and kept in a field. The remaining members turn control state into plain
 * values: checked combo items into strings or OrderStatus values, selectors and lookup panels into
 * id sequences, and date selectors into a DateTime that falls back to the SQL minimum when empty.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using DevExpress.Data;
using DevExpress.XtraEditors;
using LIS.Utils.DateTimes;
using MIVITIX.Core.DataTransferObjects;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Clients;
using MIVITIX.Core.Domain.Data.Views;
using MIVITIX.Core.Shared.Enums;

namespace App.Billing
{
    internal partial class IxteVoPublisher : GridForm
    {
        private sealed partial class DelegateCache
        {
            /// <summary>
            /// Adds three editable TestItem columns, Code, Name and ActiveDisplay, in that order.
            /// Each AddEditableColumn call returns the configurator the next column is chained
            /// onto. Only the last column gets a setup callback.
            /// </summary>
            internal void BuildCodeNameDisplayFilter(GridColumnConfigurator<TestItem> configurator)
            {
                // Each lambda gets its own fresh parameter, and its body must reference that same
                // parameter object. The one-argument GetMethod overload finds public getters only,
                // so a non-public Code getter would yield null and Expression.Property would
                // throw.
                ParameterExpression item = Expression.Parameter(typeof(TestItem), ResourceStrings.GetString2(145935));
                GridColumnConfigurator<TestItem> withCode = configurator.AddEditableColumn<string>(
                    Expression.Lambda<Func<TestItem, string>>(Expression.Property(item, typeof(TestItem).GetMethod("get_Code", Type.EmptyTypes)), item),
                    null, null, null, null, null, false, Priority2.None, null, null, null, null, false);

                item = Expression.Parameter(typeof(TestItem), ResourceStrings.GetString2(145935));
                GridColumnConfigurator<TestItem> withName = withCode.AddEditableColumn<string>(
                    Expression.Lambda<Func<TestItem, string>>(Expression.Property(item, typeof(TestItem).GetMethod("get_Name", Type.EmptyTypes)), item),
                    null, null, null, null, null, false, Priority2.None, null, null, null, null, false);

                item = Expression.Parameter(typeof(TestItem), ResourceStrings.GetString2(145935));
                // ActiveDisplay is looked up on LISDTO, with public and non-public instance
                // binding. Expression.Property accepts it only if TestItem is assignable to
                // LISDTO; otherwise it throws when the expression is built.
                Expression<Func<TestItem, string>> activeDisplay = Expression.Lambda<Func<TestItem, string>>(
                    Expression.Property(item, typeof(LISDTO).GetMethod("get_ActiveDisplay", BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance, null, Type.EmptyTypes, null)), item);
                withName.AddEditableColumn<string>(
                    activeDisplay,
                    SetPhysicianLicenseText ?? (SetPhysicianLicenseText = Instance.ApplyFilterPrompt),
                    null, null, null, null, false, Priority2.None, null, null, null, null, false);
            }

            /// <summary>
            /// Setup callback for the ActiveDisplay column: it sets a resource caption and sizes
            /// the column to fit its content.
            /// </summary>
            internal void ApplyFilterPrompt(GridColumnBuilder2<TestItem, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(13842)).FitToBestWidth();
            }

            /// <summary>
            /// Adds read-only Code and Name columns to a plain grid configurator, in that order.
            /// Neither column gets a setup callback.
            /// </summary>
            internal void BuildCodeNameOrder(GridConfigurator<TestItem> configurator)
            {
                ParameterExpression item = Expression.Parameter(typeof(TestItem), ResourceStrings.GetString2(6503));
                GridConfigurator<TestItem> withCode = configurator.AddColumn<string>(
                    Expression.Lambda<Func<TestItem, string>>(Expression.Property(item, typeof(TestItem).GetMethod("get_Code", Type.EmptyTypes)), item),
                    null, null, null, null);

                item = Expression.Parameter(typeof(TestItem), ResourceStrings.GetString2(6503));
                withCode.AddColumn<string>(
                    Expression.Lambda<Func<TestItem, string>>(Expression.Property(item, typeof(TestItem).GetMethod("get_Name", Type.EmptyTypes)), item),
                    null, null, null, null);
            }

            /// <summary>
            /// Sorts the unit query descending by the delegate cached from
            /// FilterUnitsByCodeNameDisplay. It then sorts descending by the delegate cached from
            /// FilterUnitsByCodeThenName. ThenSortBy is applied to the result of SortBy, so the
            /// second key only orders rows that tie on the first.
            /// </summary>
            internal void SortUnitsByCode(IDtoQuery2<UnitDTO> query)
            {
                IDtoQuery2<UnitDTO> sorted = query.SortBy(
                    ResetUnitCode ?? (ResetUnitCode = Instance.FilterUnitsByCodeNameDisplay),
                    ColumnSortOrder.Descending);
                sorted.ThenSortBy(
                    ResetUnitName ?? (ResetUnitName = Instance.FilterUnitsByCodeThenName),
                    ColumnSortOrder.Descending);
            }

            /// <summary>
            /// Adds editable UnitDTO columns Code, Name and ActiveDisplay. Unlike the TestItem
            /// version, the Code and Name getters are found with public and non-public instance
            /// binding. If either getter is missing, Expression.Property receives null and throws.
            /// </summary>
            internal void FilterUnitsByCodeNameDisplay(GridColumnConfigurator<UnitDTO> configurator)
            {
                ParameterExpression unit = Expression.Parameter(typeof(UnitDTO), ResourceStrings.GetString2(145935));
                GridColumnConfigurator<UnitDTO> withCode = configurator.AddEditableColumn<string>(
                    Expression.Lambda<Func<UnitDTO, string>>(Expression.Property(unit, typeof(UnitDTO).GetMethod("get_Code", BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance, null, Type.EmptyTypes, null)), unit),
                    null, null, null, null, null, false, Priority2.None, null, null, null, null, false);

                unit = Expression.Parameter(typeof(UnitDTO), ResourceStrings.GetString2(145935));
                GridColumnConfigurator<UnitDTO> withName = withCode.AddEditableColumn<string>(
                    Expression.Lambda<Func<UnitDTO, string>>(Expression.Property(unit, typeof(UnitDTO).GetMethod("get_Name", BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance, null, Type.EmptyTypes, null)), unit),
                    null, null, null, null, null, false, Priority2.None, null, null, null, null, false);

                unit = Expression.Parameter(typeof(UnitDTO), ResourceStrings.GetString2(145935));
                Expression<Func<UnitDTO, string>> activeDisplay = Expression.Lambda<Func<UnitDTO, string>>(
                    Expression.Property(unit, typeof(LISDTO).GetMethod("get_ActiveDisplay", BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance, null, Type.EmptyTypes, null)), unit);
                withName.AddEditableColumn<string>(
                    activeDisplay,
                    SetUnitCodeText ?? (SetUnitCodeText = Instance.ApplyUnitCodeFilter),
                    null, null, null, null, false, Priority2.None, null, null, null, null, false);
            }

            internal void ApplyUnitCodeFilter(GridColumnBuilder2<UnitDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(13842)).FitToBestWidth();
            }

            /// <summary>
            /// Builds the same three-column Code, Name, ActiveDisplay layout as
            /// FilterUnitsByCodeNameDisplay. The difference is that its ActiveDisplay callback
            /// comes from ApplyUnitNameFilter through the SetUnitNameText field.
            /// </summary>
            internal void FilterUnitsByCodeThenName(GridColumnConfigurator<UnitDTO> configurator)
            {
                ParameterExpression unit = Expression.Parameter(typeof(UnitDTO), ResourceStrings.GetString2(145935));
                GridColumnConfigurator<UnitDTO> withCode = configurator.AddEditableColumn<string>(
                    Expression.Lambda<Func<UnitDTO, string>>(Expression.Property(unit, typeof(UnitDTO).GetMethod("get_Code", BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance, null, Type.EmptyTypes, null)), unit),
                    null, null, null, null, null, false, Priority2.None, null, null, null, null, false);

                unit = Expression.Parameter(typeof(UnitDTO), ResourceStrings.GetString2(145935));
                GridColumnConfigurator<UnitDTO> withName = withCode.AddEditableColumn<string>(
                    Expression.Lambda<Func<UnitDTO, string>>(Expression.Property(unit, typeof(UnitDTO).GetMethod("get_Name", BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance, null, Type.EmptyTypes, null)), unit),
                    null, null, null, null, null, false, Priority2.None, null, null, null, null, false);

                unit = Expression.Parameter(typeof(UnitDTO), ResourceStrings.GetString2(145935));
                Expression<Func<UnitDTO, string>> activeDisplay = Expression.Lambda<Func<UnitDTO, string>>(
                    Expression.Property(unit, typeof(LISDTO).GetMethod("get_ActiveDisplay", BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance, null, Type.EmptyTypes, null)), unit);
                withName.AddEditableColumn<string>(
                    activeDisplay,
                    SetUnitNameText ?? (SetUnitNameText = Instance.ApplyUnitNameFilter),
                    null, null, null, null, false, Priority2.None, null, null, null, null, false);
            }

            internal void ApplyUnitNameFilter(GridColumnBuilder2<UnitDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(13842)).FitToBestWidth();
            }

            /// <summary>
            /// Adds read-only Code and Name unit columns, each with its own caption callback. The
            /// callbacks are cached in SetUnitAddressText and SetUnitPhoneText.
            /// </summary>
            internal void OrderUnitsByCodeThenName(GridConfigurator<UnitDTO> configurator)
            {
                ParameterExpression unit = Expression.Parameter(typeof(UnitDTO), ResourceStrings.GetString2(6503));
                Expression<Func<UnitDTO, string>> code = Expression.Lambda<Func<UnitDTO, string>>(
                    Expression.Property(unit, typeof(UnitDTO).GetMethod("get_Code", BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance, null, Type.EmptyTypes, null)), unit);
                GridConfigurator<UnitDTO> withCode = configurator.AddColumn<string>(
                    code,
                    SetUnitAddressText ?? (SetUnitAddressText = Instance.ApplyUnitCodeOrder),
                    null, null, null);

                unit = Expression.Parameter(typeof(UnitDTO), ResourceStrings.GetString2(6503));
                withCode.AddColumn<string>(
                    Expression.Lambda<Func<UnitDTO, string>>(Expression.Property(unit, typeof(UnitDTO).GetMethod("get_Name", BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance, null, Type.EmptyTypes, null)), unit),
                    SetUnitPhoneText ?? (SetUnitPhoneText = Instance.ApplyUnitNameOrder),
                    null, null, null);
            }

            /// <summary>
            /// Caption-only callback for the Code column. It does not call FitToBestWidth.
            /// </summary>
            internal void ApplyUnitCodeOrder(GridColumnBuilder2<UnitDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(160893));
            }

            internal void ApplyUnitNameOrder(GridColumnBuilder2<UnitDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(160931));
            }

            /// <summary>
            /// Identity transform: returns the same query object with no filter or ordering added.
            /// Callers that expect a query step can use it where nothing should change.
            /// </summary>
            internal IQueryable<vwOrderIxtevo> PassThroughIxtevoQuery(IQueryable<vwOrderIxtevo> query)
            {
                return query;
            }

            /// <summary>
            /// Reads the values of every checked item and converts each one to a string with
            /// ToDisplayText. The result keeps the order returned by GetCheckedValues. No checked
            /// items yields an empty list.
            /// </summary>
            internal IEnumerable<string> GetCheckedItemTexts(CheckedComboBoxEdit comboBox)
            {
                List<object> checkedValues = comboBox.Properties.Items.GetCheckedValues();
                return checkedValues.ConvertAll<string>(OrderStatusToText ?? (OrderStatusToText = Instance.ToDisplayText));
            }

            /// <summary>
            /// A null value throws NullReferenceException here. ConvertAll does not skip nulls.
            /// </summary>
            internal string ToDisplayText(object value)
            {
                return value.ToString();
            }

            /// <summary>
            /// Converts the checked combo values to OrderStatus. Each value goes through
            /// ToOrderStatus, so the items must hold OrderStatus values rather than display text.
            /// </summary>
            internal IEnumerable<OrderStatus> GetCheckedOrderStatuses(CheckedComboBoxEdit comboBox)
            {
                List<object> checkedValues = comboBox.Properties.Items.GetCheckedValues();
                return checkedValues.ConvertAll<OrderStatus>(ParseOrderStatus ?? (ParseOrderStatus = Instance.ToOrderStatus));
            }

            /// <summary>
            /// Unboxing cast. It succeeds for a boxed OrderStatus or a boxed value of its
            /// underlying integer type. Any other type throws InvalidCastException, and null throws
            /// NullReferenceException.
            /// </summary>
            internal OrderStatus ToOrderStatus(object value)
            {
                return (OrderStatus)value;
            }

            /// <summary>
            /// Returns the selector's CheckedIds sequence as is, with no filtering, ordering or
            /// de-duplication.
            /// </summary>
            internal IEnumerable<int> GetIdsFromSelection(RelationSelector selector)
            {
                return selector.CheckedIds;
            }

            /// <summary>
            /// Returns the panel's SelectedIdsView directly. GetIdsFromRange returns the same
            /// property.
            /// </summary>
            internal IEnumerable<int> GetIdsFromFilter(LookupPanel panel)
            {
                return panel.SelectedIdsView;
            }

            internal IEnumerable<int> GetIdsFromRange(LookupPanel panel)
            {
                return panel.SelectedIdsView;
            }

            /// <summary>
            /// When the selector has no value, returns DateTimeSqlRange.MinValue instead of null.
            /// Downstream date comparisons therefore always receive a DateTime and treat an empty
            /// selector as no lower limit. The two readers below apply the same rule.
            /// </summary>
            internal DateTime ReadOptionalDate(DateTimeSelector selector)
            {
                return selector.Value ?? DateTimeSqlRange.MinValue;
            }

            internal DateTime ReadDateOrSqlMin(DateTimeSelector selector)
            {
                return selector.Value ?? DateTimeSqlRange.MinValue;
            }

            internal DateTime ReadDateOrSqlMinValue(DateTimeSelector selector)
            {
                return selector.Value ?? DateTimeSqlRange.MinValue;
            }
        }
    }
}
