/*
 * A dialog that lets the user pick medications from a searchable lookup grid and hands back the
 * chosen ids. The constructor builds the controls, binds the lookup panel to medication records
 * with its sort and grid columns, and wires the select button to close the form. Callers can
 * preload a selection with SetSelectedIds, show the form, then read GetSelectedIds. The selection
 * state is held by the lookup panel.
 */
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using MIVITIX.Core.DataTransferObjects.Common.Medications;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace App.Billing
{
    internal class MedicationPickerForm : ScannerForm
    {
        private IContainer components;
        private LookupPanel _search;
        private PanelControl pnlButtons;
        private SimpleButton btnSelect;
        private SimpleButton btnClose;

        public MedicationPickerForm(int clientId) : this()
        {
        }

        public MedicationPickerForm()
        {
            InitializeComponent();

            // Fill must run after InitializeComponent, because it configures _search, which exists
            // only once that method has created it.
            Fill();

            btnSelect.Click += BtnSelect_Click;
        }

        private void Fill()
        {
            var relation = new MedicationRelation
            {
                ListIds = new List<int>()
            };

            // Binds the panel to medication records through a relation whose id list starts empty.
            // Results sort descending on the code, name and active columns, and the grid shows
            // code and name.
            _search.SetSource<MedicationDTO, MedicationEditForm>(relation, ResourceStrings.GetString2(47510), query => query
                    .SortBy(columns => columns
                        .AddEditableColumn(dto => dto.Code, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                        .AddEditableColumn(dto => dto.Name, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                        .AddEditableColumn(dto => dto.ActiveDisplay, column => column.WithCaption("Active"), null, null, null, null, false, Priority2.None, null, null, null, null, false),
                        ColumnSortOrder.Descending)
                    .ThenSortBy(columns => columns
                        .AddEditableColumn(dto => dto.Code, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                        .AddEditableColumn(dto => dto.Name, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                        .AddEditableColumn(dto => dto.ActiveDisplay, column => column.WithCaption("Active"), null, null, null, null, false, Priority2.None, null, null, null, null, false),
                        ColumnSortOrder.Descending))
                .Configure<MedicationDTO>(grid => grid
                    .AddEditableColumn(dto => dto.Code, null, null, null, null)
                    .AddEditableColumn(dto => dto.Name, null, null, null, null));

            _search.RefreshLayout();
        }

        public void ReloadMedications()
        {
            _search.ReloadSelection();
        }

        /// <summary>
        /// Both calls are made so the panel stores the ids and also applies them to what it shows.
        /// </summary>
        public void SetSelectedIds(IList<int> qcIds)
        {
            _search.SetSelectedIds(qcIds);
            _search.ApplyIds(qcIds);
        }

        public IEnumerable<int> GetSelectedIds()
        {
            // Reads the selection held by the panel; the form keeps no id list of its own.
            return _search.SelectedIdsView;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            _search = new LookupPanel();
            pnlButtons = new PanelControl();
            btnSelect = new SimpleButton();
            btnClose = new SimpleButton();
            ((ISupportInitialize)RequiredErrorProvider).BeginInit();
            ((ISupportInitialize)RecommendedErrorProvider).BeginInit();
            ((ISupportInitialize)HeaderPanel).BeginInit();
            ((ISupportInitialize)pnlButtons).BeginInit();
            pnlButtons.SuspendLayout();
            SuspendLayout();
            // 
            // HeaderPanel
            // 
            HeaderPanel.Appearance.BackColor = Color.FromArgb(204, 204, 204);
            HeaderPanel.Appearance.Options.UseBackColor = true;
            HeaderPanel.Size = new Size(340, 4);
            // 
            // _search
            // 
            _search.CaptionText = ResourceStrings.GetString2(17459);
            _search.SelectAll = false;
            _search.Dock = DockStyle.Fill;
            _search.IgnoredOnSearch = true;
            _search.Location = new Point(0, 4);
            _search.Margin = new System.Windows.Forms.Padding(0);
            _search.Name = ResourceStrings.GetString2(322114);
            _search.ShowCheckPanel = false;
            _search.ShowSelectColumn = false;
            _search.ShowRequiredMark = false;
            _search.Size = new Size(340, 185);
            _search.TabIndex = 0;
            _search.ExcludeInactive = false;
            _search.UseSelectable = false;
            // 
            // pnlButtons
            // 
            pnlButtons.BorderStyle = BorderStyles.NoBorder;
            pnlButtons.Controls.Add(btnSelect);
            pnlButtons.Dock = DockStyle.Bottom;
            pnlButtons.Location = new Point(0, 189);
            pnlButtons.Name = ResourceStrings.GetString2(150342);
            pnlButtons.Padding = new System.Windows.Forms.Padding(6, 6, 0, 6);
            pnlButtons.Size = new Size(340, 34);
            pnlButtons.TabIndex = 1;
            // 
            // btnSelect
            // 
            btnSelect.Appearance.FontSizeDelta = 1;
            btnSelect.Appearance.Options.UseFont = true;
            btnSelect.DialogResult = DialogResult.OK;
            btnSelect.Dock = DockStyle.Right;
            btnSelect.Location = new Point(265, 6);
            btnSelect.Name = ResourceStrings.GetString2(109029);
            btnSelect.Size = new Size(75, 22);
            btnSelect.TabIndex = 0;
            btnSelect.Text = ResourceStrings.GetString2(108172);
            // 
            // btnClose
            // 
            btnClose.Appearance.FontSizeDelta = 1;
            btnClose.DialogResult = DialogResult.OK;
            btnClose.Appearance.Options.UseFont = true;
            btnClose.Dock = DockStyle.Right;
            btnClose.Location = new Point(265, 6);
            btnClose.Name = ResourceStrings.GetString2(14471);
            btnClose.Size = new Size(75, 22);
            btnClose.TabIndex = 0;
            btnClose.Text = ResourceStrings.GetString2(108172);
            // 
            // MedicationPickerForm
            // 
            Appearance.BackColor = Color.White;
            Appearance.ForeColor = Color.Black;
            Appearance.Options.UseBackColor = true;
            Appearance.Options.UseFont = true;
            Appearance.Options.UseForeColor = true;
            Appearance.Options.UseTextOptions = true;
            Appearance.TextOptions.HAlignment = HorzAlignment.Far;
            AutoScaleDimensions = new SizeF(6f, 13f);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(340, 223);
            Controls.Add(_search);
            Controls.Add(pnlButtons);
            Name = ResourceStrings.GetString2(322155);
            Text = ResourceStrings.GetString2(17459);
            Controls.SetChildIndex(HeaderPanel, 0);
            Controls.SetChildIndex(pnlButtons, 0);
            Controls.SetChildIndex(_search, 0);
            ((ISupportInitialize)RequiredErrorProvider).EndInit();
            ((ISupportInitialize)RecommendedErrorProvider).EndInit();
            ((ISupportInitialize)HeaderPanel).EndInit();
            ((ISupportInitialize)pnlButtons).EndInit();
            pnlButtons.ResumeLayout(false);
            ResumeLayout(false);
        }

        /// <summary>
        /// The button's DialogResult is OK, so a caller using ShowDialog gets OK when this closes
        /// the form.
        /// </summary>
        private void BtnSelect_Click(object sender, System.EventArgs e)
        {
            Close();
        }
    }
}
