/*
 * Shows cases that need order requisitions in a read-only grid. The user adds cases through a
 * search dialog, edits or removes one case at a time, and narrows the list with a radio filter.
 * Callers fill the grid with SetCases, read it back with GetCases and clear it with ResetView.
 * Every change goes through RefreshGrid, which reapplies the predicate list built by
 * FilterChecked, clears the selection and shows edit and remove only when exactly one row is
 * selected. Edit and search both open CaseEditForm as a modal dialog, then fetch the chosen case
 * from CaseService and put it at the top of the grid.
 */
namespace App.Billing
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using DevExpress.Utils;
    using DevExpress.XtraBars;
    using DevExpress.XtraEditors;
    using MIVITIX.Core.BusinessLogic.Interfaces;
    using MIVITIX.Core.BusinessLogic.Services.Common.Cases;
    using MIVITIX.Core.DataTransferObjects.Common.Cases;
    using MIVITIX.Core.Shared.Enums;
    using MIVITIX.LIS.Environment;
    using LIS.Express.Core.ExpressGridEditEntity;
    using LIS.Express.Core.BarItems;
    using LIS.Express.Core.GridEntity2.Enum;
    using LIS.Properties;
    using System.Drawing;
    using System.Linq;
    using System.Threading.Tasks;
    using System.Windows.Forms;

    /// <summary>
    /// Control of Control Center for Cases that require order requsition 
    /// </summary>
    internal class CaseOrderRequisitionControl : LIS.Express.Controls.ExpressControlBase
    {
        #region Private Members

        /// <summary>
        /// Swhows if the module is loaded
        /// </summary>
        private bool isLoaded;

        /// <summary>
        /// Container for User Controls and Components
        /// </summary>
        private IContainer components = null;

        /// <summary>
        /// Entity Edit Grid used for this control
        /// </summary>
        private IGridPresenter<CaseOrderRequisitionDTO> editGridEntity;

        /// <summary>
        /// A list of predicates to filter the case orders requisition by
        /// </summary>
        private List<Func<CaseOrderRequisitionDTO, bool>> orderRequisitionFilters = new List<Func<CaseOrderRequisitionDTO, bool>>();

        /// <summary>
        /// name of the on edit Button
        /// </summary>
        private const string ButtonEditBarName = "barButtomEdit";

        /// <summary>
        /// name of the on remove button
        /// </summary>
        private const string ButtonRemoveBarName = "barButtomRemove";        

        /// <summary>
        /// name of the search button
        /// </summary>
        private const string ButtonSearchBarName = "btnButtonSearch";

        /// <summary>
        /// Tool tip controller of the control
        /// </summary>
        private DevExpress.Utils.DefaultToolTipController defaultToolTipController1;

        /// <summary>
        /// Grid that shows the case orders requisition
        /// </summary>
        private LIS.Express.Core.ExpressGridEditEntity.ExpressGridEditEntity grdDataControl;

        /// <summary>
        /// Selector of the grid filter
        /// </summary>
        private DevExpress.XtraEditors.RadioGroup rdgFilterBySelector;

        #endregion

        #region Constructor


        /// <summary>
        /// Initializes a new instance of the CaseOrderRequisitionControl class.
        /// </summary>
        public CaseOrderRequisitionControl()
        {
            this.InitializeComponent();

            // In the designer the method returns here, so the grid builder, bar items and event
            // wiring are never created at design time.
            if (LicenseManager.UsageMode == LicenseUsageMode.Designtime) return;

            this.InitializeControls();
        }

        /// <summary>
        /// Initializes the controls.
        /// </summary>
        private void InitializeControls()
        {
            // Builds the grid over an empty list, which SetCases fills later. Each bar item's
            // ClickEvent ties a button to its handler in this class. Buttons are found later by
            // their Name, so the names must stay equal to the constants passed to
            // SetColumnsVisibility.
            this.editGridEntity = this.grdDataControl.CreateGridBuilder<CaseOrderRequisitionDTO>(
                x =>
                {
                    x.SetDataSourceWithType(
                        GridDataSourceType.List,
                        new List<CaseOrderRequisitionDTO>())
                        .ConfigureGrid(BuildColumns)
                        .SetShowGroupPanel(true)
                        .SetAutoFilter(false)
                        .AddBarItem(
                        new LISBarItem()
                        {
                            Name = "barButtomEdit",
                            Caption = ResourceStrings.GetString2(161678),
                            Image = Resources.edit_oclimg16,
                            ClickEvent = new ItemClickEventHandler(this.OnEditCaseHandler),
                        }
                        )
                        .AddBarItem(
                        new LISBarItem()
                        {
                            Name = ButtonRemoveBarName,
                            Caption = ResourceStrings.GetString2(159609),
                            Image = Resources.Minus,
                            ClickEvent = new ItemClickEventHandler(this.OnRemoveCaseHandler),
                        }
                        )
                        .AddBarItem(
                            new LISBarItem()
                            {
                                Name = ButtonSearchBarName,
                                Caption = ButtonSearchBarName,
                                Image = Resources.search_oclimg16,
                                ClickEvent = new ItemClickEventHandler(this.ShowSearchForm),
                            }
                    );
                });
            // The search button is always visible. Edit and remove get their visibility from
            // UpdateButtonsVisibility, based on the selection count.
            this.editGridEntity.SetColumnsVisibility(true, new[] { ButtonSearchBarName });
            this.grdDataControl.RowSelected += this.OnRowSelected;
            // The default index is set before the SelectedIndexChanged handler is attached, so
            // choosing "All" at startup does not run FilterChecked or RefreshGrid. It also gives
            // EditValue a value before the first ToString call in FilterChecked.
            this.rdgFilterBySelector.SelectedIndex = 0;
            this.rdgFilterBySelector.SelectedIndexChanged += this.FilterChecked;
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Load the search screen, everytime is needed
        /// </summary>
        public void MarkLoaded()
        {
            // The refresh runs before the flag is set, so the grid already shows the current
            // filters when HasChanges first reports true.
            this.RefreshGrid();
            this.isLoaded = true;
        }

        /// <summary>
        /// Gets a value indicating whether the control has
        /// been loaded.
        /// </summary>
        /// <returns>
        /// <c>true</c> if is loaded
        /// </returns>
        public bool HasChanges()
        {
            // Returns the loaded flag, which MarkLoaded sets and ResetView clears. It does not
            // track whether rows were edited.
            return this.isLoaded;
        }

        /// <summary>
        /// Gets the data in the current filtered grid in the screen
        /// </summary>
        /// <returns> The current data on the grid</returns>
        public List<CaseOrderRequisitionDTO> GetCases()
        {
            // ToList returns a new list, so callers can change it without touching the grid's own
            // collection.
            return this.editGridEntity.GetRowList().ToList();
        }

        /// <summary>
        /// Fill grid with case orders requisition data
        /// </summary>
        /// <param name="cases">Case orders requisition to load</param>
        public void SetCases(List<CaseOrderRequisitionDTO> cases)
        {
            // Adds rows to the ones already in the grid without replacing them. Call ResetView
            // first to start from an empty grid.
            this.editGridEntity.AddRange(cases);
            this.RefreshGrid();
        }

        /// <summary>
        /// Clear Grid method
        /// </summary>
        public void ResetView()
        {
            // Clears the grid, runs FilterRows with a predicate that matches every non-negative
            // Id, and drops the loaded flag. The final refresh then clears the selection and hides
            // edit and remove.
            this.grdDataControl.Clear();
            this.editGridEntity.FilterRows(x => x.Id >= 0);
            this.isLoaded = false;
            this.RefreshGrid();
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Dispose method for this button task control
        /// </summary>
        /// <param name="disposing">Boolean indicating if the control is getting disposed</param>
        protected override void Dispose(bool disposing)
        {
            // Components are disposed only on an explicit dispose. The grid reference and filter
            // list are dropped on every call.
            if (disposing)
            {
                this.components?.Dispose();
            }

            this.editGridEntity = null;
            this.orderRequisitionFilters?.Clear();
            this.orderRequisitionFilters = null;
            base.Dispose(disposing);
        }

        /// <summary>
        /// Configures the columns of the order requisition grid.
        /// </summary>
        /// <param name="columns">Column builder of the grid</param>
        private static void BuildColumns(GridColumnBuilder5<CaseOrderRequisitionDTO> columns)
        {
            // Adds eleven text columns. Id, AssigneeId and CreatedById are hidden and left out of
            // column customization, so they stay on each row for lookups and filters without being
            // shown or re-enabled by the user.
            columns
                .AddTextColumn(x => x.Id, col => col.WithCaption(ResourceStrings.GetString2(82514)).WithVisible(false).HideFromCustomization(), null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn(x => x.Code, col => col.WithCaption(ResourceStrings.GetString2(146595)), null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn(x => x.Priority, col => col.WithCaption(ResourceStrings.GetString2(146692)), null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn(x => x.LastName, col => col.WithCaption(ResourceStrings.GetString2(151852)), null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn(x => x.FirstName, col => col.WithCaption(ResourceStrings.GetString2(151808)), null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn(x => x.CreationDate, col => col.WithCaption(ResourceStrings.GetString2(330449)).WithDisplayFormat(ResourceStrings.GetString2(392919)), null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn(x => x.Client, col => col.WithCaption(ResourceStrings.GetString2(147337)), null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn(x => x.Subject, col => col.WithCaption(ResourceStrings.GetString2(147301)), null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn(x => x.Status, col => col.WithCaption(ResourceStrings.GetString2(13842)), null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn(x => x.AssigneeId, col => col.WithCaption(ResourceStrings.GetString2(329910)).WithVisible(false).HideFromCustomization(), null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn(x => x.CreatedById, col => col.WithCaption(ResourceStrings.GetString2(400676)).WithVisible(false).HideFromCustomization(), null, null, null, null, false, Priority2.None, null, false);
        }

        /// <summary>
        /// Applies the filters to the grid and refreshes it
        /// </summary>
        private void RefreshGrid()
        {
            // Reapplies the whole current predicate list on each refresh. An empty list, as with
            // "All", adds no predicates.
            this.editGridEntity.AddFilters(this.orderRequisitionFilters.ToArray());
            this.grdDataControl.SaveLayout(true);
            // With the selection cleared here, the following visibility update hides edit and
            // remove until the user selects one row again.
            this.grdDataControl.UnSelectAllRow();
            this.UpdateButtonsVisibility();
        }

        /// <summary>
        /// Shows the edit and remove buttons only when exactly one row is selected
        /// </summary>
        private void UpdateButtonsVisibility()
        {
            // Shows edit and remove only when the count is exactly 1. For example, 0 or 2 selected
            // rows give false and hide both buttons, because the handlers act on a single row.
            this.editGridEntity.SetColumnsVisibility(
                this.editGridEntity.GetSelectedCount() == 1,
                new[] { ButtonEditBarName, ButtonRemoveBarName });
        }

        /// <summary>
        /// Handler to the row selection of the grid
        /// </summary>
        /// <param name="sender">event sender</param>
        /// <param name="e">event args.</param>
        private void OnRowSelected(object sender, RowselectedEventArgs e)
        {
            // Recomputes button visibility on each selection change, so edit and remove follow the
            // current selection count.
            this.UpdateButtonsVisibility();
        }

        /// <summary>
        /// Handler to ctrEdit case button click of order requisition grid
        /// </summary>
        /// <param name="sender">event sender</param>
        /// <param name="e">event args.</param>
        private void OnEditCaseHandler(object sender, ItemClickEventArgs e)
        {
            // Uses the first row that GetRows returns. If there is none, the method returns before
            // any splash or dialog is shown.
            var caseOrderRequisition = this.editGridEntity.GetRows().FirstOrDefault();
            if (caseOrderRequisition == null) return;
            // A splash covers the time spent building the form. It is closed before the modal
            // dialog opens and shown again only for the service fetch.
            SplashHelper.ShowSplashControl(this, true, true, "0", null, false, false);
            var ctrModal = new CaseEditForm();
            try
            {
                ctrModal.SetSelectedId(caseOrderRequisition.Id);

                // Makes the dialog close itself after an update, so control returns here with
                // SelectedId set.
                ctrModal.CloseOnModalUpdate = true;

                SplashHelper.CloseSplash(true);
                WinFormsHelpers.ShowDialogTracked(ctrModal, this.ParentForm);

                // A null SelectedId means the dialog ended without a chosen case, so the grid is
                // left as it was. The splash is already closed at this point.
                if (ctrModal.SelectedId == null)
                {
                    return;
                }

                SplashHelper.ShowSplashControl(this, true, true, "0", null, false, false);
                // The service is created for this one fetch and disposed right after it.
                using (var caseService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<CaseService>())
                {
                    // Result blocks the UI thread until the case loads. The fetch runs on a pool
                    // thread through Task.Run.
                    var newCase = Task.Run(() => caseService.GetByIdCaseForOrderRequisition(ctrModal.SelectedId.Value)).Result;
                    // Makes the same FilterRows call on the old row's Id that the remove handler
                    // makes. The reloaded case is then inserted at index 0 in its place.
                    this.editGridEntity.FilterRows(x => x.Id == caseOrderRequisition.Id);
                    this.editGridEntity.InsertRowAt(newCase, 0);
                    this.RefreshGrid();
                }

                SplashHelper.CloseSplash(true);
            }
            finally
            {
                // The form is disposed on every path, including the early return when nothing was
                // chosen.
                ctrModal?.Dispose();
            }
        }

        /// <summary>
        /// Handler to the remove button of order requisition grid
        /// </summary>
        private void OnRemoveCaseHandler(object sender, ItemClickEventArgs e)
        {
            // Nothing changes unless the user answers Yes in the confirmation dialog.
            if (MessageDialogs.ShowMessage(
               "You are about to remove the case for the Requisition Orders list.",
               ReviewStage.Rejected,
               MessageBoxButtons.YesNo,
               "",
               this.ParentForm) == DialogResult.Yes)
            {
                // The row is found only after confirmation. If there is none, the grid is still
                // refreshed.
                var caseOrderRequisition = this.editGridEntity.GetRows().FirstOrDefault();
                if (caseOrderRequisition != null)
                {
                    this.editGridEntity.FilterRows(x => x.Id == caseOrderRequisition.Id);
                }
                this.RefreshGrid();
            }
        }

        /// <summary>
        /// Handler to search case button click of order requisition grid
        /// </summary>
        /// <param name="sender">event sender</param>
        /// <param name="e">event args.</param>
        private void ShowSearchForm(object sender, ItemClickEventArgs e)
        {
            SplashHelper.ShowSplashControl(this, true, true, "0", null, false, false);
            var ctrModal = new CaseEditForm();
            // Sets Source on the form before it is shown, so the dialog opens with that value
            // already in place.
            ctrModal.Source = CommentPermissions.Delete;
            using (ctrModal)
            {
                SplashHelper.CloseSplash(true);
                WinFormsHelpers.ShowDialogTracked(ctrModal, this.ParentForm);

                if (ctrModal.SelectedId == null)
                {
                    return;
                }

                // The Id is copied into a local before Task.Run, so the lambda captures a plain
                // value.
                var caseId = ctrModal.SelectedId.Value;
                SplashHelper.ShowSplashControl(this, true, true, "0", null, false, false);
                using (var caseService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<CaseService>())
                {
                    var newCase = Task.Run(() => caseService.GetByIdCaseForOrderRequisition(caseId)).Result;
                    // Stops duplicates. For example, if the grid already holds a row with Id 42
                    // and the search returns case 42, the splash is closed and nothing is
                    // inserted.
                    if (this.editGridEntity.GetRowList().Any(x => x.Id == newCase.Id))
                    {
                        SplashHelper.CloseSplash(true);
                        return;
                    }

                    // New cases go to the top of the grid, and the refresh then applies the active
                    // filter to them.
                    this.editGridEntity.InsertRowAt(newCase, 0);
                    this.RefreshGrid();
                    SplashHelper.CloseSplash(true);
                }
            }
        }

        /// <summary>
        /// Handler to the filter selector
        /// </summary>
        private void FilterChecked(object sender, EventArgs e)
        {
            // Starts each selection from an empty list, so at most one predicate is active at a
            // time.
            this.orderRequisitionFilters.Clear();
            // The switch matches the radio items' values, not their captions. The item with value
            // "Created by Me" shows the caption "Assigned by Me". A value with no case leaves the
            // list empty, which gives the same result as "All".
            switch (this.rdgFilterBySelector.EditValue.ToString())
            {
                // "All" adds no predicate.
                case "All":
                    break;
                case "Closed":
                    this.orderRequisitionFilters.Add(x => x.Status == CaseStatus.Open);
                    break;
                case "Status":
                    this.orderRequisitionFilters.Add(x => x.Status == CaseStatus.Close);
                    break;
                case "Created by Me":
                    this.orderRequisitionFilters.Add(x => x.AssigneeId == UserAuthenticator.CurrentUserId);
                    break;
                case "Assigned to Me":
                    this.orderRequisitionFilters.Add(x => x.Status == CaseStatus.Open && x.AssigneeId == UserAuthenticator.CurrentUserId);
                    break;
            }
            // Applies the new predicate list at once and clears the selection.
            this.RefreshGrid();
        }

        /// <summary>
        /// Creates the tool tip controller, the grid and the radio group, then lays them out.
        /// BeginInit and EndInit wrap the radio group's property setup, and SuspendLayout and
        /// ResumeLayout keep layout from running until every child control has been added.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.defaultToolTipController1 = new DevExpress.Utils.DefaultToolTipController(this.components);
            this.grdDataControl = new LIS.Express.Core.ExpressGridEditEntity.ExpressGridEditEntity();
            this.rdgFilterBySelector = new DevExpress.XtraEditors.RadioGroup();
            ((System.ComponentModel.ISupportInitialize)(this.rdgFilterBySelector.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // defaultToolTipController1
            // 
            this.defaultToolTipController1.SetAllowHtmlText(this.grdDataControl, DevExpress.Utils.DefaultBoolean.Default);
            // 
            // grdDataControl
            // 
            this.grdDataControl.CurrentReportType = MIVITIX.Core.Shared.Enums.ReportTypeEnum.Detail;
            this.grdDataControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdDataControl.Editable = false;
            this.grdDataControl.Location = new System.Drawing.Point(0, 0);
            this.grdDataControl.Name = "grdDataControl";
            this.grdDataControl.ReadOnly = true;
            this.grdDataControl.ShowRadioButtonFilters = false;
            this.grdDataControl.Size = new System.Drawing.Size(856, 350);
            this.grdDataControl.TabIndex = 0;
            // 
            // rdgFilterBySelector
            // 
            this.rdgFilterBySelector.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.rdgFilterBySelector.Location = new System.Drawing.Point(535, 3);
            this.rdgFilterBySelector.Name = "rdgFilterBySelector";
            this.rdgFilterBySelector.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.rdgFilterBySelector.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem("All", "All"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem("Closed", "Closed"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem("Status", "Status"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem("Created by Me", "Assigned by Me"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem("Assigned to Me", "Assigned to Me")});
            this.rdgFilterBySelector.Properties.ItemsLayout = DevExpress.XtraEditors.RadioGroupItemsLayout.Flow;
            this.rdgFilterBySelector.Size = new System.Drawing.Size(330, 29);
            this.rdgFilterBySelector.TabIndex = 1;
            // 
            // ctrCaseOrderRequisition
            // 
            this.defaultToolTipController1.SetAllowHtmlText(this, DevExpress.Utils.DefaultBoolean.Default);
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.rdgFilterBySelector);
            this.Controls.Add(this.grdDataControl);
            this.Name = "ctrCaseOrderRequisition";
            this.Size = new System.Drawing.Size(856, 350);
            ((System.ComponentModel.ISupportInitialize)(this.rdgFilterBySelector.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
