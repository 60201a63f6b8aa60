/*
 * Shows microbiology result audit entries in a grid that can be filtered by action type, date
 * range, user and test, and opens the results of the orders behind the chosen rows. The
 * constructor stores a predicate and then calls InitializeBarItems, which loads the entities
 * through ConfigureEditor. ConfigureEditor binds the filter controls and registers ConfigureGrid
 * to run when the grid loads. ConfigureGrid applies the stored predicate as the source filter,
 * builds the columns and wires the toolbar actions. The edit action gathers order ids from the
 * selection, removes duplicates, builds a results form behind a progress splash and shows it as a
 * dialog.
 */
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System;
using DevExpress.XtraSplashScreen;
using MIVITIX.Core.DataTransferObjects.Audit;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.Core.DataTransferObjects.LabManagement.Employees;
using LIS.Express.ViewModels.Audit.Results;
using LIS.Express.Core.BarItems;
using LIS.Utils.DateTimes;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using MIVITIX.Core.DataTransferObjects.Audit.MicrobiologyResults;
using System.Linq.Expressions;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Tests;
using ColumnSortOrder = DevExpress.Data.ColumnSortOrder;

namespace App.Billing
{
    internal class MicrobiologyAuditEntryView : AuditResultsView
    {
        /// <summary>
        /// Predicate that ConfigureGrid passes to WithSourceFilter, so only entries matching it
        /// reach the grid.
        /// </summary>
        private readonly Expression<Func<MicrobiologyResultAuditEntryDTO, bool>> _isAntibiogram;

        private IContainer components;

        /// <summary>
        /// The predicate is stored before InitializeBarItems runs, so it is already in place
        /// whenever ConfigureGrid reads it.
        /// </summary>
        public MicrobiologyAuditEntryView(Expression<Func<MicrobiologyResultAuditEntryDTO, bool>> isAntibiogram)
        {
            _isAntibiogram = isAntibiogram;
            InitializeBarItems();
        }

        public override string Text =>
            ResourceStrings.GetString2(301288);

        /// <summary>
        /// Builds the text of the Entry column: the entry time converted to local time in
        /// year:month:day - hour:minute form, then the user name and the order code.
        /// </summary>
        private string GetEntryString(ResultAuditEntryGrid entry)
        {
            return $"[{entry.DateTime.ToLocalTime():yyyy:MM:dd - HH:mm}] {entry.UserName} - OrderCode: {entry.OrderCode}";
        }

        /// <summary>
        /// Order ids come from two sources, the data rows under every selected group row and the
        /// selected data rows themselves. The ids are merged and de-duplicated before the results
        /// form is built.
        /// </summary>
        protected override async void OnEditClick(object sender, ItemClickEventArgs e)
        {
            var orderIds = new List<int>();

            // Recorro las filas seleccionadas
            foreach (var order in grid.SelectedRowHandles.ToList())
            {
                // Si no es una fila de grupo la salteo
                if (!grid.GridView.IsGroupRow(order))
                {
                    // Selected data rows are skipped here because they are picked up later through
                    // GetSelectedEntities.
                    continue;
                }

                // Obtengo las filas de datos del grupo
                var readonlyThreadSafeProxyForObjectFromAnotherThread = new ArrayList();
                // Fills the list with the data rows that belong to this group handle.
                grid.CollectGroupDataRows(grid.GridView, order, readonlyThreadSafeProxyForObjectFromAnotherThread);

                // Intento obtener detalle
                foreach (var detailRow in readonlyThreadSafeProxyForObjectFromAnotherThread)
                {
                    // Rows arrive wrapped in a thread-safe proxy, so the grid item is read from
                    // OriginalRow. Items of any other type are ignored.
                    if (detailRow is DevExpress.Data.Async.Helpers.ReadonlyThreadSafeProxyForObjectFromAnotherThread readonlyThreadSafeProxyItem)
                    {
                        // Accedo al detalle
                        if (readonlyThreadSafeProxyItem.OriginalRow is ResultAuditEntryGrid gridItem)
                        {
                            orderIds.Add(gridItem.OrderId);
                        }
                    }
                }
            }

            // Tambien incluyo las ordenes de las filas seleccionadas
            orderIds.AddRange(grid.GetSelectedEntities<ResultAuditEntryGrid>().Select(item => item.OrderId).ToList());

            // Si no hay ninguna orden no hago nada
            if (!orderIds.Any())
            {
                // With no group rows and no data rows selected, nothing is shown and no splash is
                // opened.
                return;
            }

            // Busco las ordenes eliminado repetidos
            orderIds = orderIds.Distinct().ToList();

            // Muestro pantalla de progreso
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725),
                ResourceStrings.GetString2(397592), false, false, ParentFormState.Unlocked);

