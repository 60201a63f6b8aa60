using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using MIVITIX.Core.BusinessLogic.Services.Common;
using MIVITIX.Core.DataTransferObjects.Common.Documents;

namespace LIS.Express.Forms.Pickers
{
    /// <summary>
    /// The document list of ExpressDocumentHelper's picker dialog: it starts with the documents an entity (order,
    /// requisition, patient...) has, lets the user add active documents and remove listed ones, and hands back the
    /// resulting list on OK.
    /// </summary>
    public class ExpressDocumentPicker : XtraUserControl
    {
        private readonly List<DocumentPickerDTO> selected;
        private readonly GridControl selectedGrid = new GridControl { Dock = DockStyle.Fill };
        private readonly GridView selectedView;
        private readonly LookUpEdit availableLookup = new LookUpEdit { Dock = DockStyle.Fill };

        /// <param name="firstOrder">The entity whose documents are listed; the list itself comes in documents.</param>
        public ExpressDocumentPicker(List<DocumentPickerDTO> documents, DocumentService documentService, int firstOrder)
        {
            selected = documents.ToList();
            selectedView = new GridView(selectedGrid);
            selectedGrid.MainView = selectedView;
            selectedGrid.DataSource = selected;

            var available = documentService.GetPickerByIds(documentService.GetAllActiveEntities().Select(d => d.Id).ToList()).ToList();
            availableLookup.Properties.DataSource = available;
            availableLookup.Properties.ValueMember = nameof(DocumentPickerDTO.Id);
            availableLookup.Properties.DisplayMember = nameof(DocumentPickerDTO.Name);

            var addButton = new SimpleButton { Text = "+", Dock = DockStyle.Right, Width = 30 };
            addButton.Click += (s, e) =>
            {
                if (available.FirstOrDefault(d => Equals(d.Id, availableLookup.EditValue)) is DocumentPickerDTO document && selected.All(d => d.Id != document.Id))
                {
                    selected.Add(document);
                    selectedGrid.RefreshDataSource();
                }
            };
            var removeButton = new SimpleButton { Text = "-", Dock = DockStyle.Right, Width = 30 };
            removeButton.Click += (s, e) =>
            {
                if (selectedView.GetRow(selectedView.FocusedRowHandle) is DocumentPickerDTO document)
                {
                    selected.Remove(document);
                    selectedGrid.RefreshDataSource();
                }
            };
            var addPanel = new PanelControl { Dock = DockStyle.Top, Height = 26 };
            addPanel.Controls.Add(availableLookup);
            addPanel.Controls.Add(addButton);
            addPanel.Controls.Add(removeButton);

            OkButton = new SimpleButton { Text = "OK", DialogResult = DialogResult.OK, Dock = DockStyle.Right };
            CancelButton = new SimpleButton { Text = "Cancel", DialogResult = DialogResult.Cancel, Dock = DockStyle.Right };
            var buttonPanel = new PanelControl { Dock = DockStyle.Bottom, Height = 30 };
            buttonPanel.Controls.Add(OkButton);
            buttonPanel.Controls.Add(CancelButton);

            Controls.Add(selectedGrid);
            Controls.Add(addPanel);
            Controls.Add(buttonPanel);
            Size = new Size(600, 400);
        }

        public SimpleButton OkButton { get; }

        public SimpleButton CancelButton { get; }

        public List<DocumentPickerDTO> SelectedDocuments => selected.ToList();
    }
}
