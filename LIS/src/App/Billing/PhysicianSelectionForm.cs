/*
 * Runs a modal dialog that lists physicians in a lookup panel, lets the user pick some, and syncs
 * the picks through an OrderPhysicianSync object before closing with OK. The public constructor
 * chains to the private one, which builds the controls, binds the panel to a physician source and
 * hooks the selection event, then stores the caller's ids. The save handler shows a splash while
 * it copies the picked ids into selectedIds and passes them to SyncPhysicians along with the
 * stored ids.
 */
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraSplashScreen;
using LIS.Express.AccessDbRelation.Physicians;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Physicians;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace App.Billing
{
    internal class PhysicianSelectionForm : ScannerForm
    {
        /// <summary>
        /// Ids given to the public constructor, later passed as the first argument of
        /// SyncPhysicians.
        /// </summary>
        private int[] SelectedItems;

        private OrderPhysicianSync _selected;
        /// <summary>
        /// Save appends to this list, so after a failed sync and a second save it holds both rounds
        /// of picks.
        /// </summary>
        public List<int> selectedIds;

        private IContainer components;
        private LookupPanel _choose;
        private SimpleButton saveButton;
        private SimpleButton cancelButton;
        private LookupPanel _search;

        /// <summary>
        /// Private, so callers must use the overload that takes ids; that overload runs this body
        /// first through this().
        /// </summary>
        private PhysicianSelectionForm()
        {
            InitializeComponent();

            ConfigureSearchPanel();

            _selected = new OrderPhysicianSync();

            selectedIds = new List<int>();
            _choose.ShowCheckPanel = false;
        }

        public PhysicianSelectionForm(int[] Ids)
            : this()
        {
            SelectedItems = Ids;
        }

        private void ConfigureSearchPanel()
        {
            var relation = new PhysicianAccessDbRelation();
            relation.ListIds = new List<int>();

            // The same column callback is used for both sort levels, each sorted descending.
            var panel = _choose
                   .SetSource<PhysicianDTO, ContactFilterBuilder>(relation, ResourceStrings.GetString2(150042),
                        query => query
                            .SortBy(AddPhysicianColumns, ColumnSortOrder.Descending)
                            .ThenSortBy(AddPhysicianColumns, ColumnSortOrder.Descending));

            panel.Configure<PhysicianDTO>(grid => grid
                   .AddColumn<string>(x => x.LastName, null, null, null, null)
                   .AddColumn<string>(x => x.FirstName, null, null, null, null));

            _choose.RefreshLayout();
            // From here on, each selection change in the panel updates the save button.
            _choose.SelectionChanged += _OnChoiceResultChanged;
        }

        private void AddPhysicianColumns(GridColumnConfigurator<PhysicianDTO> columns)
        {
            columns
                .AddEditableColumn<string>(x => x.NPI, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                .AddEditableColumn<string>(x => x.LastName, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                .AddEditableColumn<string>(x => x.FirstName, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                .AddEditableColumn<string>(x => x.ActiveDisplay, column => column.WithCaption(ResourceStrings.GetString2(13842)), null, null, null, null, false, Priority2.None, null, null, null, null, false);
        }

        private void _OnChoiceResultChanged(object sender, CollectionChangedEventArgs e)
        {
            // Save stays enabled only while at least one id is selected; unticking the last row
            // disables it.
            saveButton.Enabled = _choose.SelectedIdsView.Any();
        }

        private void OnChooseButtonSaveClick(object sender, System.EventArgs e)
        {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(150081), ResourceStrings.GetString2(150120), false, false, ParentFormState.Locked);

            // The selection is copied once, so selectedIds and the sync call get the same ids.
            int[] Ids = _choose.SelectedIdsView.ToArray();
            selectedIds.AddRange(Ids);

            // Runs before DialogResult is set, so a failing sync leaves the dialog open; the
            // splash is closed either way. selectedIds already holds the picked ids at that point.
            try
            {
                _selected.SyncPhysicians(SelectedItems, Ids, true);
            }
            finally
            {
                SplashHelper.CloseSplash(true);
            }
            // Reached only if SyncPhysicians returns without throwing; setting DialogResult closes
            // the modal form.
            DialogResult = DialogResult.OK;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Layout is suspended, and the inherited error providers and header panel stay in init
        /// mode, until every property is set.
        /// </summary>
        private void InitializeComponent()
        {
            this._choose = new LookupPanel();
            this.saveButton = new SimpleButton();
            this.cancelButton = new SimpleButton();
            this._search = new LookupPanel();
            ((ISupportInitialize)this.RequiredErrorProvider).BeginInit();
            ((ISupportInitialize)this.RecommendedErrorProvider).BeginInit();
            ((ISupportInitialize)this.HeaderPanel).BeginInit();
            this.SuspendLayout();
            // 
            // HeaderPanel
            // 
            this.HeaderPanel.Appearance.BackColor = Color.FromArgb(204, 204, 204);
            this.HeaderPanel.Appearance.Options.UseBackColor = true;
            this.HeaderPanel.Size = new Size(346, 4);
            // 
            // _choose
            // 
            this._choose.CaptionText = ResourceStrings.GetString2(18080);
            this._choose.SelectAll = false;
            this._choose.IgnoredOnSearch = true;
            this._choose.Location = new Point(3, 9);
            this._choose.Margin = new Padding(0);
            this._choose.Name = ResourceStrings.GetString2(150135);
            this._choose.ShowSelectColumn = true;
            this._choose.Size = new Size(339, 245);
            this._choose.TabIndex = 0;
            this._choose.ExcludeInactive = false;
            this._choose.UseSelectable = false;
            // 
            // saveButton
            // 
            this.saveButton.ImageOptions.Image = LIS.Properties.Resources.save_oclimg16;
            this.saveButton.Location = new Point(159, 262);
            this.saveButton.Name = ResourceStrings.GetString2(149803);
            this.saveButton.Size = new Size(75, 23);
            this.saveButton.TabIndex = 1;
            this.saveButton.Text = ResourceStrings.GetString2(109761);
            this.saveButton.Click += new EventHandler(this.OnChooseButtonSaveClick);
            // 
            // cancelButton
            // 
            this.cancelButton.DialogResult = DialogResult.Cancel;
            this.cancelButton.ImageOptions.Image = LIS.Properties.Resources.cancel_oclimg16;
            this.cancelButton.Location = new Point(267, 262);
            this.cancelButton.Name = ResourceStrings.GetString2(106276);
            this.cancelButton.Size = new Size(75, 23);
            this.cancelButton.TabIndex = 2;
            this.cancelButton.Text = ResourceStrings.GetString2(106295);
            // 
            // _search
            // 
            this._search.CaptionText = ResourceStrings.GetString2(136317);
            this._search.SelectAll = false;
            this._search.IgnoredOnSearch = true;
            this._search.Location = new Point(9, 9);
            this._search.Margin = new Padding(0);
            this._search.Name = ResourceStrings.GetString2(150166);
            this._search.ShowCheckPanel = true;
            this._search.ShowSelectColumn = true;
            this._search.ShowRequiredMark = true;
            this._search.Size = new Size(333, 245);
            this._search.TabIndex = 0;
            this._search.ExcludeInactive = false;
            this._search.UseSelectable = false;
            // 
            // PhysicianSelectionForm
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
            this.ClientSize = new Size(346, 297);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.saveButton);
            this.Controls.Add(this._choose);
            this.Name = ResourceStrings.GetString2(150199);
            this.Text = ResourceStrings.GetString2(150250);
            this.Controls.SetChildIndex(this._choose, 0);
            this.Controls.SetChildIndex(this.saveButton, 0);
            this.Controls.SetChildIndex(this.cancelButton, 0);
            this.Controls.SetChildIndex(this.HeaderPanel, 0);
            ((ISupportInitialize)this.RequiredErrorProvider).EndInit();
            ((ISupportInitialize)this.RecommendedErrorProvider).EndInit();
            ((ISupportInitialize)this.HeaderPanel).EndInit();
            this.ResumeLayout(false);
        }
    }
}
