// Stand-in for DevExpress.XtraEditors.Controls (DevExpress not served): the enums, editor buttons, combo items and
// event arguments that the editors use.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Collections;
using System.Drawing;
using DevExpress.Utils;

namespace DevExpress.XtraEditors.Controls
{
    public enum BorderStyles { Default, NoBorder, Simple, Flat, HotFlat, UltraFlat, Style3D, Office2003 }
    public enum ButtonPredefines { Glyph, Close, Right, Left, Up, Down, Ellipsis, Combo, DropDown, Plus, Minus, Delete, OK, Clear, Search }
    public enum TextEditStyles { Standard, DisableTextEditor, HideTextEditor }
    public enum CheckBoxStyle { Default, CheckBox, Radio, SvgCheckBox1 }
    public enum ShowDropDown { SingleClick, DoubleClick, Never }
    public enum ExceptionMode { Default, DisplayError, ThrowException, NoAction, Ignore }
    public enum PopupBorderStyles { Default, Simple, Flat, Style3D, NoBorder }

    public class EditorButton
    {
        public EditorButton() { }
        public EditorButton(ButtonPredefines kind) { Kind = kind; }
        public EditorButton(ButtonPredefines kind, string caption, int width, bool enabled, bool visible, bool focusable, EditorButtonImageOptions imageOptions,
            KeyShortcut shortcut, AppearanceObject appearance, AppearanceObject appearanceHovered, AppearanceObject appearancePressed,
            AppearanceObject appearanceDisabled, string toolTip, object tag, SuperToolTip superTip, ToolTipAnchor toolTipAnchor)
            : this(kind)
        {
            Caption = caption; Width = width; Enabled = enabled; Visible = visible; ImageOptions = imageOptions ?? ImageOptions;
            Shortcut = shortcut; ToolTip = toolTip; Tag = tag; SuperTip = superTip;
        }
        public ButtonPredefines Kind { get; set; }
        public int Width { get; set; } = -1;
        public EditorButtonImageOptions ImageOptions { get; private set; } = new EditorButtonImageOptions();
        public KeyShortcut Shortcut { get; set; }
        public string ToolTip { get; set; }
        public SuperToolTip SuperTip { get; set; }
        public string Caption { get; set; }
        public bool Enabled { get; set; } = true;
        public bool Visible { get; set; } = true;
        public object Tag { get; set; }
        public int Index { get; internal set; }
        public event EventHandler Click;
        internal void RaiseClick() => Click?.Invoke(this, EventArgs.Empty);
    }

    /// <summary>The image an editor button shows.</summary>
    public class EditorButtonImageOptions : ImageOptions { }

    public class EditorButtonCollection : List<EditorButton>
    {
        /// <summary>Adds the button and returns its index.</summary>
        public new int Add(EditorButton button) { button.Index = Count; base.Add(button); return button.Index; }
        public void AddRange(EditorButton[] buttons) { foreach (var b in buttons) Add(b); }
    }

    public class ComboBoxItem
    {
        public ComboBoxItem(object value) { Value = value; }
        public object Value { get; set; }
        public override string ToString() => Value?.ToString() ?? string.Empty;
    }

    /// <summary>The items of a combo box; the owning editor shows them (told through ListChanged).</summary>
    public class ComboBoxItemCollection : CollectionBase, IEnumerable<object>
    {
        private int updates;
        internal event EventHandler ListChanged;

        public object this[int index] { get => List[index]; set => List[index] = value; }
        /// <summary>Adds the item and returns its index.</summary>
        public int Add(object item) => List.Add(item);
        public void AddRange(IEnumerable items) { BeginUpdate(); foreach (var i in items) Add(i); EndUpdate(); }
        public void Insert(int index, object item) => List.Insert(index, item);
        public void Remove(object item) => List.Remove(item);
        public bool Contains(object item) => List.Contains(item);
        public int IndexOf(object item) => List.IndexOf(item);
        public void BeginUpdate() => updates++;
        public void EndUpdate() { if (updates > 0 && --updates == 0) Changed(); }

