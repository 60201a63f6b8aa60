/*
 * A dialog that lists modifier records in a lookup grid and lets a caller preset and read back
 * which ones are chosen. The constructor builds the controls, binds the grid to ModifierDTO data
 * and makes the OK button close the form. Callers pass ids in through SetSelectedIds before
 * showing it, then read GetSelectedIds or GetSelectedModifiers afterwards.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using MIVITIX.Core.DataTransferObjects;
using MIVITIX.Core.DataTransferObjects.Billing;

namespace App.Billing
{
    internal class ModifierSelectionForm : ScannerForm
    {
        public ModifierSelectionForm()
        {
            InitializeComponent();
            SetDataSource();
            btnOk.Click += (s, e) => Close();
            // This runs after InitializeComponent, so it overrides the designer value of true and
            // hides the check panel.
            ucModifiersGrid_CNT.ShowCheckPanel = false;
            // Set after the data source is bound, this allows at most four modifiers to be
            // selected.
            ucModifiersGrid_CNT.MaxSelectionCount = 4;
        }

        private void SetDataSource()
        {
            // The relation filter is given a non-null, empty ListIds before it is passed to
            // SetSource.
            var filtro = new ModifierRelation() { ListIds = new List<int>() };
            filtro.ListIds = filtro.ListIds ?? new List<int>();
            // Both sort levels use Code, Name and ActiveDisplay in descending order, while the
            // visible grid columns are only Code and Name.
            ucModifiersGrid_CNT.SetSource<ModifierDTO, ModifierEditForm>(filtro, ResourceStrings.GetString2(18673),
                    query => query
                        .SortBy(columns => columns
                            .AddEditableColumn(m => m.Code, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                            .AddEditableColumn(m => m.Name, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                            .AddEditableColumn(m => m.ActiveDisplay, column => column.WithCaption(ResourceStrings.GetString2(13842)), null, null, null, null, false, Priority2.None, null, null, null, null, false),
                            ColumnSortOrder.Descending)
                        .ThenSortBy(columns => columns
                            .AddEditableColumn(m => m.Code, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                            .AddEditableColumn(m => m.Name, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                            .AddEditableColumn(m => m.ActiveDisplay, column => column.WithCaption(ResourceStrings.GetString2(13842)), null, null, null, null, false, Priority2.None, null, null, null, null, false),
                            ColumnSortOrder.Descending))
                .Configure<ModifierDTO>(grid => grid
                    .AddEditableColumn(m => m.Code, null, null, null, null)
                    .AddEditableColumn(m => m.Name, null, null, null, null));
            // The layout is refreshed only after the source and columns have been configured.
            ucModifiersGrid_CNT.RefreshLayout();
        }

        public void ClearSelection()
        {
            ucModifiersGrid_CNT.ReloadSelection();
        }

        /// <summary>
        /// The ids are stored first and then applied to the grid, in that order.
        /// </summary>
        public void SetSelectedIds(IList<int> selectedModifiersIds)
        {
            ucModifiersGrid_CNT.SetSelectedIds(selectedModifiersIds);
            ucModifiersGrid_CNT.ApplyIds(selectedModifiersIds);
        }

        public IEnumerable<int> GetSelectedIds()
        {
            return ucModifiersGrid_CNT.SelectedIdsView;
        }

        public IEnumerable<ModifierDTO> GetSelectedModifiers()
        {
            // Cast throws InvalidCastException if any selected record is not a ModifierDTO.
            return ucModifiersGrid_CNT.SelectedRecords.Cast<ModifierDTO>();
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
            this.ucModifiersGrid_CNT = new LookupPanel();
            this.topPanel = new PanelControl();
            this.btnOk = new SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.RequiredErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.RecommendedErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.HeaderPanel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.topPanel)).BeginInit();
            this.topPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // HeaderPanel
            // 
            this.HeaderPanel.Appearance.BackColor = Color.FromArgb(204, 204, 204);
            this.HeaderPanel.Appearance.Options.UseBackColor = true;
            this.HeaderPanel.Size = new Size(333, 4);
            // 
            // ucModifiersGrid_CNT
            // 
            this.ucModifiersGrid_CNT.SelectedRecords = new LISDTO[0];
            this.ucModifiersGrid_CNT.CaptionText = ResourceStrings.GetString2(18673);
            this.ucModifiersGrid_CNT.SelectAll = false;
            this.ucModifiersGrid_CNT.Dock = DockStyle.Fill;
            this.ucModifiersGrid_CNT.IgnoredOnSearch = true;
            this.ucModifiersGrid_CNT.Location = new Point(0, 4);
            this.ucModifiersGrid_CNT.Margin = new Padding(0);
            this.ucModifiersGrid_CNT.Name = ResourceStrings.GetString2(158659);
            this.ucModifiersGrid_CNT.ShowCheckPanel = true;
            this.ucModifiersGrid_CNT.ShowSelectColumn = false;
            this.ucModifiersGrid_CNT.ShowRequiredMark = true;
            this.ucModifiersGrid_CNT.Size = new Size(333, 176);
            this.ucModifiersGrid_CNT.TabIndex = 1;
            this.ucModifiersGrid_CNT.ExcludeInactive = false;
            this.ucModifiersGrid_CNT.UseSelectable = false;
            // 
            // topPanel
            // 
            this.topPanel.BorderStyle = BorderStyles.NoBorder;
            this.topPanel.Controls.Add(this.btnOk);
            this.topPanel.Dock = DockStyle.Bottom;
            this.topPanel.Location = new Point(0, 180);
            this.topPanel.Name = ResourceStrings.GetString2(105724);
            this.topPanel.Padding = new Padding(6, 6, 0, 6);
            this.topPanel.Size = new Size(333, 35);
            this.topPanel.TabIndex = 2;
            // 
            // btnOk
            // 
            this.btnOk.Appearance.FontSizeDelta = 1;
            this.btnOk.Appearance.Options.UseFont = true;
            this.btnOk.DialogResult = DialogResult.OK;
            this.btnOk.Dock = DockStyle.Right;
            this.btnOk.Location = new Point(258, 6);
            this.btnOk.Name = ResourceStrings.GetString2(109029);
            this.btnOk.Size = new Size(75, 23);
            this.btnOk.TabIndex = 0;
            this.btnOk.Text = ResourceStrings.GetString2(108172);
            // 
            // ModifierSelectionForm
            // 
            this.Appearance.BackColor = Color.White;
            this.Appearance.ForeColor = Color.Black;
            this.Appearance.Options.UseBackColor = true;
            this.Appearance.Options.UseFont = true;
            this.Appearance.Options.UseForeColor = true;
            this.Appearance.Options.UseTextOptions = true;
            this.Appearance.TextOptions.HAlignment = HorzAlignment.Far;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(333, 215);
            this.Controls.Add(this.ucModifiersGrid_CNT);
            this.Controls.Add(this.topPanel);
            this.Name = ResourceStrings.GetString2(158688);
            this.Text = ResourceStrings.GetString2(18673);
            this.Controls.SetChildIndex(this.HeaderPanel, 0);
            this.Controls.SetChildIndex(this.topPanel, 0);
            this.Controls.SetChildIndex(this.ucModifiersGrid_CNT, 0);
            ((System.ComponentModel.ISupportInitialize)(this.RequiredErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.RecommendedErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.HeaderPanel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.topPanel)).EndInit();
            this.topPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// This stays null unless a container is assigned, which is why Dispose checks for null
        /// before disposing it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private LookupPanel ucModifiersGrid_CNT;
        private PanelControl topPanel;
        private SimpleButton btnOk;
    }
}
