using System;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.QC;
using MIVITIX.Core.DataTransferObjects.QC.QCLots;
using MIVITIX.LIS.Environment;

namespace App.Billing
{
    /// <summary>
    /// The numeric results (per-test ranges) of a QC lot, opened from QcLotEditForm for a numeric ("QC Area")
    /// lot: lists the lot's NumericResultLot rows with their test, means, deviation, limits and unit.
    /// </summary>
    internal class NumericResultLotForm : ScannerForm
    {
        private readonly int _qcLotId;
        private readonly GridControl gridControl;
        private readonly GridView gridView;

        public NumericResultLotForm(int id)
        {
            _qcLotId = id;
            gridControl = new GridControl();
            gridView = new GridView();
            gridControl.Dock = DockStyle.Fill;
            gridControl.MainView = gridView;
            gridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { gridView });
            gridView.GridControl = gridControl;
            gridView.OptionsBehavior.Editable = false;
            AddColumn(nameof(NumericResultLotDTO.TestName));
            AddColumn(nameof(NumericResultLotDTO.AssignedMeanFormatted));
            AddColumn(nameof(NumericResultLotDTO.CalculatedMeanFormatted));
            AddColumn(nameof(NumericResultLotDTO.StandardDeviation));
            AddColumn(nameof(NumericResultLotDTO.NTimesSD));
            AddColumn(nameof(NumericResultLotDTO.MinValueFormatted));
            AddColumn(nameof(NumericResultLotDTO.MaxValueFormatted));
            AddColumn(nameof(NumericResultLotDTO.MeasuringUnitName));
            Controls.Add(gridControl);
            Width = 900;
            Height = 500;
            StartPosition = FormStartPosition.CenterParent;
            LoadResults();
        }

        private void AddColumn(string fieldName)
        {
            // The field name is the column's caption (no caption table for these columns).
            gridView.Columns.Add(new GridColumn { FieldName = fieldName, Caption = fieldName, Visible = true });
        }

        /// <summary>
        /// Reads the lot's numeric results before the form is shown, as AlphaResultForm loads its lot.
        /// </summary>
        private void LoadResults()
        {
            using (var service = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<QCNumericResultService>())
            {
                var rows = Task.Run(() => service.Projection()(service.GetAllEntities().Where(e => e.QCLotId == _qcLotId))
                    .OrderBy(dto => dto.TestName)
                    .ToList()).Result;
                gridControl.DataSource = rows;
            }
        }
    }
}
