// Stand-in for the DevExpress.XtraEditors lookups that drop down a grid (DevExpress not served): GridLookUpEdit and
// SearchLookUpEdit show the display text of the row whose ValueMember is their EditValue; their drop-down is a
// window with a GridControl showing Properties.View over Properties.DataSource (SearchLookUpEdit adds a find box),
// and a double-click or Enter on a row takes its value.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.Utils.Win;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Popup;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Editors;
using DevExpress.XtraGrid.Views.Grid;

namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItemGridLookUpEditBase : RepositoryItemLookUpEditBase
    {
        private GridView view;
        public RepositoryItemGridLookUpEditBase() { Buttons.Add(new EditorButton(ButtonPredefines.Combo)); }
        /// <summary>Designer code lists every button after BeginInit, so the default one goes.</summary>
        public override void BeginInit() => Buttons.Clear();

        /// <summary>The view the drop-down shows; like DevExpress's, it belongs to the lookup's own grid control from the start.</summary>
        public GridView View
        {
            get => view ?? (View = new GridView());
            set
            {
                view = value;
                if (value != null && value.GridControl == null) new GridControl().MainView = value;
            }
        }
        public GridView PopupView { get => View; set => View = value; }
        public string KeyMember { get; set; } = string.Empty;
        public Size PopupFormSize { get; set; }
        public Size PopupFormMinSize { get; set; }
        public AppearanceObject AppearanceDropDown { get; } = new AppearanceObject();
        public BorderStyles ButtonsStyle { get; set; }
        public PopupBorderStyles PopupBorderStyle { get; set; }
        public PopupFilterMode PopupFilterMode { get; set; }
        public bool ImmediatePopup { get; set; }
        public bool ShowFooter { get; set; } = true;
        public bool UseCtrlScroll { get; set; }
        public event CancelEventHandler QueryPopUp;
        public event AddNewValueEventHandler AddNewValue;
        internal void RaiseAddNewValue(object sender, AddNewValueEventArgs e) => AddNewValue?.Invoke(sender, e);

        /// <summary>The data source row whose ValueMember equals the key.</summary>
        public object GetRowByKeyValue(object keyValue) => GetDataSourceRowByKeyValue(keyValue);

        /// <summary>One column per public property of the data source's rows.</summary>
        public void PopulateViewColumns() => View.PopulateColumns(DataSource);

        internal bool RaiseQueryPopUp(object sender)
        {
            var e = new CancelEventArgs();
            QueryPopUp?.Invoke(sender, e);
            return !e.Cancel;
        }
    }

    public class RepositoryItemGridLookUpEdit : RepositoryItemGridLookUpEditBase { }

    public class RepositoryItemSearchLookUpEdit : RepositoryItemGridLookUpEditBase
    {
        public bool ShowClearButton { get; set; } = true;
        public bool ShowAddNewButton { get; set; }
    }
}

namespace DevExpress.XtraEditors.Controls
{
    public class AddNewValueEventArgs : EventArgs
    {
        public object NewValue { get; set; }
        public bool Cancel { get; set; }
    }
    public delegate void AddNewValueEventHandler(object sender, AddNewValueEventArgs e);
}

namespace DevExpress.XtraEditors.Popup
{
    /// <summary>The drop-down window of a grid lookup.</summary>
    public class PopupGridLookUpEditForm : Form
    {
        public PopupGridLookUpEditForm(Control content)
        {
            FormBorderStyle = FormBorderStyle.SizableToolWindow;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.Manual;
            content.Dock = DockStyle.Fill;
            Controls.Add(content);
            ActiveControl = content;
        }
    }

    public class PopupSearchLookUpEditForm : PopupGridLookUpEditForm
    {
        public PopupSearchLookUpEditForm(Control content) : base(content) { }
    }
}

namespace DevExpress.XtraEditors
{
    public class GridLookUpEditBase : ButtonEdit, IPopupControl
    {
        private readonly bool search;

        protected GridLookUpEditBase(RepositoryItemGridLookUpEditBase properties, bool search) : base(properties) { this.search = search; }

        public new RepositoryItemGridLookUpEditBase Properties => (RepositoryItemGridLookUpEditBase)base.Properties;
        public Form PopupWindow { get; private set; }
        public bool IsPopupOpen => PopupWindow != null;

