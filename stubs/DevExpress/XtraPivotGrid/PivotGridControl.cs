// Stand-in for DevExpress.XtraPivotGrid (DevExpress not served): a PivotGridControl is a read-only Windows Forms
// DataGridView that shows the pivot table of its DataSource: one row per distinct set of row-area values, one column
// per distinct column-area value and data field, each cell the sum (or, for non-numbers, the count) of the data field
// over the records of that row and column that pass the filter criteria. Layouts save and restore field areas;
// ExportToXlsx writes the shown table through the XLSX exporter of DevExpress.Export.Xl.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Linq.Expressions;
using System.Windows.Forms;
using DevExpress.Data.Filtering;
using DevExpress.Data.Linq;
using DevExpress.Export.Xl;

namespace DevExpress.XtraPivotGrid
{
    public enum PivotArea { RowArea, ColumnArea, FilterArea, DataArea }
    [Flags] public enum PivotGridAllowedAreas { None = 0, RowArea = 1, ColumnArea = 2, FilterArea = 4, DataArea = 8, All = 15 }
    public enum FieldFilterPopupMode { Default, Classic, Excel, List }
    public enum PivotTotalsVisibility { AutomaticTotals, CustomTotals, None }
    public enum PivotDataProcessingEngine { Default, Legacy, LegacyOptimized, Optimized }
    public enum PivotSortMode { Default, Value, DisplayText, Key, Custom, None }
    public enum PivotSummaryType { Count, Sum, Min, Max, Average }

    public class PivotGridFieldOptions
    {
        public DevExpress.Utils.DefaultBoolean AllowSort { get; set; }
        public FieldFilterPopupMode FieldFilterPopupMode { get; set; }
        public bool AllowExpand { get; set; } = true;
        public bool ShowGrandTotal { get; set; } = true;
    }

    public class PivotGridField
    {
        private PivotArea area;
        internal PivotGridControl Owner { get; set; }

        public PivotGridField() { }
        public PivotGridField(string fieldName, PivotArea area) { FieldName = fieldName; this.area = area; }

        public string Name { get; set; }
        public string FieldName { get; set; }
        public string Caption { get; set; }
        public PivotArea Area { get => area; set { area = value; Owner?.RefreshData(); } }
        public int AreaIndex { get; set; } = -1;
        public PivotGridAllowedAreas AllowedAreas { get; set; } = PivotGridAllowedAreas.All;
        public bool Visible { get => visible; set { visible = value; Owner?.RefreshData(); } }
        private bool visible = true;
        public int Width { get; set; } = 100;
        public int MinWidth { get; set; }
        public PivotSortMode SortMode { get; set; }
        public PivotSummaryType SummaryType { get; set; } = PivotSummaryType.Sum;
        public PivotTotalsVisibility TotalsVisibility { get; set; }
        public PivotGridFieldOptions Options { get; } = new PivotGridFieldOptions();
        public DevExpress.Utils.FormatInfo CellFormat { get; } = new DevExpress.Utils.FormatInfo();
        public DevExpress.Utils.FormatInfo ValueFormat { get; } = new DevExpress.Utils.FormatInfo();
        public string UnboundExpression { get; set; }
        public object Tag { get; set; }

        /// <summary>The column name that filter criteria use for this field.</summary>
        public string PrefilterColumnName => "[" + (Name ?? FieldName) + "]";
        public string DisplayText => string.IsNullOrEmpty(Caption) ? FieldName : Caption;
    }

    public class PivotGridFieldCollection : IEnumerable<PivotGridField>
    {
        private readonly PivotGridControl owner;
        private readonly List<PivotGridField> fields = new List<PivotGridField>();
        internal PivotGridFieldCollection(PivotGridControl owner) { this.owner = owner; }
        public int Count => fields.Count;
        public PivotGridField this[int index] => fields[index];
        public PivotGridField this[string name] => fields.FirstOrDefault(f => f.Name == name) ?? fields.FirstOrDefault(f => f.FieldName == name);
        public void Add(PivotGridField field) { field.Owner = owner; fields.Add(field); owner.RefreshData(); }
        public PivotGridField Add(string fieldName, PivotArea area) { var field = new PivotGridField(fieldName, area); Add(field); return field; }
        public void AddRange(PivotGridField[] newFields) { foreach (var f in newFields) { f.Owner = owner; fields.Add(f); } owner.RefreshData(); }
        public void Remove(PivotGridField field) { fields.Remove(field); owner.RefreshData(); }
        public void Clear() { fields.Clear(); owner.RefreshData(); }
        public IEnumerator<PivotGridField> GetEnumerator() => fields.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public class PivotGridOptionsView
    {
        public bool ShowColumnGrandTotalHeader { get; set; } = true;
        public bool ShowColumnGrandTotals { get; set; } = true;
        public bool ShowColumnTotals { get; set; } = true;
        public bool ShowRowGrandTotalHeader { get; set; } = true;
        public bool ShowRowGrandTotals { get; set; } = true;
        public bool ShowRowTotals { get; set; } = true;
        public bool ShowRowHeaders { get; set; } = true;
        public bool ShowColumnHeaders { get; set; } = true;
        public bool ShowDataHeaders { get; set; } = true;
        public bool ShowFilterHeaders { get; set; } = true;
        public bool ShowFilterSeparatorBar { get; set; } = true;
    }

