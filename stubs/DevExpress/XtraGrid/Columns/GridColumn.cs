// Stand-in for DevExpress.XtraGrid.Columns (DevExpress not served): a grid column keeps its field, caption, width,
// order, visibility, editor, format, sort and filter settings; its view shows it as a DataGridView column.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using DevExpress.Data;
using DevExpress.Data.Filtering;
using DevExpress.Utils;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Views.Base;

namespace DevExpress.XtraGrid.Columns
{
    public enum FixedStyle { None, Left, Right }
    public enum AutoFilterCondition { Default, Like, Equals, Contains, BeginsWith, EndsWith }
    public enum FilterPopupMode { Default, List, CheckedList, DateSmart, Date, DateAlt, Excel }

    public class OptionsColumn
    {
        public bool AllowEdit { get; set; } = true;
        public bool AllowFocus { get; set; } = true;
        public DefaultBoolean AllowGroup { get; set; }
        public DefaultBoolean AllowMerge { get; set; }
        public bool AllowMove { get; set; } = true;
        public bool AllowShowHide { get; set; } = true;
        public bool AllowSize { get; set; } = true;
        public DefaultBoolean AllowSort { get; set; }
        public bool FixedWidth { get; set; }
        public bool ReadOnly { get; set; }
        public bool ShowInCustomizationForm { get; set; } = true;
        public bool ShowCaption { get; set; } = true;
    }

    public class OptionsColumnFilter
    {
        public bool AllowAutoFilter { get; set; } = true;
        public bool AllowFilter { get; set; } = true;
        public DefaultBoolean FilterBySortField { get; set; }
        public FilterPopupMode FilterPopupMode { get; set; }
        public bool ImmediateUpdateAutoFilter { get; set; } = true;
        public AutoFilterCondition AutoFilterCondition { get; set; }
    }

    public class OptionsEditForm
    {
        public DefaultBoolean Visible { get; set; }
    }

    /// <summary>A column's filter: a criterion on the column (null: none).</summary>
    public class ColumnFilterInfo
    {
        public static readonly ColumnFilterInfo Empty = new ColumnFilterInfo();
        public ColumnFilterInfo() { }
        public ColumnFilterInfo(CriteriaOperator filterCriteria) { FilterCriteria = filterCriteria; }
        public ColumnFilterInfo(string filterString) : this(CriteriaOperator.Parse(filterString)) { }
        public ColumnFilterInfo(string filterString, string displayText) : this(filterString) { DisplayText = displayText; }
        public string DisplayText { get; }
        public CriteriaOperator FilterCriteria { get; }
        public string FilterString => CriteriaOperator.ToString(FilterCriteria);
        public object Value => (FilterCriteria as BinaryOperator)?.RightOperand is OperandValue v ? v.Value : null;
    }

    public class GridColumn : INotifyPropertyChanged
    {
        private string fieldName = string.Empty, caption;
        private bool visible = true;
        private int visibleIndex = -1, width = 75;
        private ColumnSortOrder sortOrder;
        private RepositoryItem columnEdit;
        private ColumnFilterInfo filterInfo = ColumnFilterInfo.Empty;

        public GridColumn()
        {
            AppearanceCell.Changed += (s, e) => Changed();
            AppearanceHeader.Changed += (s, e) => Changed();
        }

        public event PropertyChangedEventHandler PropertyChanged;
        private void Changed(string name = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
            View?.OnColumnChanged(this, name);
        }

        /// <summary>The view that holds the column.</summary>
        public ColumnView View { get; internal set; }
        internal GridColumnCollection Collection { get; set; }

