// Stand-in for DevExpress.XtraEditors list and range editors (DevExpress not served): radio groups, list boxes,
// checked lists, date/time/spin editors and progress bars, each shown by the Windows Forms control that does the
// same job.
using System;
using System.Collections;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItemRadioGroup : RepositoryItem
    {
        public RepositoryItemRadioGroup() { Items.ListChanged += (s, e) => OnPropertiesChanged(); }
        public RadioGroupItemCollection Items { get; } = new RadioGroupItemCollection();
        public int Columns { get; set; }
        public int ColumnIndent { get; set; }
        public Padding Padding { get; set; }
        public HorzAlignment GlyphAlignment { get; set; }
        public RadioGroupItemsLayout ItemsLayout { get => itemsLayout; set { itemsLayout = value; OnPropertiesChanged(); } }
        private RadioGroupItemsLayout itemsLayout;
        public RadioItemHorzAlignment ItemHorzAlignment { get; set; }
        public RadioItemVertAlignment ItemVertAlignment { get; set; }

        /// <summary>One item per value of the enum, described by its name.</summary>
        public void AddEnum(Type enumType) => AddEnum(enumType, value => value.ToString());

        /// <summary>One item per value of the enum, described by the converter.</summary>
        public void AddEnum(Type enumType, Converter<object, string> describe)
        {
            foreach (var value in Enum.GetValues(enumType)) Items.Add(new RadioGroupItem(value, describe(value)));
        }
        public void AddEnum<TEnum>() => AddEnum(typeof(TEnum));
    }

    public class RepositoryItemDateEdit : RepositoryItemPopupBase
    {
        private DateTime minValue = DateTime.MinValue, maxValue = DateTime.MinValue;
        public DateTime MinValue { get => minValue; set { minValue = value; OnPropertiesChanged(); } }
        public DateTime MaxValue { get => maxValue; set { maxValue = value; OnPropertiesChanged(); } }
        public bool ShowClear { get; set; } = true;
        /// <summary>The time part's settings; with CalendarTimeEditing the editor picks date and time.</summary>
        public RepositoryItemTimeEdit CalendarTimeProperties { get; } = new RepositoryItemTimeEdit();
        public DefaultBoolean CalendarTimeEditing { get => calendarTimeEditing; set { calendarTimeEditing = value; OnPropertiesChanged(); } }
        private DefaultBoolean calendarTimeEditing;
        public CalendarView CalendarView { get; set; }
        public DefaultBoolean VistaDisplayMode { get; set; }
        public bool ShowToday { get; set; } = true;
        public DefaultBoolean ShowOk { get; set; }
        public BorderStyles DefaultBorderStyleInGrid { get; set; }
        public string EditMask { get => Mask.EditMask; set => Mask.EditMask = value; }
    }

    public class RepositoryItemTimeEdit : RepositoryItemButtonEdit
    {
        public TimeEditStyle TimeEditStyle { get; set; }
    }

    public enum TimeEditStyle { Default, SpinButtons, TouchUI }
    public enum CalendarView { Default, Classic, Vista, TouchUI }
    /// <summary>How a checked combo's EditValue holds the checked values: separated text, or a List of objects.</summary>
    public enum EditValueTypeCollection { CSV, List }

    public class RepositoryItemBaseProgressBar : RepositoryItem
    {
        public bool ShowTitle { get; set; }
        public bool PercentView { get; set; } = true;
    }

    public class RepositoryItemProgressBar : RepositoryItemBaseProgressBar
    {
        private int minimum, maximum = 100, step = 10;
        public int Minimum { get => minimum; set { minimum = value; OnPropertiesChanged(); } }
        public int Maximum { get => maximum; set { maximum = value; OnPropertiesChanged(); } }
        public int Step { get => step; set { step = value; OnPropertiesChanged(); } }
    }

    public class RepositoryItemCheckedComboBoxEdit : RepositoryItemPopupBase
    {
        public RepositoryItemCheckedComboBoxEdit() { Items.ListChanged += (s, e) => OnPropertiesChanged(); }
        public CheckedListBoxItemCollection Items { get; } = new CheckedListBoxItemCollection();
        public object DataSource { get; set; }
        public string DisplayMember { get; set; } = string.Empty;
        public string ValueMember { get; set; } = string.Empty;
        public char SeparatorChar { get; set; } = ',';
        public bool SelectAllItemVisible { get; set; } = true;
        public bool AllowMultiSelect { get; set; }
        public DefaultBoolean AllowDropDownWhenReadOnly { get; set; }
        public EditValueTypeCollection EditValueType { get; set; }

        private CheckedListBoxItemCollection sourceItems;
        private object sourceItemsOf;

        /// <summary>The items: Items, or one per row of DataSource when that is set (kept, with their check states,
        /// while the DataSource stays the same).</summary>
        public CheckedListBoxItemCollection GetItems()
        {
            if (DataSource == null) return Items;
            if (sourceItems != null && ReferenceEquals(sourceItemsOf, DataSource)) return sourceItems;
            var items = sourceItems = new CheckedListBoxItemCollection();
            sourceItemsOf = DataSource;
            foreach (var row in ListBindingHelper.GetList(DataSource) as IEnumerable ?? new object[0])
                items.Add(new CheckedListBoxItem(RepositoryItemLookUpEditBase.GetMember(row, ValueMember), Convert.ToString(RepositoryItemLookUpEditBase.GetMember(row, DisplayMember))));
            return items;
        }
    }
}

