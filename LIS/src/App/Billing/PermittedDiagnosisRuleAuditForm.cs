/*
 * Shows an audit grid of permitted diagnosis rules, filtered by a selector of permitted diagnoses,
 * with toolbar actions to modify, view details of, or delete the rules behind the selected rows.
 * The constructor builds the designer layout and, outside design mode, configures the selector and
 * then the grid, whose row Id is bound to the selector's checked ids. On load the selector commits
 * its selection, and row selection drives the Modify item. Each action gathers distinct ids, locks
 * the form behind a splash while a dialog or deletion runs, and refreshes the grid preview when
 * the dialog reports an update or the deletion completes.
 */
namespace App.Billing
{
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
    using DevExpress.XtraEditors;
    using DevExpress.XtraSplashScreen;
    using LIS.Express.Core;
    using LIS.Express.Core.BarItems;
    using LIS.Express.ViewModels.Audit.PermittedDiagnosisRules;
    using MIVITIX.Core.BusinessLogic.Enums;
    using MIVITIX.Core.BusinessLogic.Interfaces;
    using MIVITIX.Core.BusinessLogic.Interfaces.Services.Audit;
    using MIVITIX.Core.BusinessLogic.Services.Audit;
    using MIVITIX.Core.DataTransferObjects.Audit;
    using MIVITIX.Core.DataTransferObjects.Billing.Diagnosis;
    using MIVITIX.LIS.Environment;

    internal class PermittedDiagnosisRuleAuditForm : BarItemsForm
    {
        /// <summary>
        /// Checked for null and disposed in Dispose.
        /// </summary>
        private IContainer components;
        /// <summary>
        /// Created in InitializeComponent and configured in InitializeSelector; its CheckedIds feed
        /// the grid's Id binding.
        /// </summary>
        private RelationSelector permittedDiagnosisSelector;

        public PermittedDiagnosisRuleAuditForm()
        {
            InitializeComponent();

            // In design mode only the designer layout is built, so the selector and grid setup in
            // Initialize does not run.
            if (LicenseManager.UsageMode == LicenseUsageMode.Designtime)
            {
                return;
            }

            Initialize();
        }

        private void Initialize()
        {
            // The selector is configured before the grid binds its Id to the selector's
            // CheckedIds.
            InitializeSelector();
            InitializeGrid();
        }

        private void InitializeSelector()
        {
            // Loads PermittedDiagnosisDTO items from PermittedDiagnosisSource with no preselected
            // ids, lists Id, Name and status sorted descending, shows Name for chosen items and
            // searches on Id.
            permittedDiagnosisSelector
                .BindLoader<PermittedDiagnosisDTO, PermittedDiagnosisSource, AgeSelectionForm>(Enumerable.Empty<int>(), ResourceStrings.GetString2(345127), x => x
                    .OrderBy(y => y
                        .AddEditableColumn(z => z.Id, z => z.WithCaption(ResourceStrings.GetString2(82514)).FitToBestWidth().WithHeaderAndCellAlignment(HorzAlignment.Near, VertAlignment.Center))
                        .AddEditableColumn(z => z.Name)
                        .AddEditableColumn(z => z.StatusFormatted, z => z.WithCaption(ResourceStrings.GetString2(13842)).FitToBestWidth()), ColumnSortOrder.Descending)
                    .ThenOrderBy(y => y
                        .AddEditableColumn(z => z.Id, z => z.WithCaption(ResourceStrings.GetString2(82514)).FitToBestWidth().WithHeaderAndCellAlignment(HorzAlignment.Near, VertAlignment.Center))
                        .AddEditableColumn(z => z.Name)
                        .AddEditableColumn(z => z.StatusFormatted, z => z.WithCaption(ResourceStrings.GetString2(13842)).FitToBestWidth()), ColumnSortOrder.Descending))
                .InitializeData<PermittedDiagnosisDTO, PermittedDiagnosisSource>(x => x.AddColumn(y => y.Name))
                .SetSearchProperty<PermittedDiagnosisDTO>(x => x.Id, ResourceStrings.GetString2(146595));

            permittedDiagnosisSelector.ToggleCustomization();
            permittedDiagnosisSelector.Enabled = true;
            // WarningVisible and the check panel are set to true in InitializeComponent; these
            // runtime values turn them off.
            permittedDiagnosisSelector.WarningVisible = false;
            permittedDiagnosisSelector.CheckPanelVisible = false;
        }

