/*
 * Edits medication records on a grid form. A grid lists every medication, header text boxes show
 * the selected record, and three lookup panels hold its associated medications, anticipated
 * positive tests and confirmatory tests. The constructor creates one MedicationService, then
 * Configuration registers callbacks with the grid builder, then Bingings fills the panels.
 * LoadEntity copies an entity into the controls, FillEntity copies the text fields back, and
 * SaveRelations sends the panel selections to the service. The comments button reads and writes
 * its two comment fields through the same service, and a splash screen locks the form during each
 * call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;

using DevExpress.Data;
using DevExpress.XtraSplashScreen;
using LIS.Express.AccessDbRelation;
using LIS.Express.Controls.ButtonComments;
using LIS.Express.Core.GridEntity2.Enum;
using LIS.Properties;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.Common;
using MIVITIX.Core.DataTransferObjects.Common.Medications;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Tests;
using MIVITIX.Core.Domain.Data.Entities.Common.Medications;
using MIVITIX.LIS.Environment;

namespace App.Billing
{
    [Area(typeof(ResourceEntry66))]
    internal partial class MedicationEditForm : GridForm
    {
        /// <summary>
        /// Created once in the constructor and used by every load and save method here; the form
        /// owns it and disposes it in Dispose.
        /// </summary>
        private readonly MedicationService Services;

        public MedicationEditForm()
        {
            // Must run first: Configuration and Bingings read designer controls such as
            // tcAccessDbCode and agGrid1, which are null until this call creates them.
            InitializeComponent();

            Services = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<MedicationService>();

            Configuration();
            // Runs after Configuration; each panel loads ids for SelectedId if it has a value at
            // this point, otherwise an empty selection.
            Bingings();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The service is disposed before base.Dispose; components is declared null and
                // InitializeComponent never assigns it, so the null-conditional call is needed.
                Services.Dispose();
                components?.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Configuration

        private void Configuration()
        {
            // Builds the grid rows from Medication entities; StatusFormatted takes its text from
            // Active, so Active = false shows Resources.Inactive.
            Func<IQueryable<Medication>, IQueryable<MedicationDTO>> gridProjection = query => query.Select(x => new MedicationDTO
            {
                Id = x.Id,
                Code = x.Code,
                Name = x.Name,
                Active = x.Active,
                StatusFormatted = x.Active ? Resources.Active : Resources.Inactive
            });
            // Blocks the constructor until the service returns all medications, running the call
            // on a thread-pool thread; a failure reaches here as an AggregateException from
            // Result. The grid rows are bound to this one result.
            var medications = Task.Run(() => Services.GetAllEntities()).Result;

            // LoadEntity and FillEntity mirror each other over Code, Name, Abreviation and
            // AlternateNames, and SaveRelations is registered through both OnEntityChanged and
            // AddChangeHandler. The grid shows Code (sized to the displayed cells), Name and
            // StatusFormatted with the caption "Status", and allows multiple selection.
            LoadGrid<Medication, MedicationDTO>(query => query, editor =>
            {
                editor.AddHeaderControls(new Control[] { tcAccessDbCode })
                    .AddToolbarControls(new Control[] { buttonComments1 })
                    .OnDtoLoaded(LoadEntity)
                    .AddRowAction(FillEntity)
                    .AddEventHandler(ClearFields, true)
                    .OnEntityChanged(SaveRelations)
                    .AddChangeHandler(SaveRelations)
                    .OnResultLoaded(ValidateFields)
                    .BindControl(x => x.Code, tcAccessDbCode, "", false, "", false, false)
                    .BindValue(x => x.Code, tcAccessDbCode, edit => edit.Text)
                    .BindValue(x => x.Name, tcAccessDbName, edit => edit.Text)
                    .BindValue(x => x.Abreviation, tcAccessAbbreviation, edit => edit.Text)
                    .OnQueryBuilt(grid => grid.BindRows(medications, gridProjection, GridDataSourceType.FeedBack)
                        .WithMultiSelect(true)
                        .ConfigureColumn(x => x.Code, column => column.WithAutoSizeMode(DataGridViewAutoSizeColumnMode.DisplayedCells), null, null, null, false, Priority2.None, null, false)
                        .ConfigureColumn(x => x.Name, null, null, null, null, false, Priority2.None, null, false)
                        .ConfigureColumn(x => x.StatusFormatted, column => column.WithCaption("Status"), null, null, null, false, Priority2.None, null, false));
            }, null, false, true);

            // The comments button's adorner is shown while the form is active and hidden when it
            // loses activation.
            Activated += ShowButtons;
            Deactivate += HideButtons;

            // The resource strings Resources.Comments and Resources.ReportComments act as field
            // keys. LoadEntity, LoadComments and SaveComments look fields up with the same keys,
            // so a key changed here must change there too. BeforeSave reloads stored comments and
            // AfterSave writes them back.
            buttonComments1.BeforeSave += LoadComments;
            buttonComments1.WithTypeComment(TypeComment.TabComment);
            buttonComments1.WithOrdering<Medication>(x => x.Comment, Resources.Comments, "");
            buttonComments1.WithOrdering<Medication>(x => x.ReportComment, Resources.ReportComments, "");
            buttonComments1.AfterSave += SaveComments;
        }

        #endregion

        #region Bindings

        private void Bingings()
        {
            // Overrides the designer, which sets these three flags to true on every panel, so at
            // runtime no panel shows the required mark, check panel or select column.
            agGrid1.ShowRequiredMark = false;
            agGrid1.ShowCheckPanel = false;
            agGrid1.ShowSelectColumn = false;

            agGrid3.ShowRequiredMark = false;
            agGrid3.ShowCheckPanel = false;
            agGrid3.ShowSelectColumn = false;

            agGrid2.ShowRequiredMark = false;
            agGrid2.ShowCheckPanel = false;
            agGrid2.ShowSelectColumn = false;

            // Each loader builds a relation holding the ids the service returns for SelectedId,
            // binds the panel to it and refreshes the panel layout.
            LoadAssociatedMedications();
            LoadAnticipatedPositives();
            LoadConfirmatoryTests();
        }

        private void LoadAssociatedMedications()
        {
            // Starts as an empty list, so the relation gets a non-null list even when no
            // medication is selected.
            var ids = new List<int>();
            var relation = new MedicationRelation();
            if (SelectedId.HasValue)
            {
                ids = Services.GetAssociatedMedications(SelectedId.Value).ToList();
            }
            relation.ListIds = ids;

            // The panel lists MedicationDTO rows for the relation's ids; both sort definitions use
            // Code, Name and ActiveDisplay in descending order, while the grid itself shows only
            // Code and Name.
            agGrid3.SetSource<MedicationDTO, MedicationEditForm>(relation, "Medications", query => query
                    .SortBy(columns => columns
                        .AddEditableColumn(x => x.Code, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                        .AddEditableColumn(x => x.Name, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                        .AddEditableColumn(x => x.ActiveDisplay, column => column.WithCaption("Status"), null, null, null, null, false, Priority2.None, null, null, null, null, false), ColumnSortOrder.Descending)
                    .ThenSortBy(columns => columns
                        .AddEditableColumn(x => x.Code, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                        .AddEditableColumn(x => x.Name, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                        .AddEditableColumn(x => x.ActiveDisplay, column => column.WithCaption("Status"), null, null, null, null, false, Priority2.None, null, null, null, null, false), ColumnSortOrder.Descending))
                .Configure<MedicationDTO>(grid => grid
                    .AddColumn(x => x.Code, null, null, null, null)
                    .AddColumn(x => x.Name, null, null, null, null));
            agGrid3.RefreshLayout();
        }

        private void LoadAnticipatedPositives()
        {
            var ids = new List<int>();
            // Same pattern as LoadAssociatedMedications, but with TestDTO rows, TestDetailsForm
            // and an extra Type column; the ids come from GetAnticipatedPositives.
            var relation = new ToxicologyTestAccessDbRelation();
            if (SelectedId.HasValue)
            {
                ids = Services.GetAnticipatedPositives(SelectedId.Value).ToList();
            }
            relation.ListIds = ids;

            agGrid1.SetSource<TestDTO, TestDetailsForm>(relation, "Tests", query => query
                    .SortBy(columns => columns
                        .AddEditableColumn(x => x.Code, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                        .AddEditableColumn(x => x.Name, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                        .AddEditableColumn(x => x.Type, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                        .AddEditableColumn(x => x.ActiveDisplay, column => column.WithCaption("Status"), null, null, null, null, false, Priority2.None, null, null, null, null, false), ColumnSortOrder.Descending)
                    .ThenSortBy(columns => columns
                        .AddEditableColumn(x => x.Code, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                        .AddEditableColumn(x => x.Name, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                        .AddEditableColumn(x => x.Type, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                        .AddEditableColumn(x => x.ActiveDisplay, column => column.WithCaption("Status"), null, null, null, null, false, Priority2.None, null, null, null, null, false), ColumnSortOrder.Descending))
                .Configure<TestDTO>(grid => grid
                    .AddColumn(x => x.Code, null, null, null, null)
                    .AddColumn(x => x.Name, null, null, null, null)
                    .AddColumn(x => x.Type, null, null, null, null));
            agGrid1.RefreshLayout();
        }

        private void LoadConfirmatoryTests()
        {
            var ids = new List<int>();
            // Uses the same relation type and columns as anticipated positives; only the id source
            // (GetConfirmatoryTests) and the caption differ.
            var relation = new ToxicologyTestAccessDbRelation();
            if (SelectedId.HasValue)
            {
                ids = Services.GetConfirmatoryTests(SelectedId.Value).ToList();
            }
            relation.ListIds = ids;

            agGrid2.SetSource<TestDTO, TestDetailsForm>(relation, "Confirmatory Tests", query => query
                    .SortBy(columns => columns
                        .AddEditableColumn(x => x.Code, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                        .AddEditableColumn(x => x.Name, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                        .AddEditableColumn(x => x.Type, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                        .AddEditableColumn(x => x.ActiveDisplay, column => column.WithCaption("Status"), null, null, null, null, false, Priority2.None, null, null, null, null, false), ColumnSortOrder.Descending)
                    .ThenSortBy(columns => columns
                        .AddEditableColumn(x => x.Code, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                        .AddEditableColumn(x => x.Name, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                        .AddEditableColumn(x => x.Type, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                        .AddEditableColumn(x => x.ActiveDisplay, column => column.WithCaption("Status"), null, null, null, null, false, Priority2.None, null, null, null, null, false), ColumnSortOrder.Descending))
                .Configure<TestDTO>(grid => grid
                    .AddColumn(x => x.Code, null, null, null, null)
                    .AddColumn(x => x.Name, null, null, null, null)
                    .AddColumn(x => x.Type, null, null, null, null));
            agGrid2.RefreshLayout();
        }

        #endregion

        #region Methods

        private void SaveRelations(Medication medication)
        {
            // The arguments go in panel order: agGrid1 (anticipated positives), agGrid2
            // (confirmatory tests), agGrid3 (associated medications). Swapping two of them would
            // store one panel's selection under another relation.
            Services.UpdateRelations(medication.Id, agGrid1.SelectedIdsView, agGrid2.SelectedIdsView, agGrid3.SelectedIdsView);
        }

        private void LoadEntity(Medication medication)
        {
            tcAccessDbCode.Text = medication.Code;
            tcAccessDbName.Text = medication.Name;
            tcAccessAbbreviation.Text = medication.Abreviation;
            if (!string.IsNullOrEmpty(medication.AlternateNames))
            {
                // Empty entries are dropped, so "A;;B" loads as two tags, "A" and "B". A null or
                // empty value clears the tag editor instead.
                richAdvancedAlternateName1.ItemTexts = medication.AlternateNames.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
            }
            else
            {
                richAdvancedAlternateName1.ResetEditor();
            }

            // Clears the button first so comments from the previously loaded medication do not
            // remain when a field here is null, then refreshes the badge for the new values.
            buttonComments1.ClearComments();
            buttonComments1.SetField(Resources.Comments, medication.Comment);
            buttonComments1.SetField(Resources.ReportComments, medication.ReportComment);
            buttonComments1.RefreshBadge();

            // Each panel's selection is reloaded before the entity's ids are applied. Their
            // pairing matches SaveRelations: ChildrenMedications to agGrid3, Tests to agGrid1 and
            // ConfirmatoryTests to agGrid2.
            agGrid3.ReloadSelection();
            agGrid1.ReloadSelection();
            agGrid2.ReloadSelection();

            agGrid3.SetSelectedIds(medication.ChildrenMedications.Select(x => x.Id));
            agGrid1.SetSelectedIds(medication.Tests.Select(x => x.Id));
            agGrid2.SetSelectedIds(medication.ConfirmatoryTests.Select(x => x.Id));
        }

        private void FillEntity(Medication medication, bool isNew)
        {
            medication.Code = tcAccessDbCode.Text;
            medication.Name = tcAccessDbName.Text;
            medication.Abreviation = tcAccessAbbreviation.Text;
            // Joins the tags with ';', the reverse of the split in LoadEntity: tags "A" and "B"
            // give "A;B". No tags give an empty string, which LoadEntity treats as a cleared
            // editor.
            medication.AlternateNames = string.Join(";", richAdvancedAlternateName1.ItemTexts);
        }

        /// <summary>
        /// Resets every control that LoadEntity fills, including the three panel selections and the
        /// comment fields.
        /// </summary>
        private void ClearFields(object sender, EventArgs e)
        {
            tcAccessDbCode.Clear();
            tcAccessDbName.Clear();
            tcAccessAbbreviation.Clear();
            richAdvancedAlternateName1.ResetEditor();
            agGrid3.ReloadSelection();
            agGrid1.ReloadSelection();
            agGrid2.ReloadSelection();
            buttonComments1.ClearComments();
            buttonComments1.RefreshBadge();
        }

        private void ValidateFields(ValidationState state)
        {
            // Only Code and Name are required; Abbreviation and alternate names may stay empty.
            // IsNullOrEmpty passes text made only of spaces.
            if (string.IsNullOrEmpty(tcAccessDbCode.Text))
            {
                SetFieldError(tcAccessDbCode, ReviewStage.Submitted, Resources.RequiredFieldMessage, ErrorIconAlignment.MiddleRight);
                // This method only ever sets HasErrors to true, so an error already on the state
                // stays when both fields are filled.
                state.HasErrors = true;
            }

            if (string.IsNullOrEmpty(tcAccessDbName.Text))
            {
                SetFieldError(tcAccessDbName, ReviewStage.Submitted, Resources.RequiredFieldMessage, ErrorIconAlignment.MiddleRight);
                state.HasErrors = true;
            }
        }

        private void SaveComments(object sender, EventArgs e)
        {
            // With no selected medication nothing is saved and no splash is shown.
            if (!SelectedId.HasValue)
                return;

            // Locks the parent form while the service call runs; CloseSplash below releases it
            // after SetComments returns.
            SplashHelper.ShowSplashForm(this, true, true, "Please wait", "Processing...", false, true, ParentFormState.Locked);

            // Only the id and the two comment texts are sent, read from the button by the same
            // keys registered with WithOrdering.
            var medicationDTO = new MedicationDTO
            {
                Id = SelectedId.Value,
                Comments = buttonComments1.GetFieldValue(Resources.Comments),
                ReportComments = buttonComments1.GetFieldValue(Resources.ReportComments),
            };
            Services.SetComments(medicationDTO);

            SplashHelper.CloseSplash(true);
        }

        private void LoadComments(object sender, EventArgs e)
        {
            // Returns before showing the splash, so a new, unsaved medication keeps whatever the
            // button already holds.
            if (!SelectedId.HasValue)
                return;

            SplashHelper.ShowSplashForm(this, true, true, "Please wait", "Processing...", false, true, ParentFormState.Locked);

            // Reads the stored comments from the service rather than from the loaded entity, so
            // the button starts from the saved values.
            var medicationDTO = Services.GetComments(SelectedId.Value);
            buttonComments1.ClearComments();
            buttonComments1.SetField(Resources.Comments, medicationDTO.Comments);
            buttonComments1.SetField(Resources.ReportComments, medicationDTO.ReportComments);
            buttonComments1.RefreshBadge();

            SplashHelper.CloseSplash(true);
        }

        private void ShowButtons(object sender, EventArgs e)
        {
            // Paired with HideButtons through the form's Activated and Deactivate events in
            // Configuration.
            buttonComments1.SetAdornerVisible(true);
        }

        private void HideButtons(object sender, EventArgs e)
        {
            buttonComments1.SetAdornerVisible(false);
        }

        #endregion
    }
}
