/*
 * A captioned editor for a list of short text values: the user types into a masked text box and
 * adds, edits or removes entries in a multi-select list below it. Entries are held in the list as
 * LookupItem objects, with Id 0 for new ones, and ItemTexts and TagItems read and load them from
 * outside. Selecting an entry copies its text into the input, which switches the add action from
 * inserting to replacing that entry until the selection is cleared. Inserts, removals and bulk
 * loads recompute the list's tooltip through an optional callback. Search mode locks editing but
 * leaves the input readable as SearchText.
 */
namespace App.Billing {
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;
    using DevExpress.Utils;
    using DevExpress.XtraEditors;
    using DevExpress.XtraEditors.Mask;
    using LIS;
    using LIS.Express.Controls;
    
    
    internal class TagEditorControl : ExpressControlBase, ISearchModeToggle {
        
        /// <summary>
        /// Assigned the same TextEdit as valueTextEdit in the constructor, so handlers read and
        /// clear the input through either name.
        /// </summary>
        protected DevExpress.XtraEditors.TextEdit InputText;
        
        /// <summary>
        /// Callback that RefreshTooltip invokes with this control to compute the list box tooltip;
        /// while null, the tooltip is left unchanged.
        /// </summary>
        private System.Func<TagEditorControl, string> tooltipSource;
        
        private string caption;
        
        private System.ComponentModel.IContainer components;
        
        private DevExpress.XtraEditors.SimpleButton removeButton;
        
        private DevExpress.XtraEditors.ListBoxControl valuesListBox;
        
        private DevExpress.Utils.ToolTipController toolTipController;
        
        private DevExpress.XtraEditors.TextEdit valueTextEdit;
        
        private DevExpress.XtraEditors.LabelControl titleLabel;
        
        private DevExpress.XtraEditors.PanelControl headerPanel;
        
        private DevExpress.XtraEditors.PanelControl inputPanel;
        
        private DevExpress.XtraEditors.PanelControl buttonPanel;
        
        private DevExpress.XtraEditors.SimpleButton resetButton;
        
        private DevExpress.XtraEditors.PanelControl listPanel;
        
        private DevExpress.XtraEditors.SimpleButton addButton;
        
        /// <summary>
        /// MultiExtended lets the user select several entries so OnRemoveClick can delete them
        /// together.
        /// </summary>
        public TagEditorControl() {
            this.InitializeComponent();
            this.InputText = this.valueTextEdit;
            this.valuesListBox.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
        }
        
        public System.Collections.Generic.IEnumerable<string> ItemTexts {
            get {
                // Uses each entry's ToString, so the result follows the entry's display text
                // rather than reading its Value field directly.
                return System.Linq.Enumerable.Select(
                            valuesListBox.Items.Cast<object>(), 
                            text => text.ToString());
            }
            // Replaces the whole list; each text becomes a new LookupItem with Id 0, so ids from
            // an earlier load are lost.
            set {
                this.valuesListBox.Items.Clear();
                List<LookupItem> items = new List<LookupItem>();
                foreach (string text in value) {
                    items.Add(new LookupItem {
                                Id = 0, 
                                Value = text
                            });
                }
                this.valuesListBox.Items.AddRange(
                    items.Cast<object>().ToArray());
                this.RefreshTooltip();
            }
        }
        
        public System.Collections.Generic.IEnumerable<LookupItem> TagItems {
            get {
                // Entries that are not LookupItem are wrapped in a new one with Id 0 and their
                // display text, so callers always receive LookupItem objects.
                foreach (object entry in this.valuesListBox.Items) {
                    if ((entry is LookupItem)) {
                        yield return entry as LookupItem;
                    }
                    else {
                        LookupItem item = new LookupItem();
                        item.Id = 0;
                        item.Value = entry.ToString();
                        yield return item;
                    }
                }
            }
            // Unlike the ItemTexts setter, this appends to the existing entries without clearing
            // them and keeps each item's Id; it also clears the input and the selection.
            set {
                foreach (LookupItem item in value) {
                    int index = this.valuesListBox.Items.Add(
                        item);
                }
                this.valueTextEdit.Text = string.Empty;
                this.valuesListBox.SelectedIndex = -1;
                this.RefreshTooltip();
            }
        }
        
