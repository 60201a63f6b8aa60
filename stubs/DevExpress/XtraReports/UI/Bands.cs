// Stand-in for DevExpress.XtraReports.UI bands (DevExpress not served): bands keep their controls, sub-bands,
// group and sort fields and print settings as the code sets them. XtraReportBase (a report or a detail report)
// holds bands and a data source, and knows its current data row while its report builds the document.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using DevExpress.XtraPrinting;

namespace DevExpress.XtraReports.UI
{
    public enum BandKind { TopMargin, ReportHeader, PageHeader, GroupHeader, Detail, DetailReport, GroupFooter, ReportFooter, PageFooter, BottomMargin, SubBand }
    public enum PageBreak { None, BeforeBand, AfterBand, BeforeBandExceptFirstEntry, AfterBandExceptLastEntry }
    public enum GroupUnion { None, WholePage, WithFirstDetail }
    public enum GroupFooterUnion { None, WithLastDetail }
    public enum MultiColumnMode { None, UseColumnCount, UseColumnWidth }
    public enum SortingSummaryFunction { Avg, Count, Sum, Max, Min, DCount, Median, Custom }

    public class MultiColumn
    {
        public int ColumnCount { get; set; } = 1;
        public float ColumnWidth { get; set; }
        public float ColumnSpacing { get; set; }
        public ColumnLayout Layout { get; set; }
        public MultiColumnMode Mode { get; set; }
    }

    public class GroupField
    {
        public GroupField() { }
        public GroupField(string fieldName) : this(fieldName, XRColumnSortOrder.Ascending) { }
        public GroupField(string fieldName, XRColumnSortOrder sortOrder) { FieldName = fieldName; SortOrder = sortOrder; }
        public string FieldName { get; set; }
        public XRColumnSortOrder SortOrder { get; set; } = XRColumnSortOrder.Ascending;
    }

    public class GroupFieldCollection : Collection<GroupField>
    {
        public void AddRange(GroupField[] fields) { foreach (var f in fields) Add(f); }
    }

    public class XRGroupSortingSummary
    {
        public XRGroupSortingSummary() { }
        public XRGroupSortingSummary(bool enabled, string fieldName, SortingSummaryFunction function, XRColumnSortOrder sortOrder)
        { Enabled = enabled; FieldName = fieldName; Function = function; SortOrder = sortOrder; }
        public bool Enabled { get; set; }
        public string FieldName { get; set; }
        public SortingSummaryFunction Function { get; set; }
        public XRColumnSortOrder SortOrder { get; set; }
        public bool IgnoreNullValues { get; set; }
    }

    public class SubBandCollection : Collection<SubBand>
    {
        private readonly Band owner;
        internal SubBandCollection(Band owner) { this.owner = owner; }
        public void AddRange(SubBand[] bands) { foreach (var b in bands) Add(b); }
        protected override void InsertItem(int index, SubBand item) { item.Parent = owner; base.InsertItem(index, item); }
    }

    public abstract class Band : XRControl
    {
        protected Band() { SubBands = new SubBandCollection(this); HeightF = 100f; }

        public abstract BandKind BandKind { get; }
        public SubBandCollection SubBands { get; }
        public PageBreak PageBreak { get; set; }
        public bool Expanded { get; set; } = true;
        public bool RepeatEveryPage { get; set; }
        public bool PrintAtBottom { get; set; }
        public GroupUnion GroupUnion { get; set; }
        public bool KeepTogetherWithDetailReports { get; set; }
        public MultiColumn MultiColumn { get; } = new MultiColumn();
        public GroupFieldCollection SortFields { get; } = new GroupFieldCollection();

        /// <summary>Prints the band, then its sub-bands.</summary>
        internal override IEnumerable<string> Render(ReportRenderer renderer)
        {
            foreach (var line in base.Render(renderer)) yield return line;
            foreach (var sub in SubBands.ToList())
                foreach (var line in sub.Render(renderer)) yield return line;
        }
    }

    public class TopMarginBand : Band { public override BandKind BandKind => BandKind.TopMargin; }
    public class BottomMarginBand : Band { public override BandKind BandKind => BandKind.BottomMargin; }
    public class PageHeaderBand : Band { public override BandKind BandKind => BandKind.PageHeader; }
    public class PageFooterBand : Band { public override BandKind BandKind => BandKind.PageFooter; }
    public class ReportHeaderBand : Band { public override BandKind BandKind => BandKind.ReportHeader; }
    public class ReportFooterBand : Band { public override BandKind BandKind => BandKind.ReportFooter; }
    public class SubBand : Band { public override BandKind BandKind => BandKind.SubBand; }

