/*
 * Wraps one ColumnLookUpEdit in a user control and forwards column setup, binding and selection
 * queries to it. Populate binds the data and hooks the editor's buttons, so the Edit button opens
 * a TForm for the selected record's Id and then raises AfterShowingForm. The control keeps its own
 * _value, which Value, ClearSelection and the close-up handler set. On close-up, the chosen value
 * is compared with _value, and EditValueChange is raised only when they differ. The editor's
 * EditValueChanging is passed on unchanged.
 */
using App.Billing;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using LIS.Properties;
using MIVITIX.Core.DataTransferObjects;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ButtonPressedEventArgs = DevExpress.XtraEditors.Controls.ButtonPressedEventArgs;
using CloseUpEventArgs = DevExpress.XtraEditors.Controls.CloseUpEventArgs;

namespace LIS.Express.Controls.AdvancedLookUpEdit
{
    public class ExpressAdvancedLookUpControl : DevExpress.XtraEditors.XtraUserControl, IAdvancedLookUpEditColumn
    {
        #region Events
        public event EventHandler AfterShowingForm = null;
        public event ChangingEventHandler EditValueChange = null;
        public event ChangingEventHandler EditValueChanging = null;
        #endregion

        #region Private Fields    
        private int? _value;
        private bool _isValueChanging = false;
        private IContainer components = null;
        /// <summary>
        /// The one inner editor that every query and update here reads or writes.
        /// </summary>
        internal ColumnLookUpEdit lookUpEditor;
        #endregion

        #region Ctor
        public ExpressAdvancedLookUpControl()
        {
            InitializeComponent();
        }
        #endregion
        #region IAdvancedLookUpEditColumn Methods
        public IAdvancedLookUpEditColumn AddColumn(string caption, string field)
        {
            lookUpEditor.AddColumn(caption, field);
            // Returns the wrapper rather than the editor, so chained calls keep going through the
            // wrapper.
            return this;
        }

        /// <param name="Columns">  
        /// eg: 
        /// xx.AddColumn("ID", "Id").AddColumn("Mobile", "mi_Mobile").AddColumn("Address", "mi_Address");
        /// </param>
        public void Populate<T, TForm>(IEnumerable<T> items, string valueMember = "Id", string displayMember = "Name", Action<IAdvancedLookUpEditColumn> Columns = null)
            where T : LISDTO, new()
            where TForm : Form
        {
            if (Columns != null)
            {
                // The callback receives the inner editor, so chained AddColumn calls act on it
                // directly.
                Columns(lookUpEditor);
            }
            lookUpEditor.BindDataSource<T, TForm>(items, valueMember, displayMember);
            // The generic handler fixes T and TForm, so the Edit button knows which entity to read
            // and which form type to create.
            lookUpEditor.Properties.ButtonPressed += btnClicked_ButtonPressed<T, TForm>;
        }

        public void Update<T>(IEnumerable<T> items)
            where T : LISDTO, new()
        {
            // Only the data source is replaced. The value and display members set by Populate
            // stay.
            lookUpEditor.Properties.DataSource = items;
        }

        public T GetSelectedEnTityById<T>(int id)
            where T : LISDTO
        {
            return lookUpEditor.FindById<T>(id);
        }

        public T GEtSelectedEnTity<T>()
            where T : LISDTO
        {
            return lookUpEditor.GetSelectedEntity<T>();
        }

        public int? GetValue()
        {
            return lookUpEditor.EditValue as int?;
        }

        public void ClearSelection()
        {
            lookUpEditor.EditValue = null;
            // Both are cleared, so the next close-up compares against null.
            _value = null;
        }

        public bool IsSelectedValue
        {
            get { return lookUpEditor.HasSelection; }
        }

        public int? Value
        {
            get { return lookUpEditor.EditValue as int?; }
            set
            {
                // Keeping _value in step means a close-up that picks this same value raises no
                // EditValueChange.
                _value = value;
                lookUpEditor.EditValue = value;
            }
        }
        #endregion



        TForm getFormForAdd<TForm>(int? recordId)
             where TForm : Form
        {
            // With an id, the form constructor receives an int array holding it; for example, 42
            // gives new TForm(new[]{42}). Without an id, the parameterless constructor is used.
            // Activator throws MissingMethodException if the matching constructor is absent.
            return recordId.HasValue
                ? (TForm)Activator.CreateInstance(typeof(TForm), new object[] { new int[] { recordId.Value } })
                : (TForm)Activator.CreateInstance(typeof(TForm));
        }

