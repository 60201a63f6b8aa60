// Stand-in for DevExpress.XtraEditors.Repository (DevExpress not served): the settings object ("Properties") behind
// each editor. An editor reads them when it shows its value; a change tells the editor to refresh.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Mask;

namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItem : Component, ISupportInitialize
    {
        private bool readOnly;
        public RepositoryItem()
        {
            Appearance.Changed += (s, e) => OnPropertiesChanged();
            AppearanceDisabled.Changed += (s, e) => OnPropertiesChanged();
            AppearanceReadOnly.Changed += (s, e) => OnPropertiesChanged();
            AppearanceFocused.Changed += (s, e) => OnPropertiesChanged();
        }

        internal event EventHandler PropertiesChanged;
        protected void OnPropertiesChanged() => PropertiesChanged?.Invoke(this, EventArgs.Empty);

        public string Name { get; set; }
        public object Tag { get; set; }
        /// <summary>The registered editor name (EditorRegistrationInfo) this settings object belongs to.</summary>
        public virtual string EditorTypeName => GetType().Name.Replace("RepositoryItem", string.Empty);
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public AppearanceObject AppearanceDisabled { get; } = new AppearanceObject();
        public AppearanceObject AppearanceReadOnly { get; } = new AppearanceObject();
        public AppearanceObject AppearanceFocused { get; } = new AppearanceObject();
        public bool AutoHeight { get; set; } = true;
        public BorderStyles BorderStyle { get; set; }
        public bool ReadOnly { get => readOnly; set { readOnly = value; OnPropertiesChanged(); } }
        public bool AllowFocused { get; set; } = true;
        public bool AllowMouseWheel { get; set; } = true;
        public FormatInfo DisplayFormat { get; } = new FormatInfo();
        public FormatInfo EditFormat { get; } = new FormatInfo();

        public event CustomDisplayTextEventHandler CustomDisplayText;
        public event EventHandler EditValueChanged;
        public event ChangingEventHandler EditValueChanging;
        public event KeyEventHandler KeyDown;
        public event EventHandler Click;

        internal void RaiseEditValueChanged(object sender) => EditValueChanged?.Invoke(sender, EventArgs.Empty);
        internal void RaiseEditValueChanging(object sender, ChangingEventArgs e) => EditValueChanging?.Invoke(sender, e);
        internal void RaiseKeyDown(object sender, KeyEventArgs e) => KeyDown?.Invoke(sender, e);
        internal void RaiseClick(object sender) => Click?.Invoke(sender, EventArgs.Empty);

        public virtual void BeginInit() { }
        public void EndInit() => OnPropertiesChanged();
        public void BeginUpdate() { }
        public void EndUpdate() => OnPropertiesChanged();

        /// <summary>The text shown for a value: the display format, then CustomDisplayText.</summary>
        public virtual string GetDisplayText(object value)
        {
            var e = new CustomDisplayTextEventArgs(value, DisplayFormat.GetDisplayText(value));
            CustomDisplayText?.Invoke(this, e);
            return e.DisplayText;
        }

        /// <summary>Turns typed text back into a value: ParseEditValue's handlers first; when none marks it handled,
        /// the editor's own parsing (ParseValueCore).</summary>
        public object ParseValue(object value)
        {
            var e = new ConvertEditValueEventArgs(value);
            ParseEditValue?.Invoke(this, e);
            return e.Handled ? e.Value : ParseValueCore(e.Value);
        }
        protected virtual object ParseValueCore(object value) => value;
        public event ConvertEditValueEventHandler ParseEditValue;
    }

    public class RepositoryItemTextEdit : RepositoryItem
    {
        private CharacterCasing characterCasing;
        private char passwordChar;
        private int maxLength;
        private string nullText = string.Empty;
        public MaskProperties Mask { get; } = new MaskProperties();
        public MaskProperties MaskSettings => Mask;
        public CharacterCasing CharacterCasing { get => characterCasing; set { characterCasing = value; OnPropertiesChanged(); } }
        public char PasswordChar { get => passwordChar; set { passwordChar = value; OnPropertiesChanged(); } }
        public int MaxLength { get => maxLength; set { maxLength = value; OnPropertiesChanged(); } }
        public string NullText { get => nullText; set { nullText = value ?? string.Empty; OnPropertiesChanged(); } }
        public DefaultBoolean AllowNullInput { get; set; } = DefaultBoolean.Default;
        public Padding Padding { get; set; }

        /// <summary>Whether the editor keeps the key rather than letting its container (grid, form) take it.</summary>
        public virtual bool IsNeededKey(Keys keyData) => false;

        public override string GetDisplayText(object value)
        {
            if ((value == null || value is DBNull) && !string.IsNullOrEmpty(NullText)) return NullText;
            return base.GetDisplayText(value);
        }

        protected override object ParseValueCore(object value)
        {
            if (value is string text && Mask.MaskType == MaskType.Numeric)
                return decimal.TryParse(text, out var number) ? (object)number : null;
            if (value is string dateText && (Mask.MaskType == MaskType.DateTime || Mask.MaskType == MaskType.DateTimeAdvancingCaret))
                return DateTime.TryParse(dateText, out var date) ? (object)date : null;
            return value;
        }
    }

    public class RepositoryItemMemoEdit : RepositoryItemTextEdit
    {
        public ScrollBars ScrollBars { get; set; } = ScrollBars.Vertical;
    }

    public class RepositoryItemButtonEdit : RepositoryItemTextEdit
    {
        public EditorButtonCollection Buttons { get; } = new EditorButtonCollection();
        public TextEditStyles TextEditStyle { get; set; }
        public event ButtonPressedEventHandler ButtonClick;
        public event ButtonPressedEventHandler ButtonPressed;
        internal void RaiseButtonClick(object sender, EditorButton button)
        {
            var e = new ButtonPressedEventArgs(button);
            ButtonPressed?.Invoke(sender, e);
            ButtonClick?.Invoke(sender, e);
            button.RaiseClick();
        }
    }

    public class RepositoryItemPopupBase : RepositoryItemButtonEdit
    {
        public ShowDropDown ShowDropDown { get; set; }
        /// <summary>The drop-down list's appearance (the Windows Forms list draws in the editor's font).</summary>
        public AppearanceObject AppearanceDropDown { get; } = new AppearanceObject();
        public event CloseUpEventHandler CloseUp;
        public event EventHandler Popup;
        internal void RaiseCloseUp(object sender, CloseUpEventArgs e) => CloseUp?.Invoke(sender, e);
        internal void RaisePopup(object sender) => Popup?.Invoke(sender, EventArgs.Empty);
    }

    public class RepositoryItemComboBox : RepositoryItemPopupBase
    {
        public RepositoryItemComboBox() { Items.ListChanged += (s, e) => OnPropertiesChanged(); }
        public ComboBoxItemCollection Items { get; } = new ComboBoxItemCollection();
        public int DropDownRows { get; set; } = 7;
        public bool AutoComplete { get; set; } = true;
        public BorderStyles DefaultBorderStyleInGrid { get; set; }
    }

    public class RepositoryItemLookUpEditBase : RepositoryItemPopupBase
    {
        private object dataSource;
        private string displayMember = string.Empty, valueMember = string.Empty;
        public object DataSource { get => dataSource; set { dataSource = value; OnPropertiesChanged(); } }
        public string DisplayMember { get => displayMember; set { displayMember = value ?? string.Empty; OnPropertiesChanged(); } }
        public string ValueMember { get => valueMember; set { valueMember = value ?? string.Empty; OnPropertiesChanged(); } }
        public BorderStyles DefaultBorderStyleInGrid { get; set; }

        /// <summary>The row of the data source whose ValueMember equals the key.</summary>
        public object GetDataSourceRowByKeyValue(object keyValue)
        {
            foreach (var row in ListBindingHelper.GetList(DataSource) as System.Collections.IEnumerable ?? new object[0])
                if (Equals(GetMember(row, ValueMember), keyValue)) return row;
            return null;
        }

        public override string GetDisplayText(object value)
        {
            var row = GetDataSourceRowByKeyValue(value);
            return row == null ? base.GetDisplayText(value) : Convert.ToString(GetMember(row, DisplayMember));
        }

        internal static object GetMember(object row, string member)
        {
            if (row == null || string.IsNullOrEmpty(member)) return row;
            var property = TypeDescriptor.GetProperties(row).Find(member, true);
            return property == null ? null : property.GetValue(row);
        }
    }

    public class RepositoryItemLookUpEdit : RepositoryItemLookUpEditBase
    {
        public LookUpColumnInfoCollection Columns { get; } = new LookUpColumnInfoCollection();
        public PopupFilterMode PopupFilterMode { get; set; }
        public bool ShowFooter { get; set; } = true;
        public event CancelEventHandler QueryPopUp;

        /// <summary>One visible column per public property of the data source's rows.</summary>
        public void PopulateColumns()
        {
            Columns.Clear();
            foreach (PropertyDescriptor p in ListBindingHelper.GetListItemProperties(DataSource))
                Columns.Add(new LookUpColumnInfo(p.Name, p.DisplayName));
        }

        internal bool RaiseQueryPopUp(object sender)
        {
            var e = new CancelEventArgs();
            QueryPopUp?.Invoke(sender, e);
            return !e.Cancel;
        }
    }

    /// <summary>The check-editor settings that designer lines reach through this type.</summary>
    public class BaseRepositoryItemCheckEdit : RepositoryItem
    {
        private string caption = string.Empty;
        public string Caption { get => caption; set { caption = value ?? string.Empty; OnPropertiesChanged(); } }
    }

    public class RepositoryItemCheckEdit : BaseRepositoryItemCheckEdit
    {
        public bool AllowGrayed { get; set; }
        public int RadioGroupIndex { get; set; } = -1;
        public HorzAlignment GlyphAlignment { get; set; }
        public CheckEditCheckBoxOptions CheckBoxOptions { get; } = new CheckEditCheckBoxOptions();
        /// <summary>Where the check box sits (Far: at the right).</summary>
        public HorzAlignment ContentAlignment { get => contentAlignment; set { contentAlignment = value; OnPropertiesChanged(); } }
        private HorzAlignment contentAlignment;
        public event EventHandler CheckedChanged;
        internal void RaiseCheckedChanged(object sender) => CheckedChanged?.Invoke(sender, EventArgs.Empty);
    }

    public class CheckEditCheckBoxOptions
    {
        public CheckBoxStyle Style { get; set; }
    }

    public class RepositoryItemSpinEdit : RepositoryItemButtonEdit
    {
        private decimal minValue, maxValue;
        private bool isFloatValue = true;
        public decimal MinValue { get => minValue; set { minValue = value; OnPropertiesChanged(); } }
        public decimal MaxValue { get => maxValue; set { maxValue = value; OnPropertiesChanged(); } }
        public bool IsFloatValue { get => isFloatValue; set { isFloatValue = value; OnPropertiesChanged(); } }
    }
}
