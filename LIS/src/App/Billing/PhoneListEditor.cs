/*
 * Lets the user keep an editable list of phone strings. Text typed into the edit box is checked
 * and then either added to the list or used to replace the selected entry. Entries can be removed
 * one at a time or the whole list cleared. Selecting an entry copies its text into the edit box
 * and enables the remove button, so the next add, by button or Enter, overwrites that entry
 * instead of inserting. Entries are stored as LookupItem objects with Id 0 and read back through
 * ToString, and an optional callback recomputes the list's tooltip after changes.
 */
using DevExpress.Utils;
using LIS.Express.Controls;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors.Mask;
using DevExpress.XtraEditors.Controls;
using System.Text.RegularExpressions;
using LIS.Express.Controls.AdvancedTextEdit.Enum;

namespace App.Billing
{
    internal partial class PhoneListEditor : LIS.Express.Controls.ExpressControlBase
    {
        /// <summary>
        /// Callback that builds the list box tooltip from this control; it is only applied when
        /// UpdateToolTip runs.
        /// </summary>
        private Func<PhoneListEditor, string> toolTipSource;

        /// <summary>
        /// Backing field for Caption only; CaptionText writes the label without touching it, so the
        /// two can differ.
        /// </summary>
        private string caption;

        public PhoneListEditor()
        {
            InitializeComponent();
            // At design time the editor keeps the designer's plain text format.
            if (base.DesignMode) return;
            InitializeEditor();
        }

        private void InitializeEditor()
        {
            // Overrides the Text format set by the designer so the edit box uses phone formatting.
            PhoneEdit.Format = TextFormat.Phone;
            PhoneEdit.SaveLiteral = false;
        }

        public IEnumerable<String> Phones
        {
            get
            {
                // Turns each stored LookupItem back into a string through its ToString.
                return this.phoneListBox.Items.Cast<object>().Select(item => item.ToString());
            }
            set
            {
                // Replaces the whole list rather than merging; every new item gets Id 0.
                this.phoneListBox.Items.Clear();
                var items = new List<LookupItem>();
                foreach (var phone in value)
                {
                    items.Add(new LookupItem
                    {
                        Id = 0,
                        Value = phone
                    });
                }

                this.phoneListBox.Items.AddRange(items.Cast<object>().ToArray());
                UpdateToolTip();
            }
        }

        /// <summary>
        /// Returns the control to its empty state: no entries, empty edit box, remove disabled and
        /// the tooltip recomputed.
        /// </summary>
        public void Reset()
        {
            this.phoneListBox.Items.Clear();
            this.PhoneEdit.Text = string.Empty;
            this.addButton.ImageOptions.Image = global::LIS.Properties.Resources.Add;
            this.removeButton.Enabled = false;
            UpdateToolTip();
        }

        public LIS.Express.Controls.AdvancedTextEdit.AdvancedTextEdit PhoneEdit { get { return this.phoneTextEdit; } }

        public string Caption
        {
            get
            {
                return this.caption;
            }
            set
            {
                this.caption = value;
                this.captionLabel.Text = caption;
            }
        }
        public void SetEditToolTip(string toolTip)
        {
            this.toolTipController.SetToolTip(this.phoneTextEdit, toolTip);
        }

        /// <summary>
        /// Only stores the callback; the tooltip changes on the next UpdateToolTip call.
        /// </summary>
        public void SetToolTipSource(Func<PhoneListEditor, String> source)
        {
            toolTipSource = source;
        }

        [System.ComponentModel.Browsable(true)]
        public String CaptionText
        {
            get
            {
                return captionLabel.Text;
            }
            set
            {
                captionLabel.Text = value;
            }

        }

        /// <summary>
        /// With no callback set, the list keeps whatever tooltip it already has.
        /// </summary>
        protected void UpdateToolTip()
        {
            if (toolTipSource != null)
            {
                this.toolTipController.SetToolTip(this.phoneListBox, toolTipSource(this));
            }
        }

        private void OnAddClick(object sender, EventArgs e)
        {
            // A non-string EditValue becomes null here and nothing is added, though the edit box
            // is still cleared below.
            var phone = this.PhoneEdit.EditValue as string;
            if (phone != null)
            {
                if (!string.IsNullOrWhiteSpace(phone))
                {
                    // Text that fails the resource pattern is dropped without a message.
                    if (System.Text.RegularExpressions.Regex.IsMatch(phone, ResourceStrings.GetString2(364599)))
                    {
                        // With no selection the phone goes to the top of the list; with a
                        // selection it replaces that entry in place.
                        if (this.phoneListBox.SelectedItem == null)
                        {
                            this.phoneListBox.Items.Insert(0, new LookupItem
                            {
                                Id = 0,
                                Value = phone
                            });
                            // Clearing the selection ends edit mode, so the next add inserts
                            // again.
                            this.phoneListBox.SelectedIndex = -1;
                            this.addButton.ImageOptions.Image = global::LIS.Properties.Resources.Add;
                            UpdateToolTip();
                        }
                        else
                        {
                            var item = (new LookupItem
                            {
                                Id = 0,
                                Value = phone
                            });
                            this.phoneListBox.Items[this.phoneListBox.SelectedIndex] = item;
                            this.addButton.ImageOptions.Image = global::LIS.Properties.Resources.Add;
                            this.phoneListBox.SelectedIndex = -1;
                            this.removeButton.Enabled = false;
                        }
                    }
                }
            }
            // Runs on every path, so rejected input is discarded as well.
            this.PhoneEdit.Text = string.Empty;
        }

        private void OnRemoveClick(object sender, EventArgs e)
        {
            if (this.phoneListBox.SelectedIndex >= 0)
            {
                // Guards against a selected index past the end before removing.
                if (this.phoneListBox.SelectedIndex < this.phoneListBox.ItemCount)
                {
                    this.phoneListBox.Items.RemoveAt(this.phoneListBox.SelectedIndex);
                }
            }
            // Returns to insert mode whether or not anything was removed.
            this.addButton.ImageOptions.Image = global::LIS.Properties.Resources.Add;
            this.phoneListBox.SelectedIndex = -1;
            this.removeButton.Enabled = false;
            this.PhoneEdit.Text = string.Empty;
            UpdateToolTip();
        }

        /// <summary>
        /// Unlike Reset, this leaves the add icon and the list tooltip unchanged.
        /// </summary>
        private void OnResetClick(object sender, EventArgs e)
        {
            this.phoneTextEdit.Text = string.Empty;
            this.phoneListBox.Items.Clear();
            this.removeButton.Enabled = false;
        }

        private void OnListKeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete)
            {
                // Delete in the list behaves the same as the remove button.
                OnRemoveClick(sender, e);
            }
        }

        private void OnListSelectedValueChanged(object sender, EventArgs e)
        {
            if (this.phoneListBox.SelectedItem != null)
            {
                this.removeButton.Enabled = true;
                this.addButton.ImageOptions.Image = global::LIS.Properties.Resources.Add;
                // Loads the selected entry into the edit box so it can be changed and written back
                // by an add.
                this.PhoneEdit.Text = this.phoneListBox.SelectedItem.ToString();
            }
            else
            {
                this.removeButton.Enabled = false;
            }
        }

        protected void OnEditKeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                // When the list is disabled, Enter is left for normal handling.
                if (this.phoneListBox.Enabled)
                {
                    // Stops further handling of the Enter key press once it has been used to add.
                    e.SuppressKeyPress = true;
                    OnAddClick(sender, e);
                    // Puts focus back in the edit box so the next number can be typed right away.
                    this.phoneTextEdit.Select();
                }
            }
        }
    }
}