        IEnumerator<object> IEnumerable<object>.GetEnumerator() { foreach (var item in InnerList) yield return item; }

        private void Changed() { if (updates == 0) ListChanged?.Invoke(this, EventArgs.Empty); }
        protected override void OnInsertComplete(int index, object value) => Changed();
        protected override void OnRemoveComplete(int index, object value) => Changed();
        protected override void OnSetComplete(int index, object oldValue, object newValue) => Changed();
        protected override void OnClearComplete() => Changed();
    }

    public class ButtonPressedEventArgs : EventArgs
    {
        public ButtonPressedEventArgs(EditorButton button) { Button = button; }
        public EditorButton Button { get; }
    }
    public delegate void ButtonPressedEventHandler(object sender, ButtonPressedEventArgs e);

    /// <summary>A value being parsed (RepositoryItem.ParseEditValue): a handler sets Value and Handled.</summary>
    public class ConvertEditValueEventArgs : EventArgs
    {
        public ConvertEditValueEventArgs(object value) { Value = value; }
        public object Value { get; set; }
        public bool Handled { get; set; }
    }
    public delegate void ConvertEditValueEventHandler(object sender, ConvertEditValueEventArgs e);

    public class ChangingEventArgs : CancelEventArgs
    {
        public ChangingEventArgs(object oldValue, object newValue) { OldValue = oldValue; NewValue = newValue; }
        public object OldValue { get; }
        public object NewValue { get; set; }
    }
    public delegate void ChangingEventHandler(object sender, ChangingEventArgs e);

    public class CustomDisplayTextEventArgs : EventArgs
    {
        public CustomDisplayTextEventArgs(object value, string displayText) { Value = value; DisplayText = displayText; }
        public object Value { get; }
        public string DisplayText { get; set; }
    }
    public delegate void CustomDisplayTextEventHandler(object sender, CustomDisplayTextEventArgs e);

    public class CloseUpEventArgs : EventArgs
    {
        public CloseUpEventArgs(object value, bool acceptValue) { Value = value; AcceptValue = acceptValue; }
        public object Value { get; set; }
        public bool AcceptValue { get; set; }
    }
    public delegate void CloseUpEventHandler(object sender, CloseUpEventArgs e);

    public class InvalidValueExceptionEventArgs : EventArgs
    {
        public InvalidValueExceptionEventArgs(string errorText, object value) { ErrorText = errorText; Value = value; }
        public string ErrorText { get; set; }
        public object Value { get; }
        public string WindowCaption { get; set; }
        public ExceptionMode ExceptionMode { get; set; }
    }

    public class LookUpColumnInfo
    {
        public LookUpColumnInfo() { }
        public LookUpColumnInfo(string fieldName) { FieldName = fieldName; }
        public LookUpColumnInfo(string fieldName, string caption) : this(fieldName) { Caption = caption; }
        public LookUpColumnInfo(string fieldName, string caption, int width) : this(fieldName, caption) { Width = width; }
        /// <summary>A column with its format, visibility and alignment (sorting is the list's order here).</summary>
        public LookUpColumnInfo(string fieldName, string caption, int width, FormatType formatType, string formatString, bool visible,
            HorzAlignment alignment, DevExpress.Data.ColumnSortOrder sortOrder, DefaultBoolean allowSort) : this(fieldName, caption, width)
        {
            Visible = visible;
        }
        public string FieldName { get; set; }
        public string Caption { get; set; }
        public int Width { get; set; }
        public bool Visible { get; set; } = true;
    }

    public class LookUpColumnInfoCollection : List<LookUpColumnInfo>
    {
        public void AddRange(LookUpColumnInfo[] columns) => base.AddRange(columns);
        /// <summary>The column of the field (null: none).</summary>
        public LookUpColumnInfo this[string fieldName] => Find(c => c.FieldName == fieldName);
    }
}

