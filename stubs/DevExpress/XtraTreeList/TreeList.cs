// Stand-in for DevExpress.XtraTreeList (DevExpress not served): a TreeList is a Windows Forms TreeView. It builds its
// nodes from its DataSource (records joined by KeyFieldName/ParentFieldName) or from AppendNode, shows each node as the
// text of its visible columns, keeps check states (checking a node checks its children when recursive checking is on),
// applies the appearance set in CustomDrawNodeCell, and filters nodes by the "[Field] = value" column filters.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;

namespace DevExpress.XtraTreeList
{
    public enum DefaultNodeCheckBoxStyle { Default, Check, Radio }
    public enum FilterPopupMode { Default, List, CheckedList, Date, Excel }
    public enum RowImagesShowMode { Default, InIndent, InCell }
    public enum DrawFocusRectStyle { None, CellFocus, RowFocus, RowFullFocus }
    public enum LineStyle { None, Percent50, Dark, Light, Wide, Large, Solid }

    public class TreeListOptionsView
    {
        internal event EventHandler Changed;
        private bool showCheckBoxes;
        private DefaultBoolean showTreeLines;
        public bool ShowCheckBoxes { get => showCheckBoxes; set { showCheckBoxes = value; Changed?.Invoke(this, EventArgs.Empty); } }
        public DefaultNodeCheckBoxStyle CheckBoxStyle { get; set; }
        public DefaultBoolean ShowTreeLines { get => showTreeLines; set { showTreeLines = value; Changed?.Invoke(this, EventArgs.Empty); } }
        public bool ShowColumns { get; set; } = true;
        public bool ShowHorzLines { get; set; } = true;
        public bool ShowVertLines { get; set; } = true;
        public bool ShowIndicator { get; set; } = true;
        public bool AutoWidth { get; set; } = true;
        public RowImagesShowMode RowImagesShowMode { get; set; }
        public DrawFocusRectStyle FocusRectStyle { get; set; }
        public DevExpress.XtraEditors.WaitAnimationOptions WaitAnimationOptions { get; set; }
    }

    public class TreeListOptionsBehavior
    {
        public bool Editable { get; set; } = true;
        public bool AllowRecursiveNodeChecking { get; set; }
        public bool ResizeNodes { get; set; } = true;
        public bool EnableFiltering { get; set; }
    }

    public class TreeListOptionsSelection
    {
        public bool MultiSelect { get; set; }
        public bool EnableAppearanceFocusedCell { get; set; } = true;
        public bool EnableAppearanceFocusedRow { get; set; } = true;
        public bool KeepSelectedOnClick { get; set; } = true;
        public bool UseIndicatorForSelection { get; set; }
    }

    public class TreeListOptionsPrint
    {
        public bool AutoRowHeight { get; set; } = true;
    }

    public class CustomDrawNodeCellEventArgs : EventArgs
    {
        public CustomDrawNodeCellEventArgs(TreeListNode node, TreeListColumn column, AppearanceObject appearance) { Node = node; Column = column; Appearance = appearance; }
        public TreeListNode Node { get; }
        public TreeListColumn Column { get; }
        public AppearanceObject Appearance { get; }
        public string CellText => Column == null ? Node.GetDisplayText(0) : Convert.ToString(Node.GetValue(Column));
        public bool Handled { get; set; }
    }
    public delegate void CustomDrawNodeCellEventHandler(object sender, CustomDrawNodeCellEventArgs e);

    public class NodeEventArgs : EventArgs
    {
        public NodeEventArgs(TreeListNode node) { Node = node; }
        public TreeListNode Node { get; }
    }
    public delegate void NodeEventHandler(object sender, NodeEventArgs e);

    public class TreeListHitInfo
    {
        public TreeListNode Node { get; internal set; }
        public TreeListColumn Column { get; internal set; }
        public bool InRowCell { get; internal set; }
        public bool InRow => Node != null;
    }

