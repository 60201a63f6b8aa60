/*
 * Sets up columns and sort order for a billing order grid through static delegates that are
 * created on first use. Each caption comes from ResourceStrings.GetString2 by a numeric key, and
 * every BillingOrderSearchDTO column is created hidden, some with a fixed width. The TestItem and
 * ClientSummary queries each get a descending sort and a descending then-sort, both driven by
 * configurator callbacks. The TestItem callbacks add the Id, Code, Name and ActiveDisplay columns
 * in that order. Each cached delegate is bound to Instance when it is first needed and kept in a
 * static field, so later calls pass that same delegate object.
 */
using System;
using System.Linq.Expressions;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraEditors.Mask;
using MIVITIX.Core.BusinessLogic.Utils;
using MIVITIX.Core.DataTransferObjects;
using MIVITIX.Core.DataTransferObjects.Billing.Orders;
using MIVITIX.Core.Shared.Enums;

namespace App.Billing;

internal partial class BillingOrderExporter : GridForm
{
  private sealed partial class DelegateCache
  {
      /// <summary>
      /// Each slot stays null until its delegate is first needed. It is then filled through a ?? or
      /// null check and reused on every later call.
      /// </summary>
      public static Action<GridColumnConfigurator<TestItem>> ClearResultValue1;
      public static Action<GridColumnConfigurator<TestItem>> ClearResultValue2;
      public static Action<GridColumnBuilder2<TestItem, int>> IdColumnBinder;
      public static Action<GridColumnBuilder2<TestItem, string>> DisplayColumnBinder;
      public static Action<GridColumnBuilder2<TestItem, int>> IdColumnSorter;
      public static Action<GridColumnBuilder2<TestItem, string>> DisplayColumnSorter;
      public static Action<GridColumnConfigurator<ClientSummary>> ClearPatient1;
      public static Action<GridColumnConfigurator<ClientSummary>> ClearPatient2;
      public static Action<IDtoQuery2<ClientSummary>> AddPatientValue1;
    /// <summary>
    /// Each caption-and-visibility setter looks up a localized caption by its numeric key and hides
    /// the column, so the column starts out of the visible layout.
    /// </summary>
    internal void ConfigureCodeColumn(GridColumnBuilder2<BillingOrderSearchDTO, string> column)
    {
      column.WithCaption(ResourceStrings.GetString2(285782)).WithVisible(false);
    }

    internal void ConfigureNameColumn(GridColumnBuilder2<BillingOrderSearchDTO, string> column)
    {
      column.WithCaption(ResourceStrings.GetString2(398567)).WithVisible(false);
    }

    internal void ConfigureStatusColumn(GridColumnBuilder2<BillingOrderSearchDTO, string> column)
    {
      column.WithCaption(ResourceStrings.GetString2(107394)).WithVisible(false);
    }

    /// <summary>
    /// The Set...Width variants work the same way and also fix a width, here 90.
    /// </summary>
    internal void SetCodeColumnWidth(GridColumnBuilder2<BillingOrderSearchDTO, string> column)
    {
      column.WithCaption(ResourceStrings.GetString2(412890)).WithVisible(false).WithWidth(90);
    }

    internal void ConfigureTypeColumn(GridColumnBuilder2<BillingOrderSearchDTO, string> column)
    {
      column.WithCaption(ResourceStrings.GetString2(124233)).WithVisible(false);
    }

    internal void SetTypeColumnWidth(GridColumnBuilder2<BillingOrderSearchDTO, string> column)
    {
      column.WithCaption(ResourceStrings.GetString2(151240)).WithVisible(false).WithWidth(90);
    }

    internal void SetNameColumnWidth(GridColumnBuilder2<BillingOrderSearchDTO, string> column)
    {
      column.WithCaption(ResourceStrings.GetString2(20067)).WithVisible(false).WithWidth(90);
    }

    internal void SetDateColumnWidth(GridColumnBuilder2<BillingOrderSearchDTO, string> column)
    {
      // This date column is narrower than the others, at width 60.
      column.WithCaption(ResourceStrings.GetString2(408572)).WithVisible(false).WithWidth(60);
    }

    internal void SetAmountColumnWidth(GridColumnBuilder2<BillingOrderSearchDTO, string> column)
    {
      column.WithCaption(ResourceStrings.GetString2(412919)).WithVisible(false).WithWidth(90);
    }

    internal void SetStatusColumnWidth(GridColumnBuilder2<BillingOrderSearchDTO, string> column)
    {
      column.WithCaption(ResourceStrings.GetString2(412934)).WithVisible(false).WithWidth(90);
    }

