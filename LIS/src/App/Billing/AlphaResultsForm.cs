/*
 * Shows a quality-control control's results in one grid and its per-test alphanumeric results in a
 * second grid, and supplies the editors used in the result grid's cells. A form is built by the
 * constructor, which wires both grids, and is then filled by CreateAsync, which fetches the
 * results for one control and lot from the QC control service, binds them and disables the edit
 * and minus buttons. The two cell-edit handlers hand the grid a search lookup of the row's control
 * instruments for the Instrument column and a combo box of the lot's active result values for the
 * Result column. Both editors are built once per lot, test and editor type and then reused from
 * editorCache.
 */
using DevExpress.XtraBars;
using MIVITIX.Core.BusinessLogic;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.QC;
using MIVITIX.Core.DataTransferObjects.QC.QCControls;
using MIVITIX.Core.DataTransferObjects.QC.QCLots;
using MIVITIX.Core.DataTransferObjects.QC.QCResult;
using MIVITIX.Core.Shared;
using MIVITIX.LIS.Environment;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace App.Billing
{
    internal partial class AlphaResultsForm : ScannerForm
    {
        #region private attributes

        /// <summary>
        /// Grid with controls results
        /// </summary>
        private IGridPresenter<QCControlAlphaResultDTO> controlResults;

        /// <summary>
        /// Grid with results
        /// </summary>
        private IGridPresenter<QCAlphaResultDTO> alphaResults;

        /// <summary>
        /// Editors for quantitative results to be populated in the grid
        /// </summary>
        private readonly Dictionary<string, DevExpress.XtraEditors.Repository.RepositoryItemSearchLookUpEdit> lookUpEditors;

        /// <summary>
        /// Editors for alphanumeric results to be populated in the grid
        /// </summary>
        private readonly Dictionary<string, DevExpress.XtraEditors.Repository.RepositoryItem> editorCache;

        /// <summary>
        /// Flag to determine that all controls are loaded
        /// </summary>
        private bool isLoaded = false;

        /// <summary>
        /// State of the form when it is instantiated.
        /// </summary>
        private ToggleState3 loadState;

        private const string minusButtonName = "barButtonMinusControlGrid";
        private const string editGridButtonName = "barButtoneditGridControl";

        #endregion private attributes

        #region auto-generated Code

        private System.ComponentModel.IContainer components;

        private DevExpress.XtraEditors.PanelControl topPanel;
        private DevExpress.XtraEditors.PanelControl bottomPanel;
        private DevExpress.XtraEditors.PanelControl leftPanel;
        private DevExpress.XtraEditors.PanelControl rightPanel;
        private DevExpress.XtraEditors.PanelControl buttonPanel;
        private DevExpress.XtraEditors.PanelControl filterPanel;

        private DevExpress.XtraEditors.SimpleButton minusButton;
        private DevExpress.XtraEditors.SimpleButton refreshButton;
        private DevExpress.XtraEditors.SimpleButton editButton;
        private DevExpress.XtraEditors.SimpleButton exportButton;
        private LIS.Express.Core.ExpressGridEditEntity.ExpressGridEditEntity controlResultGrid;
        private LIS.Express.Core.ExpressGridEditEntity.ExpressGridEditEntity resultGrid;
        private DevExpress.XtraEditors.CheckEdit applyAllCheck;
        private DevExpress.XtraEditors.PanelControl commentContainer;
        private LIS.Express.Controls.ExpressCommentPanel commentPanel;
        private DevExpress.XtraEditors.LabelControl statusLabel;

        #endregion auto-generated Code

        /// <summary>
        /// Constructor
        /// </summary>
        public AlphaResultsForm()
        {
            InitializeComponent();
            this.lookUpEditors = new Dictionary<string, DevExpress.XtraEditors.Repository.RepositoryItemSearchLookUpEdit>();
            this.editorCache = new Dictionary<string, DevExpress.XtraEditors.Repository.RepositoryItem>();
            // Must follow InitializeComponent, because controlResultGrid and resultGrid only exist
            // once the designer code has run.
            InitializeControlResults();
            InitializeAlphaResults();
            loadState = ToggleState3.Off;
        }

        /// <summary>
        /// Factory Method
        /// </summary>
        /// <param name="qcControlId">The Qc id</param>
        /// <param name="qcLotId">The Qc lot id</param>
        /// <returns>An instance of AlphaResultsForm</returns>
        public static async System.Threading.Tasks.Task<AlphaResultsForm> CreateAsync(int qcControlId, int qcLotId)
        {
            // The load runs before the returned task completes, so the caller receives a form
            // already bound and with its action buttons disabled.
            var component = new AlphaResultsForm();
            component.LoadControlWithResults(qcControlId, qcLotId);
            return component;
        }

        /// <summary>
        /// Load data about control results
        /// </summary>
        /// <param name="qcControlId">The Qc id</param>
        /// <param name="qcLotId">The Qc lot id</param>
        private void LoadControlWithResults(int qcControlId, int qcLotId)
        {
            loadState = ToggleState3.On;
            // The service is created through the provider and disposed by the using block once the
            // rows are fetched and bound.
            var qcControlService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<QCControlServices>();
            using (qcControlService)
            {
                // Single-element arrays restrict the query to the one control and lot this form
                // shows.
                var results = qcControlService.GetControlWithResults(
                    new int[] { qcControlId },
                    new int[] { qcLotId }).ToList();
                BindControlResults(results);
                // Runs after binding so the minus and edit buttons start disabled for freshly
                // loaded data.
                DisableActionButtons();
            }
        }

        /// <summary>
        /// Disable buttons when the control loaded the data from DB
        /// </summary>
        private void DisableActionButtons()
        {
            this.minusButton.Enabled = false;
            this.editButton.Enabled = false;
        }

        /// <summary>
        /// Update control results in this usercontrol.
        /// </summary>
        private void BindControlResults(System.Collections.Generic.IList<QCControlAlphaResultDTO> results)
        {
            // Rows are bound first and the layout is then reset so the grid's column layout is
            // rebuilt for the new rows.
            controlResults.BindRows(results);
            controlResults.ResetLayout();
        }

        /// <summary>
        /// Initializes the Grid with the Qc control results
        /// </summary>
        private void InitializeControlResults()
        {
            // The configuration callback shapes the control grid's columns; row selection and
            // reload events are routed to this form.
            controlResults = controlResultGrid.CreateGridBuilder<QCControlAlphaResultDTO>(ConfigureAlphaControlGrid);
            controlResultGrid.RowSelected += OnResultsRowSelected;
            controlResultGrid.Reload += OnControlResultsReloaded;
        }

        /// <summary>
        /// Reloads the control results shown in the grid
        /// </summary>
        /// <param name="sender">The object that raised this event</param>
        /// <param name="e">An event data</param>
        private async void OnControlResultsReloaded(object sender, EventArgs e)
        {
            // A reload re-binds the rows the grid already holds instead of querying the service
            // again, then disables the action buttons as after the first load.
            var results = controlResults.GetRows().ToList();
            BindControlResults(results);
            DisableActionButtons();
        }

        /// <summary>
        /// Initializes the Grid with the results of a qcLot QcControl
        /// </summary>
        private void InitializeAlphaResults()
        {
            alphaResults = resultGrid.CreateGridBuilder<QCAlphaResultDTO>(ConfigureAlphaResultGrid);
            resultGrid.RowSelected += OnCommentRowSelected;
        }

        /// <summary>
        /// Raises an event to populate a comboBox or a SearchLookUpEdit with instruments
        /// </summary>
        /// <param name="sender">The object that raised this event</param>
        /// <param name="e">An event data</param>
        private void OnAlphaResultCellEdit(object sender, DevExpress.XtraGrid.Views.Grid.CustomRowCellEditEventArgs e)
        {
            var view = sender as DevExpress.XtraGrid.Views.Grid.GridView;
            // When the sender is not a GridView, or the row is not a QCAlphaResultDTO, no editor
            // is assigned and the grid keeps its default editor.
            if (view == null)
            {
                return;
            }

            var current_row = view.GetRow(e.RowHandle) as QCAlphaResultDTO;
            if (current_row == null)
            {
                return;
            }

            var fieldName = e.Column.FieldName;
            // Only the Instrument column gets a custom editor here; other columns fall through
            // untouched.
            if (fieldName == nameof(QCAlphaResultDTO.Instrument))
            {
                // Single throws unless exactly one control row has the result's ControlId, so
                // every result row must belong to a control bound in the control grid.
                var instruments = controlResults.GetRows().Single(c => c.Id == current_row.ControlId).Instruments;
                var key = $"{current_row.QcLotDto.Id}_{current_row.TestId}_{nameof(DevExpress.XtraEditors.Repository.RepositoryItemSearchLookUpEdit)}";
                DevExpress.XtraEditors.Repository.RepositoryItemSearchLookUpEdit sLookupInstrumentRepositoryItem = null;
                // The instrument list is read only when the editor is first built; later rows with
                // the same lot and test reuse this editor and its data source.
                if (!editorCache.ContainsKey(key))
                {
                    sLookupInstrumentRepositoryItem = new DevExpress.XtraEditors.Repository.RepositoryItemSearchLookUpEdit
                    {
                        DefaultBorderStyleInGrid = DevExpress.XtraEditors.Controls.BorderStyles.Default,
                    };
                    sLookupInstrumentRepositoryItem.Appearance.BackColor = System.Drawing.Color.Transparent;
                    sLookupInstrumentRepositoryItem.Appearance.ForeColor = System.Drawing.Color.Black;
                    // The text box is hidden, so a value can only be picked from the list, and the
                    // drop-down opens on double click or through the KeyDown handler below.
                    sLookupInstrumentRepositoryItem.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
                    sLookupInstrumentRepositoryItem.ShowDropDown = DevExpress.XtraEditors.Controls.ShowDropDown.DoubleClick;
                    sLookupInstrumentRepositoryItem.AllowMouseWheel = false;
                    // The cell stores the instrument Id while the instrument Name is shown, and a
                    // null value shows as blank.
                    sLookupInstrumentRepositoryItem.KeyMember = nameof(QCControlInstrumentDTO.Id);
                    sLookupInstrumentRepositoryItem.ValueMember = nameof(QCControlInstrumentDTO.Id);
                    sLookupInstrumentRepositoryItem.DisplayMember = nameof(QCControlInstrumentDTO.Name);
                    sLookupInstrumentRepositoryItem.NullText = string.Empty;
                    // The popup grid gets a visible Code column so instruments can be told apart
                    // by code while searching.
                    var column = new DevExpress.XtraGrid.Columns.GridColumn();
                    column.FieldName = nameof(QCControlInstrumentDTO.Code);
                    column.Caption = nameof(QCControlInstrumentDTO.Code);
                    column.Visible = true;
                    sLookupInstrumentRepositoryItem.PopupView.Columns.Add(column);
                    // A control without instruments gets an empty data source instead of null, so
                    // the popup opens empty.
                    sLookupInstrumentRepositoryItem.DataSource = instruments ?? Enumerable.Empty<QCControlInstrumentDTO>();
                    sLookupInstrumentRepositoryItem.KeyDown += (s, ke) =>
                    {
                        if (ke.KeyCode == Keys.Down || ke.KeyCode == Keys.Enter)
                        {
                            (s as DevExpress.XtraEditors.SearchLookUpEdit)?.ShowPopup();
                        }
                    };
                    // Registering the item with the grid control's repository ties its lifetime to
                    // that grid before it is cached.
                    var repositoryItemCbo = view.GridControl.RepositoryItems.Add(sLookupInstrumentRepositoryItem);
                    editorCache[key] = sLookupInstrumentRepositoryItem;
                }
                else
                {
                    sLookupInstrumentRepositoryItem = editorCache[key] as DevExpress.XtraEditors.Repository.RepositoryItemSearchLookUpEdit;
                }
                // Assigned on both paths, so every Instrument cell of that lot and test shares one
                // editor instance.
                e.RepositoryItem = sLookupInstrumentRepositoryItem;
            }
        }

        /// <summary>
        /// Raises an event to populate a comboBox with the possible result values
        /// </summary>
        /// <param name="sender">The object that raised this event</param>
        /// <param name="e">An event data</param>
        private void OnResultComboCellEdit(object sender, DevExpress.XtraGrid.Views.Grid.CustomRowCellEditEventArgs e)
        {
            var column_view = (sender as DevExpress.XtraGrid.Views.Grid.GridView);
            if (column_view == null)
            {
                return;
            }

            // Skips rows that are not data rows, such as group rows, which have no
            // QCAlphaResultDTO behind them.
            if (!column_view.IsDataRow(e.RowHandle))
            {
                return;
            }

            var fieldName = e.Column.FieldName;
            if (fieldName != nameof(QCAlphaResultDTO.Result))
            {
                return;
            }
            var current_row = column_view.GetRow(e.RowHandle) as QCAlphaResultDTO;
            var key = $"{current_row.QcLotDto.Id}_{current_row.TestId}_{nameof(DevExpress.XtraEditors.Repository.RepositoryItemComboBox)}";
            DevExpress.XtraEditors.Repository.RepositoryItemComboBox cboResultValues = null;
            if (!editorCache.ContainsKey(key))
            {
                cboResultValues = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox
                {
                    DefaultBorderStyleInGrid = DevExpress.XtraEditors.Controls.BorderStyles.Default,
                };
                cboResultValues.Appearance.BackColor = System.Drawing.Color.Transparent;
                cboResultValues.Appearance.ForeColor = System.Drawing.Color.Black;
                // With the text box hidden and ShowDropDown set to Never, clicking the text does
                // not open the list; it opens with the button or with Down or Enter through the
                // KeyDown handler.
                cboResultValues.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
                cboResultValues.ShowDropDown = DevExpress.XtraEditors.Controls.ShowDropDown.Never;
                cboResultValues.AllowMouseWheel = false;
                cboResultValues.KeyDown += (s, ke) =>
                {
                    if (ke.KeyCode == Keys.Down || ke.KeyCode == Keys.Enter)
                    {
                        (s as DevExpress.XtraEditors.ComboBoxEdit)?.ShowPopup();
                    }
                };
                // The handler captures column_view from the first call and writes to the focused
                // row, which is the row being edited when the value changes.
                cboResultValues.EditValueChanged += new EventHandler((s, ea) =>
                {
                    var edit = (s as DevExpress.XtraEditors.ComboBoxEdit);
                    // Returns early once the grid or its active editor has been disposed, so a
                    // late value change cannot write to a torn-down view.
                    if (edit == null ||
                        column_view.GridControl == null ||
                        column_view.GridControl.IsDisposed ||
                        column_view.ActiveEditor == null ||
                        column_view.ActiveEditor.IsDisposed)
                    {
                        return;
                    }
                    // Index 0 is the blank entry added below, so choosing it stores null as the
                    // Result instead of an empty string; when the lot has no alpha results the
                    // list is empty, IndexOf returns -1 and nothing is cleared.
                    if (edit.Properties.Items.IndexOf(column_view.ActiveEditor.EditValue) == 0)
                    {
                        column_view.SetRowCellValue(column_view.FocusedRowHandle, nameof(QCAlphaResultDTO.Result), null);
                    }
                });

                var repositoryItemCbo = column_view.GridControl.RepositoryItems.Add(cboResultValues);
                cboResultValues.Items.Clear();
                var result_values = current_row.QcLotDto?.AlphaResults;
                if (result_values != null && result_values.Any())
                {
                    // Only the lot's active values are offered (the result's flag is looked up
                    // among them), each listed once; if the lot has no alpha results the combo
                    // box stays empty and has no blank entry either.
                    var possible_values =
                        result_values
                        .Where(avt => avt.Active)
                        .Select(avt => avt.Result)
                        .Distinct()
                        .ToList();
                    // The blank entry has to come first because the EditValueChanged handler
                    // treats index 0 as clearing the result; with values "POS" and "NEG" the list
                    // becomes blank, "POS", "NEG".
                    var start_index = cboResultValues.Items.Add(string.Empty);
                    cboResultValues.Items.AddRange(possible_values.ToArray());
                }
                // The combo box is cached even when it has no items, so a lot and test without
                // values is not rebuilt on every cell edit.
                editorCache[key] = cboResultValues;
            }
            else
            {
                cboResultValues = editorCache[key] as DevExpress.XtraEditors.Repository.RepositoryItemComboBox;
            }
            // Assigned on both paths, so all Result cells of the same lot and test share one combo
            // box and its value list.
            e.RepositoryItem = cboResultValues;
        }
    }
}