    public class TreeListMultiSelection : IEnumerable<TreeListNode>
    {
        private readonly TreeList owner;
        internal TreeListMultiSelection(TreeList owner) { this.owner = owner; }
        private IEnumerable<TreeListNode> Selected => owner.NodesIterator.All.Where(n => n.Selected);
        public int Count => Selected.Count();
        public TreeListNode this[int index] => Selected.ElementAt(index);
        public void Clear() => owner.SelectedNode = null;
        public void Add(TreeListNode node) { if (node?.ViewNode != null) owner.SelectedNode = node.ViewNode; }
        public IEnumerator<TreeListNode> GetEnumerator() => Selected.ToList().GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    /// <summary>Walks the nodes of a tree.</summary>
    public class TreeListNodesIterator
    {
        private readonly TreeList owner;
        internal TreeListNodesIterator(TreeList owner) { this.owner = owner; }
        public IEnumerable<TreeListNode> All => Walk(owner.Nodes);
        public void DoLocal(Action<TreeListNode> action, TreeListNodes nodes) { foreach (var node in Walk(nodes).ToList()) action(node); }
        public void DoOperation(Action<TreeListNode> action) { foreach (var node in All.ToList()) action(node); }
        private static IEnumerable<TreeListNode> Walk(TreeListNodes nodes)
        {
            foreach (var node in nodes)
            {
                yield return node;
                foreach (var child in Walk(node.Nodes)) yield return child;
            }
        }
    }

    /// <summary>The column filters of a tree.</summary>
    public class TreeListFilterInfoCollection
    {
        private readonly TreeList owner;
        private readonly Dictionary<TreeListColumn, TreeListColumnFilterInfo> filters = new Dictionary<TreeListColumn, TreeListColumnFilterInfo>();
        internal TreeListFilterInfoCollection(TreeList owner) { this.owner = owner; }
        public void Add(TreeListColumn column, TreeListColumnFilterInfo info) { if (column == null) return; filters[column] = info; owner.ApplyFilter(); }
        public void Remove(TreeListColumn column) { if (column != null && filters.Remove(column)) owner.ApplyFilter(); }
        public void Clear() { filters.Clear(); owner.ApplyFilter(); }
        public int Count => filters.Count;
        internal IEnumerable<TreeListColumnFilterInfo> Infos => filters.Values;
        public override string ToString() => string.Join(" And ", filters.Values.Select(f => f.FilterString));
    }

    public class TreeList : TreeView, ISupportInitialize
    {
        private object dataSource;
        private int initCount;
        private bool checking;

        public TreeList()
        {
            Nodes = new TreeListNodes(this, null);
            Columns = new TreeListColumnCollection(this);
            NodesIterator = new TreeListNodesIterator(this);
            Selection = new TreeListMultiSelection(this);
            ActiveFilter = new TreeListFilterInfoCollection(this);
            OptionsView.Changed += (s, e) => { CheckBoxes = OptionsView.ShowCheckBoxes; ShowLines = OptionsView.ShowTreeLines != DefaultBoolean.False; };
            HideSelection = false;
        }

        public new TreeListNodes Nodes { get; }
        public TreeListColumnCollection Columns { get; }
        public TreeListNodesIterator NodesIterator { get; }
        public TreeListMultiSelection Selection { get; }
        public TreeListFilterInfoCollection ActiveFilter { get; }
        public string ActiveFilterString => ActiveFilter.ToString();
        public TreeListOptionsView OptionsView { get; } = new TreeListOptionsView();
        public TreeListOptionsBehavior OptionsBehavior { get; } = new TreeListOptionsBehavior();
        public TreeListOptionsSelection OptionsSelection { get; } = new TreeListOptionsSelection();
        public TreeListOptionsPrint OptionsPrint { get; } = new TreeListOptionsPrint();
        public XtraBars.BarRepositoryItemCollection RepositoryItems { get; } = new XtraBars.BarRepositoryItemCollection();
        public string KeyFieldName { get; set; } = "ID";
        public string ParentFieldName { get; set; } = "ParentID";
        public object RootValue { get; set; }
        public TreeListColumn AutoFillColumn { get; set; }
        public Rectangle CustomizationFormBounds { get; set; }
        public ToolTipController ToolTipController { get; set; }
        public LineStyle TreeLineStyle { get; set; }
        public object StateImageList { get; set; }

