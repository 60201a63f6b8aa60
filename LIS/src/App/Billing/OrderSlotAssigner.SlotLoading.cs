using System.Drawing;
using System.Linq;
using DevExpress.XtraPivotGrid;
using LIS.Express.Forms.SpecimenStorage;
using MIVITIX.Core.Domain.Data.Entities.SpecimenStorage;

namespace App.Billing
{
    internal partial class OrderSlotAssigner : GridForm
    {
        // Rack layout of the pivot grid: one row per slot row, one column per slot column, and
        // the order code of the slot as the cell value (the value the cell click processes).
        private PivotGridField rowField;
        private PivotGridField columnField;
        private PivotGridField summaryField;

        public OrderSlotAssigner()
        {
            InitializeComponent();
            InitializeSlotFields();
            pivotGrid.CellClick += OnPivotGridCellClick;
            pivotGrid.KeyDown += OnPivotGridKeyDown;
        }

        private void InitializeSlotFields()
        {
            rowField = new PivotGridField(nameof(SlotDTO.RowCoordenate), PivotArea.RowArea) { AreaIndex = 0 };
            columnField = new PivotGridField(nameof(SlotDTO.ColCoordenate), PivotArea.ColumnArea) { AreaIndex = 0 };
            summaryField = new PivotGridField(nameof(SlotDTO.OrderCode), PivotArea.DataArea) { AreaIndex = 0, SummaryType = PivotSummaryType.Max };
            pivotGrid.Fields.AddRange(new[] { rowField, columnField, summaryField });
        }

        /// <summary>
        /// Projects the rack's slots to the grid rows, as the RackSlot profile maps them.
        /// </summary>
        private static IQueryable<SlotDTO> ProjectSlots(IQueryable<RackSlot> query)
        {
            return query.Select(s => new SlotDTO
            {
                Id = s.Id,
                RackId = s.RackId,
                RowIndex = s.RowIndex,
                ColIndex = s.ColIndex,
                RowCoordenate = s.RowCoordenate,
                ColCoordenate = s.ColCoordenate,
                SpecimenType = s.SpecimenType,
                FillingDate = s.FillingDate,
                OrderId = s.OrderId,
                OrderCode = s.Order.CodeValue,
                OrderDate = s.Order.OrderDate,
                OrderCollectionDate = s.Order.CollectionDate,
                PatientFirstName = s.Order.PatientFirstName,
                PatientLastName = s.Order.PatientLastName,
                PatientBirthDate = s.Order.Patient.BirthDate,
                ClientCode = s.Order.PatientClient.Code,
                ClientName = s.Order.PatientClient.Name
            });
        }

        /// <summary>
        /// Binds the slot list of the rack to the form's grid.
        /// </summary>
        private void LoadSlots(int rackId)
        {
            var builder = new SlotGridBuilder
            {
                RackId = rackId,
                Slots = rackService.GetSlots().Where(s => s.RackId == rackId),
                Form = this
            };
            LoadGrid<RackSlot, SlotDTO>(query => query, builder.ConfigureEditor, null, true, true);
        }

        /// <summary>
        /// Resets the screen when no rack is loaded.
        /// </summary>
        private void ToDefaultValues()
        {
            selectedRack = null;
            slots = null;
            pivotGrid.DataSource = null;
            pivotGrid.RefreshData();
            locationBus.SelectedId = null;
            fillingDirectionGroup.EditValue = null;
            refreshButton.Enabled = false;
            clearButton.Enabled = false;
        }

        /// <summary>
        /// After an order is placed in the focused slot, moves the focus to the next slot of the
        /// row, wrapping to the first slot of the next row.
        /// </summary>
        private void MoveFocusedCell()
        {
            Point cell = pivotGrid.Cells.FocusedCell;
            if (cell.X < 0 || cell.Y < 0)
                return;
            int column = cell.X + 1;
            int row = cell.Y;
            if (column >= pivotGrid.ColumnCount)
            {
                column = 0;
                row++;
            }
            if (row < pivotGrid.RowCount)
                pivotGrid.CurrentCell = pivotGrid.Rows[row].Cells[column];
        }
    }
}