        /// <summary>
        /// Empties the list and the input and puts the add button back on its Add image.
        /// </summary>
        public void ResetEditor() {
            this.valuesListBox.Items.Clear();
            this.InputText.Text = "";
            this.addButton.ImageOptions.Image = global::LIS.Properties.Resources.Add;
            this.removeButton.Enabled = false;
            this.RefreshTooltip();
        }
        
        public DevExpress.XtraEditors.TextEdit InputEditor {
            get {
                return this.valueTextEdit;
            }
        }
        
        /// <summary>
        /// Caption keeps its own copy of the title, so if CaptionText later changes the label,
        /// Caption still returns the earlier value.
        /// </summary>
        public string Caption {
            get {
                return this.caption;
            }
            set {
                this.caption = value;
                this.titleLabel.Text = this.caption;
            }
        }
        
        /// <summary>
        /// Sets the tooltip on the input box; RefreshTooltip sets a separate one on the list box.
        /// </summary>
        public void SetTooltipText(string text) {
            this.toolTipController.SetToolTip(this.valueTextEdit, text);
        }
        
        public void SetTooltipSource(System.Func<TagEditorControl, string> source) {
            this.tooltipSource = source;
        }
        
        [DefaultValue(true)]
        [Browsable(true)]
        public bool CaptionVisible {
            get {
                return this.titleLabel.Visible;
            }
            set {
                this.titleLabel.Visible = value;
            }
        }
        
        [Browsable(true)]
        public string CaptionText {
            get {
                return this.titleLabel.Text;
            }
            set {
                this.titleLabel.Text = value;
            }
        }
        
        protected void RefreshTooltip() {
            if ((this.tooltipSource != null)) {
                this.toolTipController.SetToolTip(
                    this.valuesListBox, 
                    this.tooltipSource(this));
            }
        }

        /// <summary>
        /// Empty or whitespace-only input adds nothing, but the input is cleared at the end on
        /// every path.
        /// </summary>
        private void OnAddClick(object sender, System.EventArgs e) {
            if ((string.IsNullOrEmpty(this.InputText.Text) == false)) {
                if ((string.IsNullOrWhiteSpace(this.InputText.Text) == false)) {
                    string text = this.InputText.Text.Trim();
                    // With no selection the trimmed text is inserted at the top. For example, with
                    // entries C and B, input "  B " trims to B, matches an existing Value and is
                    // dropped, while input "A" gives the order A, C, B.
                    if ((this.valuesListBox.SelectedItem == null)) {
                        // An empty list cannot hold a duplicate, so the text is inserted without
                        // checking.
                        if ((this.valuesListBox.Items.Count == 0)) {
                            this.valuesListBox.Items.Insert(
                                0, 
                                new LookupItem {
                                            Id = 0, 
                                            Value = text
                                        });
                            this.valuesListBox.SelectedIndex = -1;
                            this.addButton.ImageOptions.Image = 
                                global::LIS.Properties.Resources.Add;
                            this.RefreshTooltip();
                        }
                        else {
                            // Duplicates are detected by exact, case-sensitive comparison against
                            // each entry's Value.
                            if ((this.valuesListBox.Items.Cast<LookupItem>().Any(item => 
                                        (item.Value == text)) 
                                        == false)) {
                                this.valuesListBox.Items.Insert(
                                    0, 
                                    new LookupItem {
                                                Id = 0, 
                                                Value = text
                                            });
                                this.valuesListBox.SelectedIndex = -1;
                                this.addButton.ImageOptions.Image = 
                                    global::LIS.Properties.Resources.Add;
                                this.RefreshTooltip();
                            }
                        }
                    }
                    else {
                        // With a selection this is edit mode: the entry at SelectedIndex is
                        // replaced by a new LookupItem that carries the old Id and the new text,
                        // and the selection is then cleared to return to insert mode.
                        LookupItem item = 
                            this.valuesListBox.Items[this.valuesListBox.SelectedIndex] as LookupItem;
                        if ((item != null)) {
                            LookupItem updated = new LookupItem {
                                        Id = item.Id, 
                                        Value = text
                                    };
                            this.valuesListBox.Items[this.valuesListBox.SelectedIndex] = updated;
                            this.addButton.ImageOptions.Image = global::LIS.Properties.Resources.Add;
                            this.valuesListBox.SelectedIndex = -1;
                            this.removeButton.Enabled = false;
                        }
                    }
                }
            }
            this.InputText.Text = "";
        }