namespace DevExpress.XtraEditors.Controls
{
    public class RadioGroupItem
    {
        public RadioGroupItem() { }
        public RadioGroupItem(object value, string description) { Value = value; Description = description; }
        public object Value { get; set; }
        public string Description { get; set; }
        public bool Enabled { get; set; } = true;
    }

    public class RadioGroupItemCollection : BindingList<RadioGroupItem>
    {
        public void AddRange(RadioGroupItem[] items) { foreach (var i in items) Add(i); }
    }

    public class CheckedListBoxItem
    {
        public CheckedListBoxItem() { }
        public CheckedListBoxItem(object value) { Value = value; }
        public CheckedListBoxItem(object value, bool isChecked) : this(value) { CheckState = isChecked ? System.Windows.Forms.CheckState.Checked : System.Windows.Forms.CheckState.Unchecked; }
        public CheckedListBoxItem(object value, string description) : this(value) { Description = description; }
        public CheckedListBoxItem(object value, string description, bool isChecked) : this(value, isChecked) { Description = description; }
        public CheckedListBoxItem(object value, string description, System.Windows.Forms.CheckState state) : this(value, description) { CheckState = state; }
        public CheckedListBoxItem(object value, string description, System.Windows.Forms.CheckState state, bool enabled) : this(value, description, state) { Enabled = enabled; }
        public object Value { get; set; }
        public string Description { get; set; }
        public System.Windows.Forms.CheckState CheckState { get; set; }
        public bool Enabled { get; set; } = true;
        public override string ToString() => Description ?? Value?.ToString() ?? string.Empty;
    }

    public class CheckedListBoxItemCollection : BindingList<CheckedListBoxItem>
    {
        private int updates;
        /// <summary>Adds the item (or an item holding the value) and gives its index.</summary>
        public int Add(object value) { base.Add(value as CheckedListBoxItem ?? new CheckedListBoxItem(value)); return Count - 1; }
        public void Add(object value, bool isChecked) => Add(new CheckedListBoxItem(value, isChecked));
        public void Add(object value, string description) => Add(new CheckedListBoxItem(value, description));
        public void AddRange(CheckedListBoxItem[] items) { BeginUpdate(); foreach (var i in items) Add(i); EndUpdate(); }
        public void BeginUpdate() { if (updates++ == 0) RaiseListChangedEvents = false; }
        public void EndUpdate() { if (updates > 0 && --updates == 0) { RaiseListChangedEvents = true; ResetBindings(); } }
        public void ForEach(Action<CheckedListBoxItem> action) { foreach (var i in this) action(i); }

        /// <summary>The values of the checked items.</summary>
        public List<object> GetCheckedValues()
        {
            var values = new List<object>();
            foreach (var i in this) if (i.CheckState == System.Windows.Forms.CheckState.Checked) values.Add(i.Value);
            return values;
        }
    }

    public class ItemCheckEventArgs : EventArgs
    {
        public ItemCheckEventArgs(int index, System.Windows.Forms.CheckState state) { Index = index; State = state; }
        public int Index { get; }
        public System.Windows.Forms.CheckState State { get; }
    }
    public delegate void ItemCheckEventHandler(object sender, ItemCheckEventArgs e);

    public class ItemCheckingEventArgs : CancelEventArgs
    {
        public ItemCheckingEventArgs(int index, System.Windows.Forms.CheckState newValue, System.Windows.Forms.CheckState oldValue) { Index = index; NewValue = newValue; OldValue = oldValue; }
        public int Index { get; }
        public System.Windows.Forms.CheckState NewValue { get; set; }
        public System.Windows.Forms.CheckState OldValue { get; }
    }
    public delegate void ItemCheckingEventHandler(object sender, ItemCheckingEventArgs e);
}
