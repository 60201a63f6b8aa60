/*
 * Shows audit entries for billing price rules in a grid, with a price rule selector above it whose
 * checked ids are bound to the audit editor. The constructor builds the layout, then, outside the
 * designer, sets up the selector and then the audit grid; grid columns and the Modify, Details and
 * Deleted entries buttons are added once the grid has loaded. Each button takes the distinct ids
 * from the grid and shows a splash while a dialog or a delete is prepared. It then calls
 * ShowReportPreview on the grid, after a delete or when a dialog reports an update.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraSplashScreen;
using LIS.Express.Core.BarItems;
using LIS.Properties;
using MIVITIX.Core.BusinessLogic.Enums;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Interfaces.Services.Audit;
using MIVITIX.Core.BusinessLogic.Services.Audit;
using MIVITIX.Core.DataTransferObjects.Audit;
using MIVITIX.Core.DataTransferObjects.Billing.Rules;
using MIVITIX.LIS.Environment;
using LIS.Express.ViewModels.Audit.PriceRules;

namespace App.Billing
{
    /// <summary>
    /// Relies on panels, the grid and the error providers inherited from BarItemsForm;
    /// InitializeComponent wraps those in BeginInit and EndInit.
    /// </summary>
    internal class PriceRuleAuditForm : BarItemsForm
    {
        /// <summary>
        /// Only Dispose reads this container, and only when it is non-null.
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Created in InitializeComponent and added to MainPanel. It is then configured at runtime
        /// in InitializeRuleSelector and bound to the editor in ConfigureEditor.
        /// </summary>
        private RelationSelector priceRuleSelector;

        public PriceRuleAuditForm()
        {
            // Must run first, because it creates priceRuleSelector, which InitializeForm and
            // everything after it use.
            this.InitializeComponent();

            // In the designer the method returns here, so no data loaders, grid bindings or
            // service calls run while the form is being edited.
            if (LicenseManager.UsageMode == LicenseUsageMode.Designtime)
            {
                return;
            }

            this.InitializeForm();
        }

        private void InitializeForm()
        {
            // The selector is prepared before the audit grid because ConfigureEditor, which runs
            // through LoadEntities, binds the editor to this selector.
            this.InitializeRuleSelector();
            this.InitializeAuditGrid();
        }

        private void InitializeRuleSelector()
        {
            // The loader starts with no preselected ids. It lists rules in ID, Name and Status
            // columns, sorted descending, and SetSearchProperty then ties the Id key to a search
            // on "Name".
            this.priceRuleSelector
                .BindLoader<PriceRuleDTO, PriceRuleSource, BillingGridFilters>(
                    Enumerable.Empty<int>(),
                    "",
                    query =>
                        query
                            .OrderBy(
                                columns =>
                                    columns
                                        .AddEditableColumn(
                                            x => x.Id,
                                            column => column
                                                .WithCaption("ID")
                                                .FitToBestWidth()
                                                .WithHeaderAndCellAlignment(HorzAlignment.Near, VertAlignment.Center)
                                        )
                                        .AddEditableColumn(x => x.Name)
                                        .AddEditableColumn(
                                            x => x.StatusFormatted,
                                            column => column.WithCaption("Status").FitToBestWidth()
                                        ),
                                ColumnSortOrder.Descending
                            )
                            .ThenOrderBy(
                                columns =>
                                    columns
                                        .AddEditableColumn(
                                            x => x.Id,
                                            column => column
                                                .WithCaption("ID")
                                                .FitToBestWidth()
                                                .WithHeaderAndCellAlignment(HorzAlignment.Near, VertAlignment.Center)
                                        )
                                        .AddEditableColumn(x => x.Name)
                                        .AddEditableColumn(
                                            x => x.StatusFormatted,
                                            column => column.WithCaption("Status").FitToBestWidth()
                                        ),
                                ColumnSortOrder.Descending
                            )
                )
                .InitializeData<PriceRuleDTO, PriceRuleSource>(
                    binder =>
                        binder
                            .AddColumn(x => x.Name)
                            .AddColumn(x => x.Name)
                )
                .SetSearchProperty<PriceRuleDTO>(x => x.Id, "Name");

            this.priceRuleSelector.ToggleCustomization();
            // These runtime values replace the designer settings from InitializeComponent, where
            // CheckPanelVisible and WarningVisible were set to true. Moving these lines before
            // InitializeComponent would let the designer values win.
            this.priceRuleSelector.Enabled = true;
            this.priceRuleSelector.WarningVisible = false;
            this.priceRuleSelector.CheckPanelVisible = false;
        }

        /// <summary>
        /// Every BeginInit and SuspendLayout at the top has a matching EndInit and
        /// ResumeLayout(false) at the bottom. Keep them paired when adding controls, or layout
        /// stays suspended.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager b = new System.ComponentModel.ComponentResourceManager(typeof(PriceRuleAuditForm));
            this.priceRuleSelector = new RelationSelector();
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
            this.MainPanel.Appearance.BackColor = System.Drawing.Color.White;
            this.MainPanel.Appearance.Options.UseBackColor = true;
            this.MainPanel.Controls.Add(this.priceRuleSelector);
            // 
            // gridPanel
            // 
            this.gridPanel.Appearance.BackColor = System.Drawing.Color.FromArgb(204,204,204);
            this.gridPanel.Appearance.Options.UseBackColor = true;
            this.gridPanel.Appearance.Options.UseBorderColor = true;
            // 
            // statusSwitcher
            // 
            this.statusSwitcher.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.statusSwitcher.Appearance.Options.UseFont = true;
            // 
            // toolbar
            // 
            this.toolbar.Appearance.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.toolbar.Appearance.Options.UseBackColor = true;
            this.grid.SecondaryPanelVisible = true;
            // 
            // HeaderPanel
            // 
            this.HeaderPanel.Appearance.BackColor = System.Drawing.Color.FromArgb(204,204,204);
            this.HeaderPanel.Appearance.Options.UseBackColor = true;
            // 
            // priceRuleSelector
            // 
            this.priceRuleSelector.CheckText = "";
            this.priceRuleSelector.IsChecked = false;
            this.priceRuleSelector.IgnoredOnSearch = true;
            this.priceRuleSelector.Location = new System.Drawing.Point(9, 10);
            this.priceRuleSelector.Margin = new System.Windows.Forms.Padding(0);
            this.priceRuleSelector.Name = "dugridPriceRules";
            this.priceRuleSelector.CheckPanelVisible = true;
            this.priceRuleSelector.ShowLoadingForm = true;
            this.priceRuleSelector.WarningVisible = true;
            this.priceRuleSelector.Size = new System.Drawing.Size(697, 145);
            this.priceRuleSelector.TabIndex = 0;
            this.priceRuleSelector.UseSelectable = false;
            // 
            // PriceRuleAuditForm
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
            this.ClientSize = new System.Drawing.Size(816, 488);
            this.IconOptions.Icon = ((System.Drawing.Icon)(b.GetObject("$this.IconOptions.Icon")));
            this.IconOptions.ShowIcon = false;
            this.MaximumSize = new System.Drawing.Size(850, 3000);
            this.Name = "AuditInformationForm";
            this.Text = "PRICE RULE AUDIT";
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

        private void InitializeAuditGrid()
        {
            // ConfigureEditor is passed as the callback that sets up the editor for the audit DTO,
            // details and grid types.
            this.LoadEntities<
                PriceRuleAuditDTO,
                PriceRuleAuditDetails,
                PriceRuleAuditGrid
            >(
                this.ConfigureEditor,
                null,
                false,
                true
            );

            // Routes grid selection changes to the override below, which switches the Modify
            // button's state.
            this.grid.SelectionChanged += this.OnSelectionChanged;
            this.grid.HideBarItems();

            // SHOW/HIDE "DELETE" BUTTON
            this.grid.ApplyBarItemVisibility(
                UserAuthenticator.IsAnonymousUser ? BarItemVisibility.Always : BarItemVisibility.Never,
                new string[] { "deleteItem" }
            );

            this.grid.EntityStatusSelection = EntityStatus.Both;
        }

        private void ConfigureEditor(
            EntityEditor2<
                PriceRuleAuditDTO,
                PriceRuleAuditDetails,
                PriceRuleAuditGrid
            > editor
        )
        {
            // BindEach ties the details Id to the selector's CheckedIds. AddGridLoaded defers
            // adding columns and bar items until the grid has loaded.
            editor
                .BindEach<int, RelationSelector>(
                    details => details.Id,
                    this.priceRuleSelector,
                    selector => selector.CheckedIds
                )
                .AddGridLoaded(this.ConfigureGridColumns);
        }

        private void ConfigureGridColumns(
            EntityGridController<
                PriceRuleAuditDTO,
                PriceRuleAuditGrid
            > gridController
        )
        {
            // The bar item names here ("editItem", "deleteItem") are the keys that
            // OnSelectionChanged and InitializeAuditGrid use to find these buttons. Renaming one
            // breaks those lookups without any error.
            gridController
                .AddColumn(
                    x => x.Name,
                    x => x.WithCaption("Price Rule")
                )
                .AddColumn(
                    x => x.Charge,
                    x => x.WithCaption("Charge")
                )
                .AddColumn(
                    x => x.Item,
                    x => x.WithCaption("Formatted Status")
                )
                .AddColumn(
                    x => x.EffectiveDate,
                    x => x.WithCaption("Effective Date")
                )
                .AddBarItem(
                    new LISBarItem
                    {
                        Name = "editItem",
                        Caption = "Modify",
                        Image = Resources.edit_oclimg16,
                        ClickEvent = this.OnEditClick
                    }
                )
                .AddBarItem(
                    new LISBarItem
                    {
                        Name = "detailsItem",
                        Caption = "Details",
                        Image = Resources.info_icon_16,
                        ClickEvent = this.OnViewChangesClick
                    }
                )
                .AddBarItem(
                    new LISBarItem
                    {
                        Name = "deleteItem",
                        Caption = "Deleted entries",
                        Image = Resources.remove,
                        ClickEvent = this.OnRemoveClick
                    }
                );
        }

        private void OnViewChangesClick(object sender, ItemClickEventArgs e)
        {
            // With no selected row the user gets a message and nothing opens. The other two
            // handlers skip this check and only test for an empty id list.
            if (!this.grid.HasSelectedRows2(false))
            {
                MessageDialogs.ShowMessage(
                    Resources.AuditDetailsAlertNoDataRowSelected,
                    ReviewStage.Draft,
                    MessageBoxButtons.OK,
                    "",
                    this
                );
                return;
            }

            List<int> auditIds = this.GetDistinctIds();

            if (!auditIds.Any())
                return;

            // The splash stays up while the view form is constructed and is closed just before the
            // dialog is shown.
            SplashHelper.ShowSplashForm(
                this,
                true,
                true,
                Resources.ViewDetailsTitle,
                "Loading details...",
                false,
                false,
                ParentFormState.Unlocked
            );

            using PriceRuleAuditView form = new(
                r => auditIds.Contains(r.PriceRuleId)
            );

            SplashHelper.CloseSplash(true);
            var result = WinFormsHelpers.ShowDialogTracked(form, this);

            // ShowReportPreview runs only when the dialog reports Updated; closing the dialog
            // without changes leaves the grid as it is.
            if (form.Updated)
            {
                this.grid.ShowReportPreview();
            }
        }

        private void OnEditClick(object sender, ItemClickEventArgs e)
        {
            List<int> auditIds = this.GetDistinctIds().ToList();

            if (!auditIds.Any())
                return;

            // A null message is passed here, unlike the "Loading details..." and "Deleting
            // entries..." texts in the other handlers.
            SplashHelper.ShowSplashForm(
                this,
                true,
                true,
                Resources.ViewDetailsTitle,
                null,
                false,
                false,
                ParentFormState.Unlocked
            );

            using BillingGridFilters x =
                        new(
                        rule => auditIds.Contains(rule.Id)
                    );

            SplashHelper.CloseSplash(true);
            var result = WinFormsHelpers.ShowDialogTracked(x, this);

            if (x.Updated)
            {
                this.grid.ShowReportPreview();
            }
        }

        /// <summary>
        /// This handler is async void because it is a UI event handler. The delete is awaited, so
        /// the refresh at the end runs only after the delete has finished.
        /// </summary>
        private async void OnRemoveClick(object sender, ItemClickEventArgs e)
        {
            List<int> auditIds = this.GetDistinctIds().ToList();

            if (!auditIds.Any())
                return;

            SplashHelper.ShowSplashForm(
                this,
                true,
                true,
                Resources.ViewDetailsTitle,
                "Deleting entries...",
                false,
                false,
                ParentFormState.Unlocked
            );

            try
            {
                using IPriceRuleAuditEntryServices auditService =
                    GlobalConfiguration
                        .Current
                        .Services.Get<IProviderService>()
                        .Create<PriceRuleAuditEntryServices>();

                // Task.Run moves the delete call off the UI thread, so the splash stays responsive
                // while entries are removed.
                await Task.Run(() =>
                    auditService.DeleteRelatedAuditEntries(auditIds)
                );
            }
            finally
            {
                // The splash closes even when the delete throws. The exception then skips the
                // ShowReportPreview call below.
                SplashHelper.CloseSplash(true);
            }

            this.grid.ShowReportPreview();
        }

        protected override void HandleLoad(object sender, EventArgs e)
        {
            // Runs on load, after the constructor has bound and configured the selector, so
            // whatever the selector currently holds is committed.
            this.priceRuleSelector.CommitSelection();
        }

        /// <summary>
        /// Enables the edit option shown in the grid footer only when grid rows are selected
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected override void OnSelectionChanged(object sender, SelectedRowsEventArgs e)
        {
            // The flag is true as soon as at least one row handle is selected. For example, no
            // rows gives false and two rows gives true.
            this.grid.ApplyColumnFilter(
                this.grid.SelectedRowHandles.Any(),
                new string[] { "editItem" }
            );

            // The base handler runs after the Modify button has been updated, so any base
            // selection logic sees the new state.
            base.OnSelectionChanged(sender, e);
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }

            // Called whether or not disposing is true, so the base form always releases its own
            // resources.
            base.Dispose(disposing);
        }
    }
}
