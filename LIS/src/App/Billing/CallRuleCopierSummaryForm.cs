/*
 * Shows the results of a call-rule copy in a read-only popup grid, with one row per client listing
 * how many rules were copied, updated or already existed. The constructor lays out the form and
 * then builds the grid, which sets up the Details bar item and the row-selected handler. Callers
 * then pass the summaries in through LoadSummaries. Clicking Details collects the copied and
 * updated rule ids from every grid row and opens a CallRuleEditor over the distinct ids as a
 * tracked dialog.
 */
using DevExpress.XtraSplashScreen;
using LIS.Express.Core.BarItems;
using LIS.Express.Core.ExpressGridEditEntity;
using LIS.Express.Core.GridEntity2.Enum;
using MIVITIX.Core.DataTransferObjects.Rules.Calls;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System;

namespace App.Billing
{
    /// <summary>
    /// The ScannerForm base supplies the HeaderPanel and the two error providers that
    /// InitializeComponent initializes.
    /// </summary>
    internal class CallRuleCopierSummaryForm : ScannerForm
    {

        #region "Private Variable(s)"
        private const string buttonMoreOptionsBarName = "barButtonMoreOptions";
        /// <summary>
        /// The bar item in SetupGrid and the visibility call in the row-selected handler both use
        /// this name, so the two must stay equal.
        /// </summary>
        private const string buttonDetailsBarName = "barButtonDetails";
        private const string buttonDetailBarCaption = "Details";
        /// <summary>
        /// Assigned in SetupGrid and set back to null in Dispose, so it is usable only between
        /// those two points.
        /// </summary>
        private IGridPresenter<CallRuleCopierSummaryDTO> _gridManager;
        private System.ComponentModel.IContainer components;
        private ExpressGridEditEntity _gridHost;
        #endregion

        #region Constructor(s)
        /// <summary>
        /// The Default Constuctor, initializes all of the required peroperties
        /// </summary>
        public CallRuleCopierSummaryForm()
        {
            InitializeComponent();
            // Must follow InitializeComponent, because SetupGrid builds on the _gridHost instance
            // created there.
            SetupGrid();
        }
        #endregion

        #region Grid event(s)
        private void _gridManager_RowSelected(object sender, RowselectedEventArgs e)
        {
            // RowCount is the number of selected rows, so a single selected row is enough.
            bool hasSelected = e.RowCount >= 1;
            // Counts ids across all rows, not just the selected ones. For example, rows holding 2
            // copied ids and 0 updated ids give 2 > 0, so the Details item can be shown. If every
            // list is empty the total is 0, and the item stays hidden even while a row is
            // selected.
            bool detailSelectionEnabled = (_gridManager.GetRows()
                                                        .SelectMany(x => x.CopiedRules)
                                                        .Count() +
                                          _gridManager.GetRows()
                                                        .SelectMany(x => x.UpdatedRules)
                                                        .Count()) > 0;
            // Passes the Details bar item name to SetColumnsVisibility, using the combined flag.
            _gridManager.SetColumnsVisibility(hasSelected && detailSelectionEnabled, new string[] { buttonDetailsBarName });
        }
        #endregion

        #region Public Function(s)
        /// <summary>
        /// Used to Bind given data to the grid
        /// </summary>
        public void LoadSummaries(IList<CallRuleCopierSummaryDTO> sourceList)
        {
            // Rows are added first, then the layout is saved, and then the selection is cleared so
            // that no row starts out selected.
            _gridManager.AddRange(sourceList);
            _gridManager.SaveLayout();
            _gridHost.UnSelectAllRow();
        }
        #endregion

        #region Form event(s)
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }

            // Runs whatever the value of disposing is. Nulling the field means a second Dispose
            // call skips it through the null-conditional.
            _gridManager?.Dispose();
            _gridManager = null;
            base.Dispose(disposing);
        }
        #endregion

        #region Private Function(s)

        /// <summary>
        /// Docks the grid to fill the form below a 4-pixel header panel and makes it read-only and
        /// non-editable.
        /// </summary>
        private void InitializeComponent()
        {
            this._gridHost = new ExpressGridEditEntity();
            ((System.ComponentModel.ISupportInitialize)(this.RequiredErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.RecommendedErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.HeaderPanel)).BeginInit();
            this.SuspendLayout();
            // 
            // HeaderPanel
            // 
            this.HeaderPanel.Appearance.BackColor = System.Drawing.Color.FromArgb(((byte)(204)), ((byte)(204)), ((byte)(204)));
            this.HeaderPanel.Appearance.Options.UseBackColor = true;
            this.HeaderPanel.Size = new System.Drawing.Size(892, 4);
            // 
            // _gridHost
            // 
            this._gridHost.CurrentReportType = MIVITIX.Core.Shared.Enums.ReportTypeEnum.Popup;
            this._gridHost.Dock = System.Windows.Forms.DockStyle.Fill;
            this._gridHost.Editable = false;
            this._gridHost.Location = new System.Drawing.Point(0, 4);
            this._gridHost.Name = "_gridHost";
            this._gridHost.ReadOnly = true;
            this._gridHost.ShowBottomBorder = true;
            this._gridHost.ShowRadioButtonFilters = false;
            this._gridHost.Size = new System.Drawing.Size(892, 461);
            this._gridHost.TabIndex = 1;
            // 
            // Appearance
            // 
            this.Appearance.BackColor = System.Drawing.Color.White;
            this.Appearance.ForeColor = System.Drawing.Color.Black;
            this.Appearance.Options.UseBackColor = true;
            this.Appearance.Options.UseFont = true;
            this.Appearance.Options.UseForeColor = true;
            this.Appearance.Options.UseTextOptions = true;
            this.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            // 
            // CallRuleCopierSummaryForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(892, 465);
            this.Controls.Add(this._gridHost);
            this.Name = "CallRuleCopierSummaryDevEx";
            this.Text = "Call Rule Copier: Copy Result";
            this.Controls.SetChildIndex(this.HeaderPanel, 0);
            this.Controls.SetChildIndex(this._gridHost, 0);
            ((System.ComponentModel.ISupportInitialize)(this.RequiredErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.RecommendedErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.HeaderPanel)).EndInit();
            this.ResumeLayout(false);

        }

        private void SetupGrid()
        {
            // The grid starts on an empty list. LoadSummaries fills it later.
            _gridManager = _gridHost.CreateGridBuilder<CallRuleCopierSummaryDTO>(gridDataSource =>
            {
                gridDataSource.SetDataSourceWithType(GridDataSourceType.List, new List<CallRuleCopierSummaryDTO>())
                              .ConfigureGrid(columns =>
                              {
                                  // ClientId is hidden and kept out of column customization. The
                                  // three visible count columns read Count from each rule list.
                                  // The raw lists are added as hidden columns as well.
                                  columns.AddTextColumn(x => x.ClientId,
                                                        column => column.WithCaption(columnHeaders.ClientId).WithVisible(false).HideFromCustomization(),
                                                        null, null, null, null, false, Priority2.None, null, false)
                                         .AddTextColumn(x => x.ClientName,
                                                        column => column.WithCaption(columnHeaders.ClientName),
                                                        null, null, null, null, false, Priority2.None, null, false)
                                         .AddTextColumn(x => x.CopiedRules.Count,
                                                        column => column.WithCaption(columnHeaders.RuleCopied),
                                                        null, null, null, null, false, Priority2.None, null, false)
                                         .AddTextColumn(x => x.UpdatedRules.Count,
                                                        column => column.WithCaption(columnHeaders.RuleUpdated),
                                                        null, null, null, null, false, Priority2.None, null, false)
                                         .AddTextColumn(x => x.AlreadyExists.Count,
                                                        column => column.WithCaption(columnHeaders.RuleAlreadyExits),
                                                        null, null, null, null, false, Priority2.None, null, false)
                                         .AddTextColumn(x => x.CopiedRules,
                                                        column => column.WithVisible(false).HideFromCustomization(),
                                                        null, null, null, null, false, Priority2.None, null, false)
                                         .AddTextColumn(x => x.UpdatedRules,
                                                        column => column.WithVisible(false).HideFromCustomization(),
                                                        null, null, null, null, false, Priority2.None, null, false)
                                         .AddTextColumn(x => x.AlreadyExists,
                                                        column => column.WithVisible(false).HideFromCustomization(),
                                                        null, null, null, null, false, Priority2.None, null, false);
                              })
                              .SetShowGroupPanel(true)
                              .SetAutoFilter(false)
                              .AddBarItem(new LISBarItem()
                              {
                                  Name = "main",
                                  Caption = "Main",
                                  Children = new List<LISBarItem>()
                                  {
                                      new LISBarItem()
                                      {
                                          // This name is the one that _gridManager_RowSelected
                                          // passes when it toggles visibility.
                                          Name = buttonDetailsBarName,
                                          Caption = buttonDetailBarCaption,
                                          Image = global::LIS.Properties.Resources.info_icon_16,
                                          ClickEvent = (clickSender, e) =>
                                          {
                                              // The splash covers the time spent gathering ids and
                                              // constructing the editor. It is closed once the
                                              // editor exists, before the dialog is shown.
                                              SplashHelper.ShowSplashForm(this, true, true, "opening ... ", null, false, false, ParentFormState.Unlocked);
                                              var copiedRuleIds = _gridManager.GetRows().SelectMany(x => x.CopiedRules).ToList();
                                              var updatedRuleIds = _gridManager.GetRows().SelectMany(x => x.UpdatedRules).ToList();
                                              // Copied and updated ids are merged and then
                                              // de-duplicated. For example, copied [5,7] and
                                              // updated [7,9] give [5,7,7,9], which Distinct
                                              // reduces to 5, 7, 9.
                                              var allRuleIds = new List<int>();
                                              allRuleIds.AddRange(copiedRuleIds);
                                              allRuleIds.AddRange(updatedRuleIds);
                                              // The using block disposes the editor after its
                                              // dialog returns.
                                              using (var detail = new CallRuleEditor(allRuleIds.Distinct()))
                                              {
                                                  SplashHelper.CloseSplash(true);
                                                  var result = WinFormsHelpers.ShowDialogTracked(detail, this);
                                              }
                                          }
                                      }
                                  }
                              });
            });
            // Attached after the builder has run, so _gridManager is already assigned when the
            // handler first fires.
            _gridHost.RowSelected += new ExpressGridEditEntity.RowSelectedHandler(_gridManager_RowSelected);
        }

        #endregion

        /// <summary>
        /// Holds the column captions used by SetupGrid.
        /// </summary>
        private sealed class columnHeaders
        {
            public static readonly string ClientId = "Client Id";
            public static readonly string ClientName = "Client Name";
            public static readonly string RuleCopied = "Copied";
            public static readonly string RuleUpdated = "Updated";
            public static readonly string RuleAlreadyExits = "Already Exist";
        }
    }
}