namespace DevExpress.XtraEditors
{
    public class RadioGroup : BaseEdit
    {
        private readonly RepositoryItemRadioGroup properties = new RepositoryItemRadioGroup();
        private readonly TableLayoutPanel panel = new TableLayoutPanel { Dock = DockStyle.Fill };

        public RadioGroup()
        {
            Controls.Add(panel);
            HookProperties();
        }

        public new RepositoryItemRadioGroup Properties => properties;
        protected override RepositoryItem PropertiesCore => properties;

        public event EventHandler SelectedIndexChanged;
        public bool AutoSizeInLayoutControl { get; set; }

        /// <summary>Where the items lie, for hit tests.</summary>
        public ViewInfo.RadioGroupViewInfo GetViewInfo() => new ViewInfo.RadioGroupViewInfo(this, panel);

        private int selectedIndex = -1;

        /// <summary>The chosen item. Items may share a value, so the chosen index is kept while its value is the edit value.</summary>
        public int SelectedIndex
        {
            get
            {
                if (selectedIndex >= 0 && selectedIndex < properties.Items.Count && Equals(properties.Items[selectedIndex].Value, EditValue)) return selectedIndex;
                for (int i = 0; i < properties.Items.Count; i++) if (Equals(properties.Items[i].Value, EditValue)) return i;
                return -1;
            }
            set
            {
                if (value == SelectedIndex) return;
                selectedIndex = value;
                var itemValue = value >= 0 && value < properties.Items.Count ? properties.Items[value].Value : null;
                if (!Equals(itemValue, EditValue)) { EditValue = itemValue; return; }
                SelectedIndexChanged?.Invoke(this, EventArgs.Empty);
                RefreshDisplay();
            }
        }

        protected override void OnEditValueChanged()
        {
            base.OnEditValueChanged();
            SelectedIndexChanged?.Invoke(this, EventArgs.Empty);
        }

        protected override void ApplyProperties()
        {
            panel.SuspendLayout();
            panel.Controls.Clear();
            int count = properties.Items.Count;
            panel.ColumnCount = properties.Columns > 0 ? properties.Columns : properties.ItemsLayout == RadioGroupItemsLayout.Column ? 1 : Math.Max(1, count);
            panel.RowCount = Math.Max(1, (count + panel.ColumnCount - 1) / panel.ColumnCount);
            for (int i = 0; i < count; i++)
            {
                var item = properties.Items[i];
                var button = new RadioButton { Text = item.Description, Enabled = item.Enabled && !properties.ReadOnly, AutoSize = true, Tag = item };
                button.CheckedChanged += (s, e) => { var b = (RadioButton)s; if (b.Checked && panel.Controls.IndexOf(b) != SelectedIndex) SelectedIndex = panel.Controls.IndexOf(b); };
                button.MouseDown += (s, e) => { var at = PointToClient(((Control)s).PointToScreen(e.Location)); OnMouseDown(new MouseEventArgs(e.Button, e.Clicks, at.X, at.Y, e.Delta)); };
                properties.Appearance.ApplyTo(button);
                panel.Controls.Add(button);
            }
            panel.ResumeLayout();
            properties.Appearance.ApplyTo(this);
            RefreshDisplay();
        }

