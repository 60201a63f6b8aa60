/*
 * A partial grid form for editing documents, made up of one-line helpers and a nested delegate
 * cache. The Show…QuantityPanel helpers each call ShowUIManager(true) on one button.
 * IsProviderMatch compares metadata against the form's documentServiceProvider field, and the two
 * count helpers share CountHeldTransactions. DelegateCache keeps static delegates that point at
 * instance methods of one shared object. Where the shown code fills those delegates, it does so
 * lazily with `field ?? (field = Instance.Method)`, so each delegate is created once and then
 * reused by later sorts and column setups.
 */
namespace App.Billing
{
  using global::System;
  using global::System.Linq;
  using global::System.Windows.Forms;
  using global::DevExpress.Data;
  using global::DevExpress.XtraEditors;
  using global::MIVITIX.Core.BusinessLogic.Utils;
  using global::MIVITIX.Core.DataTransferObjects.Common.Documents;
  using global::MIVITIX.Core.DataTransferObjects.OrderEntry.Orders;
  using global::MIVITIX.Core.DataTransferObjects.QC.QCControls;
  using global::MIVITIX.Core.DataTransferObjects.QC.QCLots;
  using global::MIVITIX.Core.Domain.Data.Entities.Common.Documents;
  using global::MIVITIX.Core.Shared.Enums;
  using global::MIVITIX.Core.Shared.Enums.Transactions;
  
  internal partial class DocumentEditForm : GridForm
  {
    /// <summary>
    /// Returns true when the metadata's Provider compares equal, by the == operator, to the
    /// provider currently held in documentServiceProvider.
    /// </summary>
    private bool IsProviderMatch(DocumentServiceProviderMetadata metadata) => metadata.Provider == documentServiceProvider;
    
    /// <summary>
    /// Each Show…QuantityPanel method forwards to exactly one button's ShowUIManager with true. The
    /// method body fixes which button is affected, not the ordinal in the method's name.
    /// </summary>
    private void ShowEighthQuantityPanel() => editOrderButton.ShowUIManager(true);
    
    private void ShowSecondQuantityPanel() => labResultsButton.ShowUIManager(true);
    
    private void ShowThirdQuantityPanel() => ordersButton.ShowUIManager(true);
    
    private void ShowSeventhQuantityPanel() => findEditOrderSecondaryButton.ShowUIManager(true);
    
    private void ShowSixthQuantityPanel() => findEditOrderButton.ShowUIManager(true);
    
    private void ShowNinthQuantityPanel() => ninthQuantityButton.ShowUIManager(true);
    
    private void ShowEleventhQuantityPanel() => casesButton.ShowUIManager(true);
    
    private void ShowTenthQuantityPanel() => clientButton.ShowUIManager(true);
    
    private void ShowFirstQuantityPanel() => firstQuantityButton.ShowUIManager(true);
    
    /// <summary>
    /// Both count helpers delegate to CountHeldTransactions and differ only in the flag they pass:
    /// false here, true in GetCountIncludingHold.
    /// </summary>
    private int GetCountExcludingHold() => CountHeldTransactions(false);
    
    private void ShowFifthQuantityPanel() => fifthQuantityButton.ShowUIManager(true);
    
    private int GetCountIncludingHold() => CountHeldTransactions(true);
    
    private void ShowFourthQuantityPanel() => fourthQuantityButton.ShowUIManager(true);
    
    [Serializable]
    private sealed partial class DelegateCache
    {
      /// <summary>
      /// Each static delegate field starts out null. Where code fills one, it uses a
      /// null-coalescing assignment bound to a method on Instance, so a later caller gets the same
      /// delegate instead of a new one.
      /// </summary>
      public static Func<Tuple<int, int>, int> PrimaryFirstSelector;
      
      public static Func<Tuple<int, int>, int> PrimarySecondSelector;
      
      public static Func<Tuple<int, int>, int> SecondaryFirstSelector;
      
      public static Func<Tuple<int, int>, int> SecondarySecondSelector;
      
      public static Func<DocumentType, EnumItem> ToEnumItem;
      
      public static Func<EnumItem, string> EnumItemName;
      
      public static Func<IQueryable<Document>, IQueryable<Document>> IdentityDocumentFilter;
      
      public static Func<global::LIS.Express.Controls.AdvancedTextEdit.AdvancedTextEdit, string> AdvancedTextSelector;
      
      public static Func<MemoEdit, string> MemoTextSelector;
      
      public static Func<CheckEdit, bool> CheckedFlagSelector;
      
      public static Func<CheckEdit, bool> CheckedOptionSelector;
      
      public static Func<CheckEdit, bool> CheckedStateSelector;
      
      public static Func<MemoEdit, string> MemoTextSelectorAlt;
      
      public static Func<TagEditorControl, string> NoteTextSelector;
      
      public static Action<GridColumnBuilder2<DocumentDTO, string>> ApplyDocumentCodeColumn;
      
      public static Action<GridColumnBuilder2<DocumentDTO, string>> ApplyDocumentNameColumn;
      