    public class PivotGridOptionsBehavior
    {
        public int LoadingPanelDelay { get; set; }
        public bool UseAsyncMode { get; set; }
    }

    public class PivotGridOptionsChartDataSource
    {
        public bool SelectionOnly { get; set; } = true;
    }

    public class PivotGridOptionsCustomization
    {
        public bool AllowExpand { get; set; } = true;
        public bool AllowDrag { get; set; } = true;
        public bool AllowFilter { get; set; } = true;
    }

    public class OptionsLayoutColumns
    {
        public bool AddNewColumns { get; set; } = true;
        public bool RemoveOldColumns { get; set; } = true;
    }

    public class PivotGridOptionsLayout
    {
        public OptionsLayoutColumns Columns { get; } = new OptionsLayoutColumns();
    }

    public class PivotGridOptionsData
    {
        public PivotDataProcessingEngine DataProcessingEngine { get; set; }
    }

    public class Prefilter
    {
        private readonly PivotGridControl owner;
        private CriteriaOperator criteria;
        private bool enabled = true;
        internal Prefilter(PivotGridControl owner) { this.owner = owner; }
        public CriteriaOperator Criteria { get => criteria; set { criteria = value; owner.RefreshData(); } }
        public bool Enabled { get => enabled; set { enabled = value; owner.RefreshData(); } }
        public string CriteriaString { get => CriteriaOperator.ToString(criteria); set => Criteria = CriteriaOperator.Parse(value); }
    }

    public class PivotAreaChangingEventArgs : EventArgs
    {
        public PivotAreaChangingEventArgs(PivotGridField field, PivotArea newArea, int newAreaIndex) { Field = field; NewArea = newArea; NewAreaIndex = newAreaIndex; }
        public PivotGridField Field { get; }
        public PivotArea NewArea { get; }
        public int NewAreaIndex { get; }
        public bool Allow { get; set; } = true;
    }
    public delegate void PivotAreaChangingEventHandler(object sender, PivotAreaChangingEventArgs e);

    public class PivotCellEventArgs : EventArgs
    {
        public PivotCellEventArgs(PivotGridField dataField, object value, int rowIndex, int columnIndex) { DataField = dataField; Value = value; RowIndex = rowIndex; ColumnIndex = columnIndex; }
        public PivotGridField DataField { get; }
        public object Value { get; }
        public int RowIndex { get; }
        public int ColumnIndex { get; }
    }
    public delegate void PivotCellEventHandler(object sender, PivotCellEventArgs e);

    public class PivotCellBaseEventArgs : PivotCellEventArgs
    {
        public PivotCellBaseEventArgs(PivotGridField dataField, object value, int rowIndex, int columnIndex) : base(dataField, value, rowIndex, columnIndex) { }
    }

    public class PivotGridCells
    {
        private readonly PivotGridControl owner;
        internal PivotGridCells(PivotGridControl owner) { this.owner = owner; MultiSelection = new PivotGridMultiSelection(owner); }
        public PivotGridMultiSelection MultiSelection { get; }
        public Point FocusedCell => owner.CurrentCell == null ? new Point(-1, -1) : new Point(owner.CurrentCell.ColumnIndex, owner.CurrentCell.RowIndex);
        public PivotCellBaseEventArgs GetFocusedCellInfo() => owner.CurrentCell == null ? null : GetCellInfo(FocusedCell.X, FocusedCell.Y);
        /// <summary>The cell at the column and row (null outside the table).</summary>
        public PivotCellBaseEventArgs GetCellInfo(int columnIndex, int rowIndex) =>
            rowIndex < 0 || rowIndex >= owner.RowCount || columnIndex < 0 || columnIndex >= owner.ColumnCount ? null
            : new PivotCellBaseEventArgs(owner.DataFieldOf(columnIndex), owner.Rows[rowIndex].Cells[columnIndex].Value, rowIndex, columnIndex);
    }