    internal void SetTotalColumnWidth(GridColumnBuilder2<BillingOrderSearchDTO, string> column)
    {
      column.WithCaption(ResourceStrings.GetString2(412949)).WithVisible(false).WithWidth(90);
    }

    internal void SetReferenceColumnWidth(GridColumnBuilder2<BillingOrderSearchDTO, string> column)
    {
      column.WithCaption(ResourceStrings.GetString2(412978)).WithVisible(false).WithWidth(90);
    }

    internal void SetNotesColumnWidth(GridColumnBuilder2<BillingOrderSearchDTO, string> column)
    {
      // This is the narrowest fixed width in the set, at 50.
      column.WithCaption(ResourceStrings.GetString2(413007)).WithVisible(false).WithWidth(50);
    }

    internal int GetOrderId(BillingOrderSearchDTO order) => order.Id;

    internal int GetRecordId(TestItem item) => item.Id;

    internal TestStatus GetTestStatus(TestItem item) => item.TestStatus;

    /// <summary>
    /// A null value throws NullReferenceException.
    /// </summary>
    internal string ToDisplayText(object value) => value.ToString();

    /// <summary>
    /// This is an unboxing cast, so a null value throws.
    /// </summary>
    internal TestType ToTestType(object value) => (TestType) value;

    internal BillingStatus IdentityBillingStatus(BillingStatus status) => status;

    /// <summary>
    /// Returns true for any flag text except the string EnumHelper.ValueToString gives for
    /// ResultFlagNumeric value 32 with its second argument true. The != comparison is ordinal and
    /// case-sensitive, so text that differs only in case counts as different.
    /// </summary>
    internal bool IsNotDefaultResultFlag(string flag) => flag != EnumHelper.ValueToString<ResultFlagNumeric>((ResultFlagNumeric) 32, true);

    /// <summary>
    /// Adds two descending sort levels. The first is built by BuildIdCodeNameFilter's column setup
    /// and the second by BuildSortChain's. ThenSortBy is called on the value that SortBy returns.
    /// </summary>
    internal void ApplyIdCodeNameFilter(IDtoQuery2<TestItem> query)
    {
      // The ?? assigns the new delegate into ClearResultValue1, so the next call reuses it instead
      // of creating another.
      IDtoQuery2<TestItem> sorted = query.SortBy(ClearResultValue1 ?? (ClearResultValue1 = new Action<GridColumnConfigurator<TestItem>>(Instance.BuildIdCodeNameFilter)), ColumnSortOrder.Descending);
      Action<GridColumnConfigurator<TestItem>> thenBy = ClearResultValue2;
      // This is the same lazy caching, written as an explicit null test for the then-sort
      // delegate.
      if (thenBy == null)
        thenBy = ClearResultValue2 = new Action<GridColumnConfigurator<TestItem>>(Instance.BuildSortChain);
      sorted.ThenSortBy(thenBy, ColumnSortOrder.Descending);
    }

    /// <summary>
    /// Adds four columns in the order Id, Code, Name, ActiveDisplay. Each AddEditableColumn call
    /// returns the configurator that the next call chains on. Only Id and ActiveDisplay get a
    /// builder callback. Code and Name pass null there and keep their defaults.
    /// </summary>
    internal void BuildIdCodeNameFilter(GridColumnConfigurator<TestItem> configurator)
    {
      Expression<Func<TestItem, int>> idSelector = item => item.Id;
      Action<GridColumnBuilder2<TestItem, int>> idColumn = IdColumnBinder;
      if (idColumn == null)
        idColumn = IdColumnBinder = new Action<GridColumnBuilder2<TestItem, int>>(Instance.AddIdSort);
      GridColumnConfigurator<TestItem> withId = configurator.AddEditableColumn<int>(idSelector, idColumn, null, null, null, null, false, Priority2.None, null, default(FormatType?), default(MaskType?), null, false);
      GridColumnConfigurator<TestItem> withCode = withId.AddEditableColumn<string>(item => item.Code, null, null, null, null, null, false, Priority2.None, null, default(FormatType?), default(MaskType?), null, false);
      GridColumnConfigurator<TestItem> withName = withCode.AddEditableColumn<string>(item => item.Name, null, null, null, null, null, false, Priority2.None, null, default(FormatType?), default(MaskType?), null, false);
      withName.AddEditableColumn<string>(item => item.ActiveDisplay, DisplayColumnBinder ?? (DisplayColumnBinder = new Action<GridColumnBuilder2<TestItem, string>>(Instance.AddDisplaySort)), null, null, null, null, false, Priority2.None, null, default(FormatType?), default(MaskType?), null, false);
    }

