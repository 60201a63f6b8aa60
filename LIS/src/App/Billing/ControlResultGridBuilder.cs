/*
 * A form that loads QC controls with their results through a QCControlService and binds them to
 * the controls grid. Selecting control rows fills the pending results grid with those controls'
 * results. Selecting exactly one result shows its comment. When OnCellValueChanged handles an edit
 * and applyToAllCheck is on, the edited value is copied into one column of every other row. The
 * sortingInProgress flag is the state that links that copy loop to the handler's own re-entry
 * check.
 */
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using LIS.Express.Controls;
using LIS.Express.Core.ExpressGridEditEntity;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.QC;
using MIVITIX.Core.BusinessLogic.Utils;
using MIVITIX.Core.DataTransferObjects;
using MIVITIX.Core.DataTransferObjects.QC.QCControls;
using MIVITIX.Core.DataTransferObjects.QC.QCResult;
using MIVITIX.Core.Domain.Data.EntityFramework;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Environment;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace App.Billing
{
    internal partial class ControlResultGridBuilder : ScannerForm
    {
        /// <summary>
        /// Presenters that CreateGridBuilder returns in InitializeControlsGrid and
        /// InitializeResultsGrid; they are null until the constructor has run those methods.
        /// </summary>
        private IGridPresenter<QCControlResultDTO> controlResults;
        private IGridPresenter<QCResultDTO> results;

        /// <summary>
        /// Both caches are created in the constructor before the grid builders, so they already
        /// exist when grid setup callbacks run.
        /// </summary>
        private readonly Dictionary<string, RepositoryItemSearchLookUpEdit> searchLookUpEditCache;
        private readonly Dictionary<string, RepositoryItemTextEdit> textEditCache;

        /// <summary>
        /// True only while OnCellValueChanged writes to other rows. SetRowCellValue raises
        /// CellValueChanged again, and this flag makes those nested calls return at once instead of
        /// cascading.
        /// </summary>
        private bool sortingInProgress;

        /// <summary>
        /// Off after construction and switched On when LoadControlResults starts.
        /// </summary>
        private ToggleState3 editMode;

        private const string RemoveControlButtonName = "barButtonMinusControlGrid";
        private const string GridControlButtonName = "barButtoneditGridControl";

        private System.ComponentModel.IContainer components;
        private PanelControl headerPanel;
        private PanelControl footerPanel;
        private PanelControl leftPanel;
        private PanelControl rightPanel;
        private PanelControl gridPanel;
        private PanelControl buttonPanel;
        private SimpleButton removeButton;
        private SimpleButton addButton;
        private SimpleButton saveButton;
        private SimpleButton autoFillButton;
        private ExpressGridEditEntity controlsGrid;
        private ExpressGridEditEntity pendingGrid;
        private CheckEdit applyToAllCheck;
        private PanelControl commentsPanel;
        private ExpressCommentPanel commentPanel;
        private LabelControl titleLabel;

        public ControlResultGridBuilder()
        {
            // Runs first because the grid setup below uses controlsGrid and pendingGrid, which
            // must already exist.
            InitializeComponent();

            searchLookUpEditCache = new Dictionary<string, RepositoryItemSearchLookUpEdit>();
            textEditCache = new Dictionary<string, RepositoryItemTextEdit>();

            InitializeControlsGrid();
            InitializeResultsGrid();

            editMode = ToggleState3.Off;
        }

        public static Task<ControlResultGridBuilder> CreateAsync(int qcTestParameterId, int qcControlTypeId)
        {
            var form = new ControlResultGridBuilder();
            // Loading runs on the calling thread, and the caller receives the form only after the
            // load has finished.
            form.LoadControlResults(qcTestParameterId, qcControlTypeId);
            return Task.FromResult(form);
        }

        private void LoadControlResults(int parameterId, int controlLotId)
        {
            editMode = ToggleState3.On;
            // The service is disposed when the using block ends, which is after the rows are bound
            // and the buttons disabled.
            using (var qcControlResultService = GlobalConfiguration.Current.Services
                                                                   .Get<IProviderService>()
                                                                   .Create<QCControlService>())
            {
                // The single-element arrays restrict the query to one parameter id and one control
                // id.
                var controls = qcControlResultService
                                  .GetControlWithResults(new[] { parameterId }, new[] { controlLotId })
                                  .ToList();

                BindControlResults(controls);
                // After a load, remove and save stay disabled until a row selection sets them
                // through UpdateButtonStates.
                DisableActionButtons();
            }
        }

        private void DisableActionButtons()
        {
            removeButton.Enabled = false;
            saveButton.Enabled = false;
        }

        #region Grid control

        private void BindControlResults(IList<QCControlResultDTO> results)
        {
            controlResults.BindRows(results);
            controlResults.ResetLayout();
        }

        private void InitializeControlsGrid()
        {
            // InitializeControlResultGrid is handed to the builder as its setup callback for the
            // control-result columns.
            controlResults = this.controlsGrid.CreateGridBuilder<QCControlResultDTO>(InitializeControlResultGrid);
            this.controlsGrid.RowSelected += OnControlsRowSelected;
            this.controlsGrid.Reload += OnControlsReloaded;
        }

        /// <summary>
        /// The handler is async void because it is an event handler. An exception from the
        /// reload is not observed by the caller.
        /// </summary>
        private async void OnControlsReloaded(object sender, EventArgs e)
        {
            // The visible controls are reloaded, as the remove button's LoadControlIds does.
            await ProcessIdsAsync(controlResults.GetVisibleRows().Select(GetControlResultId).ToArray());
        }

        private void RemoveSelectedControls(object sender, ItemClickEventArgs e)
        {
            // The filter is given the ids of the grid rows, and its MatchesControlId method is
            // then used as the row predicate.
            var filter = new ControlIdFilter();
            filter.controlIds = controlResults.GetRowIds();

            controlResults.FilterRows(filter.MatchesControlId);

            // The pending results and the selection are reset, so results of control rows that
            // were filtered out stay hidden.
            pendingGrid.Clear();
            ResetSelection();
        }

        private void OnControlsRowSelected(object sender, RowselectedEventArgs args)
        {
            // For example, with two rows selected, isOneRowSelected is false and
            // isSelectedAtLeastOneRow is true.
            var isOneRowSelected = args.RowCount == 1;
            var isSelectedAtLeastOneRow = args.RowCount > 0;
            UpdateButtonStates(isOneRowSelected, isSelectedAtLeastOneRow);

            if (isSelectedAtLeastOneRow)
            {
                // Null entries in each control's Results are dropped, both before validation and
                // before the pending grid is replaced.
                var lots = args.ListDto.Cast<QCControlResultDTO>().ToList();
                var noneResults = lots.SelectMany(x => x.Results).Where(r => r != null).ToList();
                ValidateResults(noneResults);

                var results = lots.SelectMany(x => x.Results).Where(r => r != null).ToList();
                ReplaceResults(results);
            }
            else
            {
                // With no control selected the results grid is emptied, so it never keeps results
                // from controls that were deselected.
                pendingGrid.Clear();
            }
        }

        #endregion Grid control

        #region Grid QCResult

        private string FormatResultType(QCResultType qcResultType)
        {
            return EnumHelper.ValueToString(qcResultType, true);
        }

        private string FormatQcLevel(QCLevel qcLevel)
        {
            return EnumHelper.ValueToString(qcLevel, true);
        }

        private void InitializeResultsGrid()
        {
            // CustomRowCellEdit is routed to ConfigureRowCellEditor, which picks the editor for
            // each cell as it is shown.
            results = this.pendingGrid.CreateGridBuilder<QCResultDTO>(InitializeQCResultGrid);
            pendingGrid.CustomRowCellEdit += ConfigureRowCellEditor;
            pendingGrid.RowSelected += OnResultsRowSelected;
        }

        private void OnResultsRowSelected(object sender, RowselectedEventArgs e)
        {
            // The comment panel is editable only for exactly one result. Zero or several selected
            // rows disable and clear it, so no comment shows for a selection that holds more than
            // one result.
            if (e.RowCount == 1)
            {
                var selected = e.ListDto.Cast<QCResultDTO>().Single();
                commentPanel.Enabled = true;
                commentPanel.CommentsText = selected.Comment;
            }
            else
            {
                commentPanel.Enabled = false;
                commentPanel.Clear();
            }
        }

        private void OnCellValueChanged(object sender, CellValueChangedEventArgs e)
        {
            // Nothing is copied unless applyToAllCheck is on, and nothing happens while this
            // handler is already writing to the other rows.
            if (!applyToAllCheck.Checked || sortingInProgress)
            {
                return;
            }

            var view = (GridView)sender;
            // The target column is looked up by field name. If the view has no such column, the
            // handler returns and copies nothing.
            GridColumn column = view.Columns.ColumnByFieldName(ResourceStrings.GetString2(262374));
            if (column == null)
            {
                return;
            }

            sortingInProgress = true;
            // BeginSort suspends re-sorting so row handles stay stable while the loop writes. The
            // finally block calls EndSort and clears the flag even if a write throws.
            view.BeginSort();
            try
            {
                // The row count is read once. For example, with 4 rows and an edit on handle 2,
                // handles 0, 1 and 3 receive e.Value.
                var rowCount = view.DataRowCount;
                for (var rowHandle = 0; rowHandle < rowCount; rowHandle++)
                {
                    if (rowHandle != e.RowHandle)
                    {
                        view.SetRowCellValue(rowHandle, column, e.Value);
                    }
                }
            }
            finally
            {
                view.EndSort();
                sortingInProgress = false;
            }
        }
        #endregion Grid QCResult
    }
}