    /// <summary>The selected cells; a point is (column index, row index).</summary>
    public class PivotGridMultiSelection
    {
        private readonly PivotGridControl owner;
        internal PivotGridMultiSelection(PivotGridControl owner) { this.owner = owner; }
        public void SetSelection(Point[] cells)
        {
            owner.ClearSelection();
            foreach (var p in cells)
                if (p.Y >= 0 && p.Y < owner.RowCount && p.X >= 0 && p.X < owner.ColumnCount) owner.Rows[p.Y].Cells[p.X].Selected = true;
        }
    }

    public class PivotGridControl : DataGridView, ISupportInitialize
    {
        private object dataSource;
        private CriteriaOperator activeFilterCriteria;
        private int initCount;
        private readonly List<PivotGridField> columnDataFields = new List<PivotGridField>();

        public PivotGridControl()
        {
            Fields = new PivotGridFieldCollection(this);
            Prefilter = new Prefilter(this);
            Cells = new PivotGridCells(this);
            ReadOnly = true;
            AllowUserToAddRows = false;
            AllowUserToDeleteRows = false;
            RowHeadersVisible = false;
            AutoGenerateColumns = false;
            BackgroundColor = SystemColors.Window;
        }

        public PivotGridFieldCollection Fields { get; }
        public Prefilter Prefilter { get; }
        public PivotGridCells Cells { get; }
        public PivotGridOptionsView OptionsView { get; } = new PivotGridOptionsView();
        public PivotGridOptionsBehavior OptionsBehavior { get; } = new PivotGridOptionsBehavior();
        public PivotGridOptionsChartDataSource OptionsChartDataSource { get; } = new PivotGridOptionsChartDataSource();
        public PivotGridOptionsCustomization OptionsCustomization { get; } = new PivotGridOptionsCustomization();
        public PivotGridOptionsLayout OptionsLayout { get; } = new PivotGridOptionsLayout();
        public PivotGridOptionsData OptionsData { get; } = new PivotGridOptionsData();
        public bool LoadingPanelVisible { get; set; }
        public new DevExpress.XtraEditors.Controls.BorderStyles BorderStyle { get; set; }

        public new object DataSource { get => dataSource; set { dataSource = value; RefreshData(); } }

        public CriteriaOperator ActiveFilterCriteria { get => activeFilterCriteria; set { activeFilterCriteria = value; RefreshData(); } }
        public string ActiveFilterString { get => CriteriaOperator.ToString(activeFilterCriteria); set => ActiveFilterCriteria = CriteriaOperator.Parse(value); }

        public event PivotAreaChangingEventHandler FieldAreaChanging;
        public new event PivotCellEventHandler CellClick;
        public new event PivotCellEventHandler CellDoubleClick;

        public void BeginInit() => initCount++;
        public void EndInit() { if (initCount > 0) initCount--; RefreshData(); }
        public void BeginUpdate() => initCount++;
        public void EndUpdate() => EndInit();
        public void ShowRibbonPrintPreview() { }
        public void ShowPrintPreview() { }

        /// <summary>Moves a field to another area, if FieldAreaChanging allows it.</summary>
        public bool MoveField(PivotGridField field, PivotArea area, int areaIndex)
        {
            var args = new PivotAreaChangingEventArgs(field, area, areaIndex);
            FieldAreaChanging?.Invoke(this, args);
            if (!args.Allow) return false;
            field.AreaIndex = areaIndex;
            field.Area = area;
            return true;
        }

        internal PivotGridField DataFieldOf(int columnIndex) => columnIndex >= 0 && columnIndex < columnDataFields.Count ? columnDataFields[columnIndex] : null;

        protected override void OnCellClick(DataGridViewCellEventArgs e)
        {
            base.OnCellClick(e);
            if (e.RowIndex >= 0 && e.ColumnIndex >= 0) CellClick?.Invoke(this, new PivotCellEventArgs(DataFieldOf(e.ColumnIndex), Rows[e.RowIndex].Cells[e.ColumnIndex].Value, e.RowIndex, e.ColumnIndex));
        }