        protected override void ShowValue()
        {
            int selected = SelectedIndex;
            for (int i = 0; i < panel.Controls.Count; i++) ((RadioButton)panel.Controls[i]).Checked = i == selected;
        }
    }

    public class ListBoxControl : ListBox, System.ComponentModel.ISupportInitialize
    {
        void System.ComponentModel.ISupportInitialize.BeginInit() { }
        void System.ComponentModel.ISupportInitialize.EndInit() { }
        public ListBoxControl() { Appearance.Changed += (s, e) => Appearance.ApplyTo(this); }
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public int ItemCount => Items.Count;
    }

    public class CheckedListBoxControl : CheckedListBox, System.ComponentModel.ISupportInitialize
    {
        void System.ComponentModel.ISupportInitialize.BeginInit() { }
        void System.ComponentModel.ISupportInitialize.EndInit() { }
        private bool syncing;

        public CheckedListBoxControl()
        {
            Items.ListChanged += (s, e) => Reload();
            base.ItemCheck += (s, e) =>
            {
                if (syncing) return;
                var checking = new ItemCheckingEventArgs(e.Index, e.NewValue, e.CurrentValue);
                ItemChecking?.Invoke(this, checking);
                if (checking.Cancel) { e.NewValue = e.CurrentValue; return; }
                Items[e.Index].CheckState = e.NewValue;
                BeginInvokeIfHandle(() => ItemCheck?.Invoke(this, new DevExpress.XtraEditors.Controls.ItemCheckEventArgs(e.Index, e.NewValue)));
            };
        }

        public new CheckedListBoxItemCollection Items { get; } = new CheckedListBoxItemCollection();
        public new event DevExpress.XtraEditors.Controls.ItemCheckEventHandler ItemCheck;
        public event ItemCheckingEventHandler ItemChecking;
        public int CheckedItemsCount => Items.Count(i => i.CheckState == CheckState.Checked);

        public void CheckAll() { foreach (var i in Items) i.CheckState = CheckState.Checked; Reload(); }
        public void UnCheckAll() { foreach (var i in Items) i.CheckState = CheckState.Unchecked; Reload(); }

        private void BeginInvokeIfHandle(Action action) { if (IsHandleCreated) BeginInvoke(action); else action(); }

        private void Reload()
        {
            syncing = true;
            try
            {
                base.Items.Clear();
                foreach (var item in Items) base.Items.Add(item, item.CheckState);
            }
            finally { syncing = false; }
        }
    }

    public class CheckedComboBoxEdit : ComboBoxEdit, DevExpress.Utils.Win.IPopupControl
    {
        private readonly RepositoryItemCheckedComboBoxEdit checkedProperties;

        public CheckedComboBoxEdit() : this(new RepositoryItemCheckedComboBoxEdit()) { }
        private CheckedComboBoxEdit(RepositoryItemCheckedComboBoxEdit properties) : base(new RepositoryItemComboBox())
        {
            checkedProperties = properties;
            properties.PropertiesChanged += (s, e) => ApplyChecked();
            Combo.DropDownStyle = ComboBoxStyle.DropDownList;
            Combo.DropDown += (s, e) => { if (!ReadOnly || properties.AllowDropDownWhenReadOnly == DefaultBoolean.True) ShowCheckList(); };
        }

        public new RepositoryItemCheckedComboBoxEdit Properties => checkedProperties;
        public event EventHandler Popup;
        /// <summary>The open check list (null while closed).</summary>
        public Form PopupWindow { get; private set; }

        protected override object SelectedValueOf(int index) => EditValue;

        /// <summary>Checks the items whose values the separated text names.</summary>
        public void SetEditValue(object value) => EditValue = value;

