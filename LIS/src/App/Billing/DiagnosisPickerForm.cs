/*
 * Shows a dialog for picking diagnosis records from a lookup grid, optionally limited to given ids
 * and a maximum number of selections. The constructor builds the controls, binds a PickerState
 * filter and OK handler, then hands the relation and cached grid delegates from DelegateCache to
 * the lookup panel. Callers can preload a selection with SetSelectedIds and read the result
 * through GetSelectedIds or GetSelectedDiagnoses.
 */
namespace App.Billing
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows.Forms;
    using DevExpress.Data;
    using DevExpress.XtraEditors;
    using MIVITIX.Core.DataTransferObjects.Billing.Diagnosis;

    internal class DiagnosisPickerForm : ScannerForm
    {
        /// <summary>
        /// A null allowedIds leaves the relation unfiltered; a maxSelectionCount of zero or less
        /// keeps the panel's own limit.
        /// </summary>
        public DiagnosisPickerForm(IEnumerable<int> allowedIds = null, int maxSelectionCount = 0)
        {
            // PickerState carries the id list and this form, so the filter predicate and the click
            // handler can be bound to its methods.
            PickerState state = new PickerState();
            state.allowedIds = allowedIds;
            state.owner = this;
            // Must run before any use of lookupPanel or okButton, because it creates them.
            InitializeComponent();
            diagnosisRelation = new DiagnosisRelation();
            if (state.allowedIds != null)
            {
                // The filter is set before ConfigureLookup passes the relation to the panel.
                diagnosisRelation.filter = new Func<DiagnosisDTO, Boolean>(state.MatchesAllowedIds);
            }

            ConfigureLookup();
            okButton.Click += new EventHandler(state.OnOkClick);
            if (maxSelectionCount > 0)
            {
                lookupPanel.MaxSelectionCount = maxSelectionCount;
            }
        }

        private void ConfigureLookup()
        {
            // Each configuration starts the relation with an empty id list.
            diagnosisRelation.ListIds = new List<int>();
            // Each ?? assignment builds a delegate only on first use and keeps it in a static
            // field, so later instances of this form reuse it.
            this.lookupPanel.SetSource<DiagnosisDTO, BillingDiagnosisForm>(diagnosisRelation, ResourceStrings.GetString2(151221),
                DelegateCache.ApplyFilterAction ?? (DelegateCache.ApplyFilterAction = DelegateCache.Instance.SortByCode))
                .Configure<DiagnosisDTO>(DelegateCache.ApplyActiveFilterAction ??
                    (DelegateCache.ApplyActiveFilterAction = DelegateCache.Instance.FilterByCodeAndName));
            lookupPanel.RefreshLayout();
        }

        public void RefreshGrid()
        {
            lookupPanel.ReloadSelection();
        }

        /// <summary>
        /// The same list goes to both panel calls, first as the selection and then as the ids to
        /// apply.
        /// </summary>
        public void SetSelectedIds(IList<int> ids)
        {
            lookupPanel.SetSelectedIds(ids);
            lookupPanel.ApplyIds(ids);
        }

        public IEnumerable<int> GetSelectedIds()
        {
            return this.lookupPanel.SelectedIdsView;
        }

        public IEnumerable<DiagnosisDTO> GetSelectedDiagnoses()
        {
            // Cast throws InvalidCastException if any selected record is not a DiagnosisDTO.
            return lookupPanel.SelectedRecords.Cast<DiagnosisDTO>();
        }

        protected override void Dispose(bool disposing)
        {
            // InitializeComponent never assigns components, so this null check is needed.
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.lookupPanel = new LookupPanel();
            this.topPanel = new PanelControl();
            this.okButton = new SimpleButton();
            ((System.ComponentModel.ISupportInitialize)this.RequiredErrorProvider).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.RecommendedErrorProvider).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.HeaderPanel).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.topPanel).BeginInit();
            this.topPanel.SuspendLayout();
            this.SuspendLayout();

            this.HeaderPanel.Appearance.BackColor = System.Drawing.Color.FromArgb(((byte)(204)), ((byte)(204)), ((byte)(204)));
            this.HeaderPanel.Appearance.Options.UseBackColor = true;
            this.HeaderPanel.Size = new System.Drawing.Size(333, 4);

            // 
            // lookupPanel
            // 
            this.lookupPanel.CaptionText = ResourceStrings.GetString2(151221);
            this.lookupPanel.SelectAll = false;
            this.lookupPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lookupPanel.IgnoredOnSearch = true;
            this.lookupPanel.Location = new System.Drawing.Point(0, 4);
            this.lookupPanel.Margin = new System.Windows.Forms.Padding(0);
            this.lookupPanel.Name = ResourceStrings.GetString2(317822);
            this.lookupPanel.ShowCheckPanel = false;
            this.lookupPanel.ShowSelectColumn = false;
            this.lookupPanel.ShowRequiredMark = false;
            this.lookupPanel.Size = new System.Drawing.Size(333, 176);
            this.lookupPanel.TabIndex = 1;
            this.lookupPanel.ExcludeInactive = false;
            this.lookupPanel.UseSelectable = false;
            // 
            // topPanel
            // 
            this.topPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.topPanel.Controls.Add(this.okButton);
            this.topPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.topPanel.Location = new System.Drawing.Point(0, 180);
            this.topPanel.Name = ResourceStrings.GetString2(105724);
            this.topPanel.Padding = new System.Windows.Forms.Padding(6, 6, 0, 6);
            this.topPanel.Size = new System.Drawing.Size(333, 35);
            this.topPanel.TabIndex = 2;
            // 
            // okButton
            // 
            this.okButton.Appearance.FontSizeDelta = 1;
            this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.okButton.Appearance.Options.UseFont = true;
            this.okButton.Dock = System.Windows.Forms.DockStyle.Right;
            this.okButton.Location = new System.Drawing.Point(258, 6);
            this.okButton.Name = ResourceStrings.GetString2(109029);
            this.okButton.Size = new System.Drawing.Size(75, 23);
            this.okButton.TabIndex = 0;
            this.okButton.Text = ResourceStrings.GetString2(108172);

            // 
            // DiagnosisPickerForm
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
            this.ClientSize = new System.Drawing.Size(333, 215);
            this.Controls.Add(this.lookupPanel);
            this.Controls.Add(this.topPanel);
            this.Name = ResourceStrings.GetString2(317865);
            this.Text = ResourceStrings.GetString2(151221);
            this.Controls.SetChildIndex(this.HeaderPanel, 0);
            this.Controls.SetChildIndex(this.topPanel, 0);
            this.Controls.SetChildIndex(this.lookupPanel, 0);
            ((System.ComponentModel.ISupportInitialize)this.RequiredErrorProvider).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.RecommendedErrorProvider).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.HeaderPanel).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.topPanel).EndInit();
            this.topPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private DiagnosisRelation diagnosisRelation;
        private System.ComponentModel.IContainer components;
        private LookupPanel lookupPanel;
        private PanelControl topPanel;
        private SimpleButton okButton;
        /// <summary>
        /// Holds the state that the constructor's filter and OK click handler share.
        /// </summary>
        private sealed class PickerState
        {
            public IEnumerable<int> allowedIds;
            public DiagnosisPickerForm owner;
            public PickerState()
            {
            }

            internal Boolean MatchesAllowedIds(DiagnosisDTO diagnosis)
            {
                // Contains runs over allowedIds for every diagnosis tested, so a list of 3 ids
                // costs up to 3 comparisons per row.
                return this.allowedIds.Contains(diagnosis.Id);
            }

            /// <summary>
            /// The button's DialogResult is OK, so a ShowDialog caller receives OK once the form
            /// closes.
            /// </summary>
            internal void OnOkClick(object sender, EventArgs e)
            {
                this.owner.Close();
            }
        }

        /// <summary>
        /// Hosts the grid callbacks that ConfigureLookup and the sort methods store in static
        /// fields.
        /// </summary>
        [Serializable]
        private sealed class DelegateCache
        {
            public static readonly DelegateCache Instance = new DelegateCache();

            public static Action<IDtoQuery2<DiagnosisDTO>> ApplyFilterAction;

            public static Action<GridConfigurator<DiagnosisDTO>> ApplyActiveFilterAction;

            public static Action<GridColumnBuilder2<DiagnosisDTO, string>> CodeColumnSelector;

            public static Action<GridColumnConfigurator<DiagnosisDTO>> CodeSortDescriptor;

            public static Action<GridColumnConfigurator<DiagnosisDTO>> NameSortDescriptor;

            public static Action<GridColumnBuilder2<DiagnosisDTO, string>> NameColumnSelector;

            public DelegateCache()
            {
            }

            internal void SortByCode(IDtoQuery2<DiagnosisDTO> query)
            {
                // The primary sort uses ApplyCodeSort and the secondary sort uses SortByName, both
                // descending.
                query.SortBy(CodeSortDescriptor ??
                    (CodeSortDescriptor = Instance.ApplyCodeSort), ColumnSortOrder.Descending)
                    .ThenSortBy(NameSortDescriptor ?? (NameSortDescriptor = Instance.SortByName), ColumnSortOrder.Descending);
            }

            internal void ApplyCodeSort(GridColumnConfigurator<DiagnosisDTO> configurator)
            {
                // Adds Code, Name and ActiveDisplay columns; only the ActiveDisplay column gets
                // the caption callback.
                configurator.AddEditableColumn<string>(c => c.Code).AddEditableColumn<String>(c => c.Name).AddEditableColumn<String>(c => c.ActiveDisplay,
                    CodeColumnSelector ??
                        (CodeColumnSelector = Instance.ApplyCodeColumnSort));
            }

            internal void ApplyCodeColumnSort(GridColumnBuilder2<DiagnosisDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(13842));
            }

            internal void SortByName(GridColumnConfigurator<DiagnosisDTO> configurator)
            {
                // Builds the same three columns as ApplyCodeSort but stores its caption callback
                // in NameColumnSelector.
                configurator.AddEditableColumn<string>(c => c.Code).AddEditableColumn<String>(c => c.Name).AddEditableColumn<String>(c => c.ActiveDisplay,
                    NameColumnSelector ??
                        (NameColumnSelector = Instance.ApplyNameColumnSort));
            }

            internal void ApplyNameColumnSort(GridColumnBuilder2<DiagnosisDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(13842));
            }

            internal void FilterByCodeAndName(GridConfigurator<DiagnosisDTO> configurator)
            {
                // Sets up the Code and Name columns through the configurator passed to Configure.
                configurator.AddColumn<string>(c => c.Code).AddColumn<String>(c => c.Name);
            }
        }
    }
}