      public static Action<GridColumnBuilder2<DocumentDTO, string>> ApplyDocumentDescriptionColumn;
      
      public static Action<GridColumnBuilder2<DocumentDTO, DateTime>> ApplyDocumentDateColumn;
      
      public static Func<DateTime, string> DateTimeFormatter;
      
      public static Action<GridColumnBuilder2<DocumentDTO, string>> ApplyDocumentStatusColumn;
      
      public static Action<GridColumnBuilder2<ClientSummary, string>> ApplyCodedItemCodeColumn;
      
      public static Action<GridColumnConfigurator<ClientSummary>> ApplyCodedItemFilter;
      
      public static Action<GridColumnBuilder2<ClientSummary, string>> ApplyCodedItemActiveColumn;
      
      public static Action<GridColumnConfigurator<ClientSummary>> ApplyCodedItemNameFilter;
      
      public static Action<IDtoQuery2<ClientSummary>> ApplyCodedItemSort;
      
      public static Func<OrderPickerDTO, int> OrderIdSelector;
      
      public static Func<OrderPickerDTO, int> OrderPatientIdSelector;
      
      public static Func<OrderPickerDTO, int> OrderPickerKeySelector;
      
      public static Action<GridColumnBuilder2<QCControlDTO, string>> ApplyQcControlNameColumn;
      
      public static Action<GridColumnConfigurator<QCControlDTO>> ApplyQcControlFilter;
      
      public static Action<GridColumnBuilder2<QCControlDTO, string>> ApplyQcControlCodeColumn;
      
      public static Action<GridColumnConfigurator<QCControlDTO>> ApplyQcControlSortFilter;
      
      public static Action<IDtoQuery2<QCControlDTO>> ApplyQcControlSort;
      
      public static Action<GridColumnBuilder2<QCLotDTO, string>> ApplyQcLotNameColumn;
      
      public static Action<GridColumnConfigurator<QCLotDTO>> ApplyQcLotFilter;
      
      public static Action<GridColumnBuilder2<QCLotDTO, string>> ApplyQcLotCodeColumn;
      
      public static Action<GridColumnConfigurator<QCLotDTO>> ApplyQcLotSortFilter;
      
      public static Action<IDtoQuery2<QCLotDTO>> ApplyQcLotSort;
      
      public static Func<BillingHoldCriteria, bool> BillingHoldPredicate;
      
      public static Func<BillingHoldCriteria, bool> BillingHoldAltPredicate;
      
      /// <summary>
      /// The single object whose instance methods the cached delegates point at. The class keeps no
      /// per-instance state, so one shared object is enough for every delegate.
      /// </summary>
      public static readonly DelegateCache Instance = new DelegateCache();
      
      /// <summary>
      /// GetTupleFirst/GetTupleSecond and GetPairFirst/GetPairSecond have identical bodies,
      /// returning Item1 and Item2. Keeping them separate lets each back its own selector field.
      /// </summary>
      internal int GetTupleFirst(Tuple<int, int> pair) => pair.Item1;
      
      internal int GetTupleSecond(Tuple<int, int> pair) => pair.Item2;
      
      internal int GetPairFirst(Tuple<int, int> pair) => pair.Item1;
      
      internal int GetPairSecond(Tuple<int, int> pair) => pair.Item2;
      
      /// <summary>
      /// Builds a list entry whose display text comes from EnumHelper.ValueToString (called with
      /// true) and whose value is the DocumentType itself. GetEnumItemName reads that text back
      /// from Name.
      /// </summary>
      internal EnumItem CreateEnumItem(DocumentType documentType) => new EnumItem(EnumHelper.ValueToString<DocumentType>(documentType, true), documentType);
      
      internal string GetEnumItemName(EnumItem item) => item.Name;
      
      /// <summary>
      /// An identity filter: it returns the query unchanged, for places that take a document filter
      /// delegate but should not narrow the results.
      /// </summary>
      internal IQueryable<Document> PassThroughDocuments(IQueryable<Document> documents) => documents;
      
      internal string GetAdvancedText(global::LIS.Express.Controls.AdvancedTextEdit.AdvancedTextEdit edit) => edit.Text;
      
      internal string GetMemoText(MemoEdit edit) => edit.Text;
      
      internal bool ReadCheckedFlag(CheckEdit edit) => edit.Checked;
      
      internal bool ReadCheckedOption(CheckEdit edit) => edit.Checked;
      
      internal bool ReadCheckedState(CheckEdit edit) => edit.Checked;
      
      internal string GetMemoTextAlt(MemoEdit edit) => edit.Text;
      
      /// <summary>
      /// Reads the tag editor's SearchText, so the result is the text typed into the editor's
      /// search box rather than any other property.
      /// </summary>
      internal string GetNoteText(TagEditorControl control) => control.SearchText;
      
      /// <summary>
      /// The code column uses Fill, so it takes the grid width left over by the
      /// DisplayedCells-sized columns. Unlike the name and description columns, it does not disable
      /// sorting.
      /// </summary>
      internal void ConfigureDocumentCodeColumn(GridColumnBuilder2<DocumentDTO, string> column) => column.WithCaption(ResourceStrings.GetString2(160931)).WithAutoSizeMode(DataGridViewAutoSizeColumnMode.Fill);
      