        protected override void ShowValue()
        {
            var items = checkedProperties?.GetItems();
            if (items == null) return;
            var values = EditValue is IEnumerable list && !(EditValue is string) ? list.Cast<object>().Select(Convert.ToString).ToList()
                : Convert.ToString(EditValue).Split(checkedProperties.SeparatorChar).Select(v => v.Trim()).Where(v => v.Length > 0).ToList();
            foreach (var item in items) item.CheckState = values.Contains(Convert.ToString(item.Value)) ? CheckState.Checked : CheckState.Unchecked;
            Combo.Items.Clear();
            Combo.Items.Add(string.Join(checkedProperties.SeparatorChar + " ", items.Where(i => i.CheckState == CheckState.Checked).Select(i => i.ToString())));
            Combo.SelectedIndex = 0;
        }

        private void ApplyChecked() => RefreshDisplay();

        private void ShowCheckList()
        {
            Combo.DroppedDown = false;
            var items = checkedProperties.GetItems();
            var list = new CheckedListBoxControl { Dock = DockStyle.Fill, CheckOnClick = true, BorderStyle = System.Windows.Forms.BorderStyle.None };
            foreach (var item in items) list.Items.Add(new CheckedListBoxItem(item.Value, item.Description, item.CheckState, item.Enabled));
            using (var popup = new Popup.CheckedPopupContainerForm { FormBorderStyle = FormBorderStyle.None, StartPosition = FormStartPosition.Manual, ShowInTaskbar = false })
            {
                popup.Location = PointToScreen(new Point(0, Height));
                popup.Size = new Size(Width, Math.Min(200, 18 * Math.Max(1, items.Count) + 4));
                var container = new PopupContainerControl { Dock = DockStyle.Fill };
                container.Controls.Add(list);
                popup.Controls.Add(container);
                popup.ActiveControl = list;
                popup.Deactivate += (s, e) => popup.Close();
                PopupWindow = popup;
                Popup?.Invoke(this, EventArgs.Empty);
                checkedProperties.RaisePopup(this);
                popup.ShowDialog(FindForm());
                var values = list.Items.GetCheckedValues();
                if (checkedProperties.EditValueType == EditValueTypeCollection.List) EditValue = values;
                else EditValue = string.Join(checkedProperties.SeparatorChar.ToString(), values.Select(Convert.ToString));
                checkedProperties.RaiseCloseUp(this, new CloseUpEventArgs(EditValue, true));
                PopupWindow = null;
            }
        }
    }

    public class DateEdit : BaseEdit
    {
        private readonly RepositoryItemDateEdit properties = new RepositoryItemDateEdit();
        private readonly DateTimePicker picker = new DateTimePicker { Dock = DockStyle.Fill, ShowCheckBox = false, Format = DateTimePickerFormat.Short };

        public DateEdit()
        {
            picker.ValueChanged += (s, e) => TakeValue(picker.Value);
            picker.DropDown += (s, e) => { Popup?.Invoke(this, EventArgs.Empty); properties.RaisePopup(this); };
            picker.CloseUp += (s, e) => OnCloseUp(new CloseUpEventArgs(picker.Value, true));
            Controls.Add(picker);
            HookProperties();
        }

        public new RepositoryItemDateEdit Properties => properties;
        protected override RepositoryItem PropertiesCore => properties;

        public event CloseUpEventHandler CloseUp;
        public event EventHandler DateTimeChanged;
        public event EventHandler Popup;
        protected virtual void OnCloseUp(CloseUpEventArgs e) { CloseUp?.Invoke(this, e); properties.RaiseCloseUp(this, e); }

        public DateTime DateTime
        {
            get => EditValue is DateTime d ? d : DateTime.MinValue;
            set => EditValue = value;
        }

        public override string Text { get => properties.GetDisplayText(EditValue); set => EditValue = DateTime.TryParse(value, out var d) ? (object)d : null; }

        protected override void OnEditValueChanged()
        {
            base.OnEditValueChanged();
            DateTimeChanged?.Invoke(this, EventArgs.Empty);
        }