        public event EventHandler Popup;
        public event CloseUpEventHandler CloseUp;
        public event CancelEventHandler QueryPopUp;
        public event ButtonPressedEventHandler ButtonClick { add => Properties.ButtonClick += value; remove => Properties.ButtonClick -= value; }
        public event CustomDisplayTextEventHandler CustomDisplayText { add => Properties.CustomDisplayText += value; remove => Properties.CustomDisplayText -= value; }
        public event AddNewValueEventHandler AddNewValue { add => Properties.AddNewValue += value; remove => Properties.AddNewValue -= value; }

        public void ForceInitialize() => RefreshEditValue();

        public object GetSelectedDataRow() => Properties.GetDataSourceRowByKeyValue(EditValue);

        protected override void OnButtonClick(EditorButton button)
        {
            if (button.Kind == ButtonPredefines.Combo || button.Kind == ButtonPredefines.DropDown || button.Kind == ButtonPredefines.Down) ShowPopup();
            else base.OnButtonClick(button);
        }

        public void ClosePopup() => PopupWindow?.Close();

        /// <summary>Opens the drop-down: the view over the data source, the value's row focused.</summary>
        public void ShowPopup()
        {
            if (PopupWindow != null || ReadOnly) return;
            var query = new CancelEventArgs();
            QueryPopUp?.Invoke(this, query);
            if (query.Cancel || !Properties.RaiseQueryPopUp(this)) return;
            var view = Properties.View;
            var own = view.GridControl;
            var grid = new GridControl();
            view.GridControl = grid;
            grid.MainView = view;
            grid.DataSource = Properties.DataSource;
            var row = GetSelectedDataRow();
            if (row != null) view.FocusedRowHandle = view.FindRow(row);
            var content = new SearchEditLookUpPopup(grid, search);
            Form popup = search ? new PopupSearchLookUpEditForm(content) : new PopupGridLookUpEditForm(content);
            content.ActionButton.Click += (s, e) =>
            {
                var add = new AddNewValueEventArgs();
                Properties.RaiseAddNewValue(this, add);
                if (!add.Cancel && add.NewValue != null) { EditValue = add.NewValue; popup.Close(); }
            };
            popup.Location = PointToScreen(new Point(0, Height));
            popup.Size = Properties.PopupFormSize.IsEmpty ? new Size(Math.Max(Width, 400), 300) : Properties.PopupFormSize;
            if (!Properties.PopupFormMinSize.IsEmpty) popup.MinimumSize = Properties.PopupFormMinSize;
            bool accepted = false;
            void Pick()
            {
                var picked = view.GetFocusedRow();
                if (picked == null) return;
                accepted = true;
                EditValue = RepositoryItemLookUpEditBase.GetMember(picked is DevExpress.Data.Async.Helpers.ReadonlyThreadSafeProxyForObjectFromAnotherThread p ? p.OriginalRow : picked, Properties.ValueMember);
                popup.Close();
            }
            grid.CellDoubleClick += (s, e) => { if (e.RowIndex >= 0) Pick(); };
            grid.KeyDown += (s, e) => { if (e.KeyCode == Keys.Enter) { e.Handled = true; Pick(); } else if (e.KeyCode == Keys.Escape) popup.Close(); };
            popup.Deactivate += (s, e) => popup.Close();
            PopupWindow = popup;
            popup.Shown += (s, e) => { popup.ActiveControl = content; Popup?.Invoke(this, EventArgs.Empty); Properties.RaisePopup(this); };
            popup.FormClosed += (s, e) =>
            {
                PopupWindow = null;
                grid.Controls.Clear();
                view.GridControl = own;
                var args = new CloseUpEventArgs(EditValue, accepted);
                CloseUp?.Invoke(this, args);
                Properties.RaiseCloseUp(this, args);
            };
            popup.Show(FindForm());
        }
    }

    public class GridLookUpEdit : GridLookUpEditBase
    {
        public GridLookUpEdit() : base(new RepositoryItemGridLookUpEdit(), false) { }
        public new RepositoryItemGridLookUpEdit Properties => (RepositoryItemGridLookUpEdit)base.Properties;
    }

    public class SearchLookUpEdit : GridLookUpEditBase
    {
        public SearchLookUpEdit() : base(new RepositoryItemSearchLookUpEdit(), true) { }
        public new RepositoryItemSearchLookUpEdit Properties => (RepositoryItemSearchLookUpEdit)base.Properties;
    }
}
