/*
 * Shows audit entries for billing rules and lets the user act on them, with the visible entries
 * tied to the rules ticked in a rule selector at the top of the form. The constructor sets up the
 * selector first and then the audit grid; the grid's editor binds each entry Id to the selector's
 * CheckedIds, and a callback adds the grid's columns and toolbar items once the grid has loaded.
 * The edit, view-changes and remove handlers each collect the selected ids, show a splash while
 * work starts, and call grid.ShowReportPreview afterwards. Edit and view-changes do this only when
 * the dialog reports Updated; remove does it once the deletion has finished.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraSplashScreen;
using LIS.Express.Core.BarItems;
using LIS.Express.ViewModels.Audit.BillingRules;
using LIS.Properties;
using MIVITIX.Core.BusinessLogic.Enums;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Interfaces.Services.Audit;
using MIVITIX.Core.BusinessLogic.Services.Audit;
using MIVITIX.Core.DataTransferObjects.Audit;
using MIVITIX.Core.DataTransferObjects.Billing.Rules;
using MIVITIX.LIS.Environment;

namespace App.Billing
{
    /// <summary>
    /// Extends BarItemsForm, which supplies the grid, the panels and the LoadEntities and
    /// OnSelectionChanged members used here.
    /// </summary>
    internal class BillingRuleAuditForm : BarItemsForm
    {
        /// <summary>
        /// Holds designer-created components so that Dispose can release them.
        /// </summary>
        private IContainer components;
        /// <summary>
        /// Created in InitializeComponent and configured at run time in InitializeRuleSelector.
        /// </summary>
        private RelationSelector ruleSelector;

        public BillingRuleAuditForm()
        {
            InitializeComponent();
            // In the designer, only the layout is built; the return skips Initialize, so no
            // selector binding or data loading runs there.
            if (LicenseManager.UsageMode == LicenseUsageMode.Designtime)
            {
                return;
            }
            Initialize();
        }

        /// <summary>
        /// The selector is set up before the grid, so it already has its loader when
        /// ConfigureEditor binds to its CheckedIds.
        /// </summary>
        private void Initialize()
        {
            InitializeRuleSelector();
            InitializeGrid();
        }

        private void InitializeRuleSelector()
        {
            // Starts with an empty set of ids and orders the query descending by the rule columns,
            // then by the id and name columns. Search in the selector goes by the rule Id.
            ruleSelector
                .BindLoader<BillingRuleDTO, BillingRuleSource, BillingRuleEditForm>(
                    Enumerable.Empty<int>(),
                    ResourceStrings.GetString2(118142),
                    query => query
                        .OrderBy(BuildRuleColumns, ColumnSortOrder.Descending)
                        .ThenOrderBy(BuildIdAndNameColumns, ColumnSortOrder.Descending))
                .InitializeData<BillingRuleDTO, BillingRuleSource>(SortRuleNames)
                .SetSearchProperty<BillingRuleDTO>(x => x.Id, ResourceStrings.GetString2(146595));
            // These values override the designer's settings in InitializeComponent, where
            // CheckPanelVisible and WarningVisible were true.
            ruleSelector.ToggleCustomization();
            ruleSelector.Enabled = true;
            ruleSelector.WarningVisible = false;
            ruleSelector.CheckPanelVisible = false;
        }

        /// <summary>
        /// Column layout used for the primary descending sort: the Id column has a caption,
        /// best-fit width and near/centre alignment, Name keeps its default caption, and
        /// StatusFormatted gets a caption and best-fit width.
        /// </summary>
        private static void BuildRuleColumns(GridColumnConfigurator<BillingRuleSource> columns)
        {
            columns
                .AddEditableColumn(x => x.Id,
                    column => column.WithCaption(ResourceStrings.GetString2(82514))
                        .FitToBestWidth()
                        .WithHeaderAndCellAlignment(HorzAlignment.Near, VertAlignment.Center),
                    null, null, null, null, false, Priority2.None, null, null, null, null, false)
                .AddEditableColumn(x => x.Name,
                    null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                .AddEditableColumn(x => x.StatusFormatted,
                    column => column.WithCaption(ResourceStrings.GetString2(13842)).FitToBestWidth(),
                    null, null, null, null, false, Priority2.None, null, null, null, null, false);
        }

        /// <summary>
        /// Layout used for the secondary ordering in the selector's query.
        /// </summary>
        private static void BuildIdAndNameColumns(GridColumnConfigurator<BillingRuleSource> columns)
        {
            columns
                .AddEditableColumn(x => x.Id,
                    column => column.WithCaption(ResourceStrings.GetString2(82514))
                        .FitToBestWidth()
                        .WithHeaderAndCellAlignment(HorzAlignment.Near, VertAlignment.Center),
                    null, null, null, null, false, Priority2.None, null, null, null, null, false)
                .AddEditableColumn(x => x.Name,
                    null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                .AddEditableColumn(x => x.StatusFormatted,
                    column => column.WithCaption(ResourceStrings.GetString2(13842)).FitToBestWidth(),
                    null, null, null, null, false, Priority2.None, null, null, null, null, false);
        }

        /// <summary>
        /// Column setup passed to InitializeData for the rule DTO binder.
        /// </summary>
        private static void SortRuleNames(GridBinder<BillingRuleDTO, BillingRuleSource> binder)
        {
            binder
                .AddColumn(x => x.Name, null, null, null, null)
                .AddColumn(x => x.Name, null, null, null, null);
        }

        private void InitializeGrid()
        {
            // ConfigureEditor runs as the editor callback, which in turn registers ConfigureGrid
            // for when the grid has loaded.
            LoadEntities<BillingRuleAuditDTO, BillingRuleAuditDetails, BillingRuleAuditGrid>(ConfigureEditor, null, false, true);
            grid.SelectionChanged += OnSelectionChanged;
            grid.HideBarItems();
            // The item named here matches the remove item added in ConfigureGrid. It is shown only
            // when UserAuthenticator.IsAnonymousUser is true and is hidden in every other case.
            grid.ApplyBarItemVisibility(
                UserAuthenticator.IsAnonymousUser ? BarItemVisibility.Always : BarItemVisibility.Never,
                new[] { ResourceStrings.GetString2(159656) });
            // Lets the grid include entries of both entity statuses.
            grid.EntityStatusSelection = EntityStatus.Both;
        }

        private void ConfigureEditor(EntityEditor2<BillingRuleAuditDTO, BillingRuleAuditDetails, BillingRuleAuditGrid> editor)
        {
            // Ties each audit entity's Id to the ids ticked in the rule selector.
            editor
                .BindEach(x => x.Id, ruleSelector, selector => selector.CheckedIds)
                .AddGridLoaded(ConfigureGrid);
        }

        private void ConfigureGrid(EntityGridController<BillingRuleAuditDTO, BillingRuleAuditGrid> controller)
        {
            // The bar item names are reused elsewhere: the first (edit) in OnSelectionChanged, and
            // the third (remove) in InitializeGrid's visibility rule.
            controller
                .AddColumn(x => x.Name,
                    column => column.WithCaption(ResourceStrings.GetString2(160931)),
                    null, null, null, false, Priority2.None, null, false)
                .AddColumn(x => x.Type,
                    column => column.WithCaption(ResourceStrings.GetString2(173193)),
                    null, null, null, false, Priority2.None, null, false)
                .AddBarItem(new LISBarItem
                {
                    Name = ResourceStrings.GetString2(160530),
                    Caption = ResourceStrings.GetString2(161678),
                    Image = Resources.edit_oclimg16,
                    ClickEvent = OnEditClick
                })
                .AddBarItem(new LISBarItem
                {
                    Name = ResourceStrings.GetString2(159720),
                    Caption = ResourceStrings.GetString2(159895),
                    Image = Resources.info_icon_16,
                    ClickEvent = OnViewChangesClick
                })
                .AddBarItem(new LISBarItem
                {
                    Name = ResourceStrings.GetString2(159656),
                    Caption = ResourceStrings.GetString2(186428),
                    Image = Resources.@remove,
                    ClickEvent = OnRemoveClick
                });
        }

        private void OnViewChangesClick(object sender, ItemClickEventArgs e)
        {
            // With no selected row, a message is shown. An empty id list after that returns
            // without any message.
            if (!grid.HasSelectedRows2(false))
            {
                MessageDialogs.ShowMessage(Resources.AuditDetailsAlertNoDataRowSelected, ReviewStage.Draft, MessageBoxButtons.OK, "", this, Array.Empty<object>());
                return;
            }
            List<int> ids = GetDistinctIds();
            if (!ids.Any())
            {
                return;
            }
            // The splash covers construction of the panel and is closed before the modal dialog
            // opens, so it never sits over the dialog.
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(159683), false, false, ParentFormState.Locked);
            // The panel receives a filter rather than a list. For example, ids [3, 7] keep only
            // entries whose BillingRuleId is 3 or 7.
            using (var panel = new BillingRuleAuditPanel(x => ids.Contains(x.BillingRuleId)))
            {
                SplashHelper.CloseSplash(true);
                WinFormsHelpers.ShowDialogTracked(panel, this);
                if (panel.Updated)
                {
                    grid.ShowReportPreview();
                }
            }
        }

        private void OnEditClick(object sender, ItemClickEventArgs e)
        {
            // Copies the ids into a list that is handed to BillingRuleEditForm.
            var ids = GetDistinctIds().ToList();
            if (!ids.Any())
            {
                return;
            }
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);
            using (var form = new BillingRuleEditForm(ids))
            {
                SplashHelper.CloseSplash(true);
                WinFormsHelpers.ShowDialogTracked(form, this);
                if (form.Updated)
                {
                    grid.ShowReportPreview();
                }
            }
        }

        /// <summary>
        /// Deletion runs on a thread-pool task through Task.Run, so the UI thread is not blocked.
        /// The services object is disposed only after that task has completed.
        /// </summary>
        private async void OnRemoveClick(object sender, ItemClickEventArgs e)
        {
            List<int> ids = GetDistinctIds();
            if (!ids.Any())
            {
                return;
            }
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(412774), false, false, ParentFormState.Locked);
            try
            {
                using (IBillingRuleAuditEntryServices services = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<BillingRuleAuditEntryServices>())
                {
                    await Task.Run(() => services.DeleteRelatedAuditEntries(ids));
                }
            }
            finally
            {
                // The splash is closed even if the deletion throws. In that case the exception
                // leaves the method before the grid refresh on the next lines.
                SplashHelper.CloseSplash(true);
            }
            grid.ShowReportPreview();
        }

        protected override void HandleLoad(object sender, EventArgs e)
        {
            // Commits the selector's current selection when the form loads.
            ruleSelector.CommitSelection();
        }

        protected override void OnSelectionChanged(object sender, SelectedRowsEventArgs e)
        {
            // Passes whether any row is selected, together with the edit item's name. This happens
            // before the base handler runs.
            grid.ApplyColumnFilter(grid.SelectedRowHandles.Any(), new[] { ResourceStrings.GetString2(160530) });
            base.OnSelectionChanged(sender, e);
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
        /// Designer layout: each BeginInit and SuspendLayout at the top is paired with an EndInit
        /// and ResumeLayout at the end, so the layout is applied once after all properties are set.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new ComponentResourceManager(typeof(BillingRuleAuditForm));
            ruleSelector = new RelationSelector();
            ((ISupportInitialize)MainPanel).BeginInit();
            MainPanel.SuspendLayout();
            ((ISupportInitialize)topPanel).BeginInit();
            topPanel.SuspendLayout();
            ((ISupportInitialize)gridPanel).BeginInit();
            gridPanel.SuspendLayout();
            ((ISupportInitialize)rightPanel).BeginInit();
            rightPanel.SuspendLayout();
            ((ISupportInitialize)toolbarPanel).BeginInit();
            toolbarPanel.SuspendLayout();
            ((ISupportInitialize)statusPanel).BeginInit();
            statusPanel.SuspendLayout();
            ((ISupportInitialize)RequiredErrorProvider).BeginInit();
            ((ISupportInitialize)RecommendedErrorProvider).BeginInit();
            ((ISupportInitialize)HeaderPanel).BeginInit();
            SuspendLayout();
            // 
            // MainPanel
            // 
            MainPanel.Appearance.BackColor = Color.White;
            MainPanel.Appearance.Options.UseBackColor = true;
            MainPanel.Controls.Add(ruleSelector);
            // 
            // gridPanel
            // 
            gridPanel.Appearance.BackColor = Color.FromArgb(204, 204, 204);
            gridPanel.Appearance.Options.UseBackColor = true;
            gridPanel.Appearance.Options.UseBorderColor = true;
            // 
            // statusSwitcher
            // 
            statusSwitcher.Appearance.Font = new Font(ResourceStrings.GetString2(134603), 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            statusSwitcher.Appearance.Options.UseFont = true;
            // 
            // toolbar
            // 
            toolbar.Appearance.BackColor = SystemColors.ControlLightLight;
            toolbar.Appearance.Options.UseBackColor = true;
            // 
            // grid
            // 
            grid.SecondaryPanelVisible = true;
            // 
            // HeaderPanel
            // 
            HeaderPanel.Appearance.BackColor = Color.FromArgb(204, 204, 204);
            HeaderPanel.Appearance.Options.UseBackColor = true;
            // 
            // ruleSelector
            // 
            ruleSelector.CheckText = ResourceStrings.GetString2(118142);
            ruleSelector.IsChecked = false;
            ruleSelector.IgnoredOnSearch = true;
            ruleSelector.Location = new Point(9, 10);
            ruleSelector.Margin = new System.Windows.Forms.Padding(0);
            ruleSelector.Name = ResourceStrings.GetString2(160153);
            ruleSelector.CheckPanelVisible = true;
            ruleSelector.ShowLoadingForm = true;
            ruleSelector.WarningVisible = true;
            ruleSelector.Size = new Size(697, 145);
            ruleSelector.TabIndex = 0;
            ruleSelector.UseSelectable = false;
            // 
            // BillingRuleAuditForm
            // 
            Appearance.BackColor = Color.White;
            Appearance.ForeColor = Color.Black;
            Appearance.Options.UseBackColor = true;
            Appearance.Options.UseFont = true;
            Appearance.Options.UseForeColor = true;
            Appearance.Options.UseTextOptions = true;
            Appearance.TextOptions.HAlignment = HorzAlignment.Far;
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(816, 488);
            IconOptions.Icon = (Icon)resources.GetObject(ResourceStrings.GetString2(355540));
            IconOptions.ShowIcon = false;
            MaximumSize = new Size(850, 3000);
            Name = ResourceStrings.GetString2(355615);
            Text = ResourceStrings.GetString2(355656);
            ((ISupportInitialize)MainPanel).EndInit();
            MainPanel.ResumeLayout(false);
            ((ISupportInitialize)topPanel).EndInit();
            topPanel.ResumeLayout(false);
            ((ISupportInitialize)gridPanel).EndInit();
            gridPanel.ResumeLayout(false);
            ((ISupportInitialize)rightPanel).EndInit();
            rightPanel.ResumeLayout(false);
            ((ISupportInitialize)toolbarPanel).EndInit();
            toolbarPanel.ResumeLayout(false);
            ((ISupportInitialize)statusPanel).EndInit();
            statusPanel.ResumeLayout(false);
            ((ISupportInitialize)RequiredErrorProvider).EndInit();
            ((ISupportInitialize)RecommendedErrorProvider).EndInit();
            ((ISupportInitialize)HeaderPanel).EndInit();
            ResumeLayout(false);
        }
    }
}
