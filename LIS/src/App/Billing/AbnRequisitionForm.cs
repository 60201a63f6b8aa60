/*
 * Shows requisitions with their ABN status in a grid, where users can print ABN reports and move
 * selected requisitions between the Unsent, Sent and Signed ABN states. The constructor resolves
 * the provider service and then builds the grid. The grid gets its rows, columns and toolbar tree
 * from LoadRequisitionsAbnsBindingSource, and the toolbar item names set there are the same
 * constants later used to enable or disable those items. Each Mark handler shows a splash and
 * disables one toolbar item. It then runs the status update on a worker thread and restores the
 * splash and the item afterwards, either at its end or through EndMarkReqAbnStatus. Selection
 * events recompute which actions are available from the ABN statuses of the selected rows.
 */
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.Common;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Requisitions;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Requisitions;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Environment;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.XtraBars;
using DevExpress.XtraSplashScreen;
using LIS.Express.Helpers;
using LIS.Express.Core.BarItems;
using LIS.Express.Core.GridEntity2.Enum;

namespace App.Billing
{
    [Area(typeof(LocaleEntry32))]
    internal class AbnRequisitionForm : GridForm
    {
        /// <summary>
        /// Created on the first Edit click and reused by every later click, so the same requisition
        /// form instance opens each time.
        /// </summary>
        private ExpressOrderRequisitionForm requisitionGridForm;
        /// <summary>
        /// Resolved in the constructor after the design-mode check, so it stays null when the form
        /// is opened in the designer.
        /// </summary>
        private readonly IProviderService _providerService;
        /// <summary>
        /// Optional filter over Requisition entities. When it is null, every requisition returned
        /// by the ABN service is listed.
        /// </summary>
        private readonly Expression<Func<Requisition, bool>> _filterCriteria;

        // Generic message
        private const string LoadingReportMessage = "Loading report...";

        // Bar item constants
        private const string barButtonItemEditName = "barButtonItemEdit";
        /// <summary>
        /// Each bar item name here must match the Name given in the bar item tree, because
        /// ApplyItemAvailability finds items by these strings.
        /// </summary>
        private const string barItemMarkSentName = "barItemMarkSent";
        private const string barButtonItemMarkSignedName = "barButtonItemMarkSigned";
        private const string barButtonItemMarkUnsentName = "barButtonItemMarkUnsent";
        private const string barSubItemMoreOptionsName = "barSubItemMoreOptions";
        private const string barItemDocumentsName = "barItemDocuments";
        private const string barItemCasesName = "barItemCases";

        /// <summary>
        /// Disposed in Dispose when not null. InitializeComponent never assigns it.
        /// </summary>
        private IContainer components;
        private OpenFileDialog openFileDialog;

        public AbnRequisitionForm(Expression<Func<Requisition, bool>> filterCriteria = null)
        {
            // Designer setup must run first, because BindGrid uses reportGrid, which the designer
            // code configures.
            InitializeComponent();

            // The designer instantiates the form without the global configuration, so service
            // lookup and data binding are skipped there.
            if (DesignMode)
                return;

            _providerService = GlobalConfiguration.Current.Services.Get<IProviderService>();
            _filterCriteria = filterCriteria;

            BindGrid();
        }

        private void BindGrid()
        {
            LoadRequisitionsAbnsBindingSource();
        }

        #region [HELPERS]

        #region - bind data source