        /// <summary>An ImageList, or an image collection whose images become one.</summary>
        public object SelectImageList
        {
            get => selectImageList;
            set
            {
                selectImageList = value;
                if (value is ImageList list) ImageList = list;
                else if (value?.GetType().GetProperty("Images")?.GetValue(value) is IEnumerable images)
                {
                    var list2 = new ImageList { ColorDepth = ColorDepth.Depth32Bit };
                    foreach (var image in images.OfType<Image>()) list2.Images.Add(image);
                    ImageList = list2;
                }
            }
        }
        private object selectImageList;

        public TreeListNode FocusedNode
        {
            get => SelectedNode?.Tag as TreeListNode;
            set => SelectedNode = value?.ViewNode;
        }

        public object DataSource
        {
            get => dataSource;
            set { dataSource = value; PopulateFromDataSource(); }
        }

        public event CustomDrawNodeCellEventHandler CustomDrawNodeCell;
        public event EventHandler SelectionChanged;
        public event NodeEventHandler AfterCheckNode;

        public void BeginInit() => initCount++;
        public void EndInit() { if (initCount > 0) initCount--; if (initCount == 0 && dataSource != null) PopulateFromDataSource(); }
        public void ForceInitialize() => PopulateFromDataSource();
        public void RefreshDataSource() => PopulateFromDataSource();
        public new void Refresh() { RefreshTexts(); base.Refresh(); }
        /// <summary>Refreshes the texts; with reloadData the nodes are read from the data source again first.</summary>
        public void Refresh(bool reloadData) { if (reloadData) RefreshDataSource(); Refresh(); }
        public void ClearNodes() => Nodes.Clear();
        public void SelectAll() { if (Nodes.Count > 0) SelectedNode = Nodes[0].ViewNode; }
        /// <summary>Scrolls the node into view and returns its row's top (-1: not shown).</summary>
        public int MakeNodeVisible(TreeListNode node)
        {
            var shown = node?.ViewNode;
            if (shown == null) return -1;
            shown.EnsureVisible();
            return shown.Bounds.Top;
        }
        public void ShowFindPanel() { }

        public TreeListNode AppendNode(object nodeData, TreeListNode parentNode) => AppendNode(nodeData, parentNode, null);
        public TreeListNode AppendNode(object nodeData, TreeListNode parentNode, object tag)
        {
            var node = new TreeListNode(this, nodeData is object[] values ? null : nodeData) { Tag = tag };
            if (nodeData is object[] cells) node.Cells = cells;
            (parentNode?.Nodes ?? Nodes).Add(node);
            return node;
        }
        public TreeListNode AppendNode(object nodeData, int parentNodeId) => AppendNode(nodeData, FindNodeByID(parentNodeId));

        public TreeListNode FindNodeByID(int id) => NodesIterator.All.FirstOrDefault(n => n.Id == id);
        public TreeListNode FindNodeByKeyID(object key) => NodesIterator.All.FirstOrDefault(n => Equals(Normalize(n.GetValue(KeyFieldName)), Normalize(key)));
        public TreeListNode FindNodeByFieldValue(string fieldName, object value) => NodesIterator.All.FirstOrDefault(n => Equals(Normalize(n.GetValue(fieldName)), Normalize(value)));
        public object GetDataRecordByNode(TreeListNode node) => node?.DataRecord;
        public object GetRow(int nodeId) => FindNodeByID(nodeId)?.DataRecord;