    /// <summary>
    /// Id stays in the column set but is hidden and also removed from the customization list.
    /// </summary>
    internal void AddIdSort(GridColumnBuilder2<TestItem, int> column)
    {
      column.WithVisible(false).HideFromCustomization();
    }

    internal void AddDisplaySort(GridColumnBuilder2<TestItem, string> column)
    {
      // Uses the same caption key, 13842, as AddDisplaySortOrder, so both sort levels label
      // ActiveDisplay the same way. FitToBestWidth sizes the column to its content.
      column.WithCaption(ResourceStrings.GetString2(13842)).FitToBestWidth();
    }

    /// <summary>
    /// Builds the same four-column chain as BuildIdCodeNameFilter. It uses its own cached
    /// delegates, IdColumnSorter and DisplayColumnSorter, which point to ApplyIdSortOrder and
    /// AddDisplaySortOrder and apply identical settings.
    /// </summary>
    internal void BuildSortChain(GridColumnConfigurator<TestItem> configurator)
    {
      GridColumnConfigurator<TestItem> withId = configurator.AddEditableColumn<int>(item => item.Id, IdColumnSorter ?? (IdColumnSorter = new Action<GridColumnBuilder2<TestItem, int>>(Instance.ApplyIdSortOrder)), null, null, null, null, false, Priority2.None, null, default(FormatType?), default(MaskType?), null, false);
      GridColumnConfigurator<TestItem> withCode = withId.AddEditableColumn<string>(item => item.Code, null, null, null, null, null, false, Priority2.None, null, default(FormatType?), default(MaskType?), null, false);
      GridColumnConfigurator<TestItem> withName = withCode.AddEditableColumn<string>(item => item.Name, null, null, null, null, null, false, Priority2.None, null, default(FormatType?), default(MaskType?), null, false);
      Expression<Func<TestItem, string>> displaySelector = item => item.ActiveDisplay;
      Action<GridColumnBuilder2<TestItem, string>> displayColumn = DisplayColumnSorter;
      if (displayColumn == null)
        displayColumn = DisplayColumnSorter = new Action<GridColumnBuilder2<TestItem, string>>(Instance.AddDisplaySortOrder);
      withName.AddEditableColumn<string>(displaySelector, displayColumn, null, null, null, null, false, Priority2.None, null, default(FormatType?), default(MaskType?), null, false);
    }

    internal void ApplyIdSortOrder(GridColumnBuilder2<TestItem, int> column) => column.WithVisible(false).HideFromCustomization();

    internal void AddDisplaySortOrder(GridColumnBuilder2<TestItem, string> column)
    {
      column.WithCaption(ResourceStrings.GetString2(13842)).FitToBestWidth();
    }

    /// <summary>
    /// Applies the same settings as AddIdSort and ApplyIdSortOrder.
    /// </summary>
    internal void ApplyIdSortFlag(GridColumnBuilder2<TestItem, int> column)
    {
      column.WithVisible(false).HideFromCustomization();
    }

    /// <summary>
    /// The result equals item.Type != TestType.CmmCalculation. Any other type returns true at the
    /// first test. For a CmmCalculation item the second expression evaluates to !(true), which is
    /// false.
    /// </summary>
    internal bool IsNotTestTypeEight(TestItem item)
    {
      if (item.Type != TestType.CmmCalculation)
        return true;
      return !(item.Type == TestType.CmmCalculation);
    }

    /// <summary>
    /// Sorts client summaries descending by the columns that ConfigureLisCodeSort sets up, then
    /// descending by those from ConfigureLisNameSort. Both delegates are cached in ClearPatient1
    /// and ClearPatient2 on first use.
    /// </summary>
    internal void ApplyOrderSortChain(IDtoQuery2<ClientSummary> query)
    {
      IDtoQuery2<ClientSummary> source = query;
      Action<GridColumnConfigurator<ClientSummary>> sortByCode = ClearPatient1;
      if (sortByCode == null)
        sortByCode = ClearPatient1 = new Action<GridColumnConfigurator<ClientSummary>>(Instance.ConfigureLisCodeSort);
      // The then-sort delegate is created inline with ??, while the primary one is created through
      // the null test above. The two end up the same.
      source.SortBy(sortByCode, ColumnSortOrder.Descending).ThenSortBy(ClearPatient2 ?? (ClearPatient2 = new Action<GridColumnConfigurator<ClientSummary>>(Instance.ConfigureLisNameSort)), ColumnSortOrder.Descending);
    }
  }
}