        protected override void ApplyProperties()
        {
            string format = properties.Mask.EditMask;
            if (string.IsNullOrEmpty(format)) format = properties.DisplayFormat.FormatString;
            if (string.IsNullOrEmpty(format) && properties.CalendarTimeEditing == DefaultBoolean.True)
                format = System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.ShortDatePattern + " " + System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.ShortTimePattern;
            if (!string.IsNullOrEmpty(format) && format.Length > 1) { picker.Format = DateTimePickerFormat.Custom; picker.CustomFormat = format; }
            // Bounds past the picker's own range (DateTime.MaxValue for "none") leave that end at the picker's limit.
            if (properties.MinValue > DateTime.MinValue) picker.MinDate = properties.MinValue > DateTimePicker.MinimumDateTime ? properties.MinValue : DateTimePicker.MinimumDateTime;
            if (properties.MaxValue > DateTime.MinValue) picker.MaxDate = properties.MaxValue < DateTimePicker.MaximumDateTime ? properties.MaxValue : DateTimePicker.MaximumDateTime;
            picker.Enabled = !properties.ReadOnly;
        }

        protected override void ShowValue()
        {
            if (EditValue is DateTime d && d >= picker.MinDate && d <= picker.MaxDate) picker.Value = d;
        }
    }

    public class TimeEdit : BaseEdit
    {
        private readonly RepositoryItemTimeEdit properties = new RepositoryItemTimeEdit();
        private readonly DateTimePicker picker = new DateTimePicker { Dock = DockStyle.Fill, Format = DateTimePickerFormat.Time, ShowUpDown = true };
        private readonly FlowLayoutPanel buttonPanel = new FlowLayoutPanel { Dock = DockStyle.Right, AutoSize = true, WrapContents = false, Margin = Padding.Empty, Padding = Padding.Empty };

        public TimeEdit()
        {
            picker.ValueChanged += (s, e) => TakeValue(picker.Value);
            Controls.Add(picker);
            Controls.Add(buttonPanel);
            buttonPanel.SendToBack();
            HookProperties();
        }

        public new RepositoryItemTimeEdit Properties => properties;
        protected override RepositoryItem PropertiesCore => properties;

        public event ButtonPressedEventHandler ButtonClick;

        public DateTime Time { get => EditValue is DateTime d ? d : DateTime.MinValue; set => EditValue = value; }

        protected override void ApplyProperties()
        {
            if (!string.IsNullOrEmpty(properties.Mask.EditMask)) { picker.Format = DateTimePickerFormat.Custom; picker.CustomFormat = properties.Mask.EditMask; }
            picker.Enabled = !properties.ReadOnly;
            // The picker's spin buttons stand for the drop-down kinds; the other buttons show beside it.
            ButtonEdit.ShowButtons(buttonPanel, properties, Height, b => b.Kind != ButtonPredefines.Combo && b.Kind != ButtonPredefines.DropDown,
                b => ButtonEdit.RaiseButtonClick(this, b, ButtonClick));
        }

        protected override void ShowValue()
        {
            if (EditValue is DateTime d && d >= picker.MinDate && d <= picker.MaxDate) picker.Value = d;
        }
    }

    public class SpinEdit : BaseEdit
    {
        private readonly RepositoryItemSpinEdit properties = new RepositoryItemSpinEdit();
        private readonly NumericUpDown box = new NumericUpDown { Dock = DockStyle.Fill, Maximum = decimal.MaxValue, Minimum = decimal.MinValue };

        public SpinEdit()
        {
            EditValue = 0m;
            box.ValueChanged += (s, e) => TakeValue(box.Value);
            Controls.Add(box);
            HookProperties();
        }

        public new RepositoryItemSpinEdit Properties => properties;
        protected override RepositoryItem PropertiesCore => properties;

        public decimal Value { get => EditValue == null || EditValue is DBNull ? 0m : Convert.ToDecimal(EditValue); set => EditValue = value; }

        public override string Text { get => box.Text; set => EditValue = decimal.TryParse(value, out var d) ? (object)d : null; }

        protected override void ApplyProperties()
        {
            bool limited = properties.MinValue != 0 || properties.MaxValue != 0;
            box.Minimum = limited ? properties.MinValue : decimal.MinValue;
            box.Maximum = limited ? properties.MaxValue : decimal.MaxValue;
            box.DecimalPlaces = properties.IsFloatValue ? 2 : 0;
            box.ReadOnly = properties.ReadOnly;
        }

        protected override void ShowValue()
        {
            var v = Value;
            if (v >= box.Minimum && v <= box.Maximum) box.Value = v;
        }
    }