        private void InitializeGrid()
        {
            // The bar item names added here are referenced elsewhere: "EditBarItem" in
            // OnSelectionChanged and "deleteItem" in the visibility call below, so a rename must
            // be mirrored there.
            LoadEntities<PermittedDiagnosisRuleAuditDTO, PermittedDiagnosisRuleAuditDetails, PermittedDiagnosisRuleAuditGrid>(x =>
            {
                x
                    .BindEach(y => y.Id, permittedDiagnosisSelector, y => y.CheckedIds)
                    .AddGridLoaded(y =>
                    {
                        y
                            .AddColumn(z => z.Name, z => z.WithCaption(ResourceStrings.GetString2(160931)))
                            .AddColumn(z => z.CptCode, z => z.WithCaption(ResourceStrings.GetString2(410208)))
                            .AddColumn(z => z.Gender, z => z.WithCaption(ResourceStrings.GetString2(107056)));

                        y.AddBarItem(new LISBarItem()
                        {
                            Name = "EditBarItem",
                            Caption = "Modify",
                            Image = LIS.Properties.Resources.edit_oclimg16,
                            ClickEvent = EditRule
                        })
                        .AddBarItem(new LISBarItem()
                        {
                            Name = "DetailsBarItem",
                            Caption = "Details",
                            Image = LIS.Properties.Resources.info_icon_16,
                            ClickEvent = ShowDetails
                        })
                        .AddBarItem(new LISBarItem()
                        {
                            Name = "deleteItem",
                            Caption = "Delete permission",
                            Image = LIS.Properties.Resources.remove,
                            ClickEvent = DeleteEntries
                        });
                    });
            }, null, false, true);

            grid.SelectionChanged += OnSelectionChanged;
            grid.HideBarItems();

            // After all bar items are hidden, the delete item is set to Always visible when
            // IsAnonymousUser is true and Never otherwise.
            grid.ApplyBarItemVisibility(UserAuthenticator.IsAnonymousUser ? BarItemVisibility.Always : BarItemVisibility.Never, new[] { "deleteItem" });
            // Rows of both entity statuses are listed.
            grid.EntityStatusSelection = EntityStatus.Both;
        }

        private void EditRule(object sender, ItemClickEventArgs e)
        {
            var ids = GetDistinctIds().ToList();

            // With no ids, no splash or dialog is shown.
            if (!ids.Any())
            {
                return;
            }

            // The splash locks this form while the edit form is constructed and is closed before
            // the modal dialog opens, so it never covers the dialog.
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);

            using (var editForm = new AgeSelectionForm(rule => ids.Contains(rule.Id)))
            {
                SplashHelper.CloseSplash(true);
                WinFormsHelpers.ShowDialogTracked(editForm, this);

                // The grid is refreshed only when the edit form reports a change.
                if (editForm.Updated)
                {
                    grid.ShowReportPreview();
                }
            }
        }