        public TreeListHitInfo CalcHitInfo(Point point)
        {
            var info = new TreeListHitInfo();
            var hit = HitTest(point);
            info.Node = hit.Node?.Tag as TreeListNode;
            info.InRowCell = hit.Location == TreeViewHitTestLocations.Label || hit.Location == TreeViewHitTestLocations.Image;
            info.Column = info.InRowCell ? Columns.Where(c => c.Visible).OrderBy(c => c.VisibleIndex).FirstOrDefault() : null;
            return info;
        }

        public void SaveLayoutToStream(Stream stream)
        {
            var writer = new StreamWriter(stream);
            foreach (var column in Columns) writer.WriteLine($"{column.Name}\t{column.FieldName}\t{column.Visible}\t{column.VisibleIndex}\t{column.Width}");
            writer.Flush();
        }

        public void RestoreLayoutFromStream(Stream stream)
        {
            var reader = new StreamReader(stream);
            string line;
            while ((line = reader.ReadLine()) != null)
            {
                var parts = line.Split('\t');
                if (parts.Length < 5) continue;
                var column = Columns.FirstOrDefault(c => c.Name == parts[0]) ?? Columns[parts[1]];
                if (column == null) continue;
                column.Visible = bool.Parse(parts[2]);
                column.VisibleIndex = int.Parse(parts[3]);
                column.Width = int.Parse(parts[4]);
            }
            RefreshTexts();
        }

        private static object Normalize(object value) => value is IConvertible && !(value is string) && !(value is bool) && !(value is DateTime) ? Convert.ToDecimal(value) : value;

        /// <summary>Builds the nodes from the data source: each record under the record whose key is its parent value.</summary>
        private void PopulateFromDataSource()
        {
            if (initCount > 0) return;
            var records = ListOf(dataSource);
            BeginUpdate();
            try
            {
                Nodes.Clear();
                if (records == null) return;
                var byKey = new Dictionary<object, TreeListNode>();
                var created = new List<(TreeListNode node, object parentKey)>();
                foreach (var record in records)
                {
                    var node = new TreeListNode(this, record);
                    var key = Normalize(node.GetValue(KeyFieldName));
                    if (key != null && !byKey.ContainsKey(key)) byKey[key] = node;
                    created.Add((node, Normalize(node.GetValue(ParentFieldName))));
                }
                foreach (var (node, parentKey) in created)
                {
                    if (parentKey != null && byKey.TryGetValue(parentKey, out var parent) && parent != node) parent.Nodes.Add(node);
                    else Nodes.Add(node);
                }
            }
            finally { EndUpdate(); }
            ApplyFilter();
        }

        private static IEnumerable ListOf(object source)
        {
            if (source is IListSource listSource) source = listSource.GetList();
            if (source is BindingSource binding) source = binding.List;
            return source as IEnumerable;
        }

        /// <summary>Text of each node from its visible columns, and the appearance the handlers give it.</summary>
        internal void RefreshTexts()
        {
            foreach (var node in NodesIterator.All) UpdateViewNode(node);
        }

        internal void UpdateViewNode(TreeListNode node)
        {
            var view = node.ViewNode;
            if (view == null) return;
            view.Text = node.GetDisplayText(0);
            view.Checked = node.CheckState == CheckState.Checked;
            if (CustomDrawNodeCell != null)
            {
                var appearance = new AppearanceObject();
                CustomDrawNodeCell(this, new CustomDrawNodeCellEventArgs(node, Columns.Where(c => c.Visible).OrderBy(c => c.VisibleIndex).FirstOrDefault(), appearance));
                view.BackColor = appearance.Options.UseBackColor ? appearance.BackColor : Color.Empty;
                view.ForeColor = appearance.Options.UseForeColor ? appearance.ForeColor : Color.Empty;
                view.NodeFont = appearance.Options.UseFont ? appearance.Font : null;
            }
            if (node.ImageIndex >= 0) { view.ImageIndex = node.ImageIndex; view.SelectedImageIndex = node.SelectImageIndex >= 0 ? node.SelectImageIndex : node.ImageIndex; }
        }

