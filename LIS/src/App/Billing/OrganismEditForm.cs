/*
 * Lists organisms in a grid and edits the selected one. The header holds text editors, two flags,
 * a CPT-code lookup with quantities and an antibiotic-group lookup. The constructor hands LoadGrid
 * a set of callbacks: FormIoAction fills the editors from an entity, EntityAssigner copies them
 * back, ValidateDetails marks empty required text, and ResetControls blanks everything. Two
 * further callbacks, PermamentallyDeleteOrgQuantitativeLimits and UpdateOrganism, write the lookup
 * selections to link tables in their own units of work. UpdateOrganism also marks orders for
 * recalculation when a link set changed and billing is licensed. Comments are saved on their own
 * through the comment button's AfterSave event.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Linq.Expressions;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Mask;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraSplashScreen;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Interfaces.Services.Billing.CptCodes;
using MIVITIX.Core.BusinessLogic.Interfaces.Services.Results.Microbiology.Antibiotics;
using MIVITIX.Core.BusinessLogic.Services.Billing.Charges;
using MIVITIX.Core.BusinessLogic.Services.Billing.CptCodes;
using MIVITIX.Core.BusinessLogic.Services.Results.Microbiology.Antibiotics;
using MIVITIX.Core.BusinessLogic.Services.Results.Microbiology.Organisms;
using MIVITIX.Core.DataTransferObjects.Billing.CptCodes;
using MIVITIX.Core.DataTransferObjects.Results.Microbiology.Antibiotics;
using MIVITIX.Core.DataTransferObjects.Results.Microbiology.Organisms;
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Domain.Data.Entities.Billing.CptCodes;
using MIVITIX.Core.Domain.Data.Entities.Results.Microbiology.Antibiotics;
using MIVITIX.Core.Domain.Data.Entities.Results.Microbiology.Organisms;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.LIS.Environment;
using LIS.Services.Setting;
using LIS.Enums;

namespace App.Billing
{
    /// <summary>
    /// Form displays organism details for editing.
    /// </summary>
    [AreaAttribute(typeof(ResourceEntry61))]
    internal class OrganismEditForm : GridForm
    {
        #region Private Members

        /// <summary>
        /// Created in the constructor and assigned again in LoadGridData; Dispose releases
        /// whichever instance the field holds at that point.
        /// </summary>
        private ICptCodeService cptCodeService;
        /// <summary>
        /// Created in the constructor and assigned again in LoadGridDataCefAntibioticGroup; Dispose
        /// releases the instance held at that point.
        /// </summary>
        private IAntibioticGroupService antibioticGroupService;
        private System.ComponentModel.IContainer components;
        private MaskedTextEditor txtLongName;
        private DevExpress.XtraEditors.LabelControl lblAbbreviation;
        private LabeledStatusBox lblName;
        private LabeledStatusBox lblCode;
        /// <summary>
        /// Bound to CPT codes in LoadGridData. Its SelectedItems is read and written as a List of
        /// M2MBillingCptCodeOrganismDTO, one item per linked code, each with its own Quantity.
        /// </summary>
        private MultiSelectLookUp chklbControlAntibioticGroup;
        private LIS.Express.Controls.AdvancedTextEdit.AdvancedTextEdit txtCode;
        private LabeledStatusBox lblShortName;
        private MaskedTextEditor txtShortName;
        private MaskedTextEditor txtAbbreviation;
        private DevExpress.XtraEditors.CheckEdit chkboxExcludeEpidemiology;
        private DevExpress.XtraEditors.CheckEdit chkboxMDR;
        /// <summary>
        /// Antibiotic-group multi-select whose SelectedKeys are the ids of the groups linked to the
        /// organism.
        /// </summary>
        private MultiSelectLookUp cefAntibioticGroup;
        private CommentButton btnComments;

        #endregion Private Members

        #region Constructors

        /// <summary>
        /// Passes a null filter, so the grid lists every organism the repository returns.
        /// </summary>
        public OrganismEditForm()
            : this(null)
        {
        }

        /// <summary>
        /// spFilter is an expression rather than a delegate, so it is appended to the IQueryable in
        /// GetOrganisms and stays part of the query.
        /// </summary>
        public OrganismEditForm(Expression<Func<Organism, bool>> spFilter = null)
        {
            this.InitializeComponent();

            antibioticGroupService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<AntibioticGroupService>();
            cptCodeService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<CptCodeService>();

            // Runs inside the query, so only the listed columns are fetched. StatusFormatted turns
            // the flag into text, e.g. Active = true gives "Active" and false gives "Inactive".
            Func<IQueryable<Organism>, IQueryable<OrganismDTO>> projection = entities => entities
                .Select(entity => new OrganismDTO
                {
                    Id = entity.Id,
                    Code = entity.Code,
                    Name = entity.Name,
                    ShortName = entity.ShortName,
                    Active = entity.Active,
                    StatusFormatted = entity.Active ? "Active" : "Inactive"
                });
            // Without a filter the whole repository query is bound; with one, only the rows
            // matching spFilter reach the grid.
            var organisms = spFilter == null ? GetOrganisms() : GetOrganisms().Where(spFilter);

            // Code is bound twice: BindControl ties the column to txtCode, and BindValue reads
            // txtCode.Text back. Name and ShortName are bound only through BindValue; Abbreviation
            // and both flags travel only through FormIoAction and EntityAssigner.
            this.LoadGrid<Organism, OrganismDTO>(query => query, editor => editor
                    .AddHeaderControls(new Control[] { txtCode })
                    .AddToolbarControls(new Control[] { btnComments })
                    .OnDtoLoaded(FormIoAction)
                    .AddRowAction(EntityAssigner)
                    .AddEventHandler(ResetControls, true)
                    .OnResultLoaded(ValidateDetails)
                    .OnEntityChanged(PermamentallyDeleteOrgQuantitativeLimits)
                    .AddChangeHandler(UpdateOrganism)
                    .BindControl(c => c.Code, txtCode, "", false, "", false, false)
                    .BindValue<string, LIS.Express.Controls.AdvancedTextEdit.AdvancedTextEdit>(c => c.Code, txtCode, c => c.Text)
                    .BindValue<string, MaskedTextEditor>(c => c.Name, txtLongName, c => c.Text)
                    .BindValue<string, MaskedTextEditor>(c => c.ShortName, txtShortName, c => c.Text)
                    .OnQueryBuilt(grid => grid
                        .BindRows(organisms, projection, LIS.Express.Core.GridEntity2.Enum.GridDataSourceType.FeedBack)
                        .WithMultiSelect(true)
                        .ConfigureColumn(c => c.Code, column => column.WithAutoSizeMode(DataGridViewAutoSizeColumnMode.DisplayedCells), null, null, null, false, Priority2.None, null, false)
                        .ConfigureColumn(c => c.Name, null, null, null, null, false, Priority2.None, null, false)
                        .ConfigureColumn(c => c.ShortName, null, null, null, null, false, Priority2.None, null, false)
                        .ConfigureColumn(c => c.StatusFormatted, column => column.WithCaption("Active"), null, null, null, false, Priority2.None, null, false)),
                null, false, true);

            // Both lookups are configured and reloaded here, after LoadGrid has registered
            // FormIoAction, which later writes their selections.
            LoadGridData();
            LoadGridDataCefAntibioticGroup();

            // Marks the button as a plain comment type before any organism is loaded into it.
            btnComments.WithTypeComment(LIS.Express.Controls.ButtonComments.TypeComment.Comment);

            // The comment adorner is shown only while this form is the active window and hidden
            // again on Deactivate.
            this.Activated += Organisms_Activated;
            this.Deactivate += Organisms_Deactivate;

            // Comments bypass the grid's save path and are written by ButtonComments_OnSaveClick
            // whenever the button finishes its own save.
            btnComments.AfterSave += ButtonComments_OnSaveClick;
        }

        /// <summary>
        /// Needs a selected grid row, since SelectedId.Value is read without a check. It reloads
        /// that organism in a fresh unit of work, stores the button's selection key in Comments and
        /// commits, with a locked splash shown for the whole time.
        /// </summary>
        private void ButtonComments_OnSaveClick(object sender, EventArgs e)
        {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(251710), false, true, ParentFormState.Locked);

            using (var uow = GlobalConfiguration.Current.Services.Get<ISqlProviderService>().Create())
            {
                var entity = uow.GetRepository<Organism>().GetById(SelectedId.Value);

                entity.Comments = btnComments.GetSelectionKey();

                uow.Update(entity);
                var isSaved = uow.Commit(true);
            }

            SplashHelper.CloseSplash(true);
        }

        /// <summary>
        /// Registered via OnEntityChanged. In one unit of work it inserts one link row per selected
        /// CPT item, carrying that item's quantity, adds every selected antibiotic group to the
        /// organism's collection, and then commits once.
        /// </summary>
        private void PermamentallyDeleteOrgQuantitativeLimits(Organism organism)
        {
            using (var UoW = GlobalConfiguration.Current.Services.Get<ISqlProviderService>().Create())
            {
                var org = UoW.GetRepository<Organism>().GetById(organism.Id);
                // The cast requires SelectedItems to be a List of M2MBillingCptCodeOrganismDTO;
                // any other list type throws InvalidCastException.
                foreach (var mch2Ante in (List<M2MBillingCptCodeOrganismDTO>)chklbControlAntibioticGroup.SelectedItems)
                {
                    var orgQuatLimit = new M2MBillingCptCodeOrganism
                    {
                        OrganismId = organism.Id,
                        BillingCptCodeId = mch2Ante.BillingCptCodeId,
                        Quantity = mch2Ante.Quantity
                    };
                    UoW.GetRepository<M2MBillingCptCodeOrganism>().Insert(orgQuatLimit);
                }
                // Loads the groups whose ids are in cefAntibioticGroup.SelectedKeys and
                // materialises them before changing the tracked organism.
                foreach (var ac in UoW.GetRepository<AntibioticGroup>().GetById(cefAntibioticGroup.SelectedKeys, false, 1000).ToList())
                {
                    org.AntibioticGroups.Add(ac);
                }

                UoW.Commit(true);
            }
        }

        /// <summary>
        /// Registered via AddChangeHandler. It hands both selections to the services, which report
        /// with a bool whether anything changed; the three services are disposed by the nested
        /// using blocks.
        /// </summary>
        private void UpdateOrganism(Organism organism)
        {
            using (var organismQuantitativeLimitService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<M2MBillingCptCodeOrganismService>())
            {
                using (var orgService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<OrganismService>())
                {
                    using (var chargeService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<ChargeService>())
                    {
                        var mch2Antes = (List<M2MBillingCptCodeOrganismDTO>)chklbControlAntibioticGroup.SelectedItems;
                        var orgA = organismQuantitativeLimitService.Update(mch2Antes, organism.Id);
                        var orgB = orgService.UpdateAntibioticGroups(cefAntibioticGroup.SelectedKeys, organism.Id);

                        // Either change is enough. For example, if only the antibiotic groups
                        // differ, orgA is false and orgB is true, so the billing check still runs.
                        if (orgA || orgB) // organism has been updated
                        {
                            // check for license
                            var licenseSetting = SettingsStore.LoadSetting<LicenseSetting>();
                            // A missing license setting is handled like a disabled billing
                            // feature, so no orders are marked.
                            if (licenseSetting != null && licenseSetting.IsFeatureEnabled(LicenseModule.Billing))
                            {
                                // Marks the orders tied to this organism for charge recalculation.
                                chargeService.MarkOrderRecalculateByOrganism(organism.Id);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The three checks run independently, so every empty field gets its own error icon in one
        /// pass. Whitespace-only text counts as empty, and Abbreviation is not checked.
        /// </summary>
        private void ValidateDetails(ValidationState baseValidateProvider)
        {
            if (string.IsNullOrWhiteSpace(txtLongName.Text))
            {
                SetFieldError(txtLongName, ReviewStage.Submitted, LIS.Properties.Resources.RequiredFieldMessage, ErrorIconAlignment.MiddleRight);
                baseValidateProvider.HasErrors = true;
            }

            if (string.IsNullOrWhiteSpace(txtCode.Text))
            {
                SetFieldError(txtCode, ReviewStage.Submitted, LIS.Properties.Resources.RequiredFieldMessage, ErrorIconAlignment.MiddleRight);
                baseValidateProvider.HasErrors = true;
            }

            if (string.IsNullOrWhiteSpace(txtShortName.Text))
            {
                SetFieldError(txtShortName, ReviewStage.Submitted, LIS.Properties.Resources.RequiredFieldMessage, ErrorIconAlignment.MiddleRight);
                baseValidateProvider.HasErrors = true;
            }
        }

        /// <summary>
        /// Registered through AddEventHandler. It clears every editor, both lookup selections and
        /// both flags, so no values are carried over from the last record.
        /// </summary>
        private void ResetControls(object sender, EventArgs e)
        {
            txtCode.Clear();
            txtLongName.ClearText();
            txtShortName.ClearText();
            txtAbbreviation.ClearText();
            btnComments.ClearComments();
            chklbControlAntibioticGroup.ClearSelection();
            cefAntibioticGroup.ClearSelection();
            chkboxExcludeEpidemiology.Checked = false;
            chkboxMDR.Checked = false;
        }

        /// <summary>
        /// Copies the editors into the entity the same way for new and existing rows; isNew is not
        /// read, and the text is stored without trimming.
        /// </summary>
        private void EntityAssigner(Organism entity, bool isNew)
        {
            entity.Code = txtCode.Text;
            entity.Name = txtLongName.Text;
            entity.ShortName = txtShortName.Text;
            entity.Abbreviation = txtAbbreviation.Text;
            entity.ExcludeFromEpidemiology = chkboxExcludeEpidemiology.Checked;
            entity.MultiDrugResistant = chkboxMDR.Checked;
        }

        /// <summary>
        /// Loads a selected entity into the header. Code, Name, ShortName and Abbreviation are each
        /// trimmed, so all four must be non-null.
        /// </summary>
        private void FormIoAction(Organism entity)
        {
            var organism = new
            {
                entity
            };
            txtCode.Text = organism.entity.Code.Trim();
            txtLongName.Text = organism.entity.Name.Trim();
            txtShortName.Text = organism.entity.ShortName.Trim();
            txtAbbreviation.Text = organism.entity.Abbreviation.Trim();
            btnComments.AddComment(organism.entity.Comments);
            chkboxExcludeEpidemiology.Checked = organism.entity.ExcludeFromEpidemiology;
            chkboxMDR.Checked = organism.entity.MultiDrugResistant;
            // The old selection is cleared before the link rows are read, so nothing from the last
            // organism stays while the query runs.
            chklbControlAntibioticGroup.ClearSelection();

            // Id is set to the CPT code id, as in the converter in LoadGridData, so loaded items
            // and newly picked ones are keyed the same way.
            var mch2AnteDto = new List<M2MBillingCptCodeOrganismDTO>();
            using (var uow = GlobalConfiguration.Current.Services.Get<ISqlProviderService>().Create())
            {
                // Link rows are filtered to this organism, and CptCode is read while the unit of
                // work is still open.
                foreach (var mch2Ante in uow.GetRepository<M2MBillingCptCodeOrganism>().GetAll(false).Where(b => b.OrganismId == organism.entity.Id))
                {
                    var mch2AnteDtoT = new M2MBillingCptCodeOrganismDTO
                    {
                        Id = mch2Ante.BillingCptCodeId,
                        OrganismId = mch2Ante.OrganismId,
                        BillingCptCodeId = mch2Ante.BillingCptCodeId,
                        Code = mch2Ante.CptCode.Code,
                        Name = mch2Ante.CptCode.Name,
                        Quantity = mch2Ante.Quantity,
                        Active = mch2Ante.Active
                    };
                    mch2AnteDto.Add(mch2AnteDtoT);
                }
            }
            // Assigning the full list replaces the selection at once, quantities included.
            chklbControlAntibioticGroup.SelectedItems = mch2AnteDto;

            // The group selection is cleared and then replaced by the ids taken from the entity's
            // AntibioticGroups collection.
            cefAntibioticGroup.ClearSelection();
            var antibioticGroupEntities = new List<int>();
            // get antibiotic groups
            foreach (var antibioticEntity in organism.entity.AntibioticGroups)
            {
                antibioticGroupEntities.Add(antibioticEntity.Id);
            }

            cefAntibioticGroup.SelectedKeys = antibioticGroupEntities;
        }

        /// <summary>
        /// The unit of work is created without a using block, so the returned query stays open for
        /// the grid. Any exception while building it yields null.
        /// </summary>
        private IQueryable<Organism> GetOrganisms()
        {
            try
            {
                return GlobalConfiguration.Current.Services.Get<ISqlProviderService>().Create().GetRepository<Organism>().GetAll(false);
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Binds the CPT lookup. Picked codes are converted to link DTOs, and the selection grid
        /// shows each item's Code, Name and Quantity.
        /// </summary>
        private void LoadGridData()
        {
            cptCodeService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<CptCodeService>();
            var providerSkuDtos = cptCodeService.GetAll();

            var res = chklbControlAntibioticGroup
                .WithCaption(ResourceStrings.GetString2(245946))
                .WithEditorType(typeof(CptCodeEditForm))
                .BindLookUp<M2MBillingCptCodeOrganismDTO, CptCodeDTO>(
                    b => b.WithSource(providerSkuDtos, null, ResourceStrings.GetString2(82514))
                        .WithDisplayMember(ResourceStrings.GetString2(160931))
                        .WithValueMember(ResourceStrings.GetString2(82514))
                        .WithMultiSelect(true, GridMultiSelectMode.CheckBoxRowSelect)
                        .AddColumn(element => element.Code, null, null, null, null)
                        .AddColumn(element => element.Name, null, null, null, null)
                        .AddColumn(element => element.ActiveDisplay, column => column.WithCaption("Active"), null, null, null),
                    cptCode =>
                    {
                        // A newly picked code starts with Quantity 1. For example, code id 7
                        // becomes a DTO with Id 7, BillingCptCodeId 7 and Quantity 1. A null pick
                        // yields null.
                        if (cptCode != null)
                        {
                            return new M2MBillingCptCodeOrganismDTO { Id = cptCode.Id, Code = cptCode.Code, Name = cptCode.Name, Quantity = 1, BillingCptCodeId = cptCode.Id, Active = cptCode.Active };
                        }
                        return null;
                    })
                .BindSelection<M2MBillingCptCodeOrganismDTO>(grid => grid
                    .AddColumn(element => element.Code, null, null, null, null)
                    .AddColumn(element => element.Name, null, null, null, null)
                    .AddDisplayColumn(element => element.Quantity, null, null, null, null));

            // Reload applies the binding above to the control.
            chklbControlAntibioticGroup.Reload();
        }

        /// <summary>
        /// Binds the antibiotic-group lookup the same way as LoadGridData, with no quantity column.
        /// Picked groups are copied into new AntibioticGroupDTO values.
        /// </summary>
        private void LoadGridDataCefAntibioticGroup()
        {
            antibioticGroupService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<AntibioticGroupService>();
            var providerSkuDtos = antibioticGroupService.GetAll();

            var res = cefAntibioticGroup
                .WithCaption(ResourceStrings.GetString2(17193))
                .WithEditorType(typeof(AntibioticGroupForm))
                .BindLookUp<AntibioticGroupDTO, AntibioticGroupDTO>(
                    b => b.WithSource(providerSkuDtos, null, ResourceStrings.GetString2(82514))
                        .WithDisplayMember(ResourceStrings.GetString2(160931))
                        .WithValueMember(ResourceStrings.GetString2(82514))
                        .WithMultiSelect(true, GridMultiSelectMode.CheckBoxRowSelect)
                        .AddColumn(element => element.Code, null, null, null, null)
                        .AddColumn(element => element.Name, null, null, null, null)
                        .AddColumn(element => element.ActiveDisplay, column => column.WithCaption("Active"), null, null, null),
                    group =>
                    {
                        if (group != null)
                        {
                            return new AntibioticGroupDTO { Id = group.Id, Code = group.Code, Name = group.Name, Active = group.Active };
                        }
                        return null;
                    })
                .BindSelection<AntibioticGroupDTO>(grid => grid
                    .AddColumn(element => element.Code, null, null, null, null)
                    .AddColumn(element => element.Name, null, null, null, null));

            cefAntibioticGroup.Reload();
        }

        /// <summary>
        /// Shows the comment adorner while this form is active.
        /// </summary>
        private void Organisms_Activated(object sender, EventArgs e)
        {
            btnComments.SetAdornerVisible(true);
        }

        /// <summary>
        /// Hides the comment adorner when the form loses activation.
        /// </summary>
        private void Organisms_Deactivate(object sender, EventArgs e)
        {
            btnComments.SetAdornerVisible(false);
        }

        /// <summary>
        /// Clean up all the resources that are being used by the designer
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
                antibioticGroupService?.Dispose();
                cptCodeService?.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: builds the header editors, lookups, flags and comment button, places
        /// them on topPanel and sets their sizes and tab order.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OrganismEditForm));
            this.txtLongName = new MaskedTextEditor();
            this.lblAbbreviation = new DevExpress.XtraEditors.LabelControl();
            this.lblCode = new LabeledStatusBox();
            this.lblName = new LabeledStatusBox();
            this.chklbControlAntibioticGroup = new MultiSelectLookUp();
            this.txtCode = new LIS.Express.Controls.AdvancedTextEdit.AdvancedTextEdit();
            this.lblShortName = new LabeledStatusBox();
            this.txtShortName = new MaskedTextEditor();
            this.txtAbbreviation = new MaskedTextEditor();
            this.chkboxExcludeEpidemiology = new DevExpress.XtraEditors.CheckEdit();
            this.chkboxMDR = new DevExpress.XtraEditors.CheckEdit();
            this.cefAntibioticGroup = new MultiSelectLookUp();
            this.btnComments = new CommentButton();
            ((System.ComponentModel.ISupportInitialize)(this.topPanel)).BeginInit();
            this.topPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridPanel)).BeginInit();
            this.gridPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.rightPanel)).BeginInit();
            this.rightPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.toolbarPanel)).BeginInit();
            this.toolbarPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.statusPanel)).BeginInit();
            this.statusPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.RequiredErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.RecommendedErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.HeaderPanel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCode.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkboxExcludeEpidemiology.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkboxMDR.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // topPanel
            // 
            this.topPanel.Controls.Add(this.btnComments);
            this.topPanel.Controls.Add(this.cefAntibioticGroup);
            this.topPanel.Controls.Add(this.chkboxMDR);
            this.topPanel.Controls.Add(this.chkboxExcludeEpidemiology);
            this.topPanel.Controls.Add(this.txtAbbreviation);
            this.topPanel.Controls.Add(this.txtShortName);
            this.topPanel.Controls.Add(this.lblShortName);
            this.topPanel.Controls.Add(this.txtCode);
            this.topPanel.Controls.Add(this.chklbControlAntibioticGroup);
            this.topPanel.Controls.Add(this.lblName);
            this.topPanel.Controls.Add(this.lblCode);
            this.topPanel.Controls.Add(this.lblAbbreviation);
            this.topPanel.Controls.Add(this.txtLongName);
            this.topPanel.Size = new System.Drawing.Size(1000, 298);
            this.topPanel.Controls.SetChildIndex(this.rightPanel, 0);
            this.topPanel.Controls.SetChildIndex(this.txtLongName, 0);
            this.topPanel.Controls.SetChildIndex(this.lblAbbreviation, 0);
            this.topPanel.Controls.SetChildIndex(this.lblCode, 0);
            this.topPanel.Controls.SetChildIndex(this.lblName, 0);
            this.topPanel.Controls.SetChildIndex(this.chklbControlAntibioticGroup, 0);
            this.topPanel.Controls.SetChildIndex(this.txtCode, 0);
            this.topPanel.Controls.SetChildIndex(this.lblShortName, 0);
            this.topPanel.Controls.SetChildIndex(this.txtShortName, 0);
            this.topPanel.Controls.SetChildIndex(this.txtAbbreviation, 0);
            this.topPanel.Controls.SetChildIndex(this.chkboxExcludeEpidemiology, 0);
            this.topPanel.Controls.SetChildIndex(this.chkboxMDR, 0);
            this.topPanel.Controls.SetChildIndex(this.cefAntibioticGroup, 0);
            this.topPanel.Controls.SetChildIndex(this.btnComments, 0);
            // 
            // gridPanel
            // 
            this.gridPanel.Appearance.BackColor = System.Drawing.Color.FromArgb(204, 204, 204);
            this.gridPanel.Appearance.Options.UseBackColor = true;
            this.gridPanel.Appearance.Options.UseBorderColor = true;
            this.gridPanel.Location = new System.Drawing.Point(0, 302);
            this.gridPanel.Size = new System.Drawing.Size(1000, 336);
            // 
            // rightPanel
            // 
            this.rightPanel.Location = new System.Drawing.Point(911, 0);
            this.rightPanel.Size = new System.Drawing.Size(89, 298);
            // 
            // toolbarPanel
            // 
            this.toolbarPanel.Size = new System.Drawing.Size(89, 171);
            // 
            // statusPanel
            // 
            this.statusPanel.Location = new System.Drawing.Point(0, 171);
            this.statusPanel.Size = new System.Drawing.Size(89, 127);
            // 
            // statusSwitcher
            // 
            this.statusSwitcher.Location = new System.Drawing.Point(9, 12);
            // 
            // commandBar
            // 
            this.commandBar.Appearance.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.commandBar.Appearance.Options.UseBackColor = true;
            this.commandBar.Location = new System.Drawing.Point(9, 20);
            // 
            // reportGrid
            // 
            this.reportGrid.AutoSizeColumns = true;
            this.reportGrid.Size = new System.Drawing.Size(1000, 332);
            this.reportGrid.ShowFooter = true;
            // 
            // HeaderPanel
            // 
            this.HeaderPanel.Appearance.BackColor = System.Drawing.Color.FromArgb(204, 204, 204);
            this.HeaderPanel.Appearance.Options.UseBackColor = true;
            this.HeaderPanel.Size = new System.Drawing.Size(1000, 4);
            // 
            // txtLongName
            // 
            this.txtLongName.DisabledForeColor = System.Drawing.Color.Empty;
            this.txtLongName.EditMask = "";
            this.txtLongName.MaskKind = MaskType.None;
            this.txtLongName.Location = new System.Drawing.Point(471, 21);
            this.txtLongName.Name = ResourceStrings.GetString2(163924);
            this.txtLongName.ShowPlaceHolderChars = true;
            this.txtLongName.Size = new System.Drawing.Size(288, 20);
            this.txtLongName.TabIndex = 1;
            // 
            // lblAbbreviation
            // 
            this.lblAbbreviation.Appearance.FontSizeDelta = 1;
            this.lblAbbreviation.Appearance.Options.UseFont = true;
            this.lblAbbreviation.Location = new System.Drawing.Point(393, 51);
            this.lblAbbreviation.Name = ResourceStrings.GetString2(160096);
            this.lblAbbreviation.Size = new System.Drawing.Size(68, 14);
            this.lblAbbreviation.TabIndex = 47;
            this.lblAbbreviation.Text = ResourceStrings.GetString2(251186);
            // 
            // lblCode
            // 
            this.lblCode.LabelText = ResourceStrings.GetString2(160893);
            this.lblCode.Location = new System.Drawing.Point(10, 23);
            this.lblCode.Name = ResourceStrings.GetString2(158997);
            this.lblCode.BadgeVisible = true;
            this.lblCode.Size = new System.Drawing.Size(51, 21);
            this.lblCode.TabIndex = 48;
            this.lblCode.TabStop = false;
            this.lblCode.LabelUseMnemonic = false;
            // 
            // lblName
            // 
            this.lblName.LabelText = ResourceStrings.GetString2(160931);
            this.lblName.Location = new System.Drawing.Point(393, 23);
            this.lblName.Name = ResourceStrings.GetString2(158894);
            this.lblName.BadgeVisible = true;
            this.lblName.Size = new System.Drawing.Size(51, 21);
            this.lblName.TabIndex = 49;
            this.lblName.TabStop = false;
            this.lblName.LabelUseMnemonic = false;
            // 
            // chklbControlAntibioticGroup
            // 
            this.chklbControlAntibioticGroup.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.chklbControlAntibioticGroup.Caption = "";
            this.chklbControlAntibioticGroup.DesignTimeElementType = null;
            this.chklbControlAntibioticGroup.Location = new System.Drawing.Point(10, 132);
            this.chklbControlAntibioticGroup.Name = ResourceStrings.GetString2(251747);
            this.chklbControlAntibioticGroup.RequiredVisible = true;
            this.chklbControlAntibioticGroup.Size = new System.Drawing.Size(366, 138);
            this.chklbControlAntibioticGroup.TabIndex = 7;
            // 
            // txtCode
            // 
            this.txtCode.Format = LIS.Express.Controls.AdvancedTextEdit.Enum.TextFormat.Text;
            this.txtCode.Location = new System.Drawing.Point(88, 21);
            this.txtCode.Name = ResourceStrings.GetString2(183360);
            this.txtCode.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtCode.SaveLiteral = true;
            this.txtCode.Size = new System.Drawing.Size(288, 20);
            this.txtCode.TabIndex = 0;
            // 
            // lblShortName
            // 
            this.lblShortName.Appearance.FontSizeDelta = 1;
            this.lblShortName.Appearance.Options.UseFont = true;
            this.lblShortName.LabelText = ResourceStrings.GetString2(251262);
            this.lblShortName.Location = new System.Drawing.Point(10, 50);
            this.lblShortName.Name = ResourceStrings.GetString2(160634);
            this.lblShortName.BadgeVisible = true;
            this.lblShortName.Size = new System.Drawing.Size(82, 15);
            this.lblShortName.TabIndex = 50;
            this.lblShortName.TabStop = false;
            this.lblShortName.LabelUseMnemonic = false;
            // 
            // txtShortName
            // 
            this.txtShortName.DisabledForeColor = System.Drawing.Color.Empty;
            this.txtShortName.EditMask = "";
            this.txtShortName.MaskKind = MaskType.None;
            this.txtShortName.Location = new System.Drawing.Point(88, 47);
            this.txtShortName.Name = ResourceStrings.GetString2(251224);
            this.txtShortName.ShowPlaceHolderChars = true;
            this.txtShortName.Size = new System.Drawing.Size(288, 20);
            this.txtShortName.TabIndex = 2;
            // 
            // txtAbbreviation
            // 
            this.txtAbbreviation.DisabledForeColor = System.Drawing.Color.Empty;
            this.txtAbbreviation.EditMask = "";
            this.txtAbbreviation.MaskKind = MaskType.None;
            this.txtAbbreviation.Location = new System.Drawing.Point(471, 47);
            this.txtAbbreviation.Name = ResourceStrings.GetString2(251416);
            this.txtAbbreviation.ShowPlaceHolderChars = true;
            this.txtAbbreviation.Size = new System.Drawing.Size(288, 20);
            this.txtAbbreviation.TabIndex = 3;
            // 
            // chkboxExcludeEpidemiology
            // 
            this.chkboxExcludeEpidemiology.Location = new System.Drawing.Point(88, 73);
            this.chkboxExcludeEpidemiology.Name = ResourceStrings.GetString2(251770);
            this.chkboxExcludeEpidemiology.Properties.Appearance.FontSizeDelta = 1;
            this.chkboxExcludeEpidemiology.Properties.Appearance.Options.UseFont = true;
            this.chkboxExcludeEpidemiology.Properties.Caption = ResourceStrings.GetString2(251785);
            this.chkboxExcludeEpidemiology.Size = new System.Drawing.Size(262, 20);
            this.chkboxExcludeEpidemiology.TabIndex = 4;
            // 
            // chkboxMDR
            // 
            this.chkboxMDR.Location = new System.Drawing.Point(88, 95);
            this.chkboxMDR.Name = ResourceStrings.GetString2(251852);
            this.chkboxMDR.Properties.Appearance.FontSizeDelta = 1;
            this.chkboxMDR.Properties.Appearance.Options.UseFont = true;
            this.chkboxMDR.Properties.Caption = ResourceStrings.GetString2(251871);
            this.chkboxMDR.Size = new System.Drawing.Size(262, 20);
            this.chkboxMDR.TabIndex = 5;
            // 
            // cefAntibioticGroup
            // 
            this.cefAntibioticGroup.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.cefAntibioticGroup.Caption = "";
            this.cefAntibioticGroup.DesignTimeElementType = null;
            this.cefAntibioticGroup.Location = new System.Drawing.Point(393, 132);
            this.cefAntibioticGroup.Name = ResourceStrings.GetString2(251944);
            this.cefAntibioticGroup.Size = new System.Drawing.Size(366, 138);
            this.cefAntibioticGroup.TabIndex = 8;
            // 
            // btnComments
            // 
            this.btnComments.ButtonText = ResourceStrings.GetString2(17804);
            this.btnComments.Enabled = false;
            this.btnComments.Location = new System.Drawing.Point(784, 20);
            this.btnComments.Name = ResourceStrings.GetString2(163857);
            this.btnComments.Size = new System.Drawing.Size(121, 23);
            this.btnComments.TabIndex = 51;
            this.btnComments.UseAsyncLoad = false;
            // 
            // OrganismEditForm
            // 
            this.Appearance.BackColor = System.Drawing.Color.White;
            this.Appearance.ForeColor = System.Drawing.Color.Black;
            this.Appearance.Options.UseBackColor = true;
            this.Appearance.Options.UseFont = true;
            this.Appearance.Options.UseForeColor = true;
            this.Appearance.Options.UseTextOptions = true;
            this.Appearance.TextOptions.HAlignment = HorzAlignment.Far;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(1000, 638);
            this.IconOptions.Icon = ((System.Drawing.Icon)(resources.GetObject(ResourceStrings.GetString2(251981))));
            this.IconOptions.ShowIcon = false;
            this.MaximumSize = new System.Drawing.Size(1002, 3000);
            this.MinimumSize = new System.Drawing.Size(1002, 670);
            this.Name = ResourceStrings.GetString2(252040);
            this.Text = ResourceStrings.GetString2(51379);
            ((System.ComponentModel.ISupportInitialize)(this.topPanel)).EndInit();
            this.topPanel.ResumeLayout(false);
            this.topPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridPanel)).EndInit();
            this.gridPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.rightPanel)).EndInit();
            this.rightPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.toolbarPanel)).EndInit();
            this.toolbarPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.statusPanel)).EndInit();
            this.statusPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.RequiredErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.RecommendedErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.HeaderPanel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCode.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkboxExcludeEpidemiology.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkboxMDR.Properties)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion Constructors
    }
}