        private void ShowDetails(object sender, ItemClickEventArgs e)
        {
            List<int> ids;

            // Unlike EditRule, this warns the user when no row is selected instead of returning
            // silently.
            if (!grid.HasSelectedRows2(false))
            {
                MessageDialogs.ShowMessage(LIS.Properties.Resources.AuditDetailsAlertNoDataRowSelected, ReviewStage.Draft, MessageBoxButtons.OK, "", this);
                return;
            }

            ids = GetDistinctIds();

            if (!ids.Any())
            {
                return;
            }

            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), LIS.Properties.Resources.PermittedDiagnosisRuleRedirectionToTheEdition, false, false, ParentFormState.Locked);

            // Details are filtered on PermittedDiagnosisId, whereas the edit form matches on the
            // rule's Id.
            using (var detailsForm = new PermittedDiagnosisRuleView(x => ids.Contains(x.PermittedDiagnosisId)))
            {
                SplashHelper.CloseSplash(true);
                WinFormsHelpers.ShowDialogTracked(detailsForm, this);

                if (detailsForm.Updated)
                {
                    grid.ShowReportPreview();
                }
            }
        }

        private async void DeleteEntries(object sender, ItemClickEventArgs e)
        {
            List<int> ids = GetDistinctIds();

            if (!ids.Any())
            {
                return;
            }

            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(412774), false, false, ParentFormState.Locked);

            try
            {
                using (var permittedDiagnosisRuleAuditEntryServices = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<PermittedDiagnosisRuleAuditEntryServices>())
                {
                    // The deletion runs on a thread-pool thread while the splash keeps this form
                    // locked; the service is disposed once it finishes.
                    await Task.Run(() => permittedDiagnosisRuleAuditEntryServices.DeleteRelatedAuditEntries(ids));
                }
            }
            finally
            {
                // Closing in finally clears the splash even when the deletion throws; in that case
                // the refresh below is skipped.
                SplashHelper.CloseSplash(true);
            }

            grid.ShowReportPreview();
        }

        protected override void HandleLoad(object sender, EventArgs e)
        {
            // Committing the selector's selection on load sets the CheckedIds that the grid's Id
            // binding reads.
            permittedDiagnosisSelector.CommitSelection();
        }

        protected override void OnSelectionChanged(object sender, SelectedRowsEventArgs e)
        {
            // Passes whether any row is selected together with the Modify item's name, so that
            // item follows the current selection.
            grid.ApplyColumnFilter(grid.SelectedRowHandles.Any(), new[] { "EditBarItem" });
            base.OnSelectionChanged(sender, e);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: inherited panels are suspended and begun, properties set, then ended
        /// and resumed in the same order; the selector values here are partly overridden in
        /// InitializeSelector.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(PermittedDiagnosisRuleAuditForm));
            permittedDiagnosisSelector = new RelationSelector();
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

            MainPanel.Appearance.BackColor = Color.White;
            MainPanel.Appearance.Options.UseBackColor = true;
            MainPanel.Controls.Add(permittedDiagnosisSelector);

            gridPanel.Appearance.BackColor = Color.FromArgb(204, 204, 204);
            gridPanel.Appearance.Options.UseBackColor = true;
            gridPanel.Appearance.Options.UseBorderColor = true;

            statusSwitcher.Appearance.Font = new Font(ResourceStrings.GetString2(134603), 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            statusSwitcher.Appearance.Options.UseFont = true;

            toolbar.Appearance.BackColor = SystemColors.ControlLightLight;
            toolbar.Appearance.Options.UseBackColor = true;

            grid.SecondaryPanelVisible = true;

            HeaderPanel.Appearance.BackColor = Color.FromArgb(204, 204, 204);
            HeaderPanel.Appearance.Options.UseBackColor = true;

            permittedDiagnosisSelector.CheckText = ResourceStrings.GetString2(345127);
            permittedDiagnosisSelector.IsChecked = false;
            permittedDiagnosisSelector.IgnoredOnSearch = true;
            permittedDiagnosisSelector.Location = new Point(9, 10);
            permittedDiagnosisSelector.Margin = new Padding(0);
            permittedDiagnosisSelector.Name = ResourceStrings.GetString2(160153);
            permittedDiagnosisSelector.CheckPanelVisible = true;
            permittedDiagnosisSelector.ShowLoadingForm = true;
            permittedDiagnosisSelector.WarningVisible = true;
            permittedDiagnosisSelector.Size = new Size(697, 145);
            permittedDiagnosisSelector.TabIndex = 0;
            permittedDiagnosisSelector.UseSelectable = false;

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
            IconOptions.Icon = ((Icon)(resources.GetObject(ResourceStrings.GetString2(356142))));
            IconOptions.ShowIcon = false;
            MaximumSize = new Size(850, 3000);
            Name = ResourceStrings.GetString2(356239);
            Text = ResourceStrings.GetString2(356302);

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