        /// <summary>Shows only the nodes that pass every column filter (with the parents of those that do).</summary>
        internal void ApplyFilter()
        {
            var tests = ActiveFilter.Infos.Select(f => f.Matcher()).Where(m => m != null).ToList();
            BeginUpdate();
            try
            {
                base.Nodes.Clear();
                foreach (var node in Nodes) AddView(base.Nodes, node, tests);
            }
            finally { EndUpdate(); }
        }

        private bool AddView(TreeNodeCollection into, TreeListNode node, List<Func<TreeListNode, bool>> tests)
        {
            var view = node.ViewNode ?? (node.ViewNode = new TreeNode { Tag = node });
            view.Nodes.Clear();
            bool anyChild = false;
            foreach (var child in node.Nodes) anyChild |= AddView(view.Nodes, child, tests);
            bool passes = tests.All(t => t(node));
            if (!passes && !anyChild) return false;
            into.Add(view);
            UpdateViewNode(node);
            if (node.Expanded) view.Expand();
            return true;
        }

        internal void Attach(TreeListNodes into, TreeListNode node)
        {
            if (node.ViewNode == null) node.ViewNode = new TreeNode { Tag = node };
            var target = into.Owner == null ? base.Nodes : into.Owner.ViewNode?.Nodes;
            if (target != null && node.ViewNode.TreeView == null) target.Add(node.ViewNode);
            UpdateViewNode(node);
        }

        protected override void OnAfterCheck(TreeViewEventArgs e)
        {
            base.OnAfterCheck(e);
            if (checking || !(e.Node.Tag is TreeListNode node)) return;
            checking = true;
            try
            {
                node.CheckState = e.Node.Checked ? CheckState.Checked : CheckState.Unchecked;
                if (OptionsBehavior.AllowRecursiveNodeChecking)
                {
                    foreach (var child in new TreeListNodesIterator(this).All.Where(n => IsUnder(n, node))) { child.CheckState = node.CheckState; UpdateViewNode(child); }
                    for (var parent = node.ParentNode; parent != null; parent = parent.ParentNode)
                    {
                        var states = parent.Nodes.Select(n => n.CheckState).Distinct().ToList();
                        parent.CheckState = states.Count == 1 ? states[0] : CheckState.Indeterminate;
                        parent.ViewNode.Checked = parent.CheckState == CheckState.Checked;
                    }
                }
            }
            finally { checking = false; }
            AfterCheckNode?.Invoke(this, new NodeEventArgs(node));
        }

        private static bool IsUnder(TreeListNode node, TreeListNode ancestor)
        {
            for (var p = node.ParentNode; p != null; p = p.ParentNode) if (p == ancestor) return true;
            return false;
        }

        protected override void OnAfterSelect(TreeViewEventArgs e)
        {
            base.OnAfterSelect(e);
            RefreshTexts();
            SelectionChanged?.Invoke(this, EventArgs.Empty);
        }
    }

    public class TreeListColumnFilterInfo
    {
        public TreeListColumnFilterInfo(string filterString) { FilterString = filterString ?? string.Empty; }
        public string FilterString { get; }

