/*
 * Edits billing sensitivity records in a grid form. Each constructor creates a sensitivity
 * service, builds or receives a query of BillingSensitivity entities and passes it to
 * LoadSensitivities, which creates the designer controls and wires the grid editor. The grid shows
 * SensitivityDTO rows projected from the entities. Field_SpecificCatalog fills the edit controls
 * when a row loads, Save copies them back, and ValidationGeneral flags empty required fields. The
 * description comment button and the antibiotic group button act on the row in SelectedId. A
 * successful antibiotic group update can mark orders for charge recalculation when the billing
 * license feature is enabled.
 */
using DevExpress.Data;
using DevExpress.XtraSplashScreen;
using LIS.Express.AccessDbRelation;
using LIS.Express.Controls.AdvancedTextEdit;
using LIS.Express.Controls.ButtonComments;
using LIS.Express.Core.GridEntity2.Enum;
using LIS.Properties;
using MIVITIX.Core.BusinessLogic.Interfaces.Services.Billing;
using MIVITIX.Core.BusinessLogic.Interfaces.Services.Billing.CptCodes;
using MIVITIX.Core.DataTransferObjects.Billing.CptCodes;
using MIVITIX.Core.DataTransferObjects.Results.Microbiology.Antibiotics;
using MIVITIX.Core.DataTransferObjects.Results.Microbiology.Sensitivities;
using MIVITIX.Core.Domain.Data.Entities.Results.Microbiology.Sensitivities;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace App.Billing
{
    [Area(typeof(LocaleEntry39))]
    internal partial class SensitivityEditForm : GridForm
    {
        /// <summary>
        /// Assigned in LoadCptCodes rather than in a constructor, and disposed together with
        /// sensitivityService in the form's Dispose.
        /// </summary>
        private ICptCodeService cptCodeService;
        /// <summary>
        /// Set by every constructor before LoadSensitivities runs, because Field_SpecificCatalog
        /// and the antibiotic group handler read and update links through it.
        /// </summary>
        private ISensitivityService sensitivityService;

        /// <inheritdoc />
        public SensitivityEditForm() : this((System.Linq.Expressions.Expression<Func<BillingSensitivity, bool>>)null)
        {
        }

        /// <inheritdoc />
        public SensitivityEditForm(System.Linq.IQueryable<BillingSensitivity> entitySource)
        {
            // The service is created before LoadSensitivities, since the grid callbacks wired
            // there use it as soon as rows load.
            sensitivityService = MIVITIX.LIS.Environment.GlobalConfiguration.Current.Services.Get<MIVITIX.Core.BusinessLogic.Interfaces.IProviderService>().Create<MIVITIX.Core.BusinessLogic.Services.Billing.SensitivityService>();
            LoadSensitivities(entitySource);
        }

        /// <inheritdoc />
        public SensitivityEditForm(System.Linq.Expressions.Expression<Func<BillingSensitivity, bool>> customFilter = null)
        {
            IQueryable<BillingSensitivity> queryableSource = null;
            sensitivityService = MIVITIX.LIS.Environment.GlobalConfiguration.Current.Services.Get<MIVITIX.Core.BusinessLogic.Interfaces.IProviderService>().Create<MIVITIX.Core.BusinessLogic.Services.Billing.SensitivityService>();
            // A null filter shows every entity from GetAllEntities; otherwise the expression is
            // composed onto the query with Queryable.Where instead of filtering loaded rows in
            // memory.
            queryableSource = customFilter == null ? sensitivityService.GetAllEntities() : sensitivityService.GetAllEntities().Where(customFilter);
            LoadSensitivities(queryableSource);
        }

        /// <inheritdoc />
        public void LoadSensitivities(System.Linq.IQueryable<BillingSensitivity> entitySource)
        {
            // Runs the designer setup here so every control exists before the bindings below
            // reference it. Each constructor calls this method exactly once; a second call would
            // build the controls again.
            InitializeComponent();

            // Both status labels are read once and captured by the projection, so each row's
            // StatusFormatted is one of these two strings.
            string activeStatus = ResourceStrings.GetString2(323052);
            string inactiveStatus = ResourceStrings.GetString2(323065);
            // Projection handed to BindRows. CptCodeId becomes BillingCptCodeId, and an entity
            // with Active false gets StatusFormatted equal to inactiveStatus.
            Func<IQueryable<BillingSensitivity>, IQueryable<SensitivityDTO>> toSensitivityDtos = entities =>
                from sensitivity in entities
                select new SensitivityDTO
                {
                    Id = sensitivity.Id,
                    Code = sensitivity.Code,
                    BillingCptCodeId = sensitivity.CptCodeId,
                    Description = sensitivity.Description,
                    Name = sensitivity.Name,
                    Active = sensitivity.Active,
                    StatusFormatted = sensitivity.Active ? activeStatus : inactiveStatus,
                };

            // The chain registers the form's callbacks: OnDtoLoaded fills the controls from the
            // selected entity, AddRowAction writes them back through Save, AddEventHandler clears
            // them, OnResultLoaded validates and OnCompleted toggles the CPT lookup. The grid
            // lists Code, Name and status columns and allows multi-select.
            LoadGrid<BillingSensitivity, SensitivityDTO>(entities => entities, editor => editor
                    .AddHeaderControls(new Control[] { textEditVceCode })
                    .AddToolbarControls(new Control[] { descriptionCommentButton })
                    .OnDtoLoaded(Field_SpecificCatalog)
                    .AddRowAction(Save)
                    .AddEventHandler(ClearFields, true)
                    .OnResultLoaded(ValidationGeneral)
                    .BindControl(x => x.Code, textEditVceCode, "", false, "", false, false)
                    .BindValue<string, AdvancedTextEdit>(x => x.Code, textEditVceCode, control => control.Text)
                    .BindValue<string, MaskedTextEditor>(x => x.Name, textEditName, control => control.Text)
                    .OnCompleted(SetCptCodeEnabled)
                    .OnQueryBuilt(grid => grid
                        .BindRows(entitySource, toSensitivityDtos, GridDataSourceType.FeedBack)
                        .WithMultiSelect(true)
                        .ConfigureColumn<string>(x => x.Code, column => column.WithAutoSizeMode(DataGridViewAutoSizeColumnMode.DisplayedCells), null, null, null, false, Priority2.None, null, false)
                        .ConfigureColumn<string>(x => x.Name, null, null, null, null, false, Priority2.None, null, false)
                        .ConfigureColumn<string>(x => x.StatusFormatted, column => column.WithCaption(ResourceStrings.GetString2(13842)), null, null, null, false, Priority2.None, null, false)),
                null, false, true);

            // LoadCptCodes is async void and returns at its first await, so the lookup may still
            // be loading when construction finishes, and later exceptions do not reach this
            // method.
            LoadCptCodes();

            // BeforeSave shows the stored description in the button; AfterSave writes the edited
            // description back to the record.
            descriptionCommentButton.WithTypeComment(TypeComment.Description);
            descriptionCommentButton.BeforeSave += DescriptionCommentButton_BeforeSave;
            // The button adorner is visible only while this form is the active window.
            Activated += ShowButtons;
            Deactivate += HideButtons;
            descriptionCommentButton.AfterSave += DescriptionCommentButton_AfterSave;
            // TotalAmount is the count of all antibiotic groups, and the service is disposed right
            // after counting.
            using (var AntibioticGroupService = MIVITIX.LIS.Environment.GlobalConfiguration.Current.Services.Get<MIVITIX.Core.BusinessLogic.Interfaces.IProviderService>().Create<MIVITIX.Core.BusinessLogic.Services.Results.Microbiology.Antibiotics.AntibioticGroupService>())
                SelectMicrobiology.TotalAmount = AntibioticGroupService.GetAll().Count();
            // Stays disabled until ReportGrid_PrintRequested sees a selected row.
            SelectMicrobiology.Enabled = false;
            reportGrid.PrintRequested += ReportGrid_PrintRequested;
        }

        private async void LoadCptCodes()
        {
            // Kept in a field so the service outlives this method while LoadAsync consumes the
            // cptCodeDTOs query.
            this.cptCodeService = MIVITIX.LIS.Environment.GlobalConfiguration.Current.Services.Get<MIVITIX.Core.BusinessLogic.Interfaces.IProviderService>().Create<MIVITIX.Core.BusinessLogic.Services.Billing.CptCodes.CptCodeService>();
            IQueryable<CptCodeDTO> cptCodeDTOs = cptCodeService.GetAll();
            // The lookup opens CptCodeEditForm as its form type and lists code, name and active
            // columns, with display and value members given by resource strings.
            labelEditAutoCompleteCptCode
                .SetFormType(typeof(CptCodeEditForm))
                .BindList<CptCodeDTO>(lookup => lookup
                    .SetSource(cptCodeDTOs, null, ResourceStrings.GetString2(82514))
                    .SetDisplayMember(ResourceStrings.GetString2(160931))
                    .SetValueMember(ResourceStrings.GetString2(82514))
                    .AddColumn<string>(x => x.Code, null, null, null, null)
                    .AddColumn<string>(x => x.Name, null, null, null, null)
                    .AddColumn<string>(x => x.ActiveDisplay, column => column.WithCaption(ResourceStrings.GetString2(13842)), null, null, null));
            labelEditAutoCompleteCptCode.Delete();
            await labelEditAutoCompleteCptCode.LoadAsync();
        }

        private void DescriptionCommentButton_BeforeSave(object sender, EventArgs e)
        {
            // With no selected row there is no description to show.
            if (!SelectedId.HasValue) return;

            // Fetches the record again by id and replaces any earlier comments with its
            // Description, so the badge reflects the stored value.
            SensitivityDTO sensitivityDTO = MIVITIX.LIS.Environment.GlobalConfiguration.Current.Services.Get<MIVITIX.Core.BusinessLogic.Interfaces.IProviderService>().Create<MIVITIX.Core.BusinessLogic.Services.Billing.SensitivityService>().GetById(SelectedId.Value);
            descriptionCommentButton.ClearComments();
            descriptionCommentButton.AddComment(sensitivityDTO.Description);
            descriptionCommentButton.RefreshBadge();
        }

        private void DescriptionCommentButton_AfterSave(object sender, EventArgs e)
        {
            if (!SelectedId.HasValue) return;
            // A splash covers the read, modify and update round trip.
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(251710), false, true, ParentFormState.Unlocked);
            var SensitivityService = MIVITIX.LIS.Environment.GlobalConfiguration.Current.Services.Get<MIVITIX.Core.BusinessLogic.Interfaces.IProviderService>().Create<MIVITIX.Core.BusinessLogic.Services.Billing.SensitivityService>();
            // SelectedId was checked above; the handler returns when no row is selected after
            // the comment save.
            var sensitivityDTO = SensitivityService.GetById(SelectedId.Value);
            // The description comes from the button's selection key, overwriting the stored value.
            sensitivityDTO.Description = descriptionCommentButton.GetSelectionKey();
            SensitivityService.Update(sensitivityDTO);
            SplashHelper.CloseSplash(true);
        }

        /// <summary>
        /// Enables and shows the antibiotic group button only for a selected row; with SelectedId
        /// null it is disabled and ShowUIManager receives false.
        /// </summary>
        private void ReportGrid_PrintRequested(object sender, SelectedRowsEventArgs e)
        {
            SelectMicrobiology.Enabled = SelectedId.HasValue;
            SelectMicrobiology.ShowUIManager(SelectedId.HasValue);
        }

        /// <summary>
        /// Receives the flag from the editor's OnCompleted callback.
        /// </summary>
        private void SetCptCodeEnabled(bool enabled)
        {
            this.labelEditAutoCompleteCptCode.Enabled = enabled;
        }

        /// <summary>
        /// Both checks always run, so name and code can be flagged at once. Text that is only
        /// whitespace counts as empty because of Trim. HasErrors is only ever set to true here,
        /// never reset.
        /// </summary>
        private void ValidationGeneral(ValidationState formData)
        {
            if (this.textEditName.Text.Trim() == "")
            {
                this.SetFieldError(textEditName, ReviewStage.Submitted, Resources.RequiredFieldMessage, System.Windows.Forms.ErrorIconAlignment.MiddleRight);
                formData.HasErrors = true;
            }

            if (this.textEditVceCode.Text.Trim() == "")
            {
                this.SetFieldError(textEditVceCode, ReviewStage.Submitted, Resources.RequiredFieldMessage, System.Windows.Forms.ErrorIconAlignment.MiddleRight);
                formData.HasErrors = true;
            }
        }

        /// <summary>
        /// Resets every edit control, including the CPT selection, so a new row starts blank.
        /// </summary>
        private void ClearFields(object sender, EventArgs e)
        {
            this.textEditVceCode.Clear();
            this.textEditName.ClearText();
            this.descriptionCommentButton.ClearComments();
            this.labelEditAutoCompleteCptCode.SelectedId = null;
        }

        /// <summary>
        /// Code and name are trimmed, and CptCodeId is null when the lookup has no selection.
        /// Description is not written here; DescriptionCommentButton_AfterSave saves it separately.
        /// The second argument is ignored.
        /// </summary>
        private void Save(BillingSensitivity entity, bool _)
        {
            entity.Code = this.textEditVceCode.Text.Trim();
            entity.Name = this.textEditName.Text.Trim();
            entity.CptCodeId = this.labelEditAutoCompleteCptCode.SelectedId;
        }

        /// <summary>
        /// AddComment appends without clearing first; clearing is left to ClearFields.
        /// SelectedAmount counts the groups linked to this sensitivity, so the button shows linked
        /// against total.
        /// </summary>
        private void Field_SpecificCatalog(BillingSensitivity field)
        {
            this.textEditVceCode.Text = field.Code.Trim();
            this.textEditName.Text = field.Name.Trim();
            this.descriptionCommentButton.AddComment(field.Description);
            this.labelEditAutoCompleteCptCode.SelectedId = field.CptCodeId;
            this.SelectMicrobiology.SelectedAmount = sensitivityService.GetAllAntibioticGroupBySensitivitiesId(field.Id).Count();
        }

        private void ShowButtons(object sender, EventArgs e)
        {
            this.descriptionCommentButton.SetAdornerVisible(true);
        }

        private void HideButtons(object sender, EventArgs e)
        {
            this.descriptionCommentButton.SetAdornerVisible(false);
        }

        /// <summary>
        /// Flow: require a selection, open the relation dialog seeded with the currently linked
        /// group ids, and on OK replace the links with the chosen ids. When the update returns true
        /// and billing is licensed, orders are marked for recalculation.
        /// </summary>
        private void SelectMicrobiology_ButtonClicked(object sender, EventArgs e)
        {
            if (!SelectedId.HasValue) return;
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(111607), false, false, ParentFormState.Unlocked);
            RelationDialog relationDialog = new RelationDialog();
            SplashHelper.CloseSplash(true);
            var relation = new AntibioticGroupAccessDbRelation() { Id = SelectedId.Value };
            // These ids preselect the already linked groups in the dialog.
            IEnumerable<AntibioticGroupDTO> AntiBotic = this.sensitivityService.GetAllAntibioticGroupBySensitivitiesId(SelectedId.Value);
            relation.ListIds = AntiBotic.Select(x => x.Id).ToList();
            IRelationEngine relationEngine = relationDialog.ShowBrowserForSource<AntibioticGroupDTO, AntibioticGroupForm>(
                relation,
                ResourceStrings.GetString2(17193),
                query => query
                    .SortBy(ConfigureGridColumns, ColumnSortOrder.Descending)
                    .ThenSortBy(ConfigureGridColumns, ColumnSortOrder.Descending),
                false);
            // Cancelling the dialog leaves the links and the count unchanged.
            if (WinFormsHelpers.ShowDialogTracked(relationDialog, this) == System.Windows.Forms.DialogResult.OK)
            {
                SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(245014), false, false, ParentFormState.Unlocked);
                var AntibioticGroupIds = relationEngine.GetIds();
                if (this.sensitivityService.UpdateAntibioticGroups(SelectedId.Value, AntibioticGroupIds))
                {
                    // A missing license setting skips the recalculation.
                    var licenseSetting = SettingsStore.LoadSetting<LIS.Services.Setting.LicenseSetting>();
                    if (licenseSetting != null)
                    {
                        if (licenseSetting.IsFeatureEnabled(LIS.Enums.LicenseModule.Billing))
                        {
                            using (MIVITIX.Core.BusinessLogic.Services.Billing.Charges.ChargeService chargeService = MIVITIX.LIS.Environment.GlobalConfiguration.Current.Services.Get<MIVITIX.Core.BusinessLogic.Interfaces.IProviderService>().Create<MIVITIX.Core.BusinessLogic.Services.Billing.Charges.ChargeService>())
                            {
                                chargeService.MarkOrderRecalculateBySensitivity(SelectedId.Value);
                            }
                        }
                    }
                }

                // Set from the dialog result even when the update returned false; choosing 3
                // groups gives SelectedAmount 3.
                this.SelectMicrobiology.SelectedAmount = AntibioticGroupIds.Length;
                SplashHelper.CloseSplash(true);
            }
        }

        /// <summary>
        /// Columns for the relation dialog's grid; the same method serves as both the primary and
        /// the secondary descending sort key.
        /// </summary>
        private static void ConfigureGridColumns(GridColumnConfigurator<AntibioticGroupDTO> columns) =>
            columns
                .AddEditableColumn<string>(x => x.Code, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                .AddEditableColumn<string>(x => x.Name, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                .AddEditableColumn<string>(x => x.ActiveDisplay, column => column.WithCaption(ResourceStrings.GetString2(13842)), null, null, null, null, false, Priority2.None, null, null, null, null, false);
    }
}
