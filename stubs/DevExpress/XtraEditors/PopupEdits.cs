// Stand-in for DevExpress.XtraEditors combo, lookup and check editors (DevExpress not served): a ComboBoxEdit shows
// its Properties.Items in a ComboBox, a LookUpEdit binds its Properties.DataSource through DisplayMember/ValueMember,
// a CheckEdit is a CheckBox whose EditValue is its checked state.
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    public class ComboBoxEdit : BaseEdit
    {
        private readonly RepositoryItemComboBox properties;
        protected readonly ComboBox Combo = new ComboBox { Dock = DockStyle.Fill };

        public ComboBoxEdit() : this(new RepositoryItemComboBox()) { }

        protected ComboBoxEdit(RepositoryItemComboBox properties)
        {
            this.properties = properties;
            Combo.SelectedIndexChanged += (s, e) =>
            {
                if (Combo.SelectedIndex >= 0) TakeValue(SelectedValueOf(Combo.SelectedIndex));
                OnSelectedIndexChanged(EventArgs.Empty);
            };
            Combo.TextUpdate += (s, e) => TakeValue(Combo.Text);
            Combo.DropDown += (s, e) => properties.RaisePopup(this);
            Combo.DropDownClosed += (s, e) => properties.RaiseCloseUp(this, new CloseUpEventArgs(EditValue, true));
            Combo.KeyDown += (s, e) => { OnKeyDown(e); properties.RaiseKeyDown(this, e); };
            Controls.Add(Combo);
            HookProperties();
        }

        public new RepositoryItemComboBox Properties => properties;
        protected override RepositoryItem PropertiesCore => properties;

        public event EventHandler SelectedIndexChanged;
        public event EventHandler SelectedValueChanged;

        protected virtual void OnSelectedIndexChanged(EventArgs e)
        {
            SelectedIndexChanged?.Invoke(this, e);
            SelectedValueChanged?.Invoke(this, e);
        }

        protected virtual object SelectedValueOf(int index) => properties.Items[index];

        public int SelectedIndex
        {
            get => Combo.SelectedIndex;
            set => Combo.SelectedIndex = value;
        }

        public object SelectedItem
        {
            get => Combo.SelectedIndex < 0 ? null : properties.Items[Combo.SelectedIndex];
            set => EditValue = value;
        }

        public override string Text { get => Combo.Text; set => EditValue = value; }

        /// <summary>The open drop-down list (null while closed).</summary>
        public Popup.ComboBoxPopupListBoxForm GetPopupEditForm() => Combo.DroppedDown ? popupForm ?? (popupForm = new Popup.ComboBoxPopupListBoxForm(Combo)) : null;
        private Popup.ComboBoxPopupListBoxForm popupForm;

        public void ShowPopup() => Combo.DroppedDown = true;
        public void ClosePopup() => Combo.DroppedDown = false;

        protected override void ApplyProperties()
        {
            Combo.BeginUpdate();
            Combo.Items.Clear();
            foreach (var item in properties.Items) Combo.Items.Add(item);
            Combo.EndUpdate();
            Combo.DropDownStyle = properties.TextEditStyle == TextEditStyles.Standard && !properties.ReadOnly ? ComboBoxStyle.DropDown : ComboBoxStyle.DropDownList;
            Combo.MaxDropDownItems = Math.Max(1, properties.DropDownRows);
            Combo.Enabled = !properties.ReadOnly;
            properties.Appearance.ApplyTo(Combo);
            RefreshDisplay();
        }

        protected override void ShowValue()
        {
            int index = properties.Items.IndexOf(EditValue);
            if (index < 0 && EditValue != null)
                for (int i = 0; i < properties.Items.Count; i++)
                    if (Equals((properties.Items[i] as ComboBoxItem)?.Value, EditValue)) index = i;
            if (index >= 0) Combo.SelectedIndex = index;
            else { Combo.SelectedIndex = -1; Combo.Text = properties.GetDisplayText(EditValue); }
        }
    }

    public class LookUpEdit : BaseEdit
    {
        private readonly RepositoryItemLookUpEdit properties = new RepositoryItemLookUpEdit();
        private readonly ComboBox combo = new ComboBox { Dock = DockStyle.Fill, DropDownStyle = ComboBoxStyle.DropDownList, FormattingEnabled = true };
        private IList rows = new object[0];

        public LookUpEdit()
        {
            combo.SelectedIndexChanged += (s, e) => { if (combo.SelectedIndex >= 0) TakeValue(RepositoryItemLookUpEditBase.GetMember(rows[combo.SelectedIndex], properties.ValueMember)); };
            combo.DropDown += (s, e) => { if (properties.RaiseQueryPopUp(this)) properties.RaisePopup(this); else combo.DroppedDown = false; };
            combo.DropDownClosed += (s, e) => OnCloseUp(new CloseUpEventArgs(EditValue, true));
            combo.KeyPress += (s, e) => OnKeyPress(e);
            combo.Format += (s, e) => e.Value = Convert.ToString(RepositoryItemLookUpEditBase.GetMember(e.ListItem, properties.DisplayMember));
            Controls.Add(combo);
            HookProperties();
        }

        public new RepositoryItemLookUpEdit Properties => properties;
        protected override RepositoryItem PropertiesCore => properties;

        public event CloseUpEventHandler CloseUp;
        protected virtual void OnCloseUp(CloseUpEventArgs e) { CloseUp?.Invoke(this, e); properties.RaiseCloseUp(this, e); }

        public override string Text { get => properties.GetDisplayText(EditValue); set => base.Text = value; }
        public string SelectedText => Text;

        /// <summary>The data source row whose value is the EditValue.</summary>
        public object GetSelectedDataRow() => properties.GetDataSourceRowByKeyValue(EditValue);

        protected override void ApplyProperties()
        {
            rows = ListBindingHelper.GetList(properties.DataSource) as IList ?? new object[0];
            combo.BeginUpdate();
            combo.Items.Clear();
            combo.DisplayMember = properties.DisplayMember;
            foreach (var row in rows) combo.Items.Add(row);
            combo.EndUpdate();
            combo.Enabled = !properties.ReadOnly;
            RefreshDisplay();
        }

        protected override void ShowValue()
        {
            for (int i = 0; i < rows.Count; i++)
                if (Equals(RepositoryItemLookUpEditBase.GetMember(rows[i], properties.ValueMember), EditValue)) { combo.SelectedIndex = i; return; }
            combo.SelectedIndex = -1;
        }
    }

    public class CheckEdit : BaseEdit
    {
        private readonly RepositoryItemCheckEdit properties = new RepositoryItemCheckEdit();
        private readonly CheckBox box = new CheckBox { Dock = DockStyle.Fill };

        public CheckEdit()
        {
            EditValue = false;
            box.CheckStateChanged += (s, e) => TakeValue(box.CheckState == CheckState.Indeterminate ? null : (object)box.Checked);
            box.Click += (s, e) => OnClick(e);
            Controls.Add(box);
            HookProperties();
        }

        public new RepositoryItemCheckEdit Properties => properties;
        protected override RepositoryItem PropertiesCore => properties;

        public event EventHandler CheckedChanged;
        public event EventHandler CheckStateChanged;

        public bool Checked { get => EditValue is bool b && b; set => EditValue = value; }

        public CheckState CheckState
        {
            get => EditValue == null ? CheckState.Indeterminate : Checked ? CheckState.Checked : CheckState.Unchecked;
            set => EditValue = value == CheckState.Indeterminate ? null : (object)(value == CheckState.Checked);
        }

        public override string Text { get => properties.Caption; set => properties.Caption = value; }

        protected override void OnEditValueChanged()
        {
            base.OnEditValueChanged();
            CheckedChanged?.Invoke(this, EventArgs.Empty);
            CheckStateChanged?.Invoke(this, EventArgs.Empty);
            properties.RaiseCheckedChanged(this);
        }

        protected override void ApplyProperties()
        {
            box.Text = properties.Caption;
            box.CheckAlign = properties.ContentAlignment == DevExpress.Utils.HorzAlignment.Far ? ContentAlignment.MiddleRight
                : properties.ContentAlignment == DevExpress.Utils.HorzAlignment.Center ? ContentAlignment.MiddleCenter : ContentAlignment.MiddleLeft;
            box.ThreeState = properties.AllowGrayed;
            box.AutoCheck = !properties.ReadOnly;
            properties.Appearance.ApplyTo(box);
        }

        protected override void ShowValue() => box.CheckState = CheckState;
    }
}
