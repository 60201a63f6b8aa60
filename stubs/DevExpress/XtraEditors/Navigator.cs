// Stand-in for the DevExpress.XtraEditors record navigator (DevExpress not served): a ControlNavigator is a strip of
// buttons (first, previous page, previous, next, next page, last, append, remove, edit, end and cancel edit) that
// moves through the records of the control it navigates (a grid, or any INavigatableControl) and shows
// "Record N of M".
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraEditors
{
    public enum NavigatorButtonType { Custom, First, PrevPage, Prev, Next, NextPage, Last, Append, Remove, Edit, EndEdit, CancelEdit }
    public enum NavigatorButtonsTextLocation { None, Begin, Center, End }

    /// <summary>A navigator, told when the navigated control's position or records change.</summary>
    public interface INavigatorOwner
    {
        void RefreshButtons();
    }

    /// <summary>What a navigator can move through.</summary>
    public interface INavigatableControl
    {
        void AddNavigator(INavigatorOwner owner);
        void RemoveNavigator(INavigatorOwner owner);
        bool IsActionEnabled(NavigatorButtonType type);
        void DoAction(NavigatorButtonType type);
        int Position { get; }
        int RecordCount { get; }
    }

    /// <summary>Keeps a navigated control's navigators and tells them to refresh.</summary>
    public class NavigatableControlHelper
    {
        private readonly List<INavigatorOwner> owners = new List<INavigatorOwner>();
        public void AddNavigator(INavigatorOwner owner) { if (owner != null && !owners.Contains(owner)) owners.Add(owner); }
        public void RemoveNavigator(INavigatorOwner owner) => owners.Remove(owner);
        public void UpdateButtons() { foreach (var owner in owners.ToArray()) owner.RefreshButtons(); }
    }

    public class NavigatorButtonBase
    {
        internal event EventHandler Changed;
        private bool enabled = true, visible = true;
        internal NavigatorButtonBase(NavigatorButtonType type, string glyph) { ButtonType = type; Glyph = glyph; }
        public NavigatorButtonType ButtonType { get; }
        internal string Glyph { get; }
        public bool Enabled { get => enabled; set { enabled = value; Changed?.Invoke(this, EventArgs.Empty); } }
        public bool Visible { get => visible; set { visible = value; Changed?.Invoke(this, EventArgs.Empty); } }
        public string Hint { get; set; }
    }

    public class NavigatorButton : NavigatorButtonBase
    {
        internal NavigatorButton(NavigatorButtonType type, string glyph) : base(type, glyph) { }
    }

    public class NavigatorButtons
    {
        internal NavigatorButtons()
        {
            All = new[] { First, PrevPage, Prev, Next, NextPage, Last, Append, Remove, Edit, EndEdit, CancelEdit };
        }
        internal NavigatorButton[] All { get; }
        public NavigatorButton First { get; } = new NavigatorButton(NavigatorButtonType.First, "|<");
        public NavigatorButton PrevPage { get; } = new NavigatorButton(NavigatorButtonType.PrevPage, "<<");
        public NavigatorButton Prev { get; } = new NavigatorButton(NavigatorButtonType.Prev, "<");
        public NavigatorButton Next { get; } = new NavigatorButton(NavigatorButtonType.Next, ">");
        public NavigatorButton NextPage { get; } = new NavigatorButton(NavigatorButtonType.NextPage, ">>");
        public NavigatorButton Last { get; } = new NavigatorButton(NavigatorButtonType.Last, ">|");
        public NavigatorButton Append { get; } = new NavigatorButton(NavigatorButtonType.Append, "+");
        public NavigatorButton Remove { get; } = new NavigatorButton(NavigatorButtonType.Remove, "-");
        public NavigatorButton Edit { get; } = new NavigatorButton(NavigatorButtonType.Edit, "e");
        public NavigatorButton EndEdit { get; } = new NavigatorButton(NavigatorButtonType.EndEdit, "ok");
        public NavigatorButton CancelEdit { get; } = new NavigatorButton(NavigatorButtonType.CancelEdit, "x");
    }

    /// <summary>A strip of navigation buttons and the "Record N of M" text.</summary>
    public abstract class NavigatorBase : BaseControl
    {
        private readonly FlowLayoutPanel strip = new FlowLayoutPanel { Dock = DockStyle.Fill, WrapContents = false };
        private readonly Label text = new Label { AutoSize = true, Margin = new Padding(4, 5, 4, 0) };
        private NavigatorButtonsTextLocation textLocation;

        protected NavigatorBase()
        {
            Controls.Add(strip);
            foreach (var button in Buttons.All) button.Changed += (s, e) => RefreshButtons();
            RefreshButtons();
        }

        public NavigatorButtons Buttons { get; } = new NavigatorButtons();
        public BorderStyles ButtonStyle { get; set; }
        public bool AllowFocus { get => GetStyle(ControlStyles.Selectable); set => SetStyle(ControlStyles.Selectable, value); }
        public NavigatorButtonsTextLocation TextLocation { get => textLocation; set { textLocation = value; RefreshButtons(); } }

        protected abstract bool IsActionEnabled(NavigatorButtonType type);
        protected abstract void DoAction(NavigatorButtonType type);
        protected abstract string RecordText();

        /// <summary>Rebuilds the strip from the buttons' visibility and the navigated control's state.</summary>
        public void RefreshButtons()
        {
            strip.SuspendLayout();
            strip.Controls.Clear();
            if (textLocation == NavigatorButtonsTextLocation.Begin) strip.Controls.Add(text);
            var buttons = Buttons.All;
            for (int i = 0; i < buttons.Length; i++)
            {
                var button = buttons[i];
                if (!button.Visible) continue;
                if (textLocation == NavigatorButtonsTextLocation.Center && button.ButtonType == NavigatorButtonType.Next) strip.Controls.Add(text);
                var b = new Button { Text = button.Glyph, Width = 26, Height = 22, Margin = new Padding(1), Enabled = button.Enabled && IsActionEnabled(button.ButtonType), Tag = button };
                if (!string.IsNullOrEmpty(button.Hint)) DevExpress.Utils.ToolTipController.DefaultController.SetToolTip(b, button.Hint);
                b.Click += (s, e) => { DoAction(((NavigatorButton)((Button)s).Tag).ButtonType); RefreshButtons(); };
                strip.Controls.Add(b);
            }
            if (textLocation == NavigatorButtonsTextLocation.End) strip.Controls.Add(text);
            text.Text = RecordText();
            strip.ResumeLayout();
        }
    }

    public class ControlNavigator : NavigatorBase, INavigatorOwner
    {
        private INavigatableControl navigatableControl;

        /// <summary>The control whose records the buttons move through.</summary>
        public INavigatableControl NavigatableControl
        {
            get => navigatableControl;
            set
            {
                navigatableControl?.RemoveNavigator(this);
                navigatableControl = value;
                navigatableControl?.AddNavigator(this);
                RefreshButtons();
            }
        }

        protected override bool IsActionEnabled(NavigatorButtonType type) => navigatableControl != null && navigatableControl.IsActionEnabled(type);
        protected override void DoAction(NavigatorButtonType type) => navigatableControl?.DoAction(type);
        protected override string RecordText() =>
            navigatableControl == null ? string.Empty : $"Record {navigatableControl.Position + 1} of {navigatableControl.RecordCount}";
    }
}
