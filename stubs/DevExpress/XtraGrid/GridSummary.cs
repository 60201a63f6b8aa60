// Stand-in for DevExpress.XtraGrid summaries and sort modes (DevExpress not served): a column summary keeps its
// kind and format and the value its view last computed over the shown rows.
using System.Collections.Generic;
using DevExpress.Data;

namespace DevExpress.XtraGrid
{
    public enum ColumnSortMode { Default, Value, DisplayText, Custom }

    public class GridSummaryItem
    {
        public GridSummaryItem() { }
        public GridSummaryItem(SummaryItemType summaryType, string fieldName, string displayFormat) { SummaryType = summaryType; FieldName = fieldName; DisplayFormat = displayFormat; }
        public SummaryItemType SummaryType { get; set; }
        public string FieldName { get; set; }
        public string DisplayFormat { get; set; }
        public object Tag { get; set; }
        public object SummaryValue { get; internal set; }

        public string GetDisplayText(object value) =>
            string.IsNullOrEmpty(DisplayFormat) ? System.Convert.ToString(value) : string.Format(DisplayFormat, value);
    }

    public class GridColumnSummaryItem : GridSummaryItem
    {
        public GridColumnSummaryItem() { }
        public GridColumnSummaryItem(SummaryItemType summaryType) { SummaryType = summaryType; }
        public GridColumnSummaryItem(SummaryItemType summaryType, string fieldName, string displayFormat) : base(summaryType, fieldName, displayFormat) { }
    }

    public class GridColumnSummaryItemCollection : List<GridSummaryItem>
    {
        public new int Add(GridSummaryItem item) { base.Add(item); return Count - 1; }
        public GridSummaryItem Add(SummaryItemType summaryType, string fieldName, string displayFormat)
        {
            var item = new GridColumnSummaryItem(summaryType, fieldName, displayFormat);
            Add(item);
            return item;
        }
        public void AddRange(GridSummaryItem[] items) => base.AddRange(items);
    }
}
