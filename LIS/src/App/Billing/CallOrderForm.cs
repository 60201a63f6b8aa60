/*
 * Runs a call-order search dialog that filters by priority, client, unit and date range. The
 * constructor builds the controls, wires client and unit selectors and fills the priority list.
 * The client selector's selection change narrows the unit selector. On search, the start date is
 * checked, a splash is shown and the filters go to CallResultServices on a background task. The
 * results land in CallOrderResults. In ShowMainForm mode they open in a modeless OrderResultGrid;
 * in ReturnOnly mode the dialog just closes with OK so the caller can read the list.
 */
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraSplashScreen;
using LIS.Express.ViewModels;
using LIS.Forms.Main;
using LIS.Properties;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.Results;
using MIVITIX.Core.BusinessLogic.Utils;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Clients;
using MIVITIX.Core.DataTransferObjects.Results;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Environment;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace App.Billing
{
    internal class CallOrderForm : ScannerForm
    {
        /// <summary>
        /// Starts empty and is replaced by a fresh list on each successful search; callers in
        /// ReturnOnly mode read it after the dialog returns OK.
        /// </summary>
        internal List<CallOrderResultDTO> CallOrderResults;
        /// <summary>
        /// Decides in btnSearch_Click whether results open in a grid or are only left in
        /// CallOrderResults.
        /// </summary>
        private readonly LaunchMode _searchMethod;
        private IContainer components;
        private DateRangeSelector datePicker;
        private CheckedComboBoxEdit priorityEditor;
        private RelationSelector clientSearchPopup;
        private SimpleButton btnSearch;
        private RelationSelector unitSearchPopup;
        private SimpleButton btnCancel;
        private LabelControl labelControl1;

        /// <summary>
        /// InitializeComponent must run first because the Configure methods use the controls it
        /// creates.
        /// </summary>
        public CallOrderForm(LaunchMode searchMethod = LaunchMode.ShowMainForm)
        {
            this.InitializeComponent();
            this._searchMethod = searchMethod;
            this.CallOrderResults = new List<CallOrderResultDTO>();
            this.ConfigureClientSearch();
            this.ConfigureUnitSearch();
            this.ConfigurePriorityEditor();
        }

        /// <summary>
        /// Builds the dialog in ReturnOnly mode, so a search closes it without opening a result
        /// grid.
        /// </summary>
        public static CallOrderForm CreateDefault()
        {
            return new CallOrderForm(LaunchMode.ReturnOnly);
        }

        /// <summary>
        /// Binds client data and grid columns, then overrides the designer's CheckPanelVisible and
        /// WarningVisible values. It subscribes to SelectionChanged so client picks can narrow the
        /// unit list.
        /// </summary>
        private void ConfigureClientSearch()
        {
            this.clientSearchPopup.BindLoader<ClientDTO, ClientGlassDTO, ClientEditForm>(Enumerable.Empty<int>(), Resources._Client, query => query
                                        .OrderBy(columns => columns.AddEditableColumn(c => c.Code)
                                                                   .AddEditableColumn(c => c.Name)
                                                                   .AddEditableColumn(c => c.StatusFormatted, column => column.WithCaption(ResourceStrings.GetString2(13842))), ColumnSortOrder.Descending)
                                        .ThenOrderBy(columns => columns.AddEditableColumn(c => c.Code)
                                                                       .AddEditableColumn(c => c.Name)
                                                                       .AddEditableColumn(c => c.StatusFormatted, column => column.WithCaption(ResourceStrings.GetString2(13842))), ColumnSortOrder.Descending))
                                  .InitializeData<ClientDTO, ClientGlassDTO>(grid => grid.AddColumn(c => c.Code)
                                                                                                                                          .AddColumn(c => c.Name));
            this.clientSearchPopup.ToggleCustomization();
            this.clientSearchPopup.CheckPanelVisible = false;
            this.clientSearchPopup.WarningVisible = false;
            this.clientSearchPopup.SelectionChanged += new EventHandler<CollectionChangedEventArgs>(this.clientSearchPopup_SelectionChanged);
        }

        /// <summary>
        /// Binds units the same way as clients, but with captioned Code and Name grid columns. It
        /// has no selection handler, so unit picks do not affect other controls.
        /// </summary>
        private void ConfigureUnitSearch()
        {
            this.unitSearchPopup.BindLoader<UnitDTO, UnitGlassDTO, UnitEditForm>(Enumerable.Empty<int>(), Resources._Unit, query => query
                                       .OrderBy(columns => columns.AddEditableColumn(u => u.Code)
                                                                  .AddEditableColumn(u => u.Name)
                                                                  .AddEditableColumn(u => u.StatusFormatted, column => column.WithCaption(ResourceStrings.GetString2(13842)).FitToBestWidth()), ColumnSortOrder.Descending)
                                       .ThenOrderBy(columns => columns.AddEditableColumn(u => u.Code)
                                                                      .AddEditableColumn(u => u.Name)
                                                                      .AddEditableColumn(u => u.StatusFormatted, column => column.WithCaption(ResourceStrings.GetString2(13842)).FitToBestWidth()), ColumnSortOrder.Descending))
                                .InitializeData<UnitDTO, UnitGlassDTO>(grid => grid.AddColumn(u => u.Code, column => column.WithCaption(ResourceStrings.GetString2(160893)))
                                                                                                                            .AddColumn(u => u.Name, column => column.WithCaption(ResourceStrings.GetString2(160931))));
            this.unitSearchPopup.ToggleCustomization();
            unitSearchPopup.Enabled = true;
            this.unitSearchPopup.WarningVisible = false;
            this.unitSearchPopup.CheckPanelVisible = false;
        }

        /// <summary>
        /// EditValueType List makes EditValue a List&lt;object&gt; of the checked enum values,
        /// which btnSearch_Click casts back. Each item's display text uses the same EnumHelper
        /// string that the search later sends as a priority name.
        /// </summary>
        private void ConfigurePriorityEditor()
        {
            this.priorityEditor.Properties.CharacterCasing = CharacterCasing.Upper;
            this.priorityEditor.Properties.EditValueType = EditValueTypeCollection.List;
            // OrderPriority.Empty is left out, so it can never be picked as a filter.
            foreach (OrderPriority orderPriority in Enum.GetValues(typeof(OrderPriority)).Cast<OrderPriority>().Where<OrderPriority>(priority => priority != OrderPriority.Empty))
            {
                int addedIndex = this.priorityEditor.Properties.Items.Add(new CheckedListBoxItem(orderPriority, EnumHelper.ValueToString<OrderPriority>(orderPriority, true)));
            }
        }

        /// <summary>
        /// The service is created and disposed inside Task.Run, keeping the query off the UI
        /// thread. ToList materialises the results before the using block disposes the service.
        /// </summary>
        private Task<List<CallOrderResultDTO>> GetCalls(IEnumerable<string> priorityNames, IEnumerable<int> clientIds, IEnumerable<int> unitIds, DateTime? fromDate, DateTime? toDate)
        {
            return Task.Run<List<CallOrderResultDTO>>(() =>
            {
                using (CallResultServices callResultServices = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<CallResultServices>())
                    return callResultServices.GetCallToCheck(priorityNames, clientIds, unitIds, fromDate, toDate).ToList<CallOrderResultDTO>();
            });
        }

        /// <summary>
        /// Despite its name, unitIds holds the checked client ids.
        /// </summary>
        private void clientSearchPopup_SelectionChanged(object sender, CollectionChangedEventArgs e)
        {
            List<int> unitIds = this.clientSearchPopup.CheckedIds.ToList<int>();
            // With clients checked, the unit selector gets a predicate matching units whose
            // ClientId is among them. With none checked, EnsureLoaded is called instead.
            if (unitIds.Any<int>())
            {
                this.unitSearchPopup.RemoveFiltered<UnitDTO, UnitGlassDTO>(unit => unitIds.Contains(unit.ClientId));
                return;
            }
            this.unitSearchPopup.EnsureLoaded();
        }

        /// <summary>
        /// Only the start date is required. Priorities, clients, units and the end date may be
        /// empty or null and are passed on as they are.
        /// </summary>
        private async void btnSearch_Click(object sender, EventArgs e)
        {
            if (this.btnCancel_Required())
                return;
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);
            // When no priority is checked, EditValue is null and an empty name list is sent.
            List<string> list = (this.priorityEditor.EditValue != null
                                    ? ((List<object>)this.priorityEditor.EditValue).Cast<OrderPriority>().ToList<OrderPriority>()
                                    : Enumerable.Empty<OrderPriority>().ToList<OrderPriority>())
                                .Select<OrderPriority, string>(op => MIVITIX.Core.BusinessLogic.Utils.EnumHelper.ValueToString<OrderPriority>(op, true)).ToList<string>();
            IEnumerable<int> clientIds = this.clientSearchPopup.CheckedIds;
            IEnumerable<int> unitIds = this.unitSearchPopup.CheckedIds;
            // On failure the splash is closed before rethrowing, so the locked parent form is not
            // left behind it.
            try
            {
                this.CallOrderResults = await this.GetCalls(list, clientIds, unitIds, this.datePicker.StartDate, this.datePicker.EndDate);
            }
            catch
            {
                SplashHelper.CloseSplash(true);
                throw;
            }

            // The grid is created before the splash closes. It is shown modeless and owned by the
            // open ExpressMainForm, so it outlives this dialog.
            if (this._searchMethod == LaunchMode.ShowMainForm)
            {
                OrderResultGrid resultGrid = OrderResultGrid.Create2(this.CallOrderResults, OrderResultGrid.CallOrderMode.Inactive);
                SplashHelper.CloseSplash(true);
                WinFormsHelpers.ShowModeless(resultGrid, WinFormsHelpers.FindOpenForm<ExpressMainForm>(), false, false);
            }
            else
                SplashHelper.CloseSplash(true);
            // Both modes end with DialogResult OK, which callers use to tell a finished search
            // from a cancel.
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // btnCancel has DialogResult Cancel set in the designer, so closing here reports
            // Cancel.
            this.Close();
        }

        /// <summary>
        /// Returns true, stopping the search, when no start date is chosen. It also marks the date
        /// picker with the required-field error.
        /// </summary>
        private bool btnCancel_Required()
        {
            if (this.datePicker.StartDate.HasValue)
                return false;
            this.SetFieldError(datePicker, ReviewStage.Submitted, Resources.RequiredFieldMessage, ErrorIconAlignment.MiddleRight);
            return true;
        }
        /// <summary>
        /// Disposes the designer container's components along with the form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
                this.components.Dispose();
            base.Dispose(disposing);
        }
        /// <summary>
        /// Equal MinimumSize and MaximumSize of 300x515 fix the dialog's size. Tab order runs
        /// priority, client, unit, search, date, cancel.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(CallOrderForm));
            this.datePicker = new DateRangeSelector();
            this.priorityEditor = new CheckedComboBoxEdit();
            this.clientSearchPopup = new RelationSelector();
            this.btnSearch = new SimpleButton();
            this.unitSearchPopup = new RelationSelector();
            this.btnCancel = new SimpleButton();
            this.labelControl1 = new LabelControl();
            ((ISupportInitialize)this.RequiredErrorProvider).BeginInit();
            ((ISupportInitialize)this.RecommendedErrorProvider).BeginInit();
            ((ISupportInitialize)this.HeaderPanel).BeginInit();
            ((ISupportInitialize)this.priorityEditor.Properties).BeginInit();
            this.SuspendLayout();
            HeaderPanel.Appearance.BackColor = Color.FromArgb(204, 204, 204);
            HeaderPanel.Appearance.Options.UseBackColor = true;
            HeaderPanel.Size = new Size(294, 4);
            this.datePicker.StartDate = new DateTime?();
            this.datePicker.EndDate = new DateTime?();
            datePicker.Location = new Point(12, 385);
            datePicker.Margin = new Padding(0);
            datePicker.Name = "datePicker";
            datePicker.Size = new Size(269, 70);
            this.datePicker.LabelWidth = 60;
            datePicker.TabIndex = 46;
            priorityEditor.Location = new Point(12, 30);
            priorityEditor.Name = "priorityEditor";
            this.priorityEditor.Properties.Buttons.AddRange(new EditorButton[1]
            {
        new EditorButton(ButtonPredefines.Combo)
            });
            priorityEditor.Size = new Size(269, 20);
            priorityEditor.TabIndex = 42;
            clientSearchPopup.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.clientSearchPopup.CheckText = Resources._Client;
            this.clientSearchPopup.IsChecked = false;
            this.clientSearchPopup.IgnoredOnSearch = true;
            clientSearchPopup.Location = new Point(12, 58);
            clientSearchPopup.Margin = new Padding(0);
            clientSearchPopup.Name = "clientSearchPopup";
            this.clientSearchPopup.CheckPanelVisible = true;
            this.clientSearchPopup.ShowLoadingForm = true;
            this.clientSearchPopup.WarningVisible = true;
            clientSearchPopup.Size = new Size(269, 153);
            clientSearchPopup.TabIndex = 43;
            this.clientSearchPopup.UseSelectable = true;
            this.btnSearch.ImageOptions.Image = Resources.search_oclimg16;
            btnSearch.Location = new Point(12, 475);
            btnSearch.Name = "btnSearch";
            btnSearch.Size = new Size(92, 23);
            btnSearch.TabIndex = 45;
            btnSearch.Text = "&Search";
            btnSearch.Click += new EventHandler(this.btnSearch_Click);
            unitSearchPopup.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.unitSearchPopup.CheckText = Resources._Unit;
            this.unitSearchPopup.IsChecked = false;
            this.unitSearchPopup.IgnoredOnSearch = true;
            unitSearchPopup.Location = new Point(12, 217);
            unitSearchPopup.Margin = new Padding(0);
            unitSearchPopup.Name = "unitSearchPopup";
            this.unitSearchPopup.CheckPanelVisible = true;
            this.unitSearchPopup.ShowLoadingForm = true;
            this.unitSearchPopup.WarningVisible = true;
            unitSearchPopup.Size = new Size(269, 153);
            unitSearchPopup.TabIndex = 44;
            this.unitSearchPopup.UseSelectable = true;
            btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.ImageOptions.Image = Resources.Cancel2;
            btnCancel.Location = new Point(189, 475);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new Size(92, 23);
            btnCancel.TabIndex = 47;
            btnCancel.Text = "&Cancel";
            btnCancel.Click += new EventHandler(this.btnCancel_Click);
            this.labelControl1.Appearance.FontSizeDelta = 1;
            this.labelControl1.Appearance.Options.UseFont = true;
            labelControl1.Location = new Point(12, 12);
            labelControl1.Name = "labelControl1";
            labelControl1.Size = new Size(37, 14);
            labelControl1.TabIndex = 48;
            this.labelControl1.Text = "Priority";
            this.Appearance.BackColor = Color.White;
            this.Appearance.ForeColor = Color.Black;
            this.Appearance.Options.UseBackColor = true;
            this.Appearance.Options.UseFont = true;
            this.Appearance.Options.UseForeColor = true;
            this.Appearance.Options.UseTextOptions = true;
            this.Appearance.TextOptions.HAlignment = HorzAlignment.Far;
            this.AutoScaleDimensions = new SizeF(6f, 13f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(300, 515);
            this.Controls.Add(labelControl1);
            this.Controls.Add(btnCancel);
            this.Controls.Add(datePicker);
            this.Controls.Add(priorityEditor);
            this.Controls.Add(clientSearchPopup);
            this.Controls.Add(btnSearch);
            this.Controls.Add(unitSearchPopup);
            IconOptions.Icon = (Icon)componentResourceManager.GetObject("$this.IconOptions.Icon");
            this.IconOptions.ShowIcon = false;
            this.MaximumSize = new Size(300, 515);
            this.MinimumSize = new Size(300, 515);
            this.Name = nameof(CallOrderForm);
            this.Text = "Call Order Search";
            this.Controls.SetChildIndex(HeaderPanel, 0);
            this.Controls.SetChildIndex(unitSearchPopup, 0);
            this.Controls.SetChildIndex(btnSearch, 0);
            this.Controls.SetChildIndex(clientSearchPopup, 0);
            this.Controls.SetChildIndex(priorityEditor, 0);
            this.Controls.SetChildIndex(datePicker, 0);
            this.Controls.SetChildIndex(btnCancel, 0);
            this.Controls.SetChildIndex(labelControl1, 0);
            ((ISupportInitialize)this.RequiredErrorProvider).EndInit();
            ((ISupportInitialize)this.RecommendedErrorProvider).EndInit();
            ((ISupportInitialize)this.HeaderPanel).EndInit();
            ((ISupportInitialize)this.priorityEditor.Properties).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Chooses what btnSearch_Click does with the results after a successful search.
        /// </summary>
        internal enum LaunchMode
        {
            /// <summary>
            /// Opens the results in a modeless OrderResultGrid and closes the dialog.
            /// </summary>
            ShowMainForm = 0,
            /// <summary>
            /// Closes the dialog and leaves the results in CallOrderResults only.
            /// </summary>
            ReturnOnly = 1,
        }
    }
}