        void btnClicked_ButtonPressed<T, TForm>(object sender, ButtonPressedEventArgs e)
          where T : LISDTO, new()
          where TForm : Form
        {
            // Only the button tagged "Edit" acts. The dropdown button's tag is null.
            if (e.Button.Tag != null)
            {
                if (!string.IsNullOrEmpty(e.Button.Tag.ToString()))
                {
                    if (e.Button.Tag.ToString() == "Edit")
                    {
                        var SelectedItem = GEtSelectedEnTity<T>();
                        // With nothing selected, the Id is null and the form is built without
                        // arguments.
                        var form = getFormForAdd<TForm>(SelectedItem?.Id);
                        var res = WinFormsHelpers.ShowDialogTracked(form, this);
                        // Raised after the dialog closes, whatever its result.
                        AfterShowingForm?.Invoke(this, new EventArgs());
                    }
                }
            }
        }


        /// <summary>
        /// Occurs before the edit value is changed.
        /// </summary>
        void LookUpEdit_EditValueChanging1(object sender, DevExpress.XtraEditors.Controls.ChangingEventArgs e)
        {
            if (EditValueChanging == null) return;
            // The editor's own args object is passed on, so a subscriber that sets Cancel stops
            // the editor's change.
            EditValueChanging(sender, e);
        }


        private void _LookUpEdit_CloseUp(object sender, CloseUpEventArgs e)
        {
            // For example, if _value is 5 and 7 is picked, the event carries 5 and 7. Picking 5
            // again, or null when _value is null, raises nothing.
            if (!_value.Equals(e.Value))
            {
                var oldValue = _value;
                // A non-int value is stored as null.
                _value = e.Value as int?;
                // The old argument carries the value held before this selection.
                var ed = new ChangingEventArgs(oldValue, e.Value);
                if (EditValueChange != null)
                    EditValueChange(sender, ed);
            }
            else
            {
                _isValueChanging = false;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Gives the editor two glyph buttons: the first shows the dropdown image, and the second
        /// carries the "Edit" tag checked in btnClicked_ButtonPressed. It also wires the
        /// EditValueChanging and CloseUp handlers this control forwards.
        /// </summary>
        private void InitializeComponent()
        {
            EditorButtonImageOptions editorButtonImageOptions1 = new EditorButtonImageOptions();
            SerializableAppearanceObject serializableAppearanceObject1 = new SerializableAppearanceObject();
            SerializableAppearanceObject serializableAppearanceObject2 = new SerializableAppearanceObject();
            SerializableAppearanceObject serializableAppearanceObject3 = new SerializableAppearanceObject();
            SerializableAppearanceObject serializableAppearanceObject4 = new SerializableAppearanceObject();
            EditorButtonImageOptions editorButtonImageOptions2 = new EditorButtonImageOptions();
            SerializableAppearanceObject serializableAppearanceObject5 = new SerializableAppearanceObject();
            SerializableAppearanceObject serializableAppearanceObject6 = new SerializableAppearanceObject();
            SerializableAppearanceObject serializableAppearanceObject7 = new SerializableAppearanceObject();
            SerializableAppearanceObject serializableAppearanceObject8 = new SerializableAppearanceObject();
            this.lookUpEditor = new ColumnLookUpEdit();
            ((ISupportInitialize)(this.lookUpEditor.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // lookUpEditor
            // 
            this.lookUpEditor.Dock = DockStyle.Fill;
            this.lookUpEditor.Caption = null;
            this.lookUpEditor.Location = new Point(0, 0);
            this.lookUpEditor.Name = "lookUpEditor";
            editorButtonImageOptions1.Image = Resources.Down_Dark;
            editorButtonImageOptions2.Image = Resources.Edit_Black;
            this.lookUpEditor.Properties.Buttons.AddRange(new EditorButton[] {
                new EditorButton(ButtonPredefines.Glyph, "", -1, true, true, false, editorButtonImageOptions1, new KeyShortcut(Keys.None), serializableAppearanceObject1, serializableAppearanceObject2, serializableAppearanceObject3, serializableAppearanceObject4, "", null, null, ToolTipAnchor.Default),
                new EditorButton(ButtonPredefines.Glyph, "", -1, true, true, false, editorButtonImageOptions2, new KeyShortcut(Keys.None), serializableAppearanceObject5, serializableAppearanceObject6, serializableAppearanceObject7, serializableAppearanceObject8, "", "Edit", null, ToolTipAnchor.Default)});
            this.lookUpEditor.Properties.NullText = "";
            this.lookUpEditor.Properties.PopupFilterMode = DevExpress.XtraEditors.PopupFilterMode.StartsWith;
            this.lookUpEditor.Properties.EditValueChanging += new ChangingEventHandler(this.LookUpEdit_EditValueChanging1);
            this.lookUpEditor.SelectionRequired = false;
            this.lookUpEditor.Size = new Size(217, 22);
            this.lookUpEditor.TabIndex = 0;
            this.lookUpEditor.CloseUp += new CloseUpEventHandler(this._LookUpEdit_CloseUp);
            // 
            // ExpressAdvancedLookUpControl
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.lookUpEditor);
            this.Name = "ExpressAdvancedLookUpControl";
            this.Size = new Size(217, 21);
            ((ISupportInitialize)(this.lookUpEditor.Properties)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
