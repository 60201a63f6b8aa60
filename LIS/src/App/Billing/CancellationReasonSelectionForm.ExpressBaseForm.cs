/*
 * Shows a fixed-size dialog holding one lookup panel of cancellation reasons and a Cancel button,
 * and exposes the panel's selection as a set of ids. The constructor builds the controls, wires
 * the button, and overrides some of the panel's designer settings. Outside the designer it then
 * loads the reason data into the panel. Callers read or assign SelectedIds. Assigning first resets
 * the panel and then applies the new ids. The Cancel button only closes the form.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.Data;
using MIVITIX.Core.DataTransferObjects.OrderEntry;

namespace App.Billing
{
    /// <summary>
    /// This Form is used to select a predefined Cancellation Reason
    /// </summary>
    internal class CancellationReasonForm : ScannerForm
    {
        /// <summary>
        /// Default constructor of the CancellationReasonForm class
        /// </summary> 
        public CancellationReasonForm()
        {
            this.InitializeComponent();

            // Events
            this.cancelButton.Click += new System.EventHandler(this.CancelButton_Click);

            // UI
            this.searchableComboBox.ConfigureSelection();
            // These override values that InitializeComponent set to true, so at runtime the panel
            // shows no check panel, no required mark and no caption.
            this.searchableComboBox.ShowCheckPanel = false;
            this.searchableComboBox.ShowRequiredMark = false;
            this.searchableComboBox.CaptionText = string.Empty;

            // When the designer creates the form, the constructor stops here, so only runtime
            // instances set up the panel's data source.
            if (LicenseManager.UsageMode == LicenseUsageMode.Designtime)
            {
                return;
            }

            this.PopulateCancellationReasons();
        }

        /// <summary>
        /// Gets or sets the selected Cancellation Reason Ids
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]  
        public IEnumerable<int> SelectedIds
        {
            get
            {
                // The ids come straight from the panel's SelectedIdsView, so the getter reflects
                // whatever is checked in the panel at the moment it is read.
                return this.searchableComboBox.SelectedIdsView;
            }
            set
            {
                // The panel is reset through ResetSelection before the given ids are applied, so
                // the assigned ids are set on a freshly reloaded selection.
                this.ResetSelection();
                this.searchableComboBox.SetSelectedIds(value);
            }
        }

        /// <summary>
        /// Clear out the current selection
        /// </summary>
        public void ResetSelection()
        {
            // SelectedIds' setter also calls this, so any change here affects every assignment of
            // ids.
            this.searchableComboBox.ReloadSelection();
        }

        /// <summary>
        /// This is the implementation of the Dispose abstract method 
        /// </summary>
        /// <param name="disposing">True if we are disposing resources</param>
        protected override void Dispose(bool disposing)
        {
            // InitializeComponent never assigns components, so it can be null and is checked
            // first. The base class is always disposed, whatever the value of disposing.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Populate the lookup panel with the Cancellation Reasons
        /// </summary>
        private void PopulateCancellationReasons()
        {
            // The relation starts with an empty ListIds list and is handed to the panel as its
            // source relation.
            CancellationReasonDbRelation cancellationReasonRelation = new CancellationReasonDbRelation() 
            { 
                ListIds = new List<int>() 
            };

            // The query sorts on Code, Name and ActiveDisplay in descending order. ActiveDisplay's
            // caption comes from a resource string. Configure then gives the grid Code and Name
            // columns.
            this.searchableComboBox.SetSource<CancellationReasonDTO, CancellationReasonForm2>(cancellationReasonRelation, "", query =>
            {
                query.SortBy(columns => columns
                        .AddEditableColumn(x => x.Code)
                        .AddEditableColumn(x => x.Name)
                        .AddEditableColumn(x => x.ActiveDisplay, column => column.WithCaption(ResourceStrings.GetString2(13842))), ColumnSortOrder.Descending)
                    .ThenSortBy(columns => columns
                        .AddEditableColumn(x => x.Code)
                        .AddEditableColumn(x => x.Name)
                        .AddEditableColumn(x => x.ActiveDisplay, column => column.WithCaption(ResourceStrings.GetString2(13842))), ColumnSortOrder.Descending);
            }).Configure<CancellationReasonDTO>(grid => grid
                .AddEditableColumn(x => x.Code)
                .AddEditableColumn(x => x.Name));

            // These run only after the source is set, so the layout refresh sees the configured
            // columns. The panel is also given this form as its owner.
            this.searchableComboBox.RefreshLayout();
            this.searchableComboBox.SetOwnerForm(this);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.searchableComboBox = new LookupPanel();
            this.cancelButton = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.RequiredErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.RecommendedErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.HeaderPanel)).BeginInit();
            this.SuspendLayout();
            // 
            // HeaderPanel
            // 
            this.HeaderPanel.Appearance.BackColor = System.Drawing.Color.FromArgb(((byte)(204)), ((byte)(204)), ((byte)(204)));
            this.HeaderPanel.Appearance.Options.UseBackColor = true;
            this.HeaderPanel.Size = new System.Drawing.Size(369, 4);
            // 
            // searchableComboBox
            // 
            this.searchableComboBox.CaptionText = "";
            this.searchableComboBox.SelectAll = false;
            this.searchableComboBox.IgnoredOnSearch = true;
            this.searchableComboBox.Location = new System.Drawing.Point(0, 3);
            this.searchableComboBox.Margin = new System.Windows.Forms.Padding(0);
            this.searchableComboBox.Name = "searchableComboBox";
            this.searchableComboBox.ShowCheckPanel = true;
            this.searchableComboBox.ShowSelectColumn = true;
            this.searchableComboBox.ShowRequiredMark = true;
            this.searchableComboBox.Size = new System.Drawing.Size(366, 229);
            this.searchableComboBox.TabIndex = 1;
            this.searchableComboBox.ExcludeInactive = false;
            this.searchableComboBox.UseSelectable = false;
            // 
            // cancelButton
            // 
            this.cancelButton.Location = new System.Drawing.Point(291, 235);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(75, 23);
            this.cancelButton.TabIndex = 2;
            this.cancelButton.Text = "Cancel";
            // 
            // CancellationReasonForm
            // 
            this.Appearance.BackColor = System.Drawing.Color.White;
            this.Appearance.ForeColor = System.Drawing.Color.Black;
            this.Appearance.Options.UseBackColor = true;
            this.Appearance.Options.UseFont = true;
            this.Appearance.Options.UseForeColor = true;
            this.Appearance.Options.UseTextOptions = true;
            this.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(369, 260);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.searchableComboBox);
            this.MaximumSize = new System.Drawing.Size(403, 322);
            this.MinimumSize = new System.Drawing.Size(403, 322);
            this.Name = "CancellationReasonSelectionForm";
            this.SizeCustomGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.Text = "";
            this.Controls.SetChildIndex(this.HeaderPanel, 0);
            this.Controls.SetChildIndex(this.searchableComboBox, 0);
            this.Controls.SetChildIndex(this.cancelButton, 0);
            ((System.ComponentModel.ISupportInitialize)(this.RequiredErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.RecommendedErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.HeaderPanel)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        /// <summary>
        /// Event handler for when the Cancel button is clicked
        /// </summary>
        /// <param name="sender">Identifies the object that calls this method</param>
        /// <param name="e">Is used for passing event data to a method</param>
        private void CancelButton_Click(object sender, EventArgs e)
        {
            // Closing changes nothing in the panel, so SelectedIds still returns whatever is
            // checked when the form closes.
            this.Close();
        }

        /// <summary>
        /// Required designer variable
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Contains the Cancellation Reason lookup panel
        /// </summary>
        private LookupPanel searchableComboBox;

        /// <summary>
        /// Contains the Cancel button
        /// </summary>
        private DevExpress.XtraEditors.SimpleButton cancelButton;
    }
}
