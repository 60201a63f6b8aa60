// Stand-in for DevExpress.XtraEditors editors (DevExpress not served). An editor holds an EditValue and a
// Properties object (a RepositoryItem), and shows the value in the Windows Forms control that does the same job
// (TextBox, CheckBox, ComboBox), hosted to fill the editor.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    public class BaseControl : Control
    {
        // Like the library's controls, every control may take a transparent background (its parent's shows through).
        public BaseControl() { LookAndFeel = new UserLookAndFeel(this); SetStyle(ControlStyles.SupportsTransparentBackColor, true); }
        public UserLookAndFeel LookAndFeel { get; }
        public BorderStyles BorderStyle { get; set; }
        public ToolTipController ToolTipController { get; set; }
        public string ToolTip { get => toolTip; set { toolTip = value; foreach (Control c in Controls) (ToolTipController ?? ToolTipController.DefaultController).SetToolTip(c, value); } }
        private string toolTip;
        public ToolTipIconType ToolTipIconType { get; set; }
        /// <summary>A rich tooltip; shown as its items' text.</summary>
        public SuperToolTip SuperTip { get => superTip; set { superTip = value; ToolTip = value?.ToString(); } }
        private SuperToolTip superTip;
        public object MenuManager { get; set; }
        public object StyleController { get; set; }
    }

    public abstract class BaseEdit : BaseControl
    {
        private object editValue;
        private bool updating;

        protected BaseEdit()
        {
            Size = new Size(100, 20);
        }

        /// <summary>The editor's settings.</summary>
        public RepositoryItem Properties => PropertiesCore;
        protected abstract RepositoryItem PropertiesCore { get; }

        protected void HookProperties()
        {
            PropertiesCore.PropertiesChanged += (s, e) => { ApplyProperties(); RefreshDisplay(); };
            ApplyProperties();
        }

        public object OldEditValue { get; private set; }

        [Bindable(true)]
        public virtual object EditValue
        {
            get => editValue;
            set
            {
                if (Equals(editValue, value)) return;
                var changing = new ChangingEventArgs(editValue, value);
                OnEditValueChanging(changing);
                if (changing.Cancel) { RefreshDisplay(); return; }
                OldEditValue = editValue;
                editValue = changing.NewValue;
                RefreshDisplay();
                OnEditValueChanged();
            }
        }

        public bool ReadOnly { get => Properties.ReadOnly; set => Properties.ReadOnly = value; }

        public event EventHandler EditValueChanged;
        public event ChangingEventHandler EditValueChanging;

        protected virtual void OnEditValueChanging(ChangingEventArgs e)
        {
            EditValueChanging?.Invoke(this, e);
            Properties.RaiseEditValueChanging(this, e);
        }

        protected virtual void OnEditValueChanged()
        {
            EditValueChanged?.Invoke(this, EventArgs.Empty);
            Properties.RaiseEditValueChanged(this);
        }

        /// <summary>Shows the current value in the hosted control.</summary>
        protected void RefreshDisplay()
        {
            if (updating) return;
            updating = true;
            try { ShowValue(); } finally { updating = false; }
        }

        /// <summary>Takes a value the user typed or picked in the hosted control.</summary>
        protected void TakeValue(object value)
        {
            if (updating) return;
            updating = true;
            try { EditValue = value; } finally { updating = false; }
        }

        protected abstract void ShowValue();
        protected virtual void ApplyProperties() { }

        public virtual void Reset() => EditValue = null;
        public virtual void SelectAll() { }
        /// <summary>The registered editor name (EditorRegistrationInfo) whose settings object the editor creates.</summary>
        public virtual string EditorTypeName => GetType().Name;
        public void RefreshEditValue() => RefreshDisplay();
    }

    public class TextEdit : BaseEdit
    {
        private readonly RepositoryItemTextEdit properties;
        protected readonly TextBox Box;

        public TextEdit() : this(null) { }

        protected TextEdit(RepositoryItemTextEdit properties)
        {
            this.properties = properties ?? (DevExpress.XtraEditors.Registrator.EditorRegistrationInfo.Default.CreateRepositoryItem(EditorTypeName) as RepositoryItemTextEdit) ?? new RepositoryItemTextEdit();
            Box = CreateBox();
            Box.Dock = DockStyle.Fill;
            Box.TextChanged += (s, e) => { if (!Box.Focused || !IsHandleCreated) return; TakeValue(Properties.ParseValue(Box.Text)); base.OnTextChanged(e); };
            Box.Leave += (s, e) => TakeValue(Properties.ParseValue(Box.Text));
            Box.KeyDown += (s, e) => { OnKeyDown(e); Properties.RaiseKeyDown(this, e); };
            Box.PreviewKeyDown += (s, e) => { if (IsNeededKey(new KeyEventArgs(e.KeyData)) || Properties.IsNeededKey(e.KeyData)) e.IsInputKey = true; };
            Box.KeyUp += (s, e) => OnKeyUp(e);
            Box.KeyPress += (s, e) => OnKeyPress(e);
            Box.Click += (s, e) => { OnClick(e); Properties.RaiseClick(this); };
            Controls.Add(Box);
            HookProperties();
        }

        protected virtual TextBox CreateBox() => new TextBoxMaskBox();

        public new RepositoryItemTextEdit Properties => properties;
        protected override RepositoryItem PropertiesCore => properties;

        public override string Text
        {
            get => Box.Text;
            set { TakeValue(Properties.ParseValue(value)); Box.Text = value ?? string.Empty; }
        }

        public System.Drawing.Image ErrorIcon { get; set; }

        public override void SelectAll() => Box.SelectAll();
        /// <summary>Whether the editor keeps the key (true: the form does not take it, as Enter for AcceptButton).</summary>
        public virtual bool IsNeededKey(KeyEventArgs e) => false;
        public void Clear() => EditValue = null;
        public override void ResetText() => EditValue = null;
        public string SelectedText => Box.SelectedText;

        protected override void ShowValue()
        {
            string text = Box.Focused ? Convert.ToString(EditValue) : Properties.GetDisplayText(EditValue);
            if (Box.Text != text) { Box.Text = text; OnTextChanged(EventArgs.Empty); }
        }

        protected override void ApplyProperties()
        {
            Box.ReadOnly = properties.ReadOnly;
            Box.CharacterCasing = properties.CharacterCasing;
            if (properties.PasswordChar != '\0') Box.PasswordChar = properties.PasswordChar;
            if (properties.MaxLength > 0) Box.MaxLength = properties.MaxLength;
            Box.TextAlign = properties.Appearance.Options.UseTextOptions && properties.Appearance.TextOptions.HAlignment == HorzAlignment.Far ? HorizontalAlignment.Right
                : properties.Appearance.Options.UseTextOptions && properties.Appearance.TextOptions.HAlignment == HorzAlignment.Center ? HorizontalAlignment.Center : HorizontalAlignment.Left;
            properties.Appearance.ApplyTo(Box);
            if (properties.ReadOnly && properties.AppearanceReadOnly.Options.UseBackColor) Box.BackColor = properties.AppearanceReadOnly.BackColor;
        }

        protected override void OnEnabledChanged(EventArgs e)
        {
            base.OnEnabledChanged(e);
            if (!Enabled && properties.AppearanceDisabled.Options.UseForeColor) Box.ForeColor = properties.AppearanceDisabled.ForeColor;
            else ApplyProperties();
        }
    }

    /// <summary>The text box inside a text editor.</summary>
    public class TextBoxMaskBox : TextBox { }

    public class MemoEdit : TextEdit
    {
        public MemoEdit() : base(new RepositoryItemMemoEdit()) { }
        protected override TextBox CreateBox() => new TextBoxMaskBox { Multiline = true, AcceptsReturn = true, ScrollBars = ScrollBars.Vertical };
        public new RepositoryItemMemoEdit Properties => (RepositoryItemMemoEdit)base.Properties;
        protected override void ApplyProperties() { base.ApplyProperties(); Box.ScrollBars = Properties.ScrollBars; }
    }

    public class ButtonEdit : TextEdit
    {
        private readonly FlowLayoutPanel buttonPanel = new FlowLayoutPanel { Dock = DockStyle.Right, AutoSize = true, WrapContents = false, Margin = Padding.Empty, Padding = Padding.Empty };

        public ButtonEdit() : this(new RepositoryItemButtonEdit()) { }
        protected ButtonEdit(RepositoryItemButtonEdit properties) : base(properties)
        {
            Controls.Add(buttonPanel);
            buttonPanel.SendToBack();
        }

        public new RepositoryItemButtonEdit Properties => (RepositoryItemButtonEdit)base.Properties;

        public event ButtonPressedEventHandler ButtonClick;

        protected override void ApplyProperties()
        {
            base.ApplyProperties();
            if (buttonPanel == null) return;
            ShowButtons(buttonPanel, Properties, Height, b => true, OnButtonClick);
            Box.ReadOnly = Properties.ReadOnly || Properties.TextEditStyle != TextEditStyles.Standard;
        }

        protected virtual void OnButtonClick(EditorButton button) => RaiseButtonClick(this, button, ButtonClick);

        internal static void RaiseButtonClick(BaseEdit editor, EditorButton button, ButtonPressedEventHandler click)
        {
            click?.Invoke(editor, new ButtonPressedEventArgs(button));
            ((RepositoryItemButtonEdit)editor.Properties).RaiseButtonClick(editor, button);
        }

        /// <summary>One button per visible editor button (caption, image or glyph), clicking through onClick.</summary>
        internal static void ShowButtons(FlowLayoutPanel panel, RepositoryItemButtonEdit properties, int height, Func<EditorButton, bool> shown, Action<EditorButton> onClick)
        {
            panel.Controls.Clear();
            foreach (var button in properties.Buttons)
            {
                if (!button.Visible || !shown(button)) continue;
                var image = button.ImageOptions.Image;
                var b = new Button { Text = image != null ? string.Empty : button.Caption ?? GlyphText(button.Kind), Image = image, Width = button.Width > 0 ? button.Width : 22, Height = height, Enabled = button.Enabled, Margin = Padding.Empty, Tag = button };
                if (!string.IsNullOrEmpty(button.ToolTip)) ToolTipController.DefaultController.SetToolTip(b, button.ToolTip);
                b.Click += (s, e) => onClick((EditorButton)((Button)s).Tag);
                panel.Controls.Add(b);
            }
        }

        private static string GlyphText(ButtonPredefines kind) =>
            kind == ButtonPredefines.Ellipsis ? "..." : kind == ButtonPredefines.Plus ? "+" : kind == ButtonPredefines.Delete || kind == ButtonPredefines.Clear ? "x"
            : kind == ButtonPredefines.Combo || kind == ButtonPredefines.DropDown || kind == ButtonPredefines.Down ? "v" : string.Empty;
    }
}