        public string Name { get; set; } = string.Empty;
        public object Tag { get; set; }
        public string FieldName { get => fieldName; set { fieldName = value ?? string.Empty; Changed(); } }
        public string Caption { get => caption ?? SplitName(fieldName); set { caption = value; Changed(); } }
        public string CustomizationCaption { get; set; }
        public string ToolTip { get; set; }
        public int AbsoluteIndex => Collection?.IndexOf(this) ?? -1;
        public bool Visible
        {
            get => visible;
            set
            {
                if (visible == value) return;
                visible = value;
                if (value && visibleIndex < 0) visibleIndex = Collection == null ? 0 : Collection.Count(c => c.visible && c != this && c.visibleIndex >= 0);
                if (!value) visibleIndex = -1;
                Changed(nameof(Visible));
            }
        }
        public int VisibleIndex
        {
            get => visible ? visibleIndex : -1;
            set { visibleIndex = value; visible = value >= 0; Changed(nameof(VisibleIndex)); }
        }
        public int Width { get => width; set { width = value; Changed(nameof(Width)); } }
        public int MinWidth { get; set; } = 20;
        public int MaxWidth { get; set; }
        public FixedStyle Fixed { get; set; }
        public int GroupIndex { get; set; } = -1;
        public bool Group() { GroupIndex = 0; return true; }
        public void UnGroup() => GroupIndex = -1;
        public ColumnSortMode SortMode { get; set; }
        /// <summary>The column's place in its view's sort order (-1: not sorted). Set before the column joins a view,
        /// the place is taken when it joins.</summary>
        public int SortIndex
        {
            get => View?.SortInfo.IndexOf(this) ?? (sortOrder == ColumnSortOrder.None ? -1 : pendingSortIndex);
            set
            {
                if (View != null) { View.SortInfo.MoveTo(this, value); return; }
                pendingSortIndex = value;
                if (value < 0) sortOrder = ColumnSortOrder.None; else if (sortOrder == ColumnSortOrder.None) sortOrder = ColumnSortOrder.Ascending;
            }
        }
        private int pendingSortIndex = -1;
        internal void JoinSort() { if (sortOrder != ColumnSortOrder.None) View.SortInfo.MoveTo(this, pendingSortIndex >= 0 ? pendingSortIndex : View.SortInfo.Count); }
        public ColumnSortOrder SortOrder
        {
            get => sortOrder;
            set { if (sortOrder == value) return; sortOrder = value; View?.OnColumnSortChanged(this); }
        }
        internal void SetSortOrder(ColumnSortOrder value) => sortOrder = value;
        public UnboundColumnType UnboundType { get; set; }
        public bool ReadOnly => OptionsColumn.ReadOnly || !OptionsColumn.AllowEdit;
        /// <summary>The type of the column's values.</summary>
        public Type ColumnType => View?.FieldType(this) ?? typeof(object);
        public string UnboundExpression { get; set; }
        public RepositoryItem ColumnEdit { get => columnEdit; set { columnEdit = value; Changed(); } }
        public RepositoryItem RealColumnEdit => columnEdit;
        public FormatInfo DisplayFormat { get; } = new FormatInfo();
        public AppearanceObject AppearanceCell { get; } = new AppearanceObject();
        public AppearanceObject AppearanceHeader { get; } = new AppearanceObject();
        public OptionsColumn OptionsColumn { get; } = new OptionsColumn();
        public OptionsColumnFilter OptionsFilter { get; } = new OptionsColumnFilter();
        public OptionsEditForm OptionsEditForm { get; } = new OptionsEditForm();
        public GridColumnSummaryItemCollection Summary { get; } = new GridColumnSummaryItemCollection();
        public GridColumnSummaryItem SummaryItem => Summary.Count > 0 && Summary[0] is GridColumnSummaryItem s ? s : AddSummary();
        private GridColumnSummaryItem AddSummary() { var item = new GridColumnSummaryItem { FieldName = fieldName, SummaryType = SummaryItemType.None }; Summary.Insert(0, item); return item; }
        public string SummaryText => SummaryItem.GetDisplayText(SummaryItem.SummaryValue);

        public ColumnFilterInfo FilterInfo
        {
            get => filterInfo;
            set { filterInfo = value ?? ColumnFilterInfo.Empty; View?.OnColumnFilterChanged(); }
        }

        public void ClearFilter() => FilterInfo = ColumnFilterInfo.Empty;
        internal void ClearFilterSilently() => filterInfo = ColumnFilterInfo.Empty;

        /// <summary>The width that fits the caption and the texts shown in the column.</summary>
        public int GetBestWidth() => View?.CalcBestWidth(this) ?? width;
        public void BestFit() => Width = GetBestWidth();

        public override string ToString() => Caption;

        internal static string SplitName(string name)
        {
            if (string.IsNullOrEmpty(name)) return string.Empty;
            var text = new System.Text.StringBuilder();
            string last = name.Substring(name.LastIndexOf('.') + 1);
            for (int i = 0; i < last.Length; i++)
            {
                if (i > 0 && char.IsUpper(last[i]) && !char.IsUpper(last[i - 1])) text.Append(' ');
                text.Append(last[i]);
            }
            return text.ToString();
        }
    }