        /// <summary>
        /// Deletes every selected entry, then resets the input, selection and buttons whether or
        /// not anything was removed.
        /// </summary>
        private void OnRemoveClick(object sender, System.EventArgs e) {
            if ((this.valuesListBox.SelectedItems.Count >= 0)) {
                // The selection is copied to a list first, because removing entries changes the
                // live SelectedItems collection being enumerated.
                foreach (object entry in this.valuesListBox.SelectedItems.Cast<object>().ToList()) {
                    this.valuesListBox.Items.Remove(entry);
                }
            }
            this.addButton.ImageOptions.Image = global::LIS.Properties.Resources.Add;
            this.valuesListBox.SelectedIndex = -1;
            this.removeButton.Enabled = false;
            this.InputText.Text = "";
            this.RefreshTooltip();
        }

        /// <summary>
        /// Leaves the entries untouched; clearing the selection only takes the add action out of
        /// edit mode.
        /// </summary>
        private void OnResetClick(object sender, System.EventArgs e) {
            this.valueTextEdit.Text = string.Empty;
            this.valuesListBox.SelectedIndex = -1;
            this.removeButton.Enabled = false;
        }

        /// <summary>
        /// Delete in the list behaves like the remove button.
        /// </summary>
        private void OnListKeyDown(object sender, System.Windows.Forms.KeyEventArgs e) {
            if ((e.KeyCode == System.Windows.Forms.Keys.Delete)) {
                this.OnRemoveClick(sender, e);
            }
        }

        /// <summary>
        /// Copying the selected entry's text into the input is what puts OnAddClick into replace
        /// mode. Setting SelectedIndex to -1 can also raise this event, and the null check ignores
        /// that case.
        /// </summary>
        private void OnListSelectedValueChanged(object sender, System.EventArgs e) {
            if ((this.valuesListBox.SelectedItem != null)) {
                this.removeButton.Enabled = true;
                this.addButton.ImageOptions.Image = global::LIS.Properties.Resources.Add;
                this.InputText.Text = this.valuesListBox.SelectedItem.ToString();
            }
        }

        /// <summary>
        /// Enter adds or replaces only while the list is enabled, so it does nothing in search
        /// mode. Suppressing the key press stops Enter from reaching the text box, and Select
        /// returns focus to it.
        /// </summary>
        protected void OnInputKeyDown(object sender, System.Windows.Forms.KeyEventArgs e) {
            if ((e.KeyCode == System.Windows.Forms.Keys.Return)) {
                if (this.valuesListBox.Enabled) {
                    e.SuppressKeyPress = true;
                    this.OnAddClick(sender, e);
                    this.valueTextEdit.Select();
                }
            }
        }
        
        /// <summary>
        /// The input box stays enabled, so the user can still type text that is read through
        /// SearchText.
        /// </summary>
        public void ToSearchMode() {
            this.addButton.Enabled = false;
            this.removeButton.Enabled = false;
            this.resetButton.Enabled = false;
            this.valuesListBox.Enabled = false;
        }
        
        /// <summary>
        /// Re-enables every control that ToSearchMode disabled.
        /// </summary>
        public void CancelSearchMode() {
            this.addButton.Enabled = true;
            this.removeButton.Enabled = true;
            this.resetButton.Enabled = true;
            this.valuesListBox.Enabled = true;
        }
        
