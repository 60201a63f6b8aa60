/*
 * Shows a list of data objects or enum items in a dropdown editor, with chosen properties acting
 * as the key and the displayed text, and reports the selection as a nullable int key. Populate
 * first runs an optional callback that adds columns through the chainable AddColumn, then
 * BindDataSource sets the member names and data source. Row lookups resolve the int EditValue
 * through GetDataSourceRowByKeyValue. HasSelection treats a null, non-int or negative value as
 * empty, and LoadItems can start the editor at -1 for that reason. Pressing Backspace clears the
 * value.
 */
using DevExpress.XtraEditors.Controls;
using LIS.Express.Controls.AdvancedLookUpEdit;
using MIVITIX.Core.DataTransferObjects;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

namespace App.Billing
{
    /// <summary>
    /// Implementing the column interface lets column callbacks call AddColumn on this editor
    /// directly.
    /// </summary>
    [ToolboxItem(true)]
    internal class ColumnLookUpEdit : DevExpress.XtraEditors.LookUpEdit, LIS.Express.Controls.AdvancedLookUpEdit.IAdvancedLookUpEditColumn
    {
        #region fields
        bool _isRequired = false;
        string _requiredTexttoDisplay;
        private EventHandler _afterChange;
        private bool _isValueChanging;
        #endregion

        #region .Ctor
        public ColumnLookUpEdit()
        {

        }
        #endregion


        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            // Backspace (char 8) sets the selection to null before base handling, so one press
            // empties the editor.
            if (e.KeyChar == (char)8)
            {
                EditValue = null;
            }
            base.OnKeyPress(e);
        }

        public IAdvancedLookUpEditColumn AddColumn(string caption, string field)
        {
            // A field that already has a column is skipped, so repeated setup adds no duplicates.
            // Returning this allows chains such as
            // AddColumn("ID","Id").AddColumn("Mobile","mi_Mobile").
            if (!Properties.Columns.Where(f => f.FieldName == field).Any())
            {
                LookUpColumnInfo col = new LookUpColumnInfo(field, caption);
                this.Properties.Columns.Add(col);
            }
            return this;
        }

        #region Public Properties
        [Browsable(true)]
        public bool SelectionRequired
        {
            get { return _isRequired; }
            set { _isRequired = value; }
        }

        [Browsable(true)]
        public string Caption
        {
            get { return _requiredTexttoDisplay; }
            set { _requiredTexttoDisplay = value; }
        }

        #endregion

        #region Public Methods
        public void Populate<T, TForm>(IEnumerable<T> items, string valueMember = "Id", string displayMember = "Name", Action<IAdvancedLookUpEditColumn> Columns = null)
            where T : LISDTO, new()
            where TForm : Form
        {
            // Columns run before binding, so they already exist when the data source is assigned.
            if (Columns != null)
            {
                Columns(this);
            }
            BindDataSource<T, TForm>(items, valueMember, displayMember);
        }



        #region Extended
        /// <summary>
        /// Get has Value
        /// </summary>
        public bool HasSelection
        {
            get
            {
                // For example, 0 gives true, while -1, null or a non-int value gives false.
                var oValue = EditValue as int?;
                return oValue.HasValue ? oValue.Value >= 0 : false;
            }
        }
        #endregion


        #region Private Methods

        internal void BindDataSource<T, TForm>(IEnumerable<T> items, string valueMember = "Id", string displayMember = "Name")
            where T : LISDTO, new()
            where TForm : Form
        {
            //properties
            Properties.ValueMember = valueMember;
            // The member names are set before the data source, so rows are resolved with them.
            Properties.DisplayMember = displayMember;
            //data
            Properties.DataSource = items;

        }

        public T FindById<T>(int id)
            where T : LISDTO
        {
            // The as-cast returns null when no row has that key or when the row is not a T.
            return Properties.GetDataSourceRowByKeyValue(id) as T;
        }

        public T GetSelectedEntity<T>()
            where T : LISDTO
        {
            var oValue = EditValue as int?;
            // A null or non-int EditValue gives default(T), which is null for these reference
            // types. Otherwise the lookup matches FindById.
            if (!oValue.HasValue)
                return default(T);
            return Properties.GetDataSourceRowByKeyValue(oValue.Value) as T;
        }

        public int? GetSelectedValue()
        {
            return EditValue as int?;
        }

        public void ClearSelection()
        {
            EditValue = null;
        }

        public void LoadItems(IEnumerable<EnumItem> items, Func<EnumItem, bool> predicate = null, bool isEmptySelection = false, string valueMember = "Value", string displayMember = "Name")
        {
            // Adds one column that shows the value field under the display member's name, unless
            // that field already has a column.
            var nextColumn = AddColumn(displayMember, valueMember);
            Properties.ValueMember = valueMember;
            Properties.DisplayMember = displayMember;
            // The predicate filters the items before they are copied into a list. A null predicate
            // keeps every item.
            Properties.DataSource = predicate == null ? items.ToList() : items.Where(predicate).ToList();
            if (isEmptySelection)
            {
                // -1 is the value that HasSelection reports as no selection.
                EditValue = -1;
            }
        }
        #endregion
        #endregion


    }



}