        /// <summary>
        /// Load Requisition(s) ABN(s)
        /// </summary>
        private void LoadRequisitionsAbnsBindingSource()
        {
            // This service is used to build both the query and the row projection below. It is not
            // placed in a using block, because the grid keeps using the query it returns.
            var abnService = _providerService.Create<AbnService>();

            // The expression filter is composed onto the query from GetAllRequisitions. It is not
            // applied in memory, so it narrows the rows handed to the grid.
            var requisitionAbnDtoList = _filterCriteria != null ? abnService.GetAllRequisitions().Where(_filterCriteria) : abnService.GetAllRequisitions();

            #region [ABN Status Filter]
            var abnStatusField = ExpressionHelper.GetExpressionPath<RequisitionAbnDTO, ABNStatus>(c => c.AbnStatus);
            var abnStatusFilter = string.Format("[{0}] <> {1}", abnStatusField, ABNStatus.Unsent);
            #endregion

            // The query callback is the identity function, so rows come only from BindRows below.
            // That call projects each Requisition into a RequisitionAbnDTO using the service's
            // projection, in FeedBack mode.
            LoadGrid<Requisition, RequisitionAbnDTO>(query => query, editor => editor
                .SetShowStatus(false)
                .OnQueryBuilt(gridBand =>
                {
                    gridBand
                        .BindRows(requisitionAbnDtoList, abnService.ProjectionRequisition(), GridDataSourceType.FeedBack)
                        .ConfigureColumn(c => c.Code, c => c.WithCaption("Requisition No").WithAutoSizeMode(DataGridViewAutoSizeColumnMode.NotSet).WithWidth(100), null, null, null, false, Priority2.None, null, false)
                        .ConfigureColumn(c => c.LastName, c => c.WithCaption("Last Name").WithAutoSizeMode(DataGridViewAutoSizeColumnMode.NotSet).WithWidth(100), null, null, null, false, Priority2.None, null, false)
                        .ConfigureColumn(c => c.FirstName, c => c.WithCaption("First Name").WithAutoSizeMode(DataGridViewAutoSizeColumnMode.NotSet).WithWidth(100), null, null, null, false, Priority2.None, null, false)
                        .ConfigureColumn(c => c.ClientName, c => c.WithCaption("Client Name"), null, null, null, false, Priority2.None, null, false)
                        .ConfigureColumn(c => c.TestsDisplay, c => c.WithCaption("Test Display").WithAllowSort(false).WithAllowFilter(false).WithAutoFilter(false), null, null, null, false, Priority2.None, null, false)
                        .ConfigureColumn(c => c.Status, c => c.WithCaption("Status").WithAutoSizeMode(DataGridViewAutoSizeColumnMode.DisplayedCells).WithAutoFilter(false), null, null, null, false, Priority2.None, null, false)
                        .ConfigureColumn(c => c.AbnStatus, c => c.WithCaption("ABN Status").WithAutoSizeMode(DataGridViewAutoSizeColumnMode.DisplayedCells), null, null, null, false, Priority2.None, null, false)
                        .AddBarItemTree(new LISBarItem()
                        {
                            Name = barButtonItemEditName,
                            Caption = DocumentCaptions.barButtonItemEditCaption,
                            Image = LIS.Properties.Resources.edit_oclimg16,
                            ClickEvent = OpenRequisitionGridForm
                        })
                        .AddBarItemTree(new LISBarItem()
                        {
                            Name = barItemMarkSentName,
                            Caption = DocumentCaptions.barButtonItemMarkSentCaption,
                            Image = LIS.Properties.Resources.Sent,
                            ClickEvent = MarkReqAbnSent
                        })
                        .AddBarItemTree(new LISBarItem()
                        {
                            Name = barButtonItemMarkSignedName,
                            Caption = DocumentCaptions.barButtonItemMarkSignedCaption,
                            Image = LIS.Properties.Resources.signature,
                            ClickEvent = MarkReqAbnSigned
                        })
                        .AddBarItemTree(new LISBarItem()
                        {
                            Name = barButtonItemMarkUnsentName,
                            Caption = DocumentCaptions.barButtonItemMarkUnsentCaption,
                            Image = LIS.Properties.Resources.Unsent,
                            ClickEvent = MarkReqAbnUnsent
                        })
                        .AddBarItemTree(new LISBarItem()
                        {
                            Name = barSubItemMoreOptionsName,
                            Caption = DocumentCaptions.barSubItemMoreOptionsCaption,
                            Children =
                            [
                                new LISBarItem()
                                {
                                    // Documents and Cases are children of the More Options
                                    // sub-item. Their availability is still switched by name in
                                    // EnableDisableBarItemsBasedOnSelectedRequisitionsAbnStatus.
                                    Name = barItemDocumentsName,
                                    Caption = DocumentCaptions.barItemDocumentsCaption,
                                    Image = LIS.Properties.Resources.Attachment,
                                    ClickEvent = OnBarItemDocumentsClick
                                },
                                new LISBarItem()
                                {
                                    Name = barItemCasesName,
                                    Caption = DocumentCaptions.barItemCasesCaption,
                                    Image = LIS.Properties.Resources.Cases,
                                    ClickEvent = OnBarItemCasesClick
                                }
                            ]
                        })
                        .SortBy(abnStatusField, abnStatusFilter);
                }),
                null, true, true);

            // The grid calls this callback with a parameter dictionary, which
            // PrintSelectedRequisitionAbns passes on to the report factory.
            reportGrid.AddDataChangedCallback(PrintSelectedRequisitionAbns);
            // Overrides the AutoRefresh = true set in InitializeComponent. After this, the grid is
            // refreshed only through RefreshRequisitionsData.
            reportGrid.AutoRefresh = false;
            // Each PrintRequested event recomputes toolbar availability from the current
            // selection.
            reportGrid.PrintRequested += RequisitionView_RowsSelected;
        }
        #endregion