        /// <summary>
        /// Always reports false; any value assigned to it is discarded.
        /// </summary>
        public bool IgnoredOnSearch {
            get {
                return false;
            }
            set {
            }
        }
        
        public string SearchText {
            get {
                return this.valueTextEdit.Text;
            }
        }
        
        /// <summary>
        /// components owns the tooltip controller, so disposing components also releases that
        /// controller.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing) {
                if ((this.components != null)) {
                    this.components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout: the title is docked at the top, then a header panel in which the
        /// input fills the space and the three buttons dock to the right, then the list panel fills
        /// the rest. The add button starts with a different image, which the handlers later replace
        /// with the Add image. The remove button starts disabled until an entry is selected.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            this.addButton = new DevExpress.XtraEditors.SimpleButton();
            this.removeButton = new DevExpress.XtraEditors.SimpleButton();
            this.valuesListBox = new DevExpress.XtraEditors.ListBoxControl();
            this.toolTipController = new DevExpress.Utils.ToolTipController(this.components);
            this.valueTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.titleLabel = new DevExpress.XtraEditors.LabelControl();
            this.headerPanel = new DevExpress.XtraEditors.PanelControl();
            this.inputPanel = new DevExpress.XtraEditors.PanelControl();
            this.buttonPanel = new DevExpress.XtraEditors.PanelControl();
            this.resetButton = new DevExpress.XtraEditors.SimpleButton();
            this.listPanel = new DevExpress.XtraEditors.PanelControl();
            ((System.ComponentModel.ISupportInitialize)(this.valuesListBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.valueTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.headerPanel)).BeginInit();
            this.headerPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.inputPanel)).BeginInit();
            this.inputPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.buttonPanel)).BeginInit();
            this.buttonPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.listPanel)).BeginInit();
            this.listPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // addButton
            // 
            this.addButton.Appearance.BorderColor = System.Drawing.Color.Transparent;
            this.addButton.Appearance.Options.UseBorderColor = true;
            this.addButton.ImageOptions.Image = global::LIS.Properties.Resources.Add404040;
            this.addButton.Location = new System.Drawing.Point(2, 1);
            this.addButton.Name = "btnAdd";
            this.addButton.Size = new System.Drawing.Size(23, 23);
            this.addButton.TabIndex = 0;
            this.addButton.TabStop = false;
            this.addButton.Click += new System.EventHandler(this.OnAddClick);
            // 
            // removeButton
            // 
            this.removeButton.Appearance.BorderColor = System.Drawing.Color.Transparent;
            this.removeButton.Appearance.Options.UseBorderColor = true;
            this.removeButton.Enabled = false;
            this.removeButton.ImageOptions.Image = global::LIS.Properties.Resources.Minus;
            this.removeButton.Location = new System.Drawing.Point(28, 1);
            this.removeButton.Name = "btnMinus";
            this.removeButton.Size = new System.Drawing.Size(23, 23);
            this.removeButton.TabIndex = 2;
            this.removeButton.TabStop = false;
            this.removeButton.Click += new System.EventHandler(this.OnRemoveClick);
            // 
            // lstV_Values
            // 
            this.valuesListBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.valuesListBox.Location = new System.Drawing.Point(0, 6);
            this.valuesListBox.Name = "lstV_Values";
            this.valuesListBox.Size = new System.Drawing.Size(384, 201);
            this.valuesListBox.TabIndex = 0;
            this.valuesListBox.SelectedValueChanged += new System.EventHandler(this.OnListSelectedValueChanged);
            this.valuesListBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnListKeyDown);
            // 
            // txtV_Value
            // 
            this.valueTextEdit.Dock = System.Windows.Forms.DockStyle.Fill;
            this.valueTextEdit.Location = new System.Drawing.Point(0, 2);
            this.valueTextEdit.Name = "txtV_Value";
            this.valueTextEdit.Properties.Mask.EditMask = "(?\\s*(\\w)+)*\\s*";
            this.valueTextEdit.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
            this.valueTextEdit.Size = new System.Drawing.Size(305, 20);
            this.valueTextEdit.TabIndex = 0;
            this.valueTextEdit.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnInputKeyDown);
            // 
            // lblTitle
            // 
            this.titleLabel.Appearance.FontSizeDelta = 1;
            this.titleLabel.Appearance.ForeColor = System.Drawing.SystemColors.ControlText;
            this.titleLabel.Appearance.Options.UseFont = true;
            this.titleLabel.Appearance.Options.UseForeColor = true;
            this.titleLabel.Dock = System.Windows.Forms.DockStyle.Top;
            this.titleLabel.Location = new System.Drawing.Point(0, 0);
            this.titleLabel.Name = "lblTitle";
            this.titleLabel.Padding = new System.Windows.Forms.Padding(3);
            this.titleLabel.Size = new System.Drawing.Size(97, 20);
            this.titleLabel.TabIndex = 7;
            this.titleLabel.Text = "Values";
            // 
            // panelControl1
            // 
            this.headerPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.headerPanel.Controls.Add(this.inputPanel);
            this.headerPanel.Controls.Add(this.buttonPanel);
            this.headerPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.headerPanel.Location = new System.Drawing.Point(0, 20);
            this.headerPanel.Name = "panelControl1";
            this.headerPanel.Size = new System.Drawing.Size(384, 25);
            this.headerPanel.TabIndex = 10;
            // 
            // panelControl3
            // 
            this.inputPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.inputPanel.Controls.Add(this.valueTextEdit);
            this.inputPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.inputPanel.Location = new System.Drawing.Point(0, 0);
            this.inputPanel.Name = "panelControl3";
            this.inputPanel.Padding = new System.Windows.Forms.Padding(0, 2, 2, 2);
            this.inputPanel.Size = new System.Drawing.Size(307, 25);
            this.inputPanel.TabIndex = 11;
            // 
            // panelControl4
            // 
            this.buttonPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.buttonPanel.Controls.Add(this.resetButton);
            this.buttonPanel.Controls.Add(this.addButton);
            this.buttonPanel.Controls.Add(this.removeButton);
            this.buttonPanel.Dock = System.Windows.Forms.DockStyle.Right;
            this.buttonPanel.Location = new System.Drawing.Point(307, 0);
            this.buttonPanel.Name = "panelControl4";
            this.buttonPanel.Size = new System.Drawing.Size(77, 25);
            this.buttonPanel.TabIndex = 11;
            // 
            // btnReset
            // 
            this.resetButton.Appearance.BorderColor = System.Drawing.Color.Transparent;
            this.resetButton.Appearance.Options.UseBorderColor = true;
            this.resetButton.ImageOptions.Image = global::LIS.Properties.Resources.reset_oclimg16;
            this.resetButton.Location = new System.Drawing.Point(54, 1);
            this.resetButton.Name = "btnReset";
            this.resetButton.Size = new System.Drawing.Size(23, 23);
            this.resetButton.TabIndex = 3;
            this.resetButton.TabStop = false;
            this.resetButton.Click += new System.EventHandler(this.OnResetClick);
            // 
            // panelControl5
            // 
            this.listPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.listPanel.Controls.Add(this.valuesListBox);
            this.listPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listPanel.Location = new System.Drawing.Point(0, 45);
            this.listPanel.Name = "panelControl5";
            this.listPanel.Padding = new System.Windows.Forms.Padding(0, 6, 0, 0);
            this.listPanel.Size = new System.Drawing.Size(384, 207);
            this.listPanel.TabIndex = 11;
            // 
            // LstV_Values
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.listPanel);
            this.Controls.Add(this.headerPanel);
            this.Controls.Add(this.titleLabel);
            this.Name = "LstV_Values";
            this.Size = new System.Drawing.Size(384, 252);
            ((System.ComponentModel.ISupportInitialize)(this.valuesListBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.valueTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.headerPanel)).EndInit();
            this.headerPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.inputPanel)).EndInit();
            this.inputPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.buttonPanel)).EndInit();
            this.buttonPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.listPanel)).EndInit();
            this.listPanel.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
