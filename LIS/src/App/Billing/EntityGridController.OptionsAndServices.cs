/*
 * Configures and runs a grid controller that loads TEntity rows through a service, projects them
 * to TDTO and shows them in a DevExpress grid. The fluent setters store filters, grouping, cell
 * formatting and row-selection checks, and return the controller so calls can be chained.
 * InitializeBarManager builds the toolbar from barItemSources and needs AttachRadialMenu to have
 * supplied the bar manager and toolbar first. GetProjection joins the stored filters into one
 * query; PrintReport narrows that query further and feeds it to a report builder, with
 * CreateReport supplying the layout.
 */
namespace App.Billing
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Linq.Expressions;
    using System.Windows.Forms;

    using AutoMapper.QueryableExtensions;

    using DevExpress.Data.Linq;
    using DevExpress.Data.Linq.Helpers;
    using DevExpress.Export.Xl;
    using DevExpress.XtraBars;
    using DevExpress.XtraEditors;
    using DevExpress.XtraReports.ReportGeneration;
    using DevExpress.XtraReports.UI;
    using DevExpress.XtraSplashScreen;

    using LIS.Automapper;
    using LIS.Express.Core.BarItems;

    using MIVITIX.Core.BusinessLogic.Archive.Repository;
    using MIVITIX.Core.BusinessLogic.Interfaces;
    using MIVITIX.Core.DataTransferObjects;
    using MIVITIX.Core.Domain.Data.EntityFramework.Services;
    using MIVITIX.Core.Shared.Enums;
    using MIVITIX.LIS.Environment;
    using MIVITIX.LIS.Reports;
    using MIVITIX.LIS.Reports.Core;

    internal partial class EntityGridController<TEntity, TDTO> : IReportableGrid, IDisposable, IGridController<TDTO>
        where TEntity : LISDTO
        where TDTO : LISDTO
    {
        public void MarkModified()
        {
            // Only sets the flag; nothing here clears it again.
            this.isModified = true;
        }

        public void AttachRadialMenu(BarManager barManager, Bar bar)
        {
            // InitializeBarManager adds items to this manager and links to this bar, so both must
            // be attached before that method runs.
            this.barManager = barManager;
            this.toolbar = bar;
        }

        public EntityGridController<TEntity, TDTO> AttachLightningCellStyleSelector(
            Func<string, XlCellFormatting> cellStyleSelector)
        {
            // Takes a string and returns the Excel cell formatting to use for it.
            this.cellFormatter = cellStyleSelector;

            return this;
        }

        public EntityGridController<TEntity, TDTO> SetFilter(
            params Expression<Func<TEntity, bool>>[] filters)
        {
            // Replaces any earlier filters rather than adding to them. Null entries are skipped,
            // so a call with no arguments or only nulls leaves no user filters.
            this.Filters.Clear();

            foreach (var filter in filters.Where(x => x != null))
            {
                this.Filters.Add(filter);
            }

            return this;
        }

        public EntityGridController<TEntity, TDTO> SetGridStatus(string columnName, int groupIndex)
        {
            // GridStatus is created on first use. Later calls keep adding to the same column list,
            // so repeating a column name adds a second entry.
            if (this.GridStatus == null)
            {
                this.GridStatus = new GridDefinition { Columns = new List<GridColumn2>() };
            }

            // A name that matches no grid column is ignored without any error.
            if (this.GridView.Columns[columnName] != null)
            {
                this.GridStatus.Columns.Add(
                    new GridColumn2
                        {
                            Name = columnName, GroupIndex = groupIndex,
                        });
            }

            return this;
        }

        public EntityGridController<TEntity, TDTO> SetGridViewReadOnly()
        {
            this.GridView.OptionsBehavior.ReadOnly = true;

            return this;
        }

        public EntityGridController<TEntity, TDTO> SetSelectRowMouseUp(Action action)
        {
            // The action is kept in listLoader; ExecuteAfterSelectRowMouseUp below invokes
            // onRowSelected instead.
            this.listLoader = action;

            return this;
        }

        public EntityGridController<TEntity, TDTO> SetSelectRowAddChecker(
            Func<IEnumerable<TDTO>, bool> checker,
            string errorMessage)
        {
            // The same handler runs after every async load and every top-row change. Each call to
            // this method subscribes another handler, so checkers from repeated calls all run.
            var handler = new EventHandler(
                (se, e) =>
                    {
                        // While IsSelectingRow2 is set, the check is skipped entirely.
                        if (this.IsSelectingRow2)
                        {
                            return;
                        }

                        // The && binds tighter than the ||, so this returns when no selection is
                        // in progress, or when a row is focused (handle 0 or above) and the
                        // checker accepts it. A negative handle such as -1 falls through to the
                        // warning.
                        if (!this.IsSelectingRow || this.GridView.FocusedRowHandle >= 0 && checker(
                                this.GridView.GetRow(this.GridView.FocusedRowHandle) as IEnumerable<TDTO>))
                        {
                            return;
                        }

                        // The same text is used as both message and caption.
                        XtraMessageBox.Show(errorMessage, errorMessage, MessageBoxButtons.OK, MessageBoxIcon.Warning);

                        // Clears the same selection state as OnFocusedRowReset, apart from
                        // IsSelectingRow2.
                        this.SelectedEntityId = null;
                        this.focusedRowHandle = -1;

                        this.IsSelectingRow = false;
                    });

            this.GridView.AsyncCompleted += handler;
            this.GridView.TopRowChanged += handler;

            return this;
        }

        private void InitializeBarManager()
        {
            foreach (var lisBarItem in this.barItemSources)
            {
                // Each item that is not top level is attached to its parent's BarSubItem, which is
                // looked up by name in barItems. So a parent must come before its children in
                // barItemSources to be found there.
                LISBarItem localItem = lisBarItem;

                BarItem barItem = null;
                // An item whose parent is not among the items is treated as top level and goes
                // into buttonItems. Only those items are linked directly onto the toolbar in the
                // second loop.
                if (!this.barItemSources.Any(x => x.Name == localItem.ParentName))
                {
                    // A top-level item with children becomes a submenu, and one without becomes a
                    // button. Only buttons get DefaultEnabled.
                    if (localItem.Children.Any())
                    {
                        barItem = new BarSubItem
                                      {
                                          Name = localItem.Name,
                                          Caption = string.IsNullOrEmpty(localItem.Caption) ? string.Empty : localItem.Caption
                                      };
                    }
                    else
                    {
                        barItem = new BarButtonItem
                                      {
                                          Name = localItem.Name,
                                          Caption = string.IsNullOrEmpty(localItem.Caption) ? string.Empty : localItem.Caption,
                                          Enabled = localItem.DefaultEnabled
                                      };
                    }

                    this.buttonItems.Add(barItem);
                }
                else
                {
                    if (!localItem.Children.Any())
                    {
                        barItem = new BarButtonItem
                                      {
                                          Name = localItem.Name,
                                          Caption = string.IsNullOrEmpty(localItem.Caption) ? string.Empty : localItem.Caption,
                                          Enabled = localItem.DefaultEnabled
                                      };
                    }
                    else
                    {
                        barItem = new BarSubItem
                                      {
                                          Name = localItem.Name,
                                          Caption = string.IsNullOrEmpty(localItem.Caption) ? string.Empty : localItem.Caption
                                      };
                    }

                    // When several items share a name, Find returns the first match for both the
                    // source and the created item.
                    LISBarItem localParent = this.barItemSources.Find(x => x.Name == localItem.ParentName);

                    ((BarSubItem)this.barItems.Find(x => x.Name == localParent.Name)).LinksPersistInfo
                        .Add(new LinkPersistInfo(barItem));
                }

                // Every item, whether top level or nested, gets its image and click handler, and
                // is kept in barItems.
                barItem.ImageOptions.Image = localItem.Image;
                barItem.ItemClick += localItem.ClickEvent;

                this.barItems.Add(barItem);
            }

            // Every created item is registered with the manager. Only the top-level ones, matched
            // by name against buttonItems, get a direct toolbar link.
            foreach (var barItem in this.barItems)
            {
                BarItem localBarItem = barItem;

                this.barManager.Items.Add(localBarItem);

                if (this.buttonItems.Any(x => x.Name == localBarItem.Name))
                {
                    this.toolbar.LinksPersistInfo.Add(new LinkPersistInfo(barItem));
                }
            }
        }

        private void OnFocusedRowReset()
        {
            // -1 stands for no focused row, as in the selection checker.
            this.focusedRowHandle = -1;
            this.IsSelectingRow = false;
            this.SelectedEntityId = null;
            this.IsSelectingRow2 = false;
        }

        private IQueryable<TDTO> GetProjection(IBasicOperationService<TEntity> service)
        {
            // The source filters and the user filters are combined before the optional base
            // filter. All of them apply to the entity before projection, so they see TEntity
            // members rather than DTO members.
            return this.baseFilter == null
                       ? service.GetAll().Where(
                               this.SourceFilters.Union(this.Filters)).ProjectTo<TDTO>(LISMapper.Instance.ConfigurationProvider)
                       : service.GetAll().Where(this.SourceFilters.Union(this.Filters))
                           .Where(this.baseFilter).ProjectTo<TDTO>(LISMapper.Instance.ConfigurationProvider);
        }

        private IBasicOperationService<TEntity> GetService()
        {
            // Each call asks the provider for a new service. PrintReport disposes its service with
            // a using block.
            return GlobalConfiguration.Current.Services.Get<IProviderService>().CreateBasicOperationService<TEntity>();
        }

        private XtraReport CreateReport()
        {
            var generationOptions = new ReportGenerationOptions();

            XtraReport localReport = new XtraReport();
            // The grid's current columns and settings are copied into a temporary view, and the
            // report is generated from that copy. The copy is disposed once the report has been
            // generated.
            using (var printView = new DevExpress.XtraGrid.Views.Grid.GridView())
            {
                printView.Assign(this.GridView, false);
                ReportGenerator.GenerateReport(localReport, printView, generationOptions, false);
            }

            return localReport;
        }

        private void ExecuteAfterSelectRowMouseUp()
        {
            // The callback fires only while a selection is in progress.
            if (this.IsSelectingRow)
            {
                this.onRowSelected?.Invoke();
            }
        }

        private bool OnSelect(int rowHandle)
        {
            // Always accepts, whatever the row handle.
            return true;
        }

        private void RaiseOnBeforeRefresh()
        {
            // The delegate is copied to a local first, so the null check and the call use the same
            // value.
            var handler = this.onDataLoaded;
            if (handler == null)
            {
                return;
            }

            handler();
        }

        private bool HasBlockingGuard()
        {
            // True when at least one guard returns false. With no guards, or with every guard
            // returning true, the result is false.
            return this.guards.Any(x => !x());
        }

        private void ResetAcquireNaReferrenceValueEvent()
        {
            // Runs every pending action in list order. The list itself is not cleared here.
            foreach (var item in this.pendingActions)
            {
                item();
            }
        }

        private void PrintReport(Form parentForm, IEnumerable<int> rowHandles)
        {
            var dialog = new CommentDialog3();
            // On Cancel the dialog is disposed and nothing is printed.
            if (WinFormsHelpers.ShowDialogTracked(dialog, parentForm) == DialogResult.Cancel)
            {
                dialog.Dispose();
                return;
            }

            // Title, include flag and comment lines are read before the dialog is disposed.
            string title = dialog.EnteredTitle;
            bool isIncluded = dialog.IsIncluded;
            string[] commentLines = dialog.CommentLines;
            dialog.Dispose();

            SplashHelper.ShowSplashForm(
                parentForm,
                true,
                true,
                ResourceStrings.GetString2(14725),
                ResourceStrings.GetString2(82519),
                false,
                false,
                ParentFormState.Unlocked);

            ISqlProviderService provider = GlobalConfiguration.Current.Services.Get<ISqlProviderService>();

            // By default the filter passes every row, so the report covers the whole filtered
            // grid.
            Expression<Func<TDTO, bool>> entityExtraFilter = t => true;

            if (rowHandles.Any())
            {
                // The given values are matched against the DTO Id. For example, passing 5 and 9
                // keeps only the rows with Id 5 or 9.
                entityExtraFilter = t => rowHandles.Contains(t.Id);
            }

            var converter = new CriteriaToExpressionConverter();

            using (var service = this.GetService())
            {
                // The stored entity filters, the Id filter and the grid's active filter criteria
                // (converted into an expression) are all applied to one query.
                IQueryable queryableData = this.GetProjection(service).Where(entityExtraFilter)
                    .AppendWhere(converter, this.GridView.ActiveFilterCriteria);

                using (IReportBuilderExpress builder = ReportManager.Default.GetBuilderExpress<TDTO>(ReportTypeEnum.LISTED_OBJECT, ReportFormat.Standard))
                {
                    builder.AddOwnerParameter(ResourceStrings.GetString2(82554), title);
                    builder.AddOwnerParameter(ResourceStrings.GetString2(82579), commentLines);
                    // The method itself is passed, so the builder can call CreateReport to get the
                    // grid-based layout.
                    builder.SetReport(this.CreateReport);
                    builder.ConfigureFor(queryableData, provider, null, isIncluded);
                    builder.Build();

                    // The splash is closed after the build and before the preview dialog opens.
                    SplashHelper.CloseSplash(true);

                    using (var preview = new ReportPreviewForm(builder.Report))
                    {
                        WinFormsHelpers.ShowDialogTracked(preview, parentForm);
                    }
                }
            }
        }
    }
}