    public class GridColumnCollection : List<GridColumn>
    {
        private readonly ColumnView view;
        public GridColumnCollection(ColumnView view) { this.view = view; }

        public GridColumn this[string fieldName] => ColumnByFieldName(fieldName);

        /// <summary>Adds the column and gives its index.</summary>
        public new int Add(GridColumn column)
        {
            column.View = view;
            column.Collection = this;
            if (column.Visible && column.VisibleIndex < 0) column.VisibleIndex = this.Count(c => c.Visible);
            base.Add(column);
            if (view != null) column.JoinSort();
            view?.OnColumnsChanged();
            return Count - 1;
        }

        private GridColumn Added(GridColumn column) { Add(column); return column; }
        public GridColumn Add() => Added(new GridColumn());
        public GridColumn AddField(string fieldName) => Added(new GridColumn { FieldName = fieldName, Visible = false });
        public GridColumn AddVisible(string fieldName) => Added(new GridColumn { FieldName = fieldName, Visible = true });
        public GridColumn AddVisible(string fieldName, string caption) => Added(new GridColumn { FieldName = fieldName, Caption = caption, Visible = true });
        public void AddRange(GridColumn[] columns) { foreach (var c in columns) Add(c); }

        public new bool Remove(GridColumn column)
        {
            bool removed = base.Remove(column);
            if (removed) view?.OnColumnsChanged();
            return removed;
        }

        public new void Clear() { base.Clear(); view?.OnColumnsChanged(); }

        public GridColumn ColumnByFieldName(string fieldName) => this.FirstOrDefault(c => c.FieldName == fieldName);
        public GridColumn ColumnByName(string name) => this.FirstOrDefault(c => c.Name == name);
    }

    public class GridColumnSortInfo
    {
        public GridColumnSortInfo() { }
        public GridColumnSortInfo(GridColumn column, ColumnSortOrder sortOrder) { Column = column; SortOrder = sortOrder; }
        public GridColumn Column { get; set; }
        public ColumnSortOrder SortOrder { get; set; }
    }

    /// <summary>The columns a view sorts by, in order; a change makes the view sort again.</summary>
    public class GridColumnSortInfoCollection : List<GridColumnSortInfo>
    {
        private readonly ColumnView view;
        private int updates;
        public GridColumnSortInfoCollection() { }
        public GridColumnSortInfoCollection(ColumnView view) { this.view = view; }

        public new void Add(GridColumnSortInfo info)
        {
            RemoveAll(i => i.Column == info.Column);
            base.Add(info);
            Changed();
        }
        public GridColumnSortInfo Add(GridColumn column, ColumnSortOrder order) { var info = new GridColumnSortInfo(column, order); Add(info); return info; }
        public void AddRange(GridColumnSortInfo[] infos) { updates++; foreach (var i in infos) Add(i); updates--; Changed(); }
        public new void Clear() { base.Clear(); Changed(); }
        public void ClearAndAddRange(GridColumnSortInfo[] infos) { updates++; Clear(); AddRange(infos); updates--; Changed(); }
        public int IndexOf(GridColumn column) => FindIndex(i => i.Column == column);
        /// <summary>Puts the column at place index of the sort order (ascending if it was not sorted); -1 takes it out.</summary>
        internal void MoveTo(GridColumn column, int index)
        {
            var info = Find(i => i.Column == column) ?? new GridColumnSortInfo(column, column.SortOrder == ColumnSortOrder.None ? ColumnSortOrder.Ascending : column.SortOrder);
            base.Remove(info);
            if (index >= 0) Insert(Math.Min(index, Count), info);
            Changed();
        }
        public new bool Remove(GridColumnSortInfo info) { bool r = base.Remove(info); Changed(); return r; }

        private void Changed()
        {
            if (updates > 0 || view == null) return;
            foreach (var column in view.Columns) column.SetSortOrder(ColumnSortOrder.None);
            foreach (var info in this) info.Column?.SetSortOrder(info.SortOrder);
            view.OnSortChanged();
        }
    }

    public class TileViewColumn : GridColumn { }
    public class LayoutViewColumn : GridColumn
    {
        public Views.Layout.LayoutViewField LayoutViewField { get; set; }
    }
}