      /// <summary>
      /// Sorting is turned off for this column and for the description column, so users cannot
      /// reorder by them.
      /// </summary>
      internal void ConfigureDocumentNameColumn(GridColumnBuilder2<DocumentDTO, string> column) => column.WithCaption(ResourceStrings.GetString2(393552)).WithAutoSizeMode(DataGridViewAutoSizeColumnMode.DisplayedCells).WithAllowSort(false);
      
      internal void ConfigureDocumentDescriptionColumn(GridColumnBuilder2<DocumentDTO, string> column) => column.WithCaption(ResourceStrings.GetString2(393593)).WithAutoSizeMode(DataGridViewAutoSizeColumnMode.DisplayedCells).WithAllowSort(false);
      
      internal void ConfigureDocumentDateColumn(GridColumnBuilder2<DocumentDTO, DateTime> column) => column.WithCaption(ResourceStrings.GetString2(330449)).WithAutoSizeMode(DataGridViewAutoSizeColumnMode.DisplayedCells);
      
      /// <summary>
      /// Converts to local time before applying the format string from the resource table. A UTC
      /// value of 12:00 shows as 14:00 on a UTC+2 machine. A value of kind Unspecified is treated
      /// as UTC by ToLocalTime, and a Local value is left as is.
      /// </summary>
      internal string FormatLocalDateTime(DateTime value) => value.ToLocalTime().ToString(ResourceStrings.GetString2(146199));
      
      /// <summary>
      /// Uses the same resource caption id as the ActiveDisplay columns configured further down.
      /// </summary>
      internal void ConfigureDocumentStatusColumn(GridColumnBuilder2<DocumentDTO, string> column) => column.WithCaption(ResourceStrings.GetString2(13842)).WithAutoSizeMode(DataGridViewAutoSizeColumnMode.DisplayedCells);
      
      /// <summary>
      /// Sorts descending on the columns that ApplyCodeAndNameFilter registers, then adds a
      /// secondary sort with ColumnSortOrder.None on the columns that ApplyActiveDisplayFilter
      /// registers. Both configurator delegates are cached on first use.
      /// </summary>
      internal void ApplySortToCodedItems(IDtoQuery2<ClientSummary> query) => query.SortBy(ApplyCodedItemFilter ?? (ApplyCodedItemFilter = Instance.ApplyCodeAndNameFilter), ColumnSortOrder.Descending).ThenSortBy(ApplyCodedItemNameFilter ?? (ApplyCodedItemNameFilter = Instance.ApplyActiveDisplayFilter), ColumnSortOrder.None);
      
      /// <summary>
      /// Registers Code, Name and ActiveDisplay as editable string columns in that order. Every
      /// optional argument is null, false or Priority2.None, except that ActiveDisplay gets a
      /// builder callback, which sets its caption.
      /// </summary>
      internal void ApplyCodeAndNameFilter(GridColumnConfigurator<ClientSummary> configurator)
      {
        configurator
          .AddEditableColumn<string>(item => item.Code, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
          .AddEditableColumn<string>(item => item.Name, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
          .AddEditableColumn<string>(item => item.ActiveDisplay, ApplyCodedItemCodeColumn ?? (ApplyCodedItemCodeColumn = Instance.ConfigureCodedItemCodeColumn), null, null, null, null, false, Priority2.None, null, null, null, null, false);
      }
      
      internal void ConfigureCodedItemCodeColumn(GridColumnBuilder2<ClientSummary, string> column) => column.WithCaption(ResourceStrings.GetString2(13842));
      
      /// <summary>
      /// Registers the same three columns as ApplyCodeAndNameFilter, but caches the ActiveDisplay
      /// caption callback in ApplyCodedItemActiveColumn rather than ApplyCodedItemCodeColumn.
      /// </summary>
      internal void ApplyActiveDisplayFilter(GridColumnConfigurator<ClientSummary> configurator)
      {
        configurator
          .AddEditableColumn<string>(item => item.Code, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
          .AddEditableColumn<string>(item => item.Name, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
          .AddEditableColumn<string>(item => item.ActiveDisplay, ApplyCodedItemActiveColumn ?? (ApplyCodedItemActiveColumn = Instance.ConfigureActiveDisplayColumn), null, null, null, null, false, Priority2.None, null, null, null, null, false);
      }
      
      internal void ConfigureActiveDisplayColumn(GridColumnBuilder2<ClientSummary, string> column) => column.WithCaption(ResourceStrings.GetString2(13842));
      
      /// <summary>
      /// These accessors return an order's Id and PatientId as plain ints, suitable for key or
      /// grouping selectors.
      /// </summary>
      internal int GetOrderPickerId(OrderPickerDTO order) => order.Id;
      
      internal int GetOrderPatientId(OrderPickerDTO order) => order.PatientId;
    }
  }
}