    public class DetailBand : Band
    {
        public override BandKind BandKind => BandKind.Detail;
    }

    public abstract class GroupBand : Band
    {
        private int level;
        public int Level { get => level; set { if (level == value) return; level = value; BandLevelChanged?.Invoke(this, EventArgs.Empty); } }
        public event EventHandler BandLevelChanged;
    }

    public class GroupHeaderBand : GroupBand
    {
        public override BandKind BandKind => BandKind.GroupHeader;
        public GroupFieldCollection GroupFields { get; } = new GroupFieldCollection();
        public XRGroupSortingSummary SortingSummary { get; set; } = new XRGroupSortingSummary();
    }

    public class GroupFooterBand : GroupBand
    {
        public override BandKind BandKind => BandKind.GroupFooter;
        public new GroupFooterUnion GroupUnion { get; set; }
    }

    public class BandCollection : Collection<Band>
    {
        private readonly XtraReportBase owner;
        internal BandCollection(XtraReportBase owner) { this.owner = owner; }
        public Band this[BandKind kind] => this.FirstOrDefault(b => b.BandKind == kind);
        public Band this[string name] => this.FirstOrDefault(b => b.Name == name);
        public void AddRange(Band[] bands) { foreach (var b in bands) Add(b); }
        public Band GetBandByType(Type type) => this.FirstOrDefault(b => type.IsInstanceOfType(b));
        protected override void InsertItem(int index, Band item) { item.Parent = owner; base.InsertItem(index, item); }
        protected override void SetItem(int index, Band item) { item.Parent = owner; base.SetItem(index, item); }
    }

    public class ReportPrintOptions
    {
        public bool PrintOnEmptyDataSource { get; set; } = true;
        public int DetailCountOnEmptyDataSource { get; set; } = 1;
        public int DetailCount { get; set; }
    }

    public abstract class XtraReportBase : Band
    {
        protected XtraReportBase() { Bands = new BandCollection(this); }

        public BandCollection Bands { get; }
        public object DataSource { get; set; }
        public string DataMember { get; set; } = string.Empty;
        public string FilterString { get; set; } = string.Empty;
        public ReportPrintOptions ReportPrintOptions { get; } = new ReportPrintOptions();

        /// <summary>The data row being printed while the document is built.</summary>
        internal object CurrentRowObject { get; set; }
        internal bool HasCurrentRow { get; set; }
        public int CurrentRowIndex { get; internal set; } = -1;
        public int RowCount { get; internal set; }

        public object GetCurrentRow() => HasCurrentRow ? CurrentRowObject : (Parent?.Report as XtraReportBase)?.GetCurrentRow();

        /// <summary>The value of a field of the current row (of this report, or of the report around it when this one has no row).</summary>
        public object GetCurrentColumnValue(string columnName)
        {
            for (XtraReportBase report = this; report != null; report = report.Parent?.Report)
            {
                if (report.HasCurrentRow) return ReportRenderer.GetFieldValue(report.CurrentRowObject, columnName);
                if (report.Parent == null) break;
            }
            return null;
        }

        public T GetCurrentColumnValue<T>(string columnName)
        {
            var value = GetCurrentColumnValue(columnName);
            return value == null || value is DBNull ? default(T) : (T)Convert.ChangeType(value, Nullable.GetUnderlyingType(typeof(T)) ?? typeof(T));
        }

        /// <summary>The rows this report prints: its data source's list at its data member, or the data member of the
        /// current row of the report around it; null when it has no data.</summary>
        internal IList GetRows()
        {
            object list = null;
            if (DataSource != null)
                list = System.Windows.Forms.ListBindingHelper.GetList(DataSource is Type ? null : DataSource, DataMember);
            else if (!string.IsNullOrEmpty(DataMember) && Parent?.Report is XtraReportBase outer)
                list = ReportRenderer.GetFieldValue(outer.GetCurrentRow(), DataMember);
            if (list == null) return null;
            if (list is IList items) return items;
            if (list is IEnumerable sequence && !(list is string)) return sequence.Cast<object>().ToList();
            return new ArrayList { list };
        }
    }

    public class DetailReportBand : XtraReportBase
    {
        public override BandKind BandKind => BandKind.DetailReport;
        public int Level { get; set; }

        internal override IEnumerable<string> Render(ReportRenderer renderer) => renderer.RenderReport(this);
    }
}
