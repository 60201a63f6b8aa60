/*
 * An editing form for antibiotic groups: a grid of groups is bound to four uppercase text fields,
 * and toolbar buttons manage the group's comment, its linked antibiotics and its linked
 * sensitivities. Setup registers the grid through LoadGrid, and the callbacks wired in
 * BindGroupGrid then drive everything else: loading a row fills the fields and starts three
 * background loads, validation runs on the loaded result, and saving copies the fields back into
 * the entity. The shared _loadVersion counter lets each background load drop its result if another
 * row was loaded in the meantime. The relation buttons open a RelationDialog, write the chosen IDs
 * through a service and update the count badge. The form also serves as the data source for the
 * antibiotic dialog through its IDtoRepository members.
 */
using DevExpress.Data;
using DevExpress.XtraSplashScreen;
using LIS.Enums;
using LIS.Express.Controls.ButtonComments;
using LIS.Express.Core.GridEntity2.Enum;
using LIS.Properties;
using LIS.Services.Setting;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.Billing;
using MIVITIX.Core.BusinessLogic.Services.Billing.Charges;
using MIVITIX.Core.BusinessLogic.Services.Results.Microbiology.Antibiotics;
using MIVITIX.Core.DataTransferObjects.Results.Microbiology.Antibiotics;
using MIVITIX.Core.DataTransferObjects.Results.Microbiology.Sensitivities;
using MIVITIX.Core.Domain.Data.Entities.Results.Microbiology.Antibiotics;
using MIVITIX.LIS.Environment;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace App.Billing
{
    [AreaAttribute(typeof(ResourceEntry55))]
    internal partial class AntibioticGroupForm : GridForm,
        IDtoRepository<AntibioticDTO>
    {
        /// <summary>
        /// Created once in the constructor, disposed in Dispose, and used by the UI-thread
        /// handlers, the comment save task and the IDtoRepository members; the three background
        /// loads each open their own service instead.
        /// </summary>
        private readonly AntibioticGroupService _primaryEntityService;

        // Incremented on every row load; background results from an older load are ignored.
        private int _loadVersion;

        /// <summary>
        /// Order matters: the designer controls must exist before the service and Setup use them,
        /// and the service must exist before Setup, because Setup queries it for the grid rows.
        /// </summary>
        public AntibioticGroupForm()
        {
            InitializeComponent();
            _primaryEntityService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<AntibioticGroupService>();
            Setup();
            ExpressButtonComments.WithTypeComment(TypeComment.Comment);
            ExpressButtonComments.BeforeSave += b_comment;
            ExpressButtonComments.AfterSave += saveComment_DoWork;
            FormHelpSection = ErrorCode.Code28;
            EbntAntibiotic.ButtonImage = Resources.Antibiotic_img16;
        }

        /// <summary>
        /// Runs before a comment is saved. It reloads the stored comment synchronously and replaces
        /// the button's contents with it. It does nothing when no row is selected.
        /// </summary>
        private void b_comment(object sender, EventArgs e)
        {
            if (SelectedId == null)
            {
                return;
            }
            string text = _primaryEntityService.GetCommentById(SelectedId.Value);
            ExpressButtonComments.ClearComments();
            ExpressButtonComments.AddComment(text);
            ExpressButtonComments.RefreshBadge();
        }

        /// <summary>
        /// Runs after a comment is saved. The comment text is read on the UI thread before the task
        /// starts, the database write runs on the thread pool, and the splash closes once the await
        /// returns.
        /// </summary>
        private async void saveComment_DoWork(object sender, EventArgs e)
        {
            if (SelectedId == null)
            {
                return;
            }
            SplashHelper.ShowSplashForm(this, true, true, Resources.Saving, Resources.SavingChanges, false, true, ParentFormState.Locked);
            string comment = ExpressButtonComments.GetSelectionKey();
            await Task.Run(delegate
            {
                _primaryEntityService.UpdateComments(SelectedId.Value, comment);
            });
            SplashHelper.CloseSplash(true);
        }

        /// <summary>
        /// Disposes the form's own service and the designer components before the base form cleans
        /// up.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                _primaryEntityService.Dispose();
                components?.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The groups query is fetched once and captured by the grid callback, so the same query
        /// backs the rows every time the grid is built. The activation handlers show or hide the
        /// button adorners as the form gains or loses focus.
        /// </summary>
        private void Setup()
        {
            IQueryable<AntibioticGroup> groups = _primaryEntityService.GetAllEntities();
            LoadGrid<AntibioticGroup, AntibioticGroupDTO>(query => query, editor => BindGroupGrid(editor, groups), null, false, true);
            Activated += ESelectedControl_Activated;
            Deactivate += ESelectedControl_Deactivate;
        }

        /// <summary>
        /// Registers the form's callbacks with the editor: rows loaded into SetValueOnOtherControl,
        /// saves through SetValueToEntity, clears through ClearButtons and validation through
        /// AnchorEntityDto. Code is both placed in the header and bound as a value, and Name,
        /// ShortName and Abbreviation are bound only as values read from each editor's Text.
        /// </summary>
        private void BindGroupGrid(EntityEditor<AntibioticGroup, AntibioticGroupDTO> editor, IQueryable<AntibioticGroup> groups)
        {
            editor.AddHeaderControls(new Control[] { DynamicGridEntityCode })
                .AddToolbarControls(new Control[] { ExpressButtonComments, EbntAntibiotic, EbntSensitivity })
                .OnDtoLoaded(SetValueOnOtherControl)
                .AddRowAction(SetValueToEntity)
                .AddEventHandler(ClearButtons, true)
                .OnResultLoaded(AnchorEntityDto)
                .BindControl(x => x.Code, DynamicGridEntityCode, "", false, "", false, false)
                .BindValue(x => x.Code, DynamicGridEntityCode, edit => edit.Text)
                .BindValue(x => x.Name, DynamicGridEntityName, edit => edit.Text)
                .BindValue(x => x.ShortName, DynamicGridEntityShortName, edit => edit.Text)
                .BindValue(x => x.Abbreviation, DynamicGridEntityAbbrevviation, edit => edit.Text)
                .OnQueryBuilt(grid => ConfigureGroupGrid(grid, groups));
        }

        /// <summary>
        /// Rows come from the captured groups query, projected with the service's grid projection
        /// in feedback mode. Multi-select is on, and four columns are configured: Code, Name,
        /// ShortName and the formatted Active flag.
        /// </summary>
        private void ConfigureGroupGrid(EntityGrid<AntibioticGroup, AntibioticGroupDTO> grid, IQueryable<AntibioticGroup> groups)
        {
            grid.BindRows(groups, _primaryEntityService.GridProjection, GridDataSourceType.FeedBack)
                .WithMultiSelect(true)
                .ConfigureColumn(x => x.Code, column => column.WithAutoSizeMode(DataGridViewAutoSizeColumnMode.DisplayedCells), null, null, null, false, Priority2.None, null, false)
                .ConfigureColumn(x => x.Name, column => column.WithCaption("Nombre"), null, null, null, false, Priority2.None, null, false)
                .ConfigureColumn(x => x.ShortName, column => column.WithCaption("Nombre Corto"), null, null, null, false, Priority2.None, null, false)
                .ConfigureColumn(x => x.ActiveFormatted, column => column.WithCaption("Activo").WithAutoSizeMode(DataGridViewAutoSizeColumnMode.DisplayedCells), null, null, null, false, Priority2.None, null, false);
        }

        /// <summary>
        /// The text fields are filled synchronously from the DTO. The two counts and the comment
        /// arrive later from the background loads started below.
        /// </summary>
        private void SetValueOnOtherControl(AntibioticGroupDTO dto)
        {
            DynamicGridEntityCode.Text = dto.Code;
            DynamicGridEntityShortName.Text = dto.ShortName;
            DynamicGridEntityAbbrevviation.Text = dto.Abbreviation;
            DynamicGridEntityName.Text = dto.Name;
            // These three loads run without waiting and can finish in any order. Each one writes
            // only its own control, so the order does not matter. Results from an earlier row are dropped.
            _loadVersion++;
            QuantityEntity(dto.Id);
            QuantitySensitivities(dto.Id);
            LoadComment(dto.Id);
        }

        /// <summary>
        /// Copies all four text fields into the entity. Because the fields are uppercase editors,
        /// the stored values are uppercase.
        /// </summary>
        private void SetValueToEntity(AntibioticGroup entity, bool isNew)
        {
            entity.Code = DynamicGridEntityCode.Text;
            entity.Name = DynamicGridEntityName.Text;
            entity.ShortName = DynamicGridEntityShortName.Text;
            entity.Abbreviation = DynamicGridEntityAbbrevviation.Text;
        }

        /// <summary>
        /// Empties the four fields and the comment and sets both relation counts to 0, so no values
        /// from the previous row stay visible.
        /// </summary>
        private void ClearButtons(object sender, EventArgs e)
        {
            DynamicGridEntityCode.Clear();
            DynamicGridEntityShortName.Clear();
            ExpressButtonComments.ClearComments();
            DynamicGridEntityAbbrevviation.Clear();
            DynamicGridEntityName.Clear();
            EbntAntibiotic.SelectedAmount = 0;
            EbntSensitivity.SelectedAmount = 0;
        }

        /// <summary>
        /// Code and Name are required. Whitespace-only text counts as empty, and each field is
        /// checked on its own, so both can be flagged at once. For example, Code "  " with Name
        /// "AMINOS" flags only Code and sets HasErrors.
        /// </summary>
        private void AnchorEntityDto(ValidationState e)
        {
            if (string.IsNullOrWhiteSpace(DynamicGridEntityCode.Text))
            {
                SetFieldError(DynamicGridEntityCode, ReviewStage.Submitted, Resources.RequiredFieldMessage, ErrorIconAlignment.MiddleRight);
                e.HasErrors = true;
            }
            if (string.IsNullOrWhiteSpace(DynamicGridEntityName.Text))
            {
                SetFieldError(DynamicGridEntityName, ReviewStage.Submitted, Resources.RequiredFieldMessage, ErrorIconAlignment.MiddleRight);
                e.HasErrors = true;
            }
        }

        /// <summary>
        /// Shows the comment adorner and both relation badges while the form is active.
        /// </summary>
        private void ESelectedControl_Activated(object sender, EventArgs e)
        {
            ExpressButtonComments.SetAdornerVisible(true);
            EbntAntibiotic.ShowUIManager(true);
            EbntSensitivity.ShowUIManager(true);
        }

        /// <summary>
        /// Hides them again when focus leaves the form.
        /// </summary>
        private void ESelectedControl_Deactivate(object sender, EventArgs e)
        {
            ExpressButtonComments.SetAdornerVisible(false);
            EbntAntibiotic.ShowUIManager(false);
            EbntSensitivity.ShowUIManager(false);
        }

        /// <summary>
        /// The version is captured on the UI thread before the task starts, and the continuation
        /// compares it on the UI thread. For example, selecting row A sets the version to 1 and
        /// then row B sets it to 2; A's count arriving late sees 1 against 2 and is dropped. The
        /// badge shows only when the count is above zero.
        /// </summary>
        private void QuantityEntity(int comboGeneralResult)
        {
            int version = _loadVersion;
            Task<int> task = Task.Run(() =>
            {
                using (AntibioticGroupService service = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<AntibioticGroupService>())
                {
                    return service.GetAntibioticCount(comboGeneralResult);
                }
            });
            task.ContinueWith(delegate (Task<int> ctask)
            {
                int amount = ctask.Result;
                InvokeOnUiThread3(delegate
                {
                    if (version == _loadVersion)
                    {
                        EbntAntibiotic.SelectedAmount = amount;
                        EbntAntibiotic.ShowUIManager(amount > 0);
                    }
                });
            });
        }

        /// <summary>
        /// Same pattern as QuantityEntity, but the count comes from enumerating every sensitivity
        /// linked to the group.
        /// </summary>
        private void QuantitySensitivities(int comboGeneralResult)
        {
            int version = _loadVersion;
            Task<int> task = Task.Run(() =>
            {
                using (SensitivityService service = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<SensitivityService>())
                {
                    return service.GetAllSensitivitiesByAntibioticGroupId(comboGeneralResult).Count();
                }
            });
            task.ContinueWith(delegate (Task<int> ctask)
            {
                int amount = ctask.Result;
                InvokeOnUiThread3(delegate
                {
                    if (version == _loadVersion)
                    {
                        EbntSensitivity.SelectedAmount = amount;
                        EbntSensitivity.ShowUIManager(amount > 0);
                    }
                });
            });
        }

        /// <summary>
        /// Same version-guarded pattern, but it replaces the comment button's contents with the
        /// stored comment instead of setting a count.
        /// </summary>
        private void LoadComment(int comboGeneralResult)
        {
            int version = _loadVersion;
            Task<string> task = Task.Run(() =>
            {
                using (AntibioticGroupService service = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<AntibioticGroupService>())
                {
                    return service.GetCommentById(comboGeneralResult);
                }
            });
            task.ContinueWith(delegate (Task<string> ctask)
            {
                string comment = ctask.Result;
                InvokeOnUiThread3(delegate
                {
                    if (version == _loadVersion)
                    {
                        ExpressButtonComments.ClearComments();
                        ExpressButtonComments.AddComment(comment);
                        ExpressButtonComments.RefreshBadge();
                    }
                });
            });
        }

        /// <summary>
        /// The splash covers only building the dialog. The relation is seeded with the group's
        /// current sensitivity IDs, and the service stays open while the dialog is shown. On OK,
        /// the IDs are written back. If the update reports success and the license enables Billing,
        /// the orders for this group are marked for recalculation. Cancel changes nothing.
        /// </summary>
        private void _EbntSensitivity_ButtonClickedEvent(object sender, EventArgs e)
        {
            if (SelectedId == null)
            {
                return;
            }
            SplashHelper.ShowSplashForm(this, true, true, Resources.Processing, Resources.ProcessingInformation, false, false, ParentFormState.Locked);
            RelationDialog dialog = new RelationDialog();
            SplashHelper.CloseSplash(true);
            SensitivityRelation relation = new SensitivityRelation { Id = SelectedId.Value };
            using (SensitivityService service = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<SensitivityService>())
            {
                IEnumerable<SensitivityDTO> sensitivities = service.GetAllSensitivitiesByAntibioticGroupId(SelectedId.Value);
                relation.ListIds = sensitivities.Select(sensitivity => sensitivity.Id).ToList();
                IRelationEngine engine = dialog.ShowBrowserForSource<SensitivityDTO, SensitivityEditForm>(relation, "Sensibilidades", ConfigureSensitivityGrid, false);
                if (WinFormsHelpers.ShowDialogTracked(dialog, this) == DialogResult.OK)
                {
                    SplashHelper.ShowSplashForm(this, true, true, Resources.Processing, Resources.ProcessingReports, false, false, ParentFormState.Locked);
                    int[] selectedIds = engine.GetIds();
                    if (service.UpdateSensitivitiesForAntibioticGroupById(SelectedId.Value, selectedIds))
                    {
                        LicenseSetting licence = SettingsStore.LoadSetting<LicenseSetting>();
                        if (licence != null && licence.IsFeatureEnabled(LicenseModule.Billing))
                        {
                            using (ChargeService cs = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<ChargeService>())
                            {
                                cs.MarkOrderRecalculateByAntibioticGroup(SelectedId.Value);
                            }
                        }
                    }
                    // The badge follows the selection count even when the update returned false.
                    if (selectedIds.Any())
                    {
                        EbntSensitivity.ShowUIManager(true);
                        EbntSensitivity.SelectedAmount = selectedIds.Length;
                    }
                    else
                    {
                        EbntSensitivity.ShowUIManager(false);
                    }
                    SplashHelper.CloseSplash(true);
                }
            }
        }

        /// <summary>
        /// Passes the form itself as the dialog's source, so the candidate antibiotics and the
        /// preselected IDs come from GetPrimaryAllElements and GetForeignIds. On OK, the selected
        /// IDs replace the group's antibiotics and the badge shows the new count. With an empty
        /// selection the badge is hidden.
        /// </summary>
        private void _b_antibiotic_ButtonClickedEvent(object sender, EventArgs e)
        {
            if (SelectedId == null)
            {
                return;
            }
            SplashHelper.ShowSplashForm(this, true, true, Resources.Processing, Resources.ProcessingRelation, false, false, ParentFormState.Locked);
            RelationDialog dialog = new RelationDialog();
            SplashHelper.CloseSplash(true);
            IRelationEngine engine = dialog.ShowBrowserForSource<AntibioticDTO, AntibioticEditForm>(this, "Antibióticos", ConfigureAntibioticGrid, false);
            if (WinFormsHelpers.ShowDialogTracked(dialog, this) == DialogResult.OK)
            {
                SplashHelper.ShowSplashForm(this, true, true, Resources.Processing, Resources.LoadingData, false, false, ParentFormState.Locked);
                List<int> selectedIds = engine.GetIds().ToList();
                int count = selectedIds.Count;
                _primaryEntityService.UpdateAntibiotics(SelectedId.Value, selectedIds);
                if (selectedIds.Any())
                {
                    EbntAntibiotic.ShowUIManager(true);
                    EbntAntibiotic.SelectedAmount = count;
                }
                else
                {
                    EbntAntibiotic.ShowUIManager(false);
                }
                SplashHelper.CloseSplash(true);
            }
        }

        /// <summary>
        /// The same column configurator is passed to both the primary and the secondary sort, each
        /// in descending order.
        /// </summary>
        private static void ConfigureSensitivityGrid(IDtoQuery2<SensitivityDTO> query)
        {
            query.SortBy(AddSensitivityColumns, ColumnSortOrder.Descending)
                .ThenSortBy(AddSensitivityColumns, ColumnSortOrder.Descending);
        }

        /// <summary>
        /// Adds Code, Name and the active flag, captioned "Activo", as editable columns in the
        /// sensitivity dialog.
        /// </summary>
        private static void AddSensitivityColumns(GridColumnConfigurator<SensitivityDTO> columns)
        {
            columns.AddEditableColumn(x => x.Code, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                .AddEditableColumn(x => x.Name, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                .AddEditableColumn(x => x.ActiveDisplay, column => column.WithCaption("Activo"), null, null, null, null, false, Priority2.None, null, null, null, null, false);
        }

        /// <summary>
        /// Mirrors ConfigureSensitivityGrid for the antibiotic dialog.
        /// </summary>
        private static void ConfigureAntibioticGrid(IDtoQuery2<AntibioticDTO> query)
        {
            query.SortBy(AddAntibioticColumns, ColumnSortOrder.Descending)
                .ThenSortBy(AddAntibioticColumns, ColumnSortOrder.Descending);
        }

        /// <summary>
        /// Adds Code and Name as editable columns with Spanish captions.
        /// </summary>
        private static void AddAntibioticColumns(GridColumnConfigurator<AntibioticDTO> columns)
        {
            columns.AddEditableColumn(x => x.Code, column => column.WithCaption("Código"), null, null, null, null, false, Priority2.None, null, null, null, null, false)
                .AddEditableColumn(x => x.Name, column => column.WithCaption("Nombre"), null, null, null, null, false, Priority2.None, null, null, null, null, false);
        }

        /// <summary>
        /// Returns every antibiotic as a candidate for the relation dialog.
        /// </summary>
        public IList<AntibioticDTO> GetPrimaryAllElements()
        {
            return _primaryEntityService.GetAntibiotics();
        }

        /// <summary>
        /// Returns an empty list when no group is selected; otherwise it returns the IDs of the
        /// antibiotics already linked to the selected group.
        /// </summary>
        public IList<int> GetForeignIds()
        {
            if (!SelectedId.HasValue)
            {
                return new List<int>();
            }
            return _primaryEntityService.GetAntibioticIds(SelectedId.Value);
        }
    }
}
