/*
 * Lists billing additional fees in a grid and edits the selected one through a code field, a name
 * field, a multi-select CPT code picker and a comments button. LoadGrid wires the grid editor: a
 * loaded entity fills the editors, a saved row copies code and name back, validation checks the
 * three inputs, and separate callbacks write the selected CPT links through the fee service. The
 * description is edited through the comments button: before saving it is reloaded from the
 * service, after saving it is written on a worker thread under a splash screen. Two services live
 * as long as the form and are released in Dispose, while background work creates and disposes its
 * own.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Mask;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraSplashScreen;
using LIS.Express.Controls.AdvancedTextEdit;
using LIS.Express.Controls.AdvancedTextEdit.Enum;
using LIS.Express.Controls.ButtonComments;
using LIS.Express.Core.GridEntity2.Enum;
using LIS.Properties;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Interfaces.Services.Billing;
using MIVITIX.Core.BusinessLogic.Services.Billing;
using MIVITIX.Core.BusinessLogic.Services.Billing.CptCodes;
using MIVITIX.Core.DataTransferObjects.Billing.AdditionalFees;
using MIVITIX.Core.DataTransferObjects.Billing.CptCodes;
using MIVITIX.Core.Domain.Data.Entities.Billing.AdditionalFees;
using MIVITIX.LIS.Environment;

namespace App.Billing
{
    [Area(typeof(LocaleEntry43))]
    internal class AdditionalFeeForm : GridForm
    {
        private IContainer components;
        private MaskedTextEditor TxtName;
        private LabeledStatusBox SecondToggle;
        private LabeledStatusBox FirstToggle;
        private MultiSelectLookUp CptCodeGrid;
        private AdvancedTextEdit NameEdit;
        private CommentButton CommentsBox;
        /// <summary>
        /// Used on the UI thread for loading, CPT link inserts and description reads; disposed in
        /// Dispose.
        /// </summary>
        private readonly AditionalFeeService _aditionalFeeService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<AditionalFeeService>();
        /// <summary>
        /// Only read once, to supply the CPT lookup source, but kept until Dispose.
        /// </summary>
        private readonly CptCodeService cptCodeService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<CptCodeService>();

        #region Constructors

        /// <summary>
        /// Lets the caller choose which fee rows the grid shows.
        /// </summary>
        public AdditionalFeeForm(IQueryable<BillingAditionalFee> queryable)
        {
            InitializeComponent(queryable);
        }

        /// <summary>
        /// Shows every entity returned by GetAllEntities.
        /// </summary>
        public AdditionalFeeForm()
        {
            InitializeComponent(_aditionalFeeService.GetAllEntities());
        }

        /// <summary>
        /// Designer controls must exist before binding, because the binding and CPT setup refer to
        /// NameEdit, TxtName, CommentsBox and CptCodeGrid.
        /// </summary>
        private void InitializeComponent(IQueryable<BillingAditionalFee> queryable)
        {
            InitializeComponent();
            InitializeBinding(queryable);
            InitializeCptCodes();
            InitializeComment();
            Activated += ShowButtons;
            Deactivate += HideButtons;
        }

        private void InitializeBinding(IQueryable<BillingAditionalFee> queryable)
        {
            // Entities map to themselves, code is bound to NameEdit and name to TxtName, and rows
            // are projected into DTOs showing code, name and status with multi-select enabled.
            this.LoadGrid<BillingAditionalFee, AditionalFeeDTO>(_ => _, editor => editor
                    .AddHeaderControls(new Control[] { NameEdit })
                    .AddToolbarControls(new Control[] { CommentsBox })
                    .OnDtoLoaded(BindGridEntityOnAfterBinding)
                    .AddRowAction(ApplyToEntity)
                    .AddEventHandler(ClearControls, true)
                    .OnResultLoaded(ValidateEntity)
                    .OnEntityChanged(InsertCptCodes)
                    .AddChangeHandler(UpdateCptCodes)
                    .BindControl(entity => entity.Code, NameEdit, "", false, "", false, false)
                    .BindValue(entity => entity.Code, NameEdit, control => control.Text)
                    .BindValue(entity => entity.Name, TxtName, control => control.Text)
                    .OnCompleted(SetCptCodeGridEnabled)
                    .OnQueryBuilt(grid => grid
                        .BindRows(queryable, AditionalFeeService.Projection(), GridDataSourceType.FeedBack)
                        .WithMultiSelect(true)
                        .ConfigureColumn(dto => dto.Code, column => column.WithAutoSizeMode(DataGridViewAutoSizeColumnMode.DisplayedCells), null, null, null, false, Priority2.None, null, false)
                        .ConfigureColumn(dto => dto.Name, null, null, null, null, false, Priority2.None, null, false)
                        .ConfigureColumn(dto => dto.StatusFormatted, column => column.WithCaption(ResourceStrings.GetString2(13842)), null, null, null, false, Priority2.None, null, false)),
                null, false, true);
        }

        private void InitializeCptCodes()
        {
            var cptCodes = cptCodeService.GetAll();
            // The lookup lists every CPT code; picking one yields a link DTO with Quantity 1 and
            // both Id and BillingCptCodeId set to the CPT id, and a null pick stays null.
            CptCodeGrid
                .WithEditorType(typeof(CptCodeEditForm))
                .BindLookUp<M2MAditionalFeeCptCodeDTO, CptCodeDTO>(lookUp => lookUp
                        .WithSource(cptCodes, null, ResourceStrings.GetString2(82514))
                        .WithDisplayMember(ResourceStrings.GetString2(160931))
                        .WithValueMember(ResourceStrings.GetString2(82514))
                        .WithMultiSelect(true, GridMultiSelectMode.CheckBoxRowSelect)
                        .AddColumn(_ => _.Code, null, null, null, null)
                        .AddColumn(_ => _.ShortName, null, null, null, null)
                        .AddColumn(_ => _.ActiveDisplay, column => column.WithCaption(ResourceStrings.GetString2(13842)), null, null, null),
                    cptCode => cptCode != null
                        ? new M2MAditionalFeeCptCodeDTO
                        {
                            Id = cptCode.Id,
                            Code = cptCode.Code,
                            Name = cptCode.Name,
                            Quantity = 1,
                            BillingCptCodeId = cptCode.Id,
                            Active = cptCode.Active
                        }
                        : null)
                .BindSelection<M2MAditionalFeeCptCodeDTO>(grid => grid
                    .AddColumn(_ => _.Code, null, null, null, null)
                    .AddColumn(_ => _.Name, null, null, null, null)
                    .AddDisplayColumn(_ => _.Quantity, null, null, null, null));
            // Runs after both lookup and selection bindings are configured.
            CptCodeGrid.Reload();
        }

        private void InitializeComment()
        {
            var comment = CommentsBox.WithTypeComment(TypeComment.Description);
            CommentsBox.BeforeSave += CommentsBoxOnBeforeSave;
            CommentsBox.AfterSave += CommentsBoxOnAfterSave;
        }

        /// <summary>
        /// With no selected row nothing happens; otherwise the stored description replaces whatever
        /// comments the box holds, so editing starts from the saved value.
        /// </summary>
        private void CommentsBoxOnBeforeSave(object sender, EventArgs e)
        {
            if (SelectedId is null)
            {
                return;
            }

            var description = _aditionalFeeService.GetById(SelectedId.Value);
            CommentsBox.ClearComments();
            CommentsBox.AddComment(description.Description);
            CommentsBox.RefreshBadge();
        }

        /// <summary>
        /// The finally closes the splash even when the background update throws.
        /// </summary>
        private async void CommentsBoxOnAfterSave(object sender, EventArgs e)
        {
            if (SelectedId != null)
            {
                SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(251710), false, true, ParentFormState.Locked);
                try
                {
                    await Task.Run(() => this.UpdateDescription());
                }
                finally
                {
                    SplashHelper.CloseSplash(true);
                }
            }
        }

        #endregion

        #region Events

        /// <summary>
        /// Receives the flag passed by the grid editor's OnCompleted callback.
        /// </summary>
        private void SetCptCodeGridEnabled(bool enabled)
        {
            CptCodeGrid.Enabled = enabled;
        }

        /// <summary>
        /// Empties all four editors so the next entry starts blank.
        /// </summary>
        private void ClearControls(object sender, EventArgs e)
        {
            NameEdit.Clear();
            TxtName.ClearText();
            CommentsBox.ClearComments();
            CptCodeGrid.ClearSelection();
        }

        /// <summary>
        /// Only code and name are copied here; CPT links and the description are persisted by their
        /// own handlers, and isNew is not used.
        /// </summary>
        private void ApplyToEntity(BillingAditionalFee entity, bool isNew)
        {
            entity.Code = NameEdit.Text;
            entity.Name = TxtName.Text;
        }

        /// <summary>
        /// The comments box receives the entity's description, and the CPT selection is cleared
        /// before the stored links replace it.
        /// </summary>
        private void BindGridEntityOnAfterBinding(BillingAditionalFee entity)
        {
            NameEdit.Text = entity.Code;
            TxtName.Text = entity.Name;
            CommentsBox.AddComment(entity.Description);
            CptCodeGrid.ClearSelection();

            // Id is set to the CPT id, matching the lookup factory, so stored and newly picked
            // links key the same way; a link to CPT 7 with quantity 3 becomes Id 7,
            // BillingCptCodeId 7, Quantity 3. Each link's CptCode must be loaded.
            var x = entity.CptCodes.Select(s => new M2MAditionalFeeCptCodeDTO
            {
                Id = s.BillingCptCodeId,
                BillingAditionalFeeId = s.BillingAditionalFeeId,
                BillingCptCodeId = s.BillingCptCodeId,
                Code = s.CptCode.Code,
                Name = s.CptCode.Name,
                Quantity = s.Quantity,
                Active = s.Active
            }).ToList();
            CptCodeGrid.SelectedItems = x;
        }

        #endregion

        /// <summary>
        /// Services created on worker threads are disposed by their own using blocks, so only the
        /// two field services are released here.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                components?.Dispose();
                _aditionalFeeService?.Dispose();
                cptCodeService?.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// The comment adorner is visible only while this form is active.
        /// </summary>
        private void ShowButtons(object sender, EventArgs e)
        {
            CommentsBox.SetAdornerVisible(true);
        }

        private void HideButtons(object sender, EventArgs e)
        {
            CommentsBox.SetAdornerVisible(false);
        }

        #region CPT Code Grid Data

        /// <summary>
        /// SelectedItems is cast to List, as assigned when an entity is bound; each selected DTO is
        /// changed in place to carry entity.Id as it is when this runs.
        /// </summary>
        private void InsertCptCodes(BillingAditionalFee entity)
        {
            var cptCodes = (List<M2MAditionalFeeCptCodeDTO>)CptCodeGrid.SelectedItems;
            cptCodes.ForEach(w => w.BillingAditionalFeeId = entity.Id);
            _aditionalFeeService.InsertM2MAditionalFeeCptCode(cptCodes);
        }

        /// <summary>
        /// The selection is read on the UI thread before the worker starts, and the worker uses its
        /// own service instance; being async void, the caller does not wait for the update.
        /// </summary>
        private async void UpdateCptCodes(BillingAditionalFee entity)
        {
            var cptCodes = (List<M2MAditionalFeeCptCodeDTO>)CptCodeGrid.SelectedItems;
            await Task.Run(() =>
            {
                using (var aditionalFeeService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<AditionalFeeService>())
                {
                    aditionalFeeService.UpdateCptCodes(cptCodes, entity.Id);
                }
            });
        }

        /// <summary>
        /// Whitespace-only text counts as empty, and every check runs so all failing fields are
        /// flagged at once; the CPT check applies only when SelectedKeys is not null and then needs
        /// at least one selected link.
        /// </summary>
        private void ValidateEntity(ValidationState wrappBag)
        {
            if (TxtName.Text.Trim() == "")
            {
                SetFieldError(TxtName, ReviewStage.Submitted, Resources.RequiredFieldMessage, ErrorIconAlignment.MiddleRight);
                wrappBag.HasErrors = true;
            }

            if (NameEdit.Text.Trim() == "")
            {
                SetFieldError(NameEdit, ReviewStage.Submitted, Resources.RequiredFieldMessage, ErrorIconAlignment.MiddleRight);
                wrappBag.HasErrors = true;
            }

            if (CptCodeGrid.SelectedKeys != null)
            {
                if (!((List<M2MAditionalFeeCptCodeDTO>)CptCodeGrid.SelectedItems).Any())
                {
                    SetFieldError(CptCodeGrid, ReviewStage.Submitted, Resources.RequiredFieldMessage, ErrorIconAlignment.MiddleRight);
                    wrappBag.HasErrors = true;
                }
            }
        }

        #endregion

        /// <summary>
        /// Each added control is moved to child index 0 in turn, so CommentsBox, the last moved,
        /// ends up at the front.
        /// </summary>
        private void InitializeComponent()
        {
            TxtName = new MaskedTextEditor();
            FirstToggle = new LabeledStatusBox();
            SecondToggle = new LabeledStatusBox();
            CptCodeGrid = new MultiSelectLookUp();
            NameEdit = new AdvancedTextEdit();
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
            SuspendLayout();
            // 
            // topPanel
            // 
            topPanel.Controls.Add(CommentsBox);
            topPanel.Controls.Add(NameEdit);
            topPanel.Controls.Add(CptCodeGrid);
            topPanel.Controls.Add(SecondToggle);
            topPanel.Controls.Add(FirstToggle);
            topPanel.Controls.Add(TxtName);
            topPanel.MaximumSize = new Size(770, 3000);
            topPanel.MinimumSize = new Size(770, 284);
            topPanel.Size = new Size(770, 284);
            topPanel.Controls.SetChildIndex(rightPanel, 0);
            topPanel.Controls.SetChildIndex(TxtName, 0);
            topPanel.Controls.SetChildIndex(FirstToggle, 0);
            topPanel.Controls.SetChildIndex(SecondToggle, 0);
            topPanel.Controls.SetChildIndex(CptCodeGrid, 0);
            topPanel.Controls.SetChildIndex(NameEdit, 0);
            topPanel.Controls.SetChildIndex(CommentsBox, 0);
            // 
            // gridPanel
            // 
            gridPanel.Appearance.BackColor = Color.FromArgb(204, 204, 204);
            gridPanel.Appearance.Options.UseBackColor = true;
            gridPanel.Appearance.Options.UseBorderColor = true;
            gridPanel.Location = new Point(0, 288);
            gridPanel.Size = new Size(766, 300);
            // 
            // rightPanel
            // 
            rightPanel.Location = new Point(674, 0);
            rightPanel.Size = new Size(96, 284);
            // 
            // toolbarPanel
            // 
            toolbarPanel.Size = new Size(96, 171);
            // 
            // statusPanel
            // 
            statusPanel.Location = new Point(0, 171);
            statusPanel.Size = new Size(96, 113);
            // 
            // statusSwitcher
            // 
            statusSwitcher.Location = new Point(9, 12);
            // 
            // commandBar
            // 
            commandBar.Appearance.BackColor = SystemColors.ControlLightLight;
            commandBar.Appearance.Options.UseBackColor = true;
            commandBar.Location = new Point(9, 20);
            // 
            // reportGrid
            // 
            reportGrid.AutoSizeColumns = true;
            reportGrid.Size = new Size(766, 296);
            reportGrid.ShowFooter = true;
            // 
            // HeaderPanel
            // 
            HeaderPanel.Appearance.BackColor = Color.FromArgb(204, 204, 204);
            HeaderPanel.Appearance.Options.UseBackColor = true;
            HeaderPanel.Size = new Size(766, 4);
            // 
            // TxtName
            // 
            TxtName.DisabledForeColor = Color.Empty;
            TxtName.EditMask = "";
            TxtName.MaskKind = MaskType.None;
            TxtName.Location = new Point(74, 49);
            TxtName.Name = ResourceStrings.GetString2(163924);
            TxtName.ShowPlaceHolderChars = true;
            TxtName.Size = new Size(446, 20);
            TxtName.TabIndex = 1;
            // 
            // FirstToggle
            // 
            FirstToggle.LabelText = ResourceStrings.GetString2(160893);
            FirstToggle.Location = new Point(17, 22);
            FirstToggle.Name = ResourceStrings.GetString2(158997);
            FirstToggle.BadgeVisible = true;
            FirstToggle.Size = new Size(51, 21);
            FirstToggle.TabIndex = 48;
            FirstToggle.TabStop = false;
            // 
            // SecondToggle
            // 
            SecondToggle.LabelText = ResourceStrings.GetString2(160931);
            SecondToggle.Location = new Point(17, 51);
            SecondToggle.Name = ResourceStrings.GetString2(158894);
            SecondToggle.BadgeVisible = true;
            SecondToggle.Size = new Size(51, 21);
            SecondToggle.TabIndex = 49;
            SecondToggle.TabStop = false;
            // 
            // CptCodeGrid
            // 
            CptCodeGrid.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            CptCodeGrid.Caption = ResourceStrings.GetString2(297778);
            CptCodeGrid.DesignTimeElementType = null;
            CptCodeGrid.Location = new Point(7, 79);
            CptCodeGrid.Name = ResourceStrings.GetString2(251747);
            CptCodeGrid.RequiredVisible = true;
            CptCodeGrid.Size = new Size(513, 145);
            CptCodeGrid.TabIndex = 2;
            // 
            // NameEdit
            // 
            NameEdit.Format = TextFormat.Text;
            NameEdit.Location = new Point(74, 20);
            NameEdit.Name = ResourceStrings.GetString2(183360);
            NameEdit.Properties.CharacterCasing = CharacterCasing.Upper;
            NameEdit.Size = new Size(446, 20);
            NameEdit.TabIndex = 0;
            // 
            // CommentsBox
            // 
            CommentsBox.ButtonText = ResourceStrings.GetString2(105570);
            CommentsBox.Enabled = false;
            CommentsBox.Location = new Point(552, 20);
            CommentsBox.Name = ResourceStrings.GetString2(163857);
            CommentsBox.Size = new Size(106, 23);
            CommentsBox.TabIndex = 4;
            // 
            // AdditionalFeeForm
            // 
            Appearance.BackColor = Color.White;
            Appearance.ForeColor = Color.Black;
            Appearance.Options.UseBackColor = true;
            Appearance.Options.UseFont = true;
            Appearance.Options.UseForeColor = true;
            Appearance.Options.UseTextOptions = true;
            Appearance.TextOptions.HAlignment = HorzAlignment.Far;
            AutoScaleDimensions = new SizeF(6F, 13F);
            ClientSize = new Size(766, 588);
            MaximumSize = new Size(800, 3000);
            MinimumSize = new Size(800, 650);
            Name = ResourceStrings.GetString2(323326);
            Text = ResourceStrings.GetString2(19044);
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
            ResumeLayout(false);
        }

        #region Update Method

        /// <summary>
        /// Called on a worker thread after the comments box saves; CommentsBoxOnAfterSave has
        /// already checked that SelectedId is not null, and the comments box selection key is
        /// stored as the fee's description.
        /// </summary>
        private void UpdateDescription()
        {
            using (IAditionalFeeServices aditionalFeeService = GlobalConfiguration.Current.Services.Get<IProviderService>()
                                                                                   .Create<AditionalFeeServices>())
            {
                aditionalFeeService.UpdateAditionalFeeDescription(SelectedId.Value, CommentsBox.GetSelectionKey());
            }
        }

        #endregion
    }
}
