/*
 * Shows a grid of responsible parties, with side buttons that open a contact browser and an
 * attorney browser. The constructor builds the grid binder, which becomes the item collection, and
 * then the two relation dialogs, whose engines supply ContactIds and AttorneyIds. After a dialog
 * closes with OK, and in UpdateDatasourseByIds, the collection is reset and handed the engines' or
 * caller's items. ClearAll resets the grid and calls Redo on each engine that has loaded. Every
 * public member except Title uses the binder or the engines, so each depends on the constructor
 * having run.
 */
using App.Billing;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Grid;
using LIS.Properties;
using MIVITIX.Core.DataTransferObjects;
using MIVITIX.Core.DataTransferObjects.Common.ResponsibleParties;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace LIS.Express.Controls.Patient.ExpressResponsibleParty
{
    public partial class ResponsiblePartyControl : XtraUserControl
    {
        /// <summary>
        /// Engine returned by the contact dialog's ShowBrowserForSource in InitFormRelations; it is
        /// the source of ContactIds and of the contact items passed to the grid.
        /// </summary>
        private IRelationEngine _responsiblePartyContactManager;
        private IRelationEngine _responsiblePartyAttorneyManager;
        /// <summary>
        /// Holds the GridBinder2 built in WithGrid, so it stays null until InitGrid has run.
        /// </summary>
        private IItemCollection _responsiblePartyManager;
        private RelationDialog _contactDialog;
        private RelationDialog _attorneyDialog;
        /// <summary>
        /// The explicit cast throws InvalidCastException if Items is anything other than a
        /// List&lt;ResponsiblePartyDTO&gt;.
        /// </summary>
        public IEnumerable<ResponsiblePartyDTO> AllEntities => (List<ResponsiblePartyDTO>)_responsiblePartyManager.Items;

        public string Title
        {
            get => lblTitle.Text;
            set => lblTitle.Text = value;
        }

        public IEnumerable<int> ContactIds => _responsiblePartyContactManager.GetIds();

        public IEnumerable<int> AttorneyIds => _responsiblePartyAttorneyManager.GetIds();

        public ResponsiblePartyControl()
        {
            // InitializeComponent must come first because WithGrid passes gridControl, gridView
            // and behaviorManager into the binder; InitGrid must precede any use of
            // _responsiblePartyManager.
            InitializeComponent();
            InitGrid();
            InitFormRelations();
        }

        /// <summary>
        /// Crear Listado de la grilla y definir las columnas A MANO  RECOMENDADO
        /// </summary>
        public void InitGrid()
        {
            // Four read-only columns, in the order first name, last name, phone and formatted
            // type; the designer has already disabled editing, sorting and filtering on gridView.
            WithGrid<ResponsiblePartyDTO>(builder => builder
                .AddColumn(pr => pr.FirstName, null, null, null, null)
                .AddColumn(pr => pr.LastName, null, null, null, null)
                .AddColumn(pr => pr.Phone, null, null, null, null)
                .AddColumn(pr => pr.TypeFormatted, null, null, null, null));
            // Runs on the binder that WithGrid has just stored, right after its columns are
            // defined.
            _responsiblePartyManager.Rollback();
        }

        /// <summary>
        /// Iniciar formularios para la busqueda y mantenimiento de Responsable
        /// </summary>
        public void InitFormRelations()
        {
            // AllowCancel is set to false on each dialog before its browser is created, and each
            // browser gets two identical column groups, both sorted descending.
            var contactRelation = new ResponsiblePartyContactRelation();
            _contactDialog = new RelationDialog();
            _contactDialog.AllowCancel = false;
            _responsiblePartyContactManager = _contactDialog.ShowBrowserForSource<ResponsiblePartyDTO, ContactEditForm>(
                contactRelation,
                Resources.Patient_ResponsibleParty,
                query => query
                    .SortBy(g => g
                        .AddEditableColumn(r => r.FirstName, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                        .AddEditableColumn(r => r.LastName, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                        .AddEditableColumn(r => r.Phone, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                        .AddEditableColumn(r => r.ActiveDisplay, col => col.WithCaption(ResourceStrings.GetString2(13842)), null, null, null, null, false, Priority2.None, null, null, null, null, false),
                        DevExpress.Data.ColumnSortOrder.Descending)
                    .ThenSortBy(g => g
                        .AddEditableColumn(r => r.FirstName, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                        .AddEditableColumn(r => r.LastName, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                        .AddEditableColumn(r => r.Phone, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                        .AddEditableColumn(r => r.ActiveDisplay, col => col.WithCaption(ResourceStrings.GetString2(13842)), null, null, null, null, false, Priority2.None, null, null, null, null, false),
                        DevExpress.Data.ColumnSortOrder.Descending),
                false);

            // Same setup as the contact browser, except that the second type argument is
            // IPartyFilter instead of ContactEditForm and the caption resource differs.
            var attorneyRelation = new ResponsiblePartyAttorneyRelation();
            _attorneyDialog = new RelationDialog();
            _attorneyDialog.AllowCancel = false;
            _responsiblePartyAttorneyManager = _attorneyDialog.ShowBrowserForSource<ResponsiblePartyDTO, IPartyFilter>(
                attorneyRelation,
                Resources.Patient_MedicalLegalAffairsRepresentative,
                query => query
                    .SortBy(g => g
                        .AddEditableColumn(r => r.FirstName, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                        .AddEditableColumn(r => r.LastName, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                        .AddEditableColumn(r => r.Phone, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                        .AddEditableColumn(r => r.ActiveDisplay, col => col.WithCaption(ResourceStrings.GetString2(13842)), null, null, null, null, false, Priority2.None, null, null, null, null, false),
                        DevExpress.Data.ColumnSortOrder.Descending)
                    .ThenSortBy(g => g
                        .AddEditableColumn(r => r.FirstName, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                        .AddEditableColumn(r => r.LastName, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                        .AddEditableColumn(r => r.Phone, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                        .AddEditableColumn(r => r.ActiveDisplay, col => col.WithCaption(ResourceStrings.GetString2(13842)), null, null, null, null, false, Priority2.None, null, null, null, null, false),
                        DevExpress.Data.ColumnSortOrder.Descending),
                false);
        }

        /// <summary>
        /// Only a DialogResult.OK refreshes the grid; after a reset the grid is handed the contact
        /// items and then the attorney items, so both lists are rebuilt whichever dialog was used.
        /// </summary>
        private void InsertarContacto_Click(object sender, EventArgs e)
        {
            if (WinFormsHelpers.ShowDialogTracked(_contactDialog, this) == System.Windows.Forms.DialogResult.OK)
            {
                _responsiblePartyManager.Reset();
                _responsiblePartyManager.RemoveItems(_responsiblePartyContactManager.GetAll());
                _responsiblePartyManager.RemoveItems(_responsiblePartyAttorneyManager.GetAll());
            }
        }

        /// <summary>
        /// Identical to the contact handler apart from the dialog it opens, so the grid again
        /// receives both contact and attorney items.
        /// </summary>
        private void InsertarApoderado_Click(object sender, EventArgs e)
        {
            if (WinFormsHelpers.ShowDialogTracked(_attorneyDialog, this) == System.Windows.Forms.DialogResult.OK)
            {
                _responsiblePartyManager.Reset();
                _responsiblePartyManager.RemoveItems(_responsiblePartyContactManager.GetAll());
                _responsiblePartyManager.RemoveItems(_responsiblePartyAttorneyManager.GetAll());
            }
        }

        /// <summary>
        /// The RunAsync tasks are never awaited, so SetRelated is called right after a load has
        /// started and does not wait for it to finish. The listGrid items are handed to the grid
        /// only after both engines have received their id lists.
        /// </summary>
        public void UpdateDatasourseByIds(IEnumerable<LISDTO> listGrid, List<int> idsContact, List<int> idsAttorney)
        {
            _responsiblePartyManager.Reset();
            if (!_responsiblePartyContactManager.IsLoaded)
            {
                Task fetchTask = _responsiblePartyContactManager.RunAsync();
            }
            _responsiblePartyContactManager?.SetRelated(idsContact);
            if (!_responsiblePartyAttorneyManager.IsLoaded)
            {
                Task fetchTask = _responsiblePartyAttorneyManager.RunAsync();
            }
            _responsiblePartyAttorneyManager?.SetRelated(idsAttorney);
            _responsiblePartyManager.RemoveItems(listGrid);
        }

        /// <summary>
        /// A null configure throws before any binder is made, so a failed call leaves
        /// _responsiblePartyManager unchanged. The binder is stored before configure runs, and the
        /// method returns this.
        /// </summary>
        private ResponsiblePartyControl WithGrid<TDto>(Action<GridBinder2<TDto>> configure) where TDto : LISDTO
        {
            if (configure == null)
            {
                throw new ArgumentNullException(ResourceStrings.GetString2(359097));
            }
            var binder = new GridBinder2<TDto>(gridControl, gridView, behaviorManager);
            _responsiblePartyManager = binder;
            configure(binder);
            return this;
        }

        /// <summary>
        /// Engines that have not loaded yet are skipped, so calling this before any
        /// UpdateDatasourseByIds call only resets the grid collection.
        /// </summary>
        public void ClearAll()
        {
            _responsiblePartyManager.Reset();
            if (_responsiblePartyContactManager.IsLoaded)
            {
                _responsiblePartyContactManager?.Redo();
            }
            if (_responsiblePartyAttorneyManager.IsLoaded)
            {
                _responsiblePartyAttorneyManager?.Redo();
            }
        }

        /// <summary>
        /// Disposes the designer container, the grid binder and both relation dialogs.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                components?.Dispose();
                _responsiblePartyManager?.Dispose();
                _attorneyDialog?.Dispose();
                _contactDialog?.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