        /// <summary>A test for filters of the form [Field] = value.</summary>
        internal Func<TreeListNode, bool> Matcher()
        {
            var match = Regex.Match(FilterString, @"^\s*\[(?<field>[^\]]+)\]\s*=\s*'?(?<value>[^']*)'?\s*$");
            if (!match.Success) return null;
            string field = match.Groups["field"].Value, value = match.Groups["value"].Value;
            return node => string.Equals(Convert.ToString(node.GetValue(field)), value, StringComparison.OrdinalIgnoreCase);
        }
    }
}

namespace DevExpress.XtraTreeList.Nodes
{
    public class TreeListNodes : IEnumerable<TreeListNode>
    {
        private readonly TreeList tree;
        private readonly List<TreeListNode> nodes = new List<TreeListNode>();
        internal TreeListNodes(TreeList tree, TreeListNode owner) { this.tree = tree; Owner = owner; }
        internal TreeListNode Owner { get; }
        public int Count => nodes.Count;
        public TreeListNode this[int index] => nodes[index];
        public TreeListNode FirstNode => nodes.FirstOrDefault();
        public TreeListNode LastNode => nodes.LastOrDefault();
        public void Add(TreeListNode node)
        {
            node.ParentNode = Owner;
            nodes.Add(node);
            tree.Attach(this, node);
        }
        public void Remove(TreeListNode node) { if (nodes.Remove(node)) node.ViewNode?.Remove(); }
        public void Clear() { foreach (var node in nodes) node.ViewNode?.Remove(); nodes.Clear(); }
        public IEnumerator<TreeListNode> GetEnumerator() => nodes.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public class TreeListNode
    {
        private static int nextId;
        private readonly TreeList tree;
        private CheckState checkState;

        internal TreeListNode(TreeList tree, object record)
        {
            this.tree = tree;
            DataRecord = record;
            Id = nextId++;
            Nodes = new TreeListNodes(tree, this);
        }

        internal TreeNode ViewNode { get; set; }
        internal object DataRecord { get; }
        internal object[] Cells { get; set; }

        public int Id { get; }
        public TreeList TreeList => tree;
        public TreeListNodes Nodes { get; }
        public TreeListNode ParentNode { get; internal set; }
        public object Tag { get; set; }
        public int Level => ParentNode == null ? 0 : ParentNode.Level + 1;
        public bool HasChildren => Nodes.Count > 0;
        public int ImageIndex { get; set; } = -1;
        public int SelectImageIndex { get; set; } = -1;
        public int StateImageIndex { get; set; } = -1;
        public bool Visible { get; set; } = true;
        public bool Selected => ViewNode != null && tree.SelectedNode == ViewNode;
        public bool Focused => Selected;
        public bool Expanded { get => ViewNode?.IsExpanded ?? expanded; set { expanded = value; if (value) ViewNode?.Expand(); else ViewNode?.Collapse(); } }
        private bool expanded;

        public CheckState CheckState
        {
            get => checkState;
            set { checkState = value; if (ViewNode != null && ViewNode.Checked != (value == CheckState.Checked)) ViewNode.Checked = value == CheckState.Checked; }
        }
        public bool Checked { get => checkState == CheckState.Checked; set => CheckState = value ? CheckState.Checked : CheckState.Unchecked; }

        /// <summary>The value of a field (a property of the record) or of a column.</summary>
        public object GetValue(object column)
        {
            if (column is TreeListColumn c) return Cells != null ? (c.AbsoluteIndex < Cells.Length ? Cells[c.AbsoluteIndex] : null) : GetValue(c.FieldName);
            if (column is int index) return Cells != null && index < Cells.Length ? Cells[index] : GetValue(tree.Columns.Count > index ? tree.Columns[index] : null);
            string field = column as string;
            if (string.IsNullOrEmpty(field) || DataRecord == null) return null;
            if (DataRecord is System.Data.DataRowView rowView) return rowView.Row.Table.Columns.Contains(field) ? rowView[field] : null;
            var property = TypeDescriptor.GetProperties(DataRecord).Find(field, true);
            return property?.GetValue(DataRecord);
        }

        public void SetValue(object column, object value)
        {
            if (column is TreeListColumn c) column = c.FieldName;
            if (column is string field && DataRecord != null) TypeDescriptor.GetProperties(DataRecord).Find(field, true)?.SetValue(DataRecord, value);
            tree.UpdateViewNode(this);
        }

        public string GetDisplayText(object column)
        {
            if (column is int && (int)column == 0 && Cells == null)
            {
                var shown = tree.Columns.Where(col => col.Visible).OrderBy(col => col.VisibleIndex).ToList();
                if (shown.Count == 0) return Convert.ToString(DataRecord);
                return string.Join("  ", shown.Select(col => col.Format(GetValue(col.FieldName))));
            }
            if (Cells != null && column is int i && i == 0) return string.Join("  ", Cells.Select(Convert.ToString));
            return Convert.ToString(GetValue(column));
        }

        public void ExpandAll() { Expanded = true; foreach (var child in Nodes) child.ExpandAll(); }
        public void Remove() => (ParentNode?.Nodes ?? tree.Nodes).Remove(this);
    }
}

namespace DevExpress.XtraTreeList.Columns
{
    public class TreeListOptionsColumn
    {
        public bool AllowEdit { get; set; } = true;
        public bool AllowFocus { get; set; } = true;
        public bool ReadOnly { get; set; }
        public bool FixedWidth { get; set; }
        public bool AllowSort { get; set; } = true;
        public bool ShowInCustomizationForm { get; set; } = true;
    }