    public class ProgressBarControl : BaseEdit
    {
        private readonly RepositoryItemProgressBar properties = new RepositoryItemProgressBar();
        private readonly ProgressBar bar = new ProgressBar { Dock = DockStyle.Fill };

        public ProgressBarControl()
        {
            EditValue = 0;
            Controls.Add(bar);
            HookProperties();
        }

        public new RepositoryItemProgressBar Properties => properties;
        protected override RepositoryItem PropertiesCore => properties;

        public int Position { get => Convert.ToInt32(EditValue ?? 0); set => EditValue = value; }
        public void PerformStep() => Position = Math.Min(properties.Maximum, Position + properties.Step);

        protected override void ApplyProperties()
        {
            bar.Minimum = Math.Min(properties.Minimum, properties.Maximum);
            bar.Maximum = properties.Maximum;
            bar.Step = properties.Step;
        }

        protected override void ShowValue() => bar.Value = Math.Max(bar.Minimum, Math.Min(bar.Maximum, Position));
    }

    public class SplitGroupPanel : Panel { }

    public class SplitContainerControl : SplitContainer
    {
        public new SplitGroupPanel Panel1 { get; } = new SplitGroupPanel { Dock = DockStyle.Fill };
        public new SplitGroupPanel Panel2 { get; } = new SplitGroupPanel { Dock = DockStyle.Fill };

        public SplitContainerControl()
        {
            base.Panel1.Controls.Add(Panel1);
            base.Panel2.Controls.Add(Panel2);
        }

        public int SplitterPosition { get => SplitterDistance; set => SplitterDistance = Math.Max(Panel1MinSize, value); }
        public bool Horizontal { get => Orientation == Orientation.Vertical; set => Orientation = value ? Orientation.Vertical : Orientation.Horizontal; }
    }

    public class SeparatorControl : Control, System.ComponentModel.ISupportInitialize
    {
        void System.ComponentModel.ISupportInitialize.BeginInit() { }
        void System.ComponentModel.ISupportInitialize.EndInit() { }
        public SeparatorControl() { SetStyle(ControlStyles.ResizeRedraw, true); Height = 20; }
        public Orientation LineOrientation { get; set; } = Orientation.Horizontal;
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (LineOrientation == Orientation.Horizontal) e.Graphics.DrawLine(SystemPens.ControlDark, 0, Height / 2, Width, Height / 2);
            else e.Graphics.DrawLine(SystemPens.ControlDark, Width / 2, 0, Width / 2, Height);
        }
    }

    public class XtraPanel : XtraScrollableControl
    {
        public XtraPanel() { AutoScroll = false; }
        public new AutoSizeMode AutoSizeMode { get => base.AutoSizeMode; set => base.AutoSizeMode = value; }
    }

    public static class DXMessageBox
    {
        public static DialogResult Show(string text) => XtraMessageBox.Show(text);
        public static DialogResult Show(string text, string caption) => XtraMessageBox.Show(text, caption);
        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon) => XtraMessageBox.Show(text, caption, buttons, icon);
    }
}

namespace DevExpress.XtraEditors
{
    public enum RadioGroupItemsLayout { Default, Column, Flow }
    public enum PopupFilterMode { Default, StartsWith, Contains }
    public enum RadioItemHorzAlignment { Near, Center, Far }
    public enum RadioItemVertAlignment { Top, Center, Bottom }
}

namespace DevExpress.XtraEditors.ViewInfo
{
    /// <summary>Where a radio group's items lie: hit tests by point in the group's coordinates.</summary>
    public class RadioGroupViewInfo
    {
        private readonly RadioGroup owner;
        private readonly Control panel;
        internal RadioGroupViewInfo(RadioGroup owner, Control panel) { this.owner = owner; this.panel = panel; }

        public int SelectedIndex => owner.SelectedIndex;
        public int HitIndex { get; set; } = -1;

        public int GetItemIndexByPoint(Point point)
        {
            foreach (Control button in panel.Controls)
                if (owner.RectangleToClient(button.RectangleToScreen(button.ClientRectangle)).Contains(point))
                    return owner.Properties.Items.IndexOf((RadioGroupItem)button.Tag);
            return -1;
        }
    }
}