        protected override void OnCellDoubleClick(DataGridViewCellEventArgs e)
        {
            base.OnCellDoubleClick(e);
            if (e.RowIndex >= 0 && e.ColumnIndex >= 0) CellDoubleClick?.Invoke(this, new PivotCellEventArgs(DataFieldOf(e.ColumnIndex), Rows[e.RowIndex].Cells[e.ColumnIndex].Value, e.RowIndex, e.ColumnIndex));
        }

        /// <summary>Builds the pivot table from the data source.</summary>
        public void RefreshData()
        {
            if (initCount > 0) return;
            Columns.Clear();
            Rows.Clear();
            columnDataFields.Clear();
            var records = FilteredRecords();
            if (records == null) return;
            var rowFields = AreaFields(PivotArea.RowArea);
            var columnFields = AreaFields(PivotArea.ColumnArea);
            var dataFields = AreaFields(PivotArea.DataArea);
            var columnKeys = records.Select(r => Key(r, columnFields)).Distinct(KeyComparer.Instance).OrderBy(k => k, KeyComparer.Instance).ToList();
            if (columnKeys.Count == 0) columnKeys.Add(new object[0]);
            foreach (var field in rowFields) { AddColumn(field.DisplayText, field.Width); columnDataFields.Add(null); }
            foreach (var columnKey in columnKeys)
                foreach (var data in dataFields)
                {
                    var prefix = string.Join(" | ", columnKey.Select(v => Convert.ToString(v)));
                    AddColumn(prefix.Length == 0 ? data.DisplayText : prefix + (dataFields.Count > 1 ? " - " + data.DisplayText : string.Empty), data.Width);
                    columnDataFields.Add(data);
                }
            foreach (var group in records.GroupBy(r => Key(r, rowFields), KeyComparer.Instance).OrderBy(g => g.Key, KeyComparer.Instance))
            {
                var values = new List<object>(group.Key.Select((v, i) => (object)rowFields[i].ValueFormat.GetDisplayText(v)));
                foreach (var columnKey in columnKeys)
                    foreach (var data in dataFields)
                        values.Add(Summarize(data, group.Where(r => KeyComparer.Instance.Equals(Key(r, columnFields), columnKey)).ToList()));
                Rows.Add(values.ToArray());
            }
        }

        private void AddColumn(string header, int width)
        {
            int index = Columns.Add("c" + Columns.Count, header);
            Columns[index].Width = Math.Max(width, 40);
            Columns[index].SortMode = DataGridViewColumnSortMode.NotSortable;
        }

        private List<PivotGridField> AreaFields(PivotArea area) =>
            Fields.Where(f => f.Visible && f.Area == area).OrderBy(f => f.AreaIndex < 0 ? int.MaxValue : f.AreaIndex).ToList();

        private static object[] Key(object record, List<PivotGridField> fields) => fields.Select(f => ValueOf(record, f.FieldName)).ToArray();

        internal static object ValueOf(object record, string fieldName)
        {
            if (record == null || string.IsNullOrEmpty(fieldName)) return null;
            if (record is System.Data.DataRowView view) return view.Row.Table.Columns.Contains(fieldName) ? view[fieldName] : null;
            return TypeDescriptor.GetProperties(record).Find(fieldName, true)?.GetValue(record);
        }

        private static object Summarize(PivotGridField field, List<object> records)
        {
            var values = records.Select(r => ValueOf(r, field.FieldName)).Where(v => v != null && !(v is DBNull)).ToList();
            if (values.Count == 0) return null;
            bool numeric = values.All(v => v is IConvertible && !(v is string) && !(v is DateTime) && !(v is bool));
            if (!numeric || field.SummaryType == PivotSummaryType.Count) return values.Count;
            var numbers = values.Select(v => Convert.ToDecimal(v)).ToList();
            switch (field.SummaryType)
            {
                case PivotSummaryType.Min: return numbers.Min();
                case PivotSummaryType.Max: return numbers.Max();
                case PivotSummaryType.Average: return numbers.Average();
                default: return numbers.Sum();
            }
        }

        /// <summary>The records that pass the active filter and the prefilter.</summary>
        private List<object> FilteredRecords()
        {
            var source = dataSource;
            if (source is IListSource listSource) source = listSource.GetList();
            if (source is BindingSource binding) source = binding.List;
            if (!(source is IEnumerable enumerable)) return null;
            var records = enumerable.Cast<object>().ToList();
            var criteria = GroupOperator.Combine(GroupOperatorType.And, activeFilterCriteria, Prefilter.Enabled ? Prefilter.Criteria : null);
            if (ReferenceEquals(criteria, null) || records.Count == 0) return records;
            var type = records[0].GetType();
            var row = Expression.Parameter(type, "row");
            Delegate test;
            try
            {
                var body = new CriteriaToExpressionConverter().Convert(row, RenameFields(criteria));
                test = Expression.Lambda(body, row).Compile();
            }
            catch (Exception) { return records; }
            return records.Where(r => test.DynamicInvoke(r) is bool b && b).ToList();
        }

