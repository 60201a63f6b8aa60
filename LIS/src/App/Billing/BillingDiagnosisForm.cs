/*
 * Maintains billing diagnosis records in a grid with an editor panel above it, built on GridForm.
 * The constructor hands LoadGrid a set of callbacks. A loaded row fills the editors through
 * DataBillingConfigurationDiagnosisEdit_ChargeInput, and a save copies them back through DataEdit,
 * while DentryBillingConfigurationDiagnosisEdit_ValidateData flags empty fields and DataValidator
 * vetoes listed codes. Each entity change rewrites the life stages. Comments and permitted
 * diagnoses are saved outside that grid save: the comment box and the permitted-diagnosis button
 * each call DiagnosisServices on a worker thread behind a splash. The allowedDiagnosis list and
 * both combos are shared state that selection changes reset and row loads fill, and the combos
 * depend on the item order fixed in MyInitForm.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraSplashScreen;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.Billing;
using MIVITIX.Core.BusinessLogic.Services.Billing.Rules;
using MIVITIX.Core.BusinessLogic.Utils;
using MIVITIX.Core.DataTransferObjects.Billing;
using MIVITIX.Core.DataTransferObjects.Billing.Diagnosis;
using MIVITIX.Core.Domain.Data.ComplexTypes;
using MIVITIX.Core.Domain.Data.Entities.Billing;
using MIVITIX.Core.Domain.Data.Entities.Billing.CptCodes;
using MIVITIX.Core.Domain.Data.Entities.Billing.Diagnosis;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.Core.Shared.Enums.MasterFiles;
using MIVITIX.LIS.Environment;
using LIS.Express.Controls;
using LIS.Express.Controls.AdvancedTextEdit;
using LIS.Express.Controls.Button;
using LIS.Express.Controls.ButtonComments;
using LIS.Express.Core.GridEntity2.Enum;

namespace App.Billing
{
    [Area(typeof(LocaleEntry10))]
    internal class BillingDiagnosisForm : GridForm
    {
        #region ------------------ Variables --------------------
        /// <summary>
        /// Ids of the permitted diagnoses for the current row. A row load and a successful dialog
        /// save assign a new list, a selection change empties the current list in place, and the
        /// click handler passes this same list object to the dialog.
        /// </summary>
        List<int> allowedDiagnosis = new List<int>();
        /// <summary>
        /// Created once in the constructor. Its GetAllEntities result is the row source captured by
        /// the grid query, and it is disposed in Dispose.
        /// </summary>
        DiagnosisService ClientService2;
        #endregion

        #region ------------------ Controls --------------------
        private IContainer components;
        private BindingSource scheduleBindingSource;
        private BindingSource cptCodeBindingSource;
        private ComboBoxEdit comboxGender;
        private ComboBoxEdit comboBoxIcdVersion;
        /// <summary>
        /// Lookup of life stages whose SelectedIds hold LifeStageDTO.Id values, as set by
        /// WithValueMember in InitializeLifeStagesControl.
        /// </summary>
        private EntityLookupControl TableLifeStage;
        private GroupControl panelAgeRange;
        private ExpressSelectAge textAgeRangeEnd;
        private ExpressSelectAge textAgeRangeInit;
        private LabelControl SeparatorLabel;
        private LabelControl FirstCaption;
        private MaskedTextEditor textNameES;
        private MaskedTextEditor editShortName;
        private LabeledStatusBox labelGender;
        private LabeledStatusBox labelIcdVersion;
        private LabeledStatusBox ThirdToggle;
        private LabeledStatusBox SecondToggle;
        private LabeledStatusBox FirstToggle;
        /// <summary>
        /// Tag editor for alternate names, stored on the entity as one ';'-joined string.
        /// </summary>
        private TagEditorControl textNameAlt;
        private AdvancedTextEdit NameEdit;
        /// <summary>
        /// Badge button showing how many permitted diagnoses the current row has against the total.
        /// Clicking it opens the relation dialog.
        /// </summary>
        private ExpressQuantityButton TreeListPermittedDiagnosisBilling;
        /// <summary>
        /// Comment button holding the Description and Comments fields. It is saved on its own, not
        /// with the grid row.
        /// </summary>
        private CommentButton CommentsBox;
        #endregion

        #region ------------------ Constructors --------------------
        /// <summary>
        /// The order matters here: InitializeComponent must create the controls before LoadGrid
        /// binds them, and MyInitForm fills the combo items only after the bindings exist.
        /// </summary>
        public BillingDiagnosisForm()
        {
            InitializeComponent();
            // The projection is held as a Func so the grid can apply it to the entity query. Each
            // row then arrives as a DiagnosisDTO with its status text already resolved.
            Func<IQueryable<BillingDiagnosis>, IQueryable<DiagnosisDTO>> diagnosisQuery = ProjectToDiagnosisDto;
            ClientService2 = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<DiagnosisService>();
            // The source is fetched once here and captured by the OnQueryBuilt lambda below.
            // Rebuilding the grid query reuses this same source.
            var diagnosisSource = ClientService2.GetAllEntities();
            var codeSeparator = ResourceStrings.GetString2(215633);
            // query => query leaves the entity query unfiltered. OnFilterApplied and OnJoinAdded
            // are both routed to the DataValidator check, and SaveLifeStages is registered twice
            // so it runs on either change path.
            LoadGrid<BillingDiagnosis, DiagnosisDTO>(query => query, editor =>
            {
                editor.AddHeaderControls(new Control[] { NameEdit })
                    .AddToolbarControls(new Control[] { TreeListPermittedDiagnosisBilling, CommentsBox })
                    .OnDtoLoaded(DataBillingConfigurationDiagnosisEdit_ChargeInput)
                    .AddRowAction(DataEdit)
                    .OnFilterApplied(OnEventEntityValidator)
                    .OnJoinAdded(CancelEventEntityValidator)
                    .AddEventHandler(BillingConfigurationDiagnosisEdit_GridEntity_SelectedEntityHandleChange, true)
                    .OnResultLoaded(DentryBillingConfigurationDiagnosisEdit_ValidateData)
                    .OnEntityChanged(SaveLifeStages)
                    .AddChangeHandler(SaveLifeStages);

                // The code is shown in the editor and written back with the separator text
                // removed, so stored codes are compared and filtered without it.
                editor.BindControl(d => d.Code, NameEdit, "", false, "", false, false)
                    .BindValue<string, AdvancedTextEdit>(d => d.Code.Replace(codeSeparator, string.Empty), NameEdit, edit => edit.Text.Replace(codeSeparator, string.Empty))
                    .BindValue<string, MaskedTextEditor>(d => d.Name, textNameES, edit => edit.Text)
                    .BindValue<string, MaskedTextEditor>(d => d.ShortName, editShortName, edit => edit.Text)
                    .BindValue<BillingIcdVersion, ComboBoxEdit>(d => d.IcdVersion, comboBoxIcdVersion, combo => (BillingIcdVersion)combo.SelectedIndex)
                    .BindValue<Gender, ComboBoxEdit>(d => d.Gender, comboxGender, GetGender)
                    .OnCompleted(EditEnable)
                    .OnQueryBuilt(grid =>
                    {
                        // Rows are bound in FeedBack mode with multi-select. The three columns are
                        // the code, the name and the status text produced by
                        // ProjectToDiagnosisDto.
                        grid.BindRows(diagnosisSource, diagnosisQuery, GridDataSourceType.FeedBack).WithMultiSelect(true)
                            .ConfigureColumn(d => d.Code, column => column.WithAutoSizeMode(DataGridViewAutoSizeColumnMode.DisplayedCells), null, null, null, false, Priority2.None, null, false)
                            .ConfigureColumn(d => d.Name, null, null, null, null, false, Priority2.None, null, false)
                            .ConfigureColumn(d => d.StatusFormatted, column => column.WithCaption(ResourceStrings.GetString2(13842)), null, null, null, false, Priority2.None, null, false);
                    });
            }, null, false, true);

            // Runs after LoadGrid, so the combo items and the life-stage lookup are in place
            // before the first row is loaded into them.
            MyInitForm();

            CommentsBox.BeforeSave += CallFormComment;

            // The field keys "Description" and "Comments" registered here must match the strings
            // used by SetField and GetFieldValue elsewhere in this form.
            var commentAgent = CommentsBox.WithTypeComment(TypeComment.TabComment);
            var commentAgent2 = CommentsBox;
            var EntityEquals2 = commentAgent2.WithOrdering<BillingDiagnosis>(d => d.Description, "Description", "");
            var commentAgent3 = CommentsBox;
            var EntityEquals3 = commentAgent3.WithOrdering<BillingDiagnosis>(d => d.Comments, "Comments", "");

            // BeforeSave reloads the stored values and AfterSave writes them back, so both
            // handlers must stay subscribed for the comment flow to work.
            CommentsBox.AfterSave += SaveComments;
        }
        #endregion

        /// <summary>
        /// The two status strings are resolved once, before Select, so the query captures fixed
        /// text. For example, a row with Active true gets activeText. Only the eight members listed
        /// are filled in the DTO.
        /// </summary>
        private static IQueryable<DiagnosisDTO> ProjectToDiagnosisDto(IQueryable<BillingDiagnosis> query)
        {
            var activeText = ResourceStrings.GetString2(323052);
            var inactiveText = ResourceStrings.GetString2(323065);
            return query.Select(original => new DiagnosisDTO
            {
                Id = original.Id,
                Code = original.Code,
                Name = original.Name,
                Gender = original.Gender,
                ShortName = original.ShortName,
                IcdVersion = original.IcdVersion,
                Active = original.Active,
                StatusFormatted = original.Active ? activeText : inactiveText
            });
        }

        /// <summary>
        /// Maps each life stage to the four members the lookup needs. The lookup's value member is
        /// Id and its display member is Name.
        /// </summary>
        private static IQueryable<LifeStageDTO> ProjectToLifeStageDto(IQueryable<BillingLifeStage> query)
        {
            return query.Select(original => new LifeStageDTO
            {
                Id = original.Id,
                Code = original.Code,
                Name = original.Name,
                Active = original.Active
            });
        }

        /// <summary>
        /// Worked through the list built in MyInitForm: index 0 gives Gender 1, index 1 gives 2,
        /// and index 3 gives 4, while index 2 (the 145833 entry) gives -1. With nothing selected,
        /// text is null, so the result is the SelectedIndex plus one.
        /// </summary>
        private static Gender GetGender(ComboBoxEdit combo)
        {
            object selected = combo.SelectedItem;
            string text = selected?.ToString();
            // Any item other than the resource 145833 entry maps to Gender by position plus one,
            // so the order of items added in MyInitForm must match the Gender enum starting at 1.
            // Selecting the 145833 entry yields Gender value -1.
            if (text != ResourceStrings.GetString2(145833))
            {
                return (Gender)(combo.SelectedIndex + 1);
            }
            return (Gender)(-1);
        }

        /// <summary>
        /// Runs before the comment box saves. It reloads Description and Comments for the selected
        /// row on a worker thread so the box starts from stored values, not from what was loaded
        /// with the grid row.
        /// </summary>
        private async void CallFormComment(object sender, EventArgs e)
        {
            if (SelectedId != null)
            {
                // The await resumes on the UI thread, so the CommentsBox calls that follow touch
                // the control from the thread that owns it.
                var currentDiagnosis = await Task.Run(GetDiagnosisComments);
                // Clearing first means a field the service returns as null does not keep the
                // previous row's text.
                CommentsBox.ClearComments();
                CommentsBox.SetField("Description", currentDiagnosis.Description);
                CommentsBox.SetField("Comments", currentDiagnosis.Comments);
                CommentsBox.RefreshBadge();
            }
        }

        /// <summary>
        /// Runs after the comment box saves. Field values are read on the UI thread before
        /// Task.Run, because the worker must not touch the control.
        /// </summary>
        private async void SaveComments(object sender, EventArgs e)
        {
            if (SelectedId == null)
                return;

            // The splash locks the parent form while the update runs, so the user cannot change
            // the selection mid-save.
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(251710), false, true, ParentFormState.Locked);

            var descriptionAdditionalCommentValue = CommentsBox.GetFieldValue("Description");
            var commentsAdditionalCommentValue = CommentsBox.GetFieldValue("Comments");

            try
            {
                await Task.Run(() =>
                {
                    // A DiagnosisServices instance is created for this one call and disposed by
                    // the using block. The same pattern is used by every other service call in
                    // this form.
                    using (var diagnosisServices = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<DiagnosisServices>())
                    {
                        // The argument order here is comments first, then description, which is the
                        // reverse of how the fields are read above.
                        diagnosisServices.UpdateDiagnosisComments(SelectedId.Value, commentsAdditionalCommentValue, descriptionAdditionalCommentValue);
                    }
                });
            }
            finally
            {
                // The splash is closed whether the update returns or throws.
                SplashHelper.CloseSplash(true);
            }
        }

        /// <summary>
        /// The handler is a guard, then the dialog build behind a splash, the dialog shown with the
        /// current ids, and on OK a rewrite of the ordered relation rows. The badge and
        /// allowedDiagnosis are updated last.
        /// </summary>
        private async void TreeListPermittedDiagnosisBilling_Click(object sender, EventArgs e)
        {
            if (SelectedId == null)
                return;

            // The splash covers the construction of RelationDialog and closes before the dialog is
            // shown.
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(403143), false, false, ParentFormState.Locked);
            var dialog = new RelationDialog();
            SplashHelper.CloseSplash(true);

            var input = new PermittedDiagnosisRelation();
            input.Id = SelectedId.Value;
            // The dialog receives the ids already permitted for this diagnosis, kept in
            // allowedDiagnosis since the row was loaded or last saved.
            input.ListIds = allowedDiagnosis;

            // The engine returned here is what later supplies the chosen ids. The browser shows
            // the name and status columns of PermittedDiagnosisDTO rows.
            var engine = dialog.ShowBrowserForSource<PermittedDiagnosisDTO, PermittedDiagnosisForm>(input, ResourceStrings.GetString2(282818), query =>
            {
                query.SortBy(column => column
                        .AddEditableColumn(d => d.Name, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                        .AddEditableColumn(d => d.ActiveDisplay, builder => builder.WithCaption(ResourceStrings.GetString2(13842)), null, null, null, null, false, Priority2.None, null, null, null, null, false),
                        ColumnSortOrder.Descending)
                    .ThenSortBy(column => column
                        .AddEditableColumn(d => d.Name, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                        .AddEditableColumn(d => d.ActiveDisplay, builder => builder.WithCaption(ResourceStrings.GetString2(13842)), null, null, null, null, false, Priority2.None, null, null, null, null, false),
                        ColumnSortOrder.None);
            }, false);

            // Any result other than OK returns at once, leaving the stored relations, the badge
            // and allowedDiagnosis unchanged.
            if (WinFormsHelpers.ShowDialogTracked(dialog, this) != DialogResult.OK)
                return;

            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(245014), false, false, ParentFormState.Locked);
            // The ids come back in the order the dialog holds them, and that order is persisted
            // through Position.
            var updatedPermittedDiagnosis = engine.GetIds();

            var index = 0;
            // Position is numbered from 1 in dialog order. For example, ids {7, 3, 9} become
            // positions 1, 2, 3. The counter is captured, so ToList runs the projection exactly
            // once.
            var M2MBillingPermittedDiagnosisBillingDiagnosisDTO = updatedPermittedDiagnosis.Select(id => new M2MBillingPermittedDiagnosisBillingDiagnosisDTO()
            {
                BillingDiagnosisId = SelectedId.Value,
                BillingPermittedDiagnosisId = id,
                Position = ++index,
            }).ToList();

            // The whole ordered list is sent in one call, together with the diagnosis id.
            await Task.Run(() =>
            {
                using (var diagnosisServices = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<DiagnosisServices>())
                {
                    diagnosisServices.UpdateDiagnosisPermittedDiagnosis(SelectedId.Value, M2MBillingPermittedDiagnosisBillingDiagnosisDTO);
                }
            });

            // The badge shows the count of ids returned by the dialog, which matches the number of
            // rows just sent.
            TreeListPermittedDiagnosisBilling.SelectedAmount = updatedPermittedDiagnosis.Count();
            // The local list and the badge count are refreshed only after the service call
            // returns, so a failed update leaves the previous state in place.
            allowedDiagnosis = updatedPermittedDiagnosis.ToList();
            SplashHelper.CloseSplash(true);
        }

        /// <summary>
        /// Configures the lookup's data source, columns and the grid of selected stages, then calls
        /// Initialize. The control can only be used after that call.
        /// </summary>
        private void InitializeLifeStagesControl()
        {
            Func<IQueryable<BillingLifeStage>, IQueryable<LifeStageDTO>> lifeStageQuery = ProjectToLifeStageDto;

            TableLifeStage.WithElementType(typeof(BillingLifeStageForm))
                .ConfigureLookup<BillingLifeStage, LifeStageDTO>(lookup =>
                {
                    lookup.LoadData(lifeStageQuery, null, null, ResourceStrings.GetString2(82514))
                        .WithDisplayMember(ExpressionHelper.GetExpressionPath<LifeStageDTO, string>(dto => dto.Name))
                        .WithValueMember(ExpressionHelper.GetExpressionPath<LifeStageDTO, int>(dto => dto.Id))
                        .AddCustomColumn(dto => dto.Code, null, null, null, null)
                        .AddCustomColumn(dto => dto.Name, null, null, null, null)
                        .AddCustomColumn(dto => dto.ActiveDisplay, column => column.WithCaption(ResourceStrings.GetString2(13842)), null, null, null);
                })
                .ConfigureGrid<LifeStageDTO>(grid =>
                {
                    grid.AddEditableColumn(dto => dto.Code, null, null, null, null)
                        .AddEditableColumn(dto => dto.Name, null, null, null, null);
                });

            // Initialize runs last, after both ConfigureLookup and ConfigureGrid have been
            // applied.
            TableLifeStage.Initialize();
        }

        /// <summary>
        /// Registered through OnCompleted. It toggles the alternate names, life stages and age
        /// range controls, which are not bound through BindValue and so are not enabled by the
        /// grid's own bindings.
        /// </summary>
        private void EditEnable(bool enable)
        {
            textNameAlt.Enabled = enable;
            TableLifeStage.Enabled = enable;
            panelAgeRange.Enabled = enable;
        }

        /// <summary>
        /// This is registered both as the entity-changed callback and as a change handler, so life
        /// stages are written whenever the grid saves the diagnosis. The full selected set replaces
        /// what is stored.
        /// </summary>
        private void SaveLifeStages(BillingDiagnosis diagnosis)
        {
            // ToList takes a snapshot of the current selection before the service is created.
            var lifeStageIds = TableLifeStage.SelectedIds.ToList();
            using (var diagnosisServices = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<DiagnosisServices>())
            {
                // The diagnosis's Id identifies the row whose stored life stages are replaced by
                // lifeStageIds.
                diagnosisServices.UpdateDiagnosisLifeStages(diagnosis.Id, lifeStageIds);
            }
        }

        /// <summary>
        /// Called inside Task.Run from CallFormComment. It needs SelectedId to have a value, which
        /// the caller checks before starting the task.
        /// </summary>
        private DiagnosisDTO GetDiagnosisComments()
        {
            using (var diagnosisServices = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<DiagnosisServices>())
            {
                return diagnosisServices.GetDiagnosisCommentsById(SelectedId.Value);
            }
        }

        /// <summary>
        /// Returns true when the concatenated code, name and short name contain any listed fragment
        /// anywhere. For example, the code "R69X" or a name containing "A09" both match, so this
        /// also catches longer codes that start with these fragments. A null part concatenates as
        /// empty.
        /// </summary>
        private bool DataValidator(BillingDiagnosis entity)
        {
            // Validator only BillingDiagnosis: 

            var diagnosisConditions = new[]
            {
                "A09",
                "A09X",
                "R69",
                "R69X"
            };

            var conditionalDiagnosis = entity.Code + entity.Name + entity.ShortName;

            // string.Contains compares ordinally and is case-sensitive, so "a09" in a name does
            // not match. NameEdit uppercases typed codes, but the name fields are not uppercased.
            return diagnosisConditions.Any(cdc => conditionalDiagnosis.Contains(cdc));
        }
        
        /// <summary>
        /// Cancels the request and shows the refusal message when DataValidator matches.
        /// Non-matching entities pass through untouched.
        /// </summary>
        private void CancelEventEntityValidator(EntityCancelRequestEventArgs<BillingDiagnosis> e)
        {
            if (DataValidator(e.Entity) == false)
            {
                return;
            }

            e.Cancel = true;
            // Cancel is set before the message box opens, so the request is already refused
            // whatever the user does with the dialog.
            MessageDialogs.ShowMessage(LIS.Properties.Resources.ValidateStringFieldEDI, ReviewStage.Submitted, MessageBoxButtons.OK, "", this, Array.Empty<object>());
        }

        /// <summary>
        /// Applies the same refusal as CancelEventEntityValidator, but on the veto event, so saving
        /// is blocked on both paths.
        /// </summary>
        private void OnEventEntityValidator(EntityVetoEventArgs<BillingDiagnosis> e)
        {
            if (DataValidator(e.Entity) == false)
            {
                return;
            }

            e.Cancel = true;
            // Uses the same resource message as the cancel path, so the user sees identical text
            // on either route.
            MessageDialogs.ShowMessage(LIS.Properties.Resources.ValidateStringFieldEDI, ReviewStage.Submitted, MessageBoxButtons.OK, "", this, Array.Empty<object>());
        }

        /// <summary>
        /// Called once from MyInitForm when the form is built.
        /// </summary>
        private void PaginadorControlStart()
        {
            // Disabled until a row has loaded and filled allowedDiagnosis, so a click cannot open
            // the dialog with another row's ids.
            TreeListPermittedDiagnosisBilling.Enabled = false;
            // The badge total is the count of every permitted diagnosis record, not only the
            // active ones. It is read once when the form is built.
            TreeListPermittedDiagnosisBilling.TotalAmount = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<PermittedDiagnosisService>().GetAll().Count();
        }

        /// <summary>
        /// On a selection change, every editor is reset before the next row is loaded, so no values
        /// from the previous row linger. The defaults used here match those set in MyInitForm.
        /// </summary>
        private void BillingConfigurationDiagnosisEdit_GridEntity_SelectedEntityHandleChange(object sender, EventArgs e)
        {
            NameEdit.Clear();
            textNameES.ClearText();
            editShortName.ClearText();
            textNameAlt.ResetEditor();
            textAgeRangeInit.Clear();
            textAgeRangeEnd.Clear();
            TableLifeStage.Refresh();
            CommentsBox.ClearComments();
            // Index 1 is the default ICD version, the same index MyInitForm and DataEdit set.
            comboBoxIcdVersion.SelectedIndex = 1;
            // Selected by text. This is the same item as index 2 in MyInitForm's list, which
            // DataEdit sets by index.
            comboxGender.SelectedItem = ResourceStrings.GetString2(145833);
            TreeListPermittedDiagnosisBilling.SelectedAmount = 0;
            // Clear empties the existing list object rather than assigning a new one.
            allowedDiagnosis.Clear();
        }

        /// <summary>
        /// Shows or hides the adorners of the permitted-diagnosis button and the comment button
        /// together. It is driven by the form's Activated and Deactivate events.
        /// </summary>
        private void SetAdornersVisible(bool visible)
        {
            if (visible)
            {
                TreeListPermittedDiagnosisBilling.ShowUIManager(true);
                CommentsBox.SetAdornerVisible(true);
                return;
            }

            TreeListPermittedDiagnosisBilling.ShowUIManager(false);
            CommentsBox.SetAdornerVisible(false);
        }

        /// <summary>
        /// Subscribed to commandBar.ModeChanged in InitializeComponent.
        /// </summary>
        private void OnModeChanged(object sender, ModeHolder e)
        {
            // Outside Delete and Write modes, the gender combo is put back to the resource 145833
            // entry.
            if (e.Mode != CommentPermissions.Delete)
            {
                if (e.Mode != CommentPermissions.Write)
                {
                    comboxGender.SelectedItem = ResourceStrings.GetString2(145833);
                }
            }
        }

        /// <summary>
        /// In Delete mode, an empty gender selection is refilled, which keeps DataEdit from calling
        /// ToString on a null SelectedItem.
        /// </summary>
        private void EnsureDefaultSelection(object sender, EventArgs e)
        {
            // Hooked to the gender combo's SelectedIndexChanged. Setting SelectedItem inside
            // raises the event again, but by then the index is no longer -1, so the second call
            // does nothing.
            if (commandBar.Permissions == CommentPermissions.Delete)
            {
                if (comboxGender.SelectedIndex == -1)
                {
                    comboxGender.SelectedItem = ResourceStrings.GetString2(145833);
                }
            }
        }

        /// <summary>
        /// Runs on the form's Activated event.
        /// </summary>
        private void ShowButtons(object sender, EventArgs e)
        {
            SetAdornersVisible(true);
        }

        /// <summary>
        /// Runs on the form's Deactivate event.
        /// </summary>
        private void HideButtons(object sender, EventArgs e)
        {
            SetAdornersVisible(false);
        }

        /// <summary>
        /// Each empty required field gets its own error marker, so all of them are flagged in one
        /// pass rather than stopping at the first.
        /// </summary>
        private void DentryBillingConfigurationDiagnosisEdit_ValidateData(ValidationState e)
        {
            // Trim makes a field holding only spaces count as empty.
            if (NameEdit.Text.Trim() == "")
            {
                SetFieldError(NameEdit, ReviewStage.Submitted, LIS.Properties.Resources.RequiredFieldMessage, ErrorIconAlignment.MiddleRight);
                e.HasErrors = true;
            }

            if (textNameES.Text.Trim() == "")
            {
                SetFieldError(textNameES, ReviewStage.Submitted, LIS.Properties.Resources.RequiredFieldMessage, ErrorIconAlignment.MiddleRight);
                e.HasErrors = true;
            }

            if (editShortName.Text.Trim() == "")
            {
                SetFieldError(editShortName, ReviewStage.Submitted, LIS.Properties.Resources.RequiredFieldMessage, ErrorIconAlignment.MiddleRight);
                e.HasErrors = true;
            }

            if (comboxGender.SelectedItem == null)
            {
                SetFieldError(comboxGender, ReviewStage.Submitted, LIS.Properties.Resources.RequiredFieldMessage, ErrorIconAlignment.MiddleRight);
                e.HasErrors = true;
            }
            
            // The ICD combo disables text entry, so its value comes only from its list, and a null
            // SelectedItem means nothing is chosen.
            if (comboBoxIcdVersion.SelectedItem == null)
            {
                SetFieldError(comboBoxIcdVersion, ReviewStage.Submitted, LIS.Properties.Resources.RequiredFieldMessage, ErrorIconAlignment.MiddleRight);
                e.HasErrors = true;
            }
        }

        /// <summary>
        /// Registered through OnDtoLoaded but receives the full BillingDiagnosis. It reads members
        /// the grid projection does not carry: Description, Comments, AlternateNames, the age
        /// parts, LifeStages and PermittedDiagnosis.
        /// </summary>
        private void DataBillingConfigurationDiagnosisEdit_ChargeInput(BillingDiagnosis input)
        {
            NameEdit.Text = input.Code;
            textNameES.Text = input.Name;
            editShortName.Text = input.ShortName;
            CommentsBox.SetField("Description", input.Description);
            CommentsBox.SetField("Comments", input.Comments);
            CommentsBox.RefreshBadge();
            // Gender is selected here by text, while GetGender reads it back by index. The two
            // agree only when ValueToString returns the text of the item at position value minus
            // one.
            comboxGender.SelectedItem = EnumHelper.ValueToString<Gender>(input.Gender, true);
            // The ICD combo index is the enum's integer value. This relies on the items being
            // added in Enum.GetValues order in MyInitForm, and on the enum values running 0..n-1.
            comboBoxIcdVersion.SelectedIndex = (int)input.IcdVersion;
            // Reset before any assignment, so a row with no alternate names shows an empty tag
            // list instead of the previous row's tags.
            textNameAlt.ResetEditor();
            if (!string.IsNullOrEmpty(input.AlternateNames))
            {
                // Alternate names are stored as one string separated by ';'. Empty segments are
                // dropped, so "A;;B" shows as two tags. DataEdit joins them back with ';'.
                textNameAlt.ItemTexts = input.AlternateNames.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
            }

            // A null age part is shown as zero.
            textAgeRangeInit.Years = input.InitYear.GetValueOrDefault();
            // The age parts are copied one by one. For example, InitYear 2 with null month and day
            // shows as 2 years, 0 months, 0 days.
            textAgeRangeInit.Months = input.InitMonth.GetValueOrDefault();
            textAgeRangeInit.Days = input.InitDay.GetValueOrDefault();
            textAgeRangeEnd.Years = input.FinalYear.GetValueOrDefault();
            textAgeRangeEnd.Months = input.FinalMonth.GetValueOrDefault();
            textAgeRangeEnd.Days = input.FinalDay.GetValueOrDefault();

            TableLifeStage.Refresh();
            var lifeStagesSelected = new List<int>();
            foreach (var lifeStage in input.LifeStages)
            {
                lifeStagesSelected.Add(lifeStage.LifeStageId);
            }
            // The lookup is refreshed before the selection is assigned, so the ids are matched
            // against the current list of life stages.
            TableLifeStage.SelectedIds = lifeStagesSelected;

            // The badge count and allowedDiagnosis are taken from the same PermittedDiagnosis
            // collection, so they start in step.
            TreeListPermittedDiagnosisBilling.SelectedAmount = input.PermittedDiagnosis.Count;
            allowedDiagnosis = input.PermittedDiagnosis.Select(d => d.BillingPermittedDiagnosisId).ToList();

            // The permitted-diagnosis button is enabled only once a row has loaded.
            // PaginadorControlStart disables it at start-up.
            TreeListPermittedDiagnosisBilling.Enabled = true;
        }

        /// <summary>
        /// Copies the editor values into the entity for both new and existing rows. Afterwards the
        /// ICD version and gender combos are reset for the next entry.
        /// </summary>
        private void DataEdit(BillingDiagnosis input, bool isNew)
        {
            input.Code = NameEdit.Text;
            input.Name = textNameES.Text;
            input.ShortName = editShortName.Text;
            // This requires a selected gender, since SelectedItem.ToString() throws on null. The
            // validation step flags an empty combo beforehand.
            input.Gender = EnumHelper.StringToValue<Gender>(comboxGender.SelectedItem.ToString());
            // This cast is the reverse of the index assignment in
            // DataBillingConfigurationDiagnosisEdit_ChargeInput and uses the same item order.
            input.IcdVersion = (BillingIcdVersion)comboBoxIcdVersion.SelectedIndex;
            // For example, tags "A" and "B" are stored as "A;B". No tags gives an empty string,
            // not null.
            input.AlternateNames = string.Join(";", textNameAlt.ItemTexts);
            // Each age part is written from the control. A part that was loaded as null and shown
            // as zero is saved back with the control's value.
            input.InitYear = textAgeRangeInit.Years;
            input.InitMonth = textAgeRangeInit.Months;
            input.InitDay = textAgeRangeInit.Days;
            input.FinalYear = textAgeRangeEnd.Years;
            input.FinalMonth = textAgeRangeEnd.Months;
            input.FinalDay = textAgeRangeEnd.Days;

            comboBoxIcdVersion.SelectedIndex = 1;
            // Index 2 is the 145833 entry in MyInitForm's gender list, the same default that the
            // selection-change handler sets by text.
            comboxGender.SelectedIndex = 2;
        }
        
        /// <summary>
        /// Fills both combos, sets their defaults, then builds the life-stage lookup and reads the
        /// badge total.
        /// </summary>
        private void MyInitForm()
        {
            // Items are added in enum declaration order. This order is what makes SelectedIndex
            // and the enum value interchangeable elsewhere in this form.
            var comboBoxIcdVersionChanged = Enum.GetValues(typeof(BillingIcdVersion)).Cast<BillingIcdVersion>();
            // Each EnumItem pairs the enum's display text with its value. Items follow
            // Enum.GetValues order.
            comboBoxIcdVersion.Properties.Items.AddRange(comboBoxIcdVersionChanged.Select(cb => new EnumItem(EnumHelper.ValueToString<BillingIcdVersion>(cb, true), cb)).ToList());
            // Index 1 is the default used throughout the form for the ICD version.
            comboBoxIcdVersion.SelectedIndex = 1;
            
            // The order of this list matters: GetGender converts the index to Gender as index plus
            // one.
            List<string> listComboBoxGender = new List<string>
            {
                ResourceStrings.GetString2(282612),
                ResourceStrings.GetString2(282621),
                ResourceStrings.GetString2(145833),
                ResourceStrings.GetString2(282634)
            };
            
            // The combo disables text entry, so only these four strings can be selected.
            comboxGender.Properties.Items.AddRange(listComboBoxGender);
            comboxGender.SelectedItem = ResourceStrings.GetString2(145833);
            
            InitializeLifeStagesControl();
            PaginadorControlStart();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    // components owns the two binding sources created in InitializeComponent.
                    components.Dispose();
                    // The service created in the constructor is disposed here, but only when the
                    // components container exists.
                    ClientService2?.Dispose();
                }
            }
            // The base form disposes its own controls and resources after this form's cleanup.
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds and lays out the editor controls inside the base class's topPanel, sizes the base
        /// panels, and subscribes the handlers used above. The subscriptions are the button click,
        /// commandBar.ModeChanged, the gender combo's SelectedIndexChanged, and the form's
        /// Activated and Deactivate events. BeginInit and SuspendLayout calls are paired with
        /// EndInit and ResumeLayout at the end.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            Age ageRangeEnd = new Age();
            Age ageRangeInit = new Age();
            TreeListPermittedDiagnosisBilling = new ExpressQuantityButton();
            NameEdit = new AdvancedTextEdit();
            TableLifeStage = new EntityLookupControl();
            panelAgeRange = new GroupControl();
            textAgeRangeEnd = new ExpressSelectAge();
            textAgeRangeInit = new ExpressSelectAge();
            SeparatorLabel = new LabelControl();
            FirstCaption = new LabelControl();
            textNameAlt = new TagEditorControl();
            labelGender = new LabeledStatusBox();
            labelIcdVersion = new LabeledStatusBox();
            ThirdToggle = new LabeledStatusBox();
            SecondToggle = new LabeledStatusBox();
            FirstToggle = new LabeledStatusBox();
            textNameES = new MaskedTextEditor();
            editShortName = new MaskedTextEditor();
            comboxGender = new ComboBoxEdit();
            comboBoxIcdVersion = new ComboBoxEdit();
            scheduleBindingSource = new BindingSource(components);
            cptCodeBindingSource = new BindingSource(components);
            CommentsBox = new CommentButton();
            ((ISupportInitialize)topPanel).BeginInit();
            topPanel.SuspendLayout();
            ((ISupportInitialize)gridPanel).BeginInit();
            gridPanel.SuspendLayout();
            ((ISupportInitialize)rightPanel).BeginInit();
            rightPanel.SuspendLayout();
            ((ISupportInitialize)toolbarPanel).BeginInit();
            toolbarPanel.SuspendLayout();
            ((ISupportInitialize)statusPanel).BeginInit();
            statusPanel.SuspendLayout();
            ((ISupportInitialize)RequiredErrorProvider).BeginInit();
            ((ISupportInitialize)RecommendedErrorProvider).BeginInit();
            ((ISupportInitialize)HeaderPanel).BeginInit();
            ((ISupportInitialize)NameEdit.Properties).BeginInit();
            ((ISupportInitialize)panelAgeRange).BeginInit();
            panelAgeRange.SuspendLayout();
            ((ISupportInitialize)comboxGender.Properties).BeginInit();
            ((ISupportInitialize)comboBoxIcdVersion.Properties).BeginInit();
            ((ISupportInitialize)scheduleBindingSource).BeginInit();
            ((ISupportInitialize)cptCodeBindingSource).BeginInit();
            SuspendLayout();
            // 
            // topPanel
            // 
            topPanel.Controls.Add(CommentsBox);
            topPanel.Controls.Add(TreeListPermittedDiagnosisBilling);
            topPanel.Controls.Add(NameEdit);
            topPanel.Controls.Add(textNameAlt);
            topPanel.Controls.Add(labelGender);
            topPanel.Controls.Add(comboxGender);
            topPanel.Controls.Add(comboBoxIcdVersion);
            topPanel.Controls.Add(labelIcdVersion);
            topPanel.Controls.Add(SecondToggle);
            topPanel.Controls.Add(editShortName);
            topPanel.Controls.Add(FirstToggle);
            topPanel.Controls.Add(textNameES);
            topPanel.Controls.Add(ThirdToggle);
            topPanel.Controls.Add(TableLifeStage);
            topPanel.Controls.Add(panelAgeRange);
            topPanel.Size = new Size(936, 290);
            topPanel.Controls.SetChildIndex(rightPanel, 0);
            topPanel.Controls.SetChildIndex(panelAgeRange, 0);
            topPanel.Controls.SetChildIndex(TableLifeStage, 0);
            topPanel.Controls.SetChildIndex(ThirdToggle, 0);
            topPanel.Controls.SetChildIndex(textNameES, 0);
            topPanel.Controls.SetChildIndex(FirstToggle, 0);
            topPanel.Controls.SetChildIndex(editShortName, 0);
            topPanel.Controls.SetChildIndex(SecondToggle, 0);
            topPanel.Controls.SetChildIndex(labelIcdVersion, 0);
            topPanel.Controls.SetChildIndex(comboBoxIcdVersion, 0);
            topPanel.Controls.SetChildIndex(comboxGender, 0);
            topPanel.Controls.SetChildIndex(labelGender, 0);
            topPanel.Controls.SetChildIndex(textNameAlt, 0);
            topPanel.Controls.SetChildIndex(NameEdit, 0);
            topPanel.Controls.SetChildIndex(TreeListPermittedDiagnosisBilling, 0);
            topPanel.Controls.SetChildIndex(CommentsBox, 0);
            // 
            // gridPanel
            // 
            gridPanel.Appearance.BackColor = Color.FromArgb(204, 204, 204);
            gridPanel.Appearance.Options.UseBackColor = true;
            gridPanel.Appearance.Options.UseBorderColor = true;
            gridPanel.Location = new Point(0, 294);
            gridPanel.Size = new Size(936, 317);
            // 
            // rightPanel
            // 
            rightPanel.Location = new Point(848, 0);
            rightPanel.Size = new Size(88, 290);
            // 
            // toolbarPanel
            // 
            toolbarPanel.Size = new Size(88, 150);
            // 
            // statusPanel
            // 
            statusPanel.Location = new Point(0, 150);
            statusPanel.Size = new Size(88, 140);
            // 
            // statusSwitcher
            // 
            statusSwitcher.Location = new Point(8, 6);
            // 
            // commandBar
            // 
            commandBar.Appearance.BackColor = SystemColors.ControlLightLight;
            commandBar.Appearance.Options.UseBackColor = true;
            commandBar.Location = new Point(8, 9);
            commandBar.ModeChanged += new CommentEventHandler(OnModeChanged);
            // 
            // reportGrid
            // 
            reportGrid.AutoSizeColumns = true;
            reportGrid.Size = new Size(936, 313);
            reportGrid.ShowFindPanel = true;
            reportGrid.ShowFooter = true;
            // 
            // HeaderPanel
            // 
            HeaderPanel.Appearance.BackColor = Color.FromArgb(204, 204, 204);
            HeaderPanel.Appearance.Options.UseBackColor = true;
            HeaderPanel.Size = new Size(936, 4);
            // 
            // TreeListPermittedDiagnosisBilling
            // 
            TreeListPermittedDiagnosisBilling.ButtonText = ResourceStrings.GetString2(282818);
            TreeListPermittedDiagnosisBilling.Location = new Point(702, 7);
            TreeListPermittedDiagnosisBilling.Name = ResourceStrings.GetString2(282835);
            TreeListPermittedDiagnosisBilling.SelectedAmount = 0;
            TreeListPermittedDiagnosisBilling.Size = new Size(135, 28);
            TreeListPermittedDiagnosisBilling.TabIndex = 8;
            TreeListPermittedDiagnosisBilling.TotalAmount = 0;
            TreeListPermittedDiagnosisBilling._buttonClickedEvent += new ExpressQuantityButton.ButtonClickedEvent(TreeListPermittedDiagnosisBilling_Click);
            // 
            // NameEdit
            // 
            NameEdit.Format = LIS.Express.Controls.AdvancedTextEdit.Enum.TextFormat.Text;
            NameEdit.Location = new Point(108, 9);
            NameEdit.Name = ResourceStrings.GetString2(183360);
            NameEdit.Properties.CharacterCasing = CharacterCasing.Upper;
            NameEdit.Size = new Size(280, 20);
            NameEdit.TabIndex = 0;
            // 
            // TableLifeStage
            // 
            TableLifeStage.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            TableLifeStage.Caption = ResourceStrings.GetString2(17985);
            TableLifeStage.DesignTimeElementType = null;
            TableLifeStage.Location = new Point(6, 136);
            TableLifeStage.Margin = new Padding(0);
            TableLifeStage.Name = ResourceStrings.GetString2(282858);
            TableLifeStage.Padding = new Padding(1);
            TableLifeStage.Size = new Size(382, 146);
            TableLifeStage.TabIndex = 5;
            TableLifeStage.UseSelectable = false;
            // 
            // panelAgeRange
            // 
            panelAgeRange.AppearanceCaption.FontSizeDelta = 1;
            panelAgeRange.AppearanceCaption.Options.UseFont = true;
            panelAgeRange.Controls.Add(textAgeRangeEnd);
            panelAgeRange.Controls.Add(textAgeRangeInit);
            panelAgeRange.Controls.Add(SeparatorLabel);
            panelAgeRange.Controls.Add(FirstCaption);
            panelAgeRange.Location = new Point(424, -2);
            panelAgeRange.Name = ResourceStrings.GetString2(186628);
            panelAgeRange.Size = new Size(251, 128);
            panelAgeRange.TabIndex = 6;
            panelAgeRange.Text = ResourceStrings.GetString2(282649);
            // 
            // textAgeRangeEnd
            // 
            ageRangeEnd.Days = 0;
            ageRangeEnd.Months = 0;
            ageRangeEnd.Years = 0;
            textAgeRangeEnd.Age = ageRangeEnd;
            textAgeRangeEnd.Days = 0;
            textAgeRangeEnd.Location = new Point(42, 63);
            textAgeRangeEnd.Months = 0;
            textAgeRangeEnd.Name = ResourceStrings.GetString2(282670);
            textAgeRangeEnd.Size = new Size(193, 49);
            textAgeRangeEnd.TabIndex = 1;
            textAgeRangeEnd.Years = 0;
            // 
            // textAgeRangeInit
            // 
            ageRangeInit.Days = 0;
            ageRangeInit.Months = 0;
            ageRangeInit.Years = 0;
            textAgeRangeInit.Age = ageRangeInit;
            textAgeRangeInit.Days = 0;
            textAgeRangeInit.Location = new Point(42, 19);
            textAgeRangeInit.Months = 0;
            textAgeRangeInit.Name = ResourceStrings.GetString2(282681);
            textAgeRangeInit.Size = new Size(193, 49);
            textAgeRangeInit.TabIndex = 0;
            textAgeRangeInit.Years = 0;
            // 
            // SeparatorLabel
            // 
            SeparatorLabel.Location = new Point(8, 88);
            SeparatorLabel.Name = ResourceStrings.GetString2(160634);
            SeparatorLabel.Size = new Size(12, 13);
            SeparatorLabel.TabIndex = 1;
            SeparatorLabel.Text = ResourceStrings.GetString2(153334);
            // 
            // FirstCaption
            // 
            FirstCaption.Location = new Point(8, 45);
            FirstCaption.Name = ResourceStrings.GetString2(160096);
            FirstCaption.Size = new Size(24, 13);
            FirstCaption.TabIndex = 0;
            FirstCaption.Text = ResourceStrings.GetString2(153370);
            // 
            // textNameAlt
            // 
            textNameAlt.CaptionText = ResourceStrings.GetString2(281923);
            textNameAlt.Caption = ResourceStrings.GetString2(281923);
            textNameAlt.Location = new Point(424, 136);
            textNameAlt.Name = ResourceStrings.GetString2(282889);
            textNameAlt.Size = new Size(251, 146);
            textNameAlt.TabIndex = 7;
            // 
            // labelGender
            // 
            labelGender.LabelText = ResourceStrings.GetString2(107056);
            labelGender.Location = new Point(232, 109);
            labelGender.Name = ResourceStrings.GetString2(282109);
            labelGender.BadgeVisible = true;
            labelGender.Size = new Size(66, 21);
            labelGender.TabIndex = 83;
            labelGender.TabStop = false;
            // 
            // labelIcdVersion
            // 
            labelIcdVersion.LabelText = ResourceStrings.GetString2(282936);
            labelIcdVersion.Location = new Point(14, 109);
            labelIcdVersion.Name = ResourceStrings.GetString2(201848);
            labelIcdVersion.BadgeVisible = true;
            labelIcdVersion.Size = new Size(88, 21);
            labelIcdVersion.TabIndex = 82;
            labelIcdVersion.TabStop = false;
            // 
            // ThirdToggle
            // 
            ThirdToggle.LabelText = ResourceStrings.GetString2(251262);
            ThirdToggle.Location = new Point(14, 76);
            ThirdToggle.Name = ResourceStrings.GetString2(180448);
            ThirdToggle.BadgeVisible = true;
            ThirdToggle.Size = new Size(88, 21);
            ThirdToggle.TabIndex = 81;
            ThirdToggle.TabStop = false;
            // 
            // SecondToggle
            // 
            SecondToggle.LabelText = ResourceStrings.GetString2(160931);
            SecondToggle.Location = new Point(14, 43);
            SecondToggle.Name = ResourceStrings.GetString2(158894);
            SecondToggle.BadgeVisible = true;
            SecondToggle.Size = new Size(51, 21);
            SecondToggle.TabIndex = 80;
            SecondToggle.TabStop = false;
            // 
            // FirstToggle
            // 
            FirstToggle.LabelText = ResourceStrings.GetString2(160893);
            FirstToggle.Location = new Point(14, 12);
            FirstToggle.Name = ResourceStrings.GetString2(158997);
            FirstToggle.BadgeVisible = true;
            FirstToggle.Size = new Size(51, 21);
            FirstToggle.TabIndex = 79;
            FirstToggle.TabStop = false;
            // 
            // textNameES
            // 
            textNameES.Location = new Point(108, 41);
            textNameES.Name = ResourceStrings.GetString2(163924);
            textNameES.Size = new Size(280, 20);
            textNameES.TabIndex = 1;
            // 
            // editShortName
            // 
            editShortName.Location = new Point(108, 74);
            editShortName.Name = ResourceStrings.GetString2(251224);
            editShortName.Size = new Size(280, 20);
            editShortName.TabIndex = 2;
            // 
            // comboxGender
            // 
            comboxGender.Location = new Point(301, 106);
            comboxGender.Name = ResourceStrings.GetString2(282696);
            comboxGender.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
            comboxGender.Properties.TextEditStyle = TextEditStyles.DisableTextEditor;
            comboxGender.Size = new Size(87, 20);
            comboxGender.TabIndex = 4;
            comboxGender.SelectedIndexChanged += new EventHandler(EnsureDefaultSelection);
            // 
            // comboBoxIcdVersion
            // 
            comboBoxIcdVersion.Location = new Point(108, 107);
            comboBoxIcdVersion.Name = ResourceStrings.GetString2(282959);
            comboBoxIcdVersion.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
            comboBoxIcdVersion.Properties.TextEditStyle = TextEditStyles.DisableTextEditor;
            comboBoxIcdVersion.Size = new Size(99, 20);
            comboBoxIcdVersion.TabIndex = 3;
            // 
            // scheduleBindingSource
            // 
            scheduleBindingSource.DataSource = typeof(PatientDaySchedule);
            // 
            // cptCodeBindingSource
            // 
            cptCodeBindingSource.DataSource = typeof(BillingCptCode);
            // 
            // CommentsBox
            // 
            CommentsBox.ButtonText = "Comments";
            CommentsBox.Enabled = false;
            CommentsBox.Location = new Point(702, 39);
            CommentsBox.Name = ResourceStrings.GetString2(163857);
            CommentsBox.Size = new Size(135, 23);
            CommentsBox.TabIndex = 9;
            // 
            // BillingDiagnosisForm
            // 
            Appearance.BackColor = Color.White;
            Appearance.ForeColor = Color.Black;
            Appearance.Options.UseBackColor = true;
            Appearance.Options.UseFont = true;
            Appearance.Options.UseForeColor = true;
            Appearance.Options.UseTextOptions = true;
            Appearance.TextOptions.HAlignment = HorzAlignment.Far;
            AutoScaleDimensions = new SizeF(6f, 13f);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(936, 611);
            MaximumSize = new Size(970, 3000);
            MinimumSize = new Size(970, 673);
            Name = ResourceStrings.GetString2(282996);
            Text = ResourceStrings.GetString2(283023);
            Activated += new EventHandler(ShowButtons);
            Deactivate += new EventHandler(HideButtons);
            ((ISupportInitialize)topPanel).EndInit();
            topPanel.ResumeLayout(false);
            ((ISupportInitialize)gridPanel).EndInit();
            gridPanel.ResumeLayout(false);
            ((ISupportInitialize)rightPanel).EndInit();
            rightPanel.ResumeLayout(false);
            ((ISupportInitialize)toolbarPanel).EndInit();
            toolbarPanel.ResumeLayout(false);
            ((ISupportInitialize)statusPanel).EndInit();
            statusPanel.ResumeLayout(false);
            ((ISupportInitialize)RequiredErrorProvider).EndInit();
            ((ISupportInitialize)RecommendedErrorProvider).EndInit();
            ((ISupportInitialize)HeaderPanel).EndInit();
            ((ISupportInitialize)NameEdit.Properties).EndInit();
            ((ISupportInitialize)panelAgeRange).EndInit();
            panelAgeRange.ResumeLayout(false);
            panelAgeRange.PerformLayout();
            ((ISupportInitialize)comboxGender.Properties).EndInit();
            ((ISupportInitialize)comboBoxIcdVersion.Properties).EndInit();
            ((ISupportInitialize)scheduleBindingSource).EndInit();
            ((ISupportInitialize)cptCodeBindingSource).EndInit();
            ResumeLayout(false);
        }
    }
}