    public class TreeListOptionsColumnFilter
    {
        public FilterPopupMode FilterPopupMode { get; set; }
        public bool AllowFilter { get; set; } = true;
    }

    public class TreeListOptionsEditForm
    {
        public bool UseEditorColRowSpan { get; set; } = true;
    }

    public class TreeListColumn
    {
        private bool visible;
        private int visibleIndex = -1;
        internal TreeList Tree { get; set; }

        public string Name { get; set; }
        public string FieldName { get; set; }
        public string Caption { get; set; }
        public int Width { get; set; } = 75;
        public int MinWidth { get; set; }
        public int AbsoluteIndex => Tree?.Columns.IndexOf(this) ?? -1;
        public object ColumnEdit { get; set; }
        public string SummaryFooterStrFormat { get; set; }
        public FormatInfo DisplayFormat { get; } = new FormatInfo();
        public TreeListOptionsColumn OptionsColumn { get; } = new TreeListOptionsColumn();
        public TreeListOptionsColumnFilter OptionsFilter { get; } = new TreeListOptionsColumnFilter();
        public TreeListOptionsEditForm OptionsEditForm { get; } = new TreeListOptionsEditForm();
        public AppearanceObject AppearanceCell { get; } = new AppearanceObject();
        public AppearanceObject AppearanceHeader { get; } = new AppearanceObject();
        public object Tag { get; set; }

        public bool Visible { get => visible; set { visible = value; if (value && visibleIndex < 0) visibleIndex = Tree?.Columns.Count(c => c.Visible) ?? 0; if (!value) visibleIndex = -1; Tree?.RefreshTexts(); } }
        public int VisibleIndex { get => visibleIndex; set { visibleIndex = value; visible = value >= 0; Tree?.RefreshTexts(); } }

        internal string Format(object value) => DisplayFormat.GetDisplayText(value);
    }

    public class TreeListColumnCollection : IEnumerable<TreeListColumn>
    {
        private readonly TreeList tree;
        private readonly List<TreeListColumn> columns = new List<TreeListColumn>();
        internal TreeListColumnCollection(TreeList tree) { this.tree = tree; }
        public int Count => columns.Count;
        public TreeListColumn this[int index] => columns[index];
        public TreeListColumn this[string fieldName] => columns.FirstOrDefault(c => c.FieldName == fieldName);
        public int IndexOf(TreeListColumn column) => columns.IndexOf(column);
        public TreeListColumn Add() { var column = new TreeListColumn(); Add(column); return column; }
        public void Add(TreeListColumn column) { column.Tree = tree; columns.Add(column); }
        public TreeListColumn AddField(string fieldName) { var column = new TreeListColumn { FieldName = fieldName, Caption = fieldName }; Add(column); return column; }
        public TreeListColumn AddVisible(string fieldName) { var column = AddField(fieldName); column.Visible = true; return column; }
        public TreeListColumn AddVisible(string fieldName, string caption) { var column = AddVisible(fieldName); column.Caption = caption; return column; }
        public void AddRange(TreeListColumn[] newColumns) { foreach (var column in newColumns) Add(column); tree.RefreshTexts(); }
        public void Clear() => columns.Clear();
        public IEnumerator<TreeListColumn> GetEnumerator() => columns.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}