        /// <summary>
        /// Builds one PDF RequisitionAbn report for all selected rows and shows it modally. With no
        /// rows selected, it returns without showing a splash.
        /// </summary>
        private void PrintSelectedRequisitionAbns(Dictionary<string, object> parameters)
        {
            var selectedRequisitions = GetSelectedRows().ToList();

            if (!selectedRequisitions.Any())
            {
                return;
            }

            // Shown before report generation, because CreateReport runs on the UI thread and can
            // take a while.
            SplashHelper.ShowSplashForm(this, true, true, "Please wait", LoadingReportMessage, false, false, ParentFormState.Unlocked);

            var requisitionIds = selectedRequisitions.Select(x => x.Id).ToArray();
            var reportForm = ReportFactory.Instance.CreateReport(requisitionIds, ReportTypeEnum.RequisitionAbn, ReportFormat.Pdf, null, null, parameters);

            // The splash is closed before the modal dialog opens, so it cannot sit over the report
            // viewer.
            SplashHelper.CloseSplash(true);
            WinFormsHelpers.ShowDialogTracked(reportForm, this);
        }

        private void RequisitionView_RowsSelected(object sender, SelectedRowsEventArgs e)
        {
            EnableDisableBarItemsBasedOnSelectedRequisitionsAbnStatus();
        }

        /// <summary>
        /// Opens the single selected requisition for editing and refreshes the grid summary once
        /// the open call completes. With no selected Id, it does nothing.
        /// </summary>
        private async void OpenRequisitionGridForm(object sender, ItemClickEventArgs e)
        {
            if (!SelectedId.HasValue)
            {
                return;
            }

            if (requisitionGridForm == null)
                requisitionGridForm = new ExpressOrderRequisitionForm();

            await requisitionGridForm.OpenRequisitionAsync(SelectedId.Value, true, this);

            RefreshRequisitionsData();
        }

        /// <summary>
        /// Sets the ABN status of the selected row handles to Sent. The update runs on a worker
        /// thread while a splash is shown and a toolbar item is disabled. Both are restored when
        /// the update ends.
        /// </summary>
        private async void MarkReqAbnSent(object sender, ItemClickEventArgs e)
        {
            SplashHelper.ShowSplashForm(this, true, true, "Please wait", LIS.Properties.Resources.MarkABNSent, false, false, ParentFormState.Unlocked);
            reportGrid.ApplyItemAvailability(false, new[] { barButtonItemMarkSignedName });
            // Materialised before the await, so the worker thread gets a fixed list rather than
            // reading the grid's selection from another thread.
            var selectedRowsList = reportGrid.SelectedRowHandles.ToList();

            // Empty selection: EndMarkReqAbnStatus undoes the splash and the disabled item without
            // calling the service.
            if (!selectedRowsList.Any())
            {
                EndMarkReqAbnStatus(barButtonItemMarkSignedName);
                return;
            }

            await Task.Run(() =>
            {
                // The service is created and disposed inside the worker, so its lifetime never
                // crosses back onto the UI thread.
                using var abnService = _providerService.Create<AbnService>();

                abnService.UpdateRequisitionAbnStatus(selectedRowsList, ABNStatus.Sent);
            });

            SplashHelper.CloseSplash(true);
            reportGrid.ApplyItemAvailability(true, new[] { barButtonItemMarkSignedName });
            RefreshRequisitionsData();
        }

        /// <summary>
        /// Asks the user for documents and attaches them to the selected rows, then sets their ABN
        /// status to Signed.
        /// </summary>
        private async void MarkReqAbnSigned(object sender, ItemClickEventArgs e)
        {
            SplashHelper.ShowSplashForm(this, true, true, "Please wait", LIS.Properties.Resources.MarkABNSigned, false, false, ParentFormState.Unlocked);
            reportGrid.ApplyItemAvailability(false, new[] { barButtonItemMarkSignedName });
            var selectedRowsList = reportGrid.SelectedRowHandles.ToList();

            if (!selectedRowsList.Any())
            {
                EndMarkReqAbnStatus(barButtonItemMarkSignedName);
                return;
            }

            IEnumerable<int> documentIds;

            using (var documentPicker = new DocumentPickerForm())
            {
                WinFormsHelpers.ShowDialogTracked(documentPicker, this);

                // A cancelled picker leaves statuses and documents unchanged.
                if (documentPicker.DialogResult != DialogResult.OK)
                {
                    EndMarkReqAbnStatus(barButtonItemMarkSignedName);
                    return;
                }

                // Copied into a list while the picker is still alive, because the picker is
                // disposed when this block ends and the ids are used after that.
                documentIds = documentPicker.GetAllPickerIds().ToList();

                if (!documentIds.Any())
                {
                    EndMarkReqAbnStatus(barButtonItemMarkSignedName);
                    return;
                }
            }

            // Documents are attached before the status update. If the attachment throws, the
            // awaited exception stops the method before any row is marked Signed.
            using (var documentService = _providerService.Create<DocumentService>())
            {
                await Task.Run(() => documentService.AddRequisitionDocuments(selectedRowsList, documentIds.ToList()));
            }

            await Task.Run(() =>
            {
                using var abnService = _providerService.Create<AbnService>();

                abnService.UpdateRequisitionAbnStatus(selectedRowsList, ABNStatus.Signed);
            });

            SplashHelper.CloseSplash(true);
            reportGrid.ApplyItemAvailability(true, new[] { barButtonItemMarkSignedName });
            RefreshRequisitionsData();
        }