        /// <summary>Criteria name fields by their prefilter names; the records carry the field names.</summary>
        private CriteriaOperator RenameFields(CriteriaOperator criteria)
        {
            string text = CriteriaOperator.ToString(criteria);
            foreach (var field in Fields.Where(f => !string.IsNullOrEmpty(f.Name) && f.Name != f.FieldName)) text = text.Replace("[" + field.Name + "]", "[" + field.FieldName + "]");
            return CriteriaOperator.Parse(text);
        }

        public void SaveLayoutToStream(Stream stream)
        {
            var writer = new StreamWriter(stream);
            foreach (var field in Fields) writer.WriteLine($"{field.Name}\t{field.Area}\t{field.AreaIndex}\t{field.Visible}\t{field.Width}");
            writer.Flush();
        }

        public void RestoreLayoutFromStream(Stream stream)
        {
            var reader = new StreamReader(stream);
            string line;
            var seen = new HashSet<PivotGridField>();
            initCount++;
            try
            {
                while ((line = reader.ReadLine()) != null)
                {
                    var parts = line.Split('\t');
                    if (parts.Length < 5) continue;
                    var field = Fields.FirstOrDefault(f => f.Name == parts[0]);
                    if (field == null) continue;
                    seen.Add(field);
                    field.Area = (PivotArea)Enum.Parse(typeof(PivotArea), parts[1]);
                    field.AreaIndex = int.Parse(parts[2]);
                    field.Visible = bool.Parse(parts[3]);
                    field.Width = int.Parse(parts[4]);
                }
                if (!OptionsLayout.Columns.AddNewColumns) foreach (var field in Fields.Where(f => !seen.Contains(f))) field.Visible = false;
            }
            finally { initCount--; }
            RefreshData();
        }

        public void ExportToXlsx(string filePath) => ExportToXlsx(filePath, null);
        public void ExportToXlsx(string filePath, object options)
        {
            using (var stream = File.Create(filePath)) ExportToXlsx(stream, options);
        }

        public void ExportToXlsx(Stream stream, object options)
        {
            using (var document = XlExport.CreateExporter(XlDocumentFormat.Xlsx).CreateDocument(stream))
            using (var sheet = document.CreateSheet())
            {
                using (var header = sheet.CreateRow())
                    foreach (DataGridViewColumn column in Columns) using (var cell = header.CreateCell()) cell.Value = column.HeaderText ?? string.Empty;
                foreach (DataGridViewRow row in Rows)
                    using (var xlRow = sheet.CreateRow())
                        foreach (DataGridViewCell cell in row.Cells)
                            using (var xlCell = xlRow.CreateCell())
                                xlCell.Value = cell.Value is decimal d ? d : cell.Value is int i ? i : (XlVariantValue)Convert.ToString(cell.Value);
            }
        }

        /// <summary>Orders keys value by value (nulls first), comparing values of a kind by their own order.</summary>
        private sealed class KeyComparer : IEqualityComparer<object[]>, IComparer<object[]>
        {
            public static readonly KeyComparer Instance = new KeyComparer();
            public bool Equals(object[] x, object[] y) => x.Length == y.Length && x.Zip(y, (a, b) => Equals(a, b)).All(e => e);
            public int GetHashCode(object[] key) => key.Aggregate(17, (h, v) => h * 31 + (v?.GetHashCode() ?? 0));
            public int Compare(object[] x, object[] y)
            {
                for (int i = 0; i < Math.Min(x.Length, y.Length); i++)
                {
                    int c = x[i] == null ? (y[i] == null ? 0 : -1) : y[i] == null ? 1
                        : x[i] is IComparable a && x[i].GetType() == y[i].GetType() ? a.CompareTo(y[i]) : string.CompareOrdinal(x[i].ToString(), y[i].ToString());
                    if (c != 0) return c;
                }
                return x.Length.CompareTo(y.Length);
            }
        }
    }
}

// Named by a using directive only.
namespace DevExpress.XtraPivotGrid.Localization
{
    /// <summary>Placeholder of the namespace (named by a using directive only).</summary>
    internal static class NamespaceMarker { }
}
