/*
 * Provides an audit screen for modifier rules. A selector panel at the top lists modifier rules,
 * and its checked ids are bound to the audit editor's Id, so the grid below shows audit rows for
 * those rules. Startup runs InitializeComponent, then sets up the panel's loader, then loads the
 * entity grid with a callback that adds columns and three toolbar actions once the grid has
 * loaded. Each action takes distinct ids from the grid, returns quietly when there are none, shows
 * a splash while it works, and refreshes the grid preview afterwards.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraSplashScreen;
using MIVITIX.Core.BusinessLogic.Enums;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Interfaces.Services.Audit;
using MIVITIX.Core.BusinessLogic.Services.Audit;
using MIVITIX.Core.DataTransferObjects.Audit;
using MIVITIX.Core.DataTransferObjects.Billing.Rules;
using MIVITIX.Core.Shared.Enums.MasterFiles;
using LIS.Express.ViewModels.Audit.ModifierRules;
using MIVITIX.LIS.Environment;
using LIS.Express.Core.BarItems;
using LIS.Properties;

namespace App.Billing
{
    internal class ModifierRuleAuditForm : BarItemsForm
    {
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Created in InitializeComponent, configured again in ConfigureLocationPanel, and bound to
        /// the editor in ConfigureEditor, so it must exist before InitializeForm runs.
        /// </summary>
        private RelationSelector filterLocationsControl;

        public ModifierRuleAuditForm()
        {
            InitializeComponent();
            // In the designer the form stops here, so no loaders, services or bar items are set up
            // while it is being designed.
            if (LicenseManager.UsageMode == LicenseUsageMode.Designtime)
            {
                return;
            }
            InitializeForm();
        }

        /// <summary>
        /// The panel's loader is set up before LoadEntities runs the editor callback that binds to
        /// the panel's CheckedIds.
        /// </summary>
        private void InitializeForm()
        {
            ConfigureLocationPanel();
            InitializeBarItems();
        }

        private void ConfigureLocationPanel()
        {
            // The panel starts with an empty set of ids and its rows are sorted descending by the
            // listed columns; Id is the search property.
            filterLocationsControl.BindLoader<ModifierRuleDTO, ModifierRuleSource, ColumnSortConfigurator>(Enumerable.Empty<int>(), ResourceStrings.GetString2(18644), query =>
                {
                    query.OrderBy(columns =>
                        {
                            columns.AddEditableColumn(item => item.Id, column => column.WithCaption(ResourceStrings.GetString2(82514)).FitToBestWidth().WithHeaderAndCellAlignment(HorzAlignment.Near, VertAlignment.Center), null, null, null, null, false, Priority2.None, null, null, null, null, false)
                                .AddEditableColumn(item => item.Name, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                                .AddEditableColumn(item => item.StatusFormatted, column => column.WithCaption(ResourceStrings.GetString2(13842)).FitToBestWidth(), null, null, null, null, false, Priority2.None, null, null, null, null, false);
                        }, ColumnSortOrder.Descending)
                        .ThenOrderBy(columns =>
                        {
                            columns.AddEditableColumn(item => item.Id, column => column.WithCaption(ResourceStrings.GetString2(82514)).FitToBestWidth().WithHeaderAndCellAlignment(HorzAlignment.Near, VertAlignment.Center), null, null, null, null, false, Priority2.None, null, null, null, null, false)
                                .AddEditableColumn(item => item.Name, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                                .AddEditableColumn(item => item.StatusFormatted, column => column.WithCaption(ResourceStrings.GetString2(13842)).FitToBestWidth(), null, null, null, null, false, Priority2.None, null, null, null, null, false);
                        }, ColumnSortOrder.Descending);
                })
                .InitializeData<ModifierRuleDTO, ModifierRuleSource>(binder =>
                {
                    binder.AddColumn(item => item.Name, null, null, null, null)
                        .AddColumn(item => item.Name, null, null, null, null);
                })
                .SetSearchProperty<ModifierRuleDTO>(item => item.Id, ResourceStrings.GetString2(146595));
            // These settings run after InitializeComponent, so they override the designer values:
            // there CheckPanelVisible and WarningVisible are true, here both are false.
            filterLocationsControl.ToggleCustomization();
            filterLocationsControl.Enabled = true;
            filterLocationsControl.WarningVisible = false;
            filterLocationsControl.CheckPanelVisible = false;
        }

        private void InitializeBarItems()
        {
            // ConfigureEditor is passed as a callback, so column and bar item setup happens inside
            // the loader and not in this method.
            this.LoadEntities<ModifierRuleAuditDTO, ModifierRuleAuditDetails, ModifierRuleAuditGrid>(ConfigureEditor, null, false, true);
            grid.SelectionChanged += OnSelectionChanged;
            // All bar items are hidden first, and then only the "delete" item gets a visibility
            // that depends on whether the current user is anonymous.
            grid.HideBarItems();
            grid.ApplyBarItemVisibility(!UserAuthenticator.IsAnonymousUser ? BarItemVisibility.Never : BarItemVisibility.Always, new[] { "delete" });
            grid.EntityStatusSelection = EntityStatus.Active;
        }

        private void ConfigureEditor(EntityEditor2<ModifierRuleAuditDTO, ModifierRuleAuditDetails, ModifierRuleAuditGrid> editor)
        {
            // Each Id in the audit data is tied to the selector's CheckedIds; ConfigureGridColumns
            // runs only once the grid reports it has loaded.
            editor.BindEach<int, RelationSelector>(item => item.Id, filterLocationsControl, selector => selector.CheckedIds)
                .AddGridLoaded(ConfigureGridColumns);
        }

        /// <summary>
        /// The bar item names "viewDetails" and "delete" are matched as strings in
        /// OnSelectionChanged and InitializeBarItems, so renaming them here breaks that link.
        /// </summary>
        private void ConfigureGridColumns(EntityGridController<ModifierRuleAuditDTO, ModifierRuleAuditGrid> grid)
        {
            grid.AddColumn(item => item.Name, column => column.WithCaption(ResourceStrings.GetString2(160931)), null, null, null, false, Priority2.None, null, false)
                .AddColumn(item => item.Charge, column => column.WithCaption(ResourceStrings.GetString2(350069)), null, null, null, false, Priority2.None, null, false)
                .AddColumn(item => item.Item, column => column.WithCaption(ResourceStrings.GetString2(350060)), null, null, null, false, Priority2.None, null, false)
                .AddColumn(item => item.EffectiveDate, column => column.WithDisplayFormat(ResourceStrings.GetString2(146199)), null, null, null, false, Priority2.None, null, false)
                .AddBarItem(new LISBarItem
                {
                    Name = "viewDetails",
                    Caption = "View Details",
                    Image = Resources.edit_oclimg16,
                    ClickEvent = ViewRecordDetails
                })
                .AddBarItem(new LISBarItem
                {
                    Name = "info",
                    Caption = "Info",
                    Image = Resources.info_icon_16,
                    ClickEvent = Info
                })
                .AddBarItem(new LISBarItem
                {
                    Name = "delete",
                    Caption = "Delete",
                    Image = Resources.remove,
                    ClickEvent = Delete
                });
        }

        private void Info(object sender, ItemClickEventArgs e)
        {
            // Only this action warns the user when no row is selected; the other two actions
            // return silently when GetDistinctIds yields nothing.
            if (!grid.HasSelectedRows2(false))
            {
                MessageDialogs.ShowMessage(Resources.AuditDetailsAlertNoDataRowSelected, ReviewStage.Draft, MessageBoxButtons.OK, "", this);
                return;
            }

            var selectedIds = GetDistinctIds();
            if (!selectedIds.Any())
            {
                return;
            }

            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(159683), false, false, ParentFormState.Locked);

            // The entry form gets a predicate, not a list, so it keeps only entries whose
            // ModifierRuleId is one of the selected ids. For example, with ids {4, 9}, an entry
            // with ModifierRuleId 9 passes and one with 5 does not.
            using (var form = new ModifierRuleAuditEntryForm(item => selectedIds.Contains(item.ModifierRuleId)))
            {
                // The splash covers the form's construction and is closed before the modal dialog
                // opens, so it never sits over the dialog.
                SplashHelper.CloseSplash(true);
                WinFormsHelpers.ShowDialogTracked(form, this);
                if (form.Updated)
                {
                    grid.ShowReportPreview();
                }
            }
        }

        private void ViewRecordDetails(object sender, ItemClickEventArgs e)
        {
            // The ids are copied into a list before the empty check and are then handed to the
            // dialog's constructor.
            List<int> ids = GetDistinctIds().ToList();
            if (!ids.Any())
            {
                return;
            }

            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);

            using (var dialog = new ColumnSortConfigurator(ids))
            {
                SplashHelper.CloseSplash(true);
                WinFormsHelpers.ShowDialogTracked(dialog, this);
                // The grid refreshes only when the dialog reports a change.
                if (dialog.Updated)
                {
                    grid.ShowReportPreview();
                }
            }
        }

        /// <summary>
        /// Async void, as required for an event handler: an exception from
        /// DeleteRelatedAuditEntries is not caught here, but the splash is still closed.
        /// </summary>
        private async void Delete(object sender, ItemClickEventArgs e)
        {
            // No warning is shown here when nothing is selected; the method simply returns.
            var selectedIds = GetDistinctIds();
            if (!selectedIds.Any())
            {
                return;
            }
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(412774), false, false, ParentFormState.Locked);

            try
            {
                // The using block disposes the service before the finally block closes the splash.
                using (IModifierRuleAuditEntryServices auditEntryServices = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<ModifierRuleAuditEntryServices>())
                {
                    // The service call runs on a worker thread so the UI thread keeps pumping messages
                    // while the splash is shown; the await resumes on the UI thread, so the close and
                    // refresh below touch controls safely.
                    await Task.Run(() => auditEntryServices.DeleteRelatedAuditEntries(selectedIds));
                }
            }
            finally
            {
                SplashHelper.CloseSplash(true);
            }
            // This refresh runs only if the delete completed, because an exception leaves the
            // method after the finally block.
            grid.ShowReportPreview();
        }

        protected override void HandleLoad(object sender, EventArgs e)
        {
            // The selector's selection is committed on load, after the panel and editor binding
            // are already in place.
            filterLocationsControl.CommitSelection();
        }

        protected override void OnSelectionChanged(object sender, SelectedRowsEventArgs e)
        {
            // This runs on every selection change: it passes whether any row is selected, together
            // with the "viewDetails" name, and then hands off to the base handler.
            grid.ApplyColumnFilter(grid.SelectedRowHandles.Any(), new[] { "viewDetails" });
            base.OnSelectionChanged(sender, e);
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
        /// Each BeginInit and SuspendLayout call here is paired with an EndInit and ResumeLayout at
        /// the end. Layout is resumed only after all properties have been set.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(ModifierRuleAuditForm));
            this.filterLocationsControl = new RelationSelector();
            ((System.ComponentModel.ISupportInitialize)(this.MainPanel)).BeginInit();
            this.MainPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.topPanel)).BeginInit();
            this.topPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridPanel)).BeginInit();
            this.gridPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.rightPanel)).BeginInit();
            this.rightPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.toolbarPanel)).BeginInit();
            this.toolbarPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.statusPanel)).BeginInit();
            this.statusPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.RequiredErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.RecommendedErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.HeaderPanel)).BeginInit();
            this.SuspendLayout();
            // 
            // MainPanel
            // 
            this.MainPanel.Appearance.BackColor = Color.White;
            this.MainPanel.Appearance.Options.UseBackColor = true;
            this.MainPanel.Controls.Add(this.filterLocationsControl);
            // 
            // gridPanel
            // 
            this.gridPanel.Appearance.BackColor = Color.FromArgb(204, 204, 204);
            this.gridPanel.Appearance.Options.UseBackColor = true;
            this.gridPanel.Appearance.Options.UseBorderColor = true;
            // 
            // statusSwitcher
            // 
            this.statusSwitcher.Appearance.Font = new System.Drawing.Font(ResourceStrings.GetString2(134603), 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.statusSwitcher.Appearance.Options.UseFont = true;
            // 
            // toolbar
            // 
            this.toolbar.Appearance.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.toolbar.Appearance.Options.UseBackColor = true;
            // 
            // grid
            // 
            this.grid.SecondaryPanelVisible = true;
            // 
            // HeaderPanel
            // 
            this.HeaderPanel.Appearance.BackColor = Color.FromArgb(204, 204, 204);
            this.HeaderPanel.Appearance.Options.UseBackColor = true;
            // 
            // filterLocationsControl
            // 
            this.filterLocationsControl.CheckText = ResourceStrings.GetString2(18644);
            this.filterLocationsControl.IsChecked = false;
            this.filterLocationsControl.IgnoredOnSearch = true;
            this.filterLocationsControl.Location = new Point(9, 10);
            this.filterLocationsControl.Margin = new Padding(0);
            this.filterLocationsControl.Name = "pnlLocation";
            this.filterLocationsControl.CheckPanelVisible = true;
            this.filterLocationsControl.ShowLoadingForm = true;
            this.filterLocationsControl.WarningVisible = true;
            this.filterLocationsControl.Size = new Size(697, 145);
            this.filterLocationsControl.TabIndex = 0;
            this.filterLocationsControl.UseSelectable = false;
            // 
            // ModifierRuleAuditForm
            // 
            this.Appearance.BackColor = Color.White;
            this.Appearance.ForeColor = Color.Black;
            this.Appearance.Options.UseBackColor = true;
            this.Appearance.Options.UseFont = true;
            this.Appearance.Options.UseForeColor = true;
            this.Appearance.Options.UseTextOptions = true;
            this.Appearance.TextOptions.HAlignment = HorzAlignment.Far;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new Size(816, 488);
            this.IconOptions.Icon = ((System.Drawing.Icon)(resources.GetObject("ModifierRulesGridAudit.IconOptions.Icon")));
            this.IconOptions.ShowIcon = false;
            this.MaximumSize = new Size(850, 3000);
            this.Name = "ModifierRulesGridAudit";
            this.Text = "$this.Title";
            ((System.ComponentModel.ISupportInitialize)(this.MainPanel)).EndInit();
            this.MainPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.topPanel)).EndInit();
            this.topPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridPanel)).EndInit();
            this.gridPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.rightPanel)).EndInit();
            this.rightPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.toolbarPanel)).EndInit();
            this.toolbarPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.statusPanel)).EndInit();
            this.statusPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.RequiredErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.RecommendedErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.HeaderPanel)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