        /// <summary>
        /// Same sequence as MarkReqAbnSent, but it sets Unsent and disables only the Mark Unsent
        /// item while it runs.
        /// </summary>
        private async void MarkReqAbnUnsent(object sender, ItemClickEventArgs e)
        {
            SplashHelper.ShowSplashForm(this, true, true, "Please wait", LIS.Properties.Resources.MarkABNUnsent, false, false, ParentFormState.Unlocked);
            reportGrid.ApplyItemAvailability(false, new[] { barButtonItemMarkUnsentName });
            var selectedRowsList = reportGrid.SelectedRowHandles.ToList();

            if (!selectedRowsList.Any())
            {
                EndMarkReqAbnStatus(barButtonItemMarkUnsentName);
                return;
            }

            await Task.Run(() =>
            {
                using var abnService = _providerService.Create<AbnService>();

                abnService.UpdateRequisitionAbnStatus(selectedRowsList, ABNStatus.Unsent);
            });

            SplashHelper.CloseSplash(true);
            reportGrid.ApplyItemAvailability(true, new[] { barButtonItemMarkUnsentName });
            RefreshRequisitionsData();
        }

        /// <summary>
        /// Shared early-exit cleanup for the Mark handlers. It closes the splash and re-enables the
        /// named item but does not refresh the grid, because nothing was changed.
        /// </summary>
        private void EndMarkReqAbnStatus(string barItemName)
        {
            SplashHelper.CloseSplash(true);
            reportGrid.ApplyItemAvailability(true, new[] { barItemName });
        }

        /// <summary>
        /// Passes the selected row handles to the document selection helper. With no selection, it
        /// does nothing.
        /// </summary>
        private void OnBarItemDocumentsClick(object sender, ItemClickEventArgs e)
        {
            var selectedRequisitionIds = reportGrid.SelectedRowHandles.ToList();

            if (!selectedRequisitionIds.Any())
            {
                return;
            }

            ExpressDocumentHelper.SelectRequisitionDocuments(selectedRequisitionIds, this);
        }

        private void OnBarItemCasesClick(object sender, ItemClickEventArgs e)
        {
            var selectedRequisitionIds = reportGrid.SelectedRowHandles.ToList();

            if (!selectedRequisitionIds.Any())
            {
                return;
            }

            // The returned task is discarded, so this click handler returns at once and does not
            // observe the task's result or exceptions.
            _ = CaseLinkHelpers.LinkRequisitionCasesAsync(this, selectedRequisitionIds.ToArray());
        }

        /// <summary>
        /// Refreshing here only rebuilds the grid summary. No data is reloaded directly.
        /// </summary>
        private void RefreshRequisitionsData()
        {
            reportGrid.RebuildGridSummary();
        }