            // Obtengo los resultados de las ordenes
            var createTask = MicrobiologyResultsGrid.CreateAsync(orderIds, null, null, SelectionOptions.Active);
            // The task is awaited once inside the try so that a failure closes the splash before
            // the exception is rethrown. Without this the progress screen would stay open.
            try
            {
                await createTask;
            }
            catch
            {
                SplashHelper.CloseSplash(true);
                throw;
            }
            // The task has already completed, so awaiting it again only returns the form. The
            // using block disposes the form after the dialog closes.
            using (var resultsForm = await createTask)
            {
                // Oculto pantalla de progreso
                SplashHelper.CloseSplash(true);

                // Mostrar resultados en pantalla
                WinFormsHelpers.ShowDialogTracked(resultsForm, this);

                // Runs only after the results dialog has been closed.
                grid.ShowReportPreview();
            }
        }

        /// <summary>
        /// Called from the constructor. It loads the audit DTOs as detail and grid items with
        /// ConfigureEditor as the editor setup, and hooks the grid's SelectionChanged event.
        /// </summary>
        protected override void InitializeBarItems()
        {
            LoadEntities<MicrobiologyResultAuditEntryDTO, ResultAuditEntryDetails, ResultAuditEntryGrid>(
                ConfigureEditor, null, false, true);
            grid.SelectionChanged += OnGridSelectionChanged;
        }

        /// <summary>
        /// Limits the test list to microbiology result tests. Both sides of the comparison are cast
        /// to int, so enum values are compared as numbers.
        /// </summary>
        protected override Expression<Func<TestWithoutRelationsDTO, bool>> CreateTestWithoutRelationsFilter()
        {
            Expression<Func<TestWithoutRelationsDTO, bool>> condition = null;

            // Solo muestro los resultados de microbiologia
            condition = m => (int)m.ResultType == (int)ResultType.MicrobiologyResults;

            return condition;
        }

        /// <summary>
        /// Uses the same microbiology-only rule as the test filter, here applied to the audit
        /// entries themselves.
        /// </summary>
        protected override Expression<Func<ResultAuditEntryDTO, bool>> CreateAuditTestTypeFilter()
        {
            Expression<Func<ResultAuditEntryDTO, bool>> condition = null;

            // Solo muestro los resultados de microbiologia
            condition = m => (int)m.ResultType == (int)ResultType.MicrobiologyResults;

            return condition;
        }

        /// <summary>
        /// Each call maps a detail property to a filter control and gives a function that reads the
        /// control's current value.
        /// </summary>
        private void ConfigureEditor(EntityEditor2<MicrobiologyResultAuditEntryDTO, ResultAuditEntryDetails, ResultAuditEntryGrid> editor)
        {
            // Checked action types are cast back to ActionType. Each date bound is converted to
            // UTC, and an empty selector falls back to DateTimeSqlRange.MinValue. The user name is
            // taken from the selected EmployeeDto, or is empty when no employee is chosen. Test
            // ids come from the checked ids of caseSelector. ConfigureGrid is registered to run
            // once the grid has loaded.
            editor
                .BindEach<ActionType, CheckedComboBoxEdit>(details => details.Type, actionTypeCombo,
                    combo => combo.Properties.Items.GetCheckedValues().ConvertAll(value => (ActionType)value))
                .BindRange<DateTime, DateTimeSelector>(details => details.DateTime, dateRangeFilter.StartEditor, dateRangeFilter.EndEditor,
                    selector => selector.Value?.ToUniversalTime() ?? DateTimeSqlRange.MinValue, "", "")
                .BindControl<string, SearchLookUpControl>(details => details.UserName, employeeLookup,
                    lookup => lookup.CurrentDataObject is EmployeeDto employee ? employee.Username : string.Empty,
                    (Func<SearchLookUpControl, bool>)null)
                .BindEach<int, RelationSelector>(details => details.TestId, caseSelector,
                    selector => selector.CheckedIds)
                .AddGridLoaded(ConfigureGrid);
        }

        /// <summary>
        /// Columns are added in display order. Entry is sorted descending, and its text comes from
        /// GetEntryString.
        /// </summary>
        private void ConfigureGrid(EntityGridController<MicrobiologyResultAuditEntryDTO, ResultAuditEntryGrid> controller)
        {
            // SetGridStatus is called for Entry with 0 and for TestName with 1, each call right
            // after that column is added.
            controller
                .WithSourceFilter(_isAntibiogram)
                .AddColumn<string>(item => item.Entry,
                    column => column.WithSortOrder(ColumnSortOrder.Descending),
                    null, null, GetEntryString, false, Priority2.None, null, false)
                .SetGridStatus(ExpressionHelper.GetExpressionPath<ResultAuditEntryGrid, string>(item => item.Entry), 0)
                .AddColumn<DateTime>(item => item.DateTime,
                    column => column.WithCaption(ResourceStrings.GetString2(395433)),
                    null, date => date.ToLocalTime().ToString(ResourceStrings.GetString2(393068)),
                    null, false, Priority2.None, null, false)
                .AddColumn<string>(item => item.UserName,
                    column => column.WithCaption(ResourceStrings.GetString2(160123)),
                    null, null, null, false, Priority2.None, null, false)
                .AddColumn<ActionType>(item => item.Type,
                    column => column.WithCaption(ResourceStrings.GetString2(173193)),
                    null, null, null, false, Priority2.None, null, false)
                .AddColumn<string>(item => item.OrderCode,
                    column => column.WithCaption(ResourceStrings.GetString2(6824)),
                    null, null, null, false, Priority2.None, null, false)
                .AddColumn<string>(item => item.TestName,
                    column => column.WithCaption(ResourceStrings.GetString2(6776)),
                    null, null, null, false, Priority2.None, null, false)
                .SetGridStatus(ExpressionHelper.GetExpressionPath<ResultAuditEntryGrid, string>(item => item.TestName), 1)
                .AddColumn<string>(item => item.LastName,
                    column => column.WithCaption(ResourceStrings.GetString2(151852)),
                    null, null, null, false, Priority2.None, null, false)
                .AddColumn<string>(item => item.FirstName,
                    column => column.WithCaption(ResourceStrings.GetString2(151808)),
                    null, null, null, false, Priority2.None, null, false)
                .AddColumn<DateTime?>(item => item.BirthDate,
                    column => column.WithCaption(ResourceStrings.GetString2(106938)),
                    null, null, null, false, Priority2.None, null, false)
                .AddBarItem(new LISBarItem
                {
                    Name = ResourceStrings.GetString2(160530),
                    Caption = ResourceStrings.GetString2(161678),
                    Image = LIS.Properties.Resources.edit_oclimg16,
                    ClickEvent = OnEditClick
                })
                .AddBarItem(new LISBarItem
                {
                    Name = ResourceStrings.GetString2(159720),
                    Caption = ResourceStrings.GetString2(159895),
                    Image = LIS.Properties.Resources.info_icon_16,
                    ClickEvent = OnViewChangesClick
                })
                .AddBarItem(new LISBarItem
                {
                    Name = ResourceStrings.GetString2(162518),
                    Caption = ResourceStrings.GetString2(186313),
                    Children = new List<LISBarItem>
                    {
                        new LISBarItem
                        {
                            // BeginGroup is set on the first child item, which starts a new group
                            // in the dropdown.
                            Name = ResourceStrings.GetString2(160034),
                            Caption = ResourceStrings.GetString2(16329),
                            ClickEvent = OnManageDocumentsClick,
                            BeginGroup = true
                        },
                        new LISBarItem
                        {
                            Name = ResourceStrings.GetString2(160009),
                            Caption = ResourceStrings.GetString2(15981),
                            ClickEvent = OnManageCasesClick
                        }
                    }
                })
                .AddBarItem(new LISBarItem
                {
                    Name = ResourceStrings.GetString2(159656),
                    Caption = ResourceStrings.GetString2(186428),
                    Image = LIS.Properties.Resources.@remove,
                    ClickEvent = OnRemoveClick
                });
        }
    }
}