        /// <summary>
        /// Enables each toolbar action only when it fits the whole selection. Edit needs exactly
        /// one row. Documents and Cases need at least one. Each Mark action is disabled when any
        /// selected row already has that status. For example, with one Sent row and one Signed row
        /// selected, only Mark Unsent is enabled among the Mark items.
        /// </summary>
        private void EnableDisableBarItemsBasedOnSelectedRequisitionsAbnStatus()
        {
            var anySelected = reportGrid.SelectedRowCount > 0;
            var singleSelected = reportGrid.SelectedRowCount == 1;
            var view = reportGrid.MainGridView;

            // Rows the async grid has not loaded yet come back as NotLoadedObject and are skipped.
            // The remaining rows are thread-safe proxies, unwrapped here to their
            // RequisitionAbnDTO.
            var selectedRequisitions = view.GetSelectedRows().Select(x => view.GetRow(x)).Where(w => !(w is NotLoadedObject))
                .Select(x => ((DevExpress.Data.Async.Helpers.ReadonlyThreadSafeProxyForObjectFromAnotherThread)x)?.OriginalRow as RequisitionAbnDTO).ToList();

            var anyUnsent = selectedRequisitions.Any(s => s.AbnStatus == ABNStatus.Unsent);
            var anySent = selectedRequisitions.Any(s => s.AbnStatus == ABNStatus.Sent);
            var anySigned = selectedRequisitions.Any(s => s.AbnStatus == ABNStatus.Signed);

            Grid.ApplyItemAvailability(singleSelected, new[] { barButtonItemEditName });
            Grid.ApplyItemAvailability(anySelected, new[] { barItemDocumentsName, barItemCasesName });
            Grid.ApplyItemAvailability(anySelected && !anyUnsent, new[] { barButtonItemMarkUnsentName });
            Grid.ApplyItemAvailability(anySelected && !anySent, new[] { barItemMarkSentName });
            Grid.ApplyItemAvailability(anySelected && !anySigned, new[] { barButtonItemMarkSignedName });
        }

        private IEnumerable<RequisitionAbnDTO> GetSelectedRows()
        {
            var view = reportGrid.MainGridView;

            var selectedRequsitions = view.GetSelectedRows().Select(x => view.GetRow(x)).Where(w => !(w is NotLoadedObject))
                .Select(x => ((DevExpress.Data.Async.Helpers.ReadonlyThreadSafeProxyForObjectFromAnotherThread)x)?.OriginalRow as RequisitionAbnDTO).ToList();

            return selectedRequsitions;
        }
        #endregion

        /// <summary>
        /// Releases the components container before the base class disposes the inherited grid and
        /// panels.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: sizes the inherited panels and grid, and sets the form's fixed width
        /// range and title. The AutoRefresh and editing flags set on reportGrid here apply until
        /// LoadRequisitionsAbnsBindingSource runs.
        /// </summary>
        private void InitializeComponent()
        {
            this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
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
            // topPanel
            // 
            this.topPanel.Location = new System.Drawing.Point(0, 2);
            this.topPanel.Size = new System.Drawing.Size(1107, 0);
            // 
            // gridPanel
            // 
            this.gridPanel.Appearance.BackColor = System.Drawing.Color.FromArgb(204, 204, 204);
            this.gridPanel.Appearance.Options.UseBackColor = true;
            this.gridPanel.Appearance.Options.UseBorderColor = true;
            this.gridPanel.Location = new System.Drawing.Point(0, 2);
            this.gridPanel.Size = new System.Drawing.Size(1107, 634);
            // 
            // rightPanel
            // 
            this.rightPanel.Location = new System.Drawing.Point(1018, 0);
            this.rightPanel.Size = new System.Drawing.Size(89, 0);
            // 
            // toolbarPanel
            // 
            this.toolbarPanel.Size = new System.Drawing.Size(89, 171);
            // 
            // statusPanel
            // 
            this.statusPanel.Location = new System.Drawing.Point(0, 171);
            this.statusPanel.Size = new System.Drawing.Size(89, 0);
            // 
            // statusSwitcher
            // 
            this.statusSwitcher.Size = new System.Drawing.Size(73, 0);
            // 
            // commandBar
            // 
            this.commandBar.Appearance.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.commandBar.Appearance.Options.UseBackColor = true;
            // 
            // reportGrid
            // 
            this.reportGrid.ShowRowIndicator = true;
            this.reportGrid.AllowEditing = true;
            this.reportGrid.Size = new System.Drawing.Size(1107, 630);
            this.reportGrid.AutoRefresh = true;
            // 
            // HeaderPanel
            // 
            this.HeaderPanel.Appearance.BackColor = System.Drawing.Color.FromArgb(204, 204, 204);
            this.HeaderPanel.Appearance.Options.UseBackColor = true;
            this.HeaderPanel.Size = new System.Drawing.Size(1107, 2);
            // 
            // openFileDialog
            // 
            this.openFileDialog.DefaultExt = "pdf";
            this.openFileDialog.Title = "Select document";
            // 
            // AbnRequisitionForm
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
            this.ClientSize = new System.Drawing.Size(1107, 636);
            this.MaximumSize = new System.Drawing.Size(1141, 3000);
            this.MinimumSize = new System.Drawing.Size(1141, 698);
            this.Name = "AbnRequisitionForm";
            this.Text = "ABN Requisitions";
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
