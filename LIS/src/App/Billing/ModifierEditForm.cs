/*
 * Provides a WinForms edit form for billing modifiers, built on a grid base class. The constructor
 * first creates the designer controls, then registers an entity editor and a grid, then wires the
 * comments button. The editor handlers copy a selected BillingModifier's code and name into the
 * text boxes and back, clear the boxes for a new entity, and flag empty fields during validation.
 * The grid shows the entities returned by the form's service, projected to ModifierDTO with a
 * status text. The description is edited through the comments button, which reloads the stored
 * text before a save and writes the new text back afterwards.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraSplashScreen;
using LIS.Express.Controls.ButtonComments;
using LIS.Express.Core.GridEntity2.Enum;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.Billing;
using MIVITIX.Core.Domain.Data.Entities.Billing;
using MIVITIX.Core.DataTransferObjects.Billing;
using MIVITIX.LIS.Environment;

namespace App.Billing;

[Area(typeof(LocaleEntry36))]
internal class ModifierEditForm : GridForm
{
    public ModifierEditForm()
    {
        // This must run first, because the grid, editor and binding setup all reference txtCode,
        // txtName and CommentsBox, which it creates.
        InitializeComponent();
        InitializeGrid();
        InitializeBinding();
        // These two handlers keep the comments adorner visible only while this form is the active
        // window.
        Activated += ShowButtons;
        Deactivate += HideButtons;
    }

    private void InitializeBinding()
    {
        CommentsBox.WithTypeComment(TypeComment.Description);
        CommentsBox.BeforeSave += SaveDescription;
        CommentsBox.AfterSave += UpdateDescription;
    }

    private void InitializeGrid()
    {
        LoadGrid<BillingModifier, ModifierDTO>(query => query, ConfigureEditor, null, false, true);
    }

    private void ConfigureEditor(EntityEditor<BillingModifier, ModifierDTO> editor)
    {
        // The handlers registered here fill the text boxes and comments from an entity, copy the
        // text boxes back onto an entity, clear the controls for a new entity, and validate the
        // required fields.
        editor.AddHeaderControls(new Control[] { txtCode })
            .AddToolbarControls(new Control[] { CommentsBox })
            .OnDtoLoaded(OnMapDtoTo)
            .AddRowAction(OnMapDtoFrom)
            .AddEventHandler(OnNewEntity, true)
            .OnResultLoaded(OnValidateEntity)
            .BindValue<string, LIS.Express.Controls.AdvancedTextEdit.AdvancedTextEdit>(entity => entity.Code, txtCode, control => control.Text)
            .BindValue<string, LIS.Express.Controls.AdvancedTextEdit.AdvancedTextEdit>(entity => entity.Name, txtName, control => control.Text)
            .BindControl(entity => entity.Code, txtCode, "", false, "", false, false)
            .OnQueryBuilt(ConfigureGrid);
    }

    private void ConfigureGrid(EntityGrid<BillingModifier, ModifierDTO> grid)
    {
        // Rows come from the form-level entityService and pass through ProjectToDto before
        // display.
        grid.BindRows(entityService.GetAllEntities(), ProjectToDto, GridDataSourceType.FeedBack)
            .WithMultiSelect(true)
            .ConfigureColumn<string>(dto => dto.Code, column => column.WithAutoSizeMode(DataGridViewAutoSizeColumnMode.DisplayedCells), null, null, null, false, Priority2.None, null, false)
            .ConfigureColumn<string>(dto => dto.Name, null, null, null, null, false, Priority2.None, null, false)
            .ConfigureColumn<string>(dto => dto.StatusFormatted, column => column.WithCaption(ResourceStrings.GetString2(13842)), null, null, null, false, Priority2.None, null, false);
    }

    internal static IQueryable<ModifierDTO> ProjectToDto(IQueryable<BillingModifier> query)
    {
        // The status text is built inside the query projection, so an entity with Active true
        // shows "Active" and one with Active false shows "Inactive".
        return query.Select(entity => new ModifierDTO
        {
            Id = entity.Id,
            Code = entity.Code,
            Name = entity.Name,
            Active = entity.Active,
            Description = entity.Description,
            StatusFormatted = entity.Active ? "Active" : "Inactive"
        });
    }

    private void SaveDescription(object sender, EventArgs e)
    {
        // With no row selected, nothing is reloaded and the box keeps its current content.
        if (!SelectedId.HasValue)
        {
            return;
        }

        // Each description handler creates and disposes its own ModifierService, separate from
        // entityService.
        using (var modifierService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<ModifierService>())
        {
            var entityToSave = modifierService.GetById(SelectedId.Value);

            // The box is cleared before the stored description is added, so it ends up holding
            // only that one value.
            CommentsBox.ClearComments();
            CommentsBox.AddComment(entityToSave.Description);
            CommentsBox.RefreshBadge();
        }
    }

    private void UpdateDescription(object o, EventArgs e)
    {
        // The splash locks the parent form, and the finally block closes it even if GetById or
        // Update throws.
        SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(251710), false, true, ParentFormState.Locked);

        try
        {
            if (SelectedId.HasValue)
            {
                using (var service = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<ModifierService>())
                {
                    var entity = service.GetById(SelectedId.Value);

                    // The stored description is replaced by whatever GetSelectionKey returns from
                    // the comments box.
                    entity.Description = CommentsBox.GetSelectionKey();

                    service.Update(entity);
                }
            }
        }
        finally
        {
            SplashHelper.CloseSplash(true);
        }
    }

    private void OnValidateEntity(ValidationState entity)
    {
        // The two checks are independent, so both fields can be marked in one pass; HasErrors is
        // only ever set to true here.
        if (string.IsNullOrEmpty(txtCode.Text))
        {
            SetFieldError(txtCode, ReviewStage.Submitted, LIS.Properties.Resources.RequiredFieldMessage, ErrorIconAlignment.MiddleRight);
            entity.HasErrors = true;
        }

        if (string.IsNullOrEmpty(txtName.Text))
        {
            SetFieldError(txtName, ReviewStage.Submitted, LIS.Properties.Resources.RequiredFieldMessage, ErrorIconAlignment.MiddleRight);
            entity.HasErrors = true;
        }
    }
    
    private void OnNewEntity(object sender, EventArgs e)
    {
        txtCode.Clear();
        txtName.Clear();
        // Clearing the comments stops a previously selected modifier's description from carrying
        // over to the new entry.
        CommentsBox.ClearComments();
    }

    private void OnMapDtoFrom(BillingModifier billingModifier, bool isNewEntity)
    {
        billingModifier.Code = txtCode.Text;
        billingModifier.Name = txtName.Text;
    }

    private void OnMapDtoTo(BillingModifier entity)
    {
        txtCode.Text = entity.Code;
        txtName.Text = entity.Name;
        CommentsBox.AddComment(entity.Description);
    }

    private void ShowButtons(object sender, EventArgs e)
    {
        CommentsBox.SetAdornerVisible(true);
    }

    private void HideButtons(object sender, EventArgs e)
    {
        CommentsBox.SetAdornerVisible(false);
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing)
        {
            // The form owns entityService for its whole lifetime, so the service is disposed
            // together with the form.
            components?.Dispose();
            entityService?.Dispose();
        }

        base.Dispose(disposing);
    }

    #region Windows Form Designer generated code

    /// <summary>
    ///     Required method for Designer support - do not modify
    ///     the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
        SecondToggle = new LabeledStatusBox();
        FirstToggle = new LabeledStatusBox();
        txtName = new LIS.Express.Controls.AdvancedTextEdit.AdvancedTextEdit();
        txtCode = new LIS.Express.Controls.AdvancedTextEdit.AdvancedTextEdit();
        CommentsBox = new CommentButton();
        ((System.ComponentModel.ISupportInitialize)topPanel).BeginInit();
        topPanel.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)gridPanel).BeginInit();
        gridPanel.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)rightPanel).BeginInit();
        rightPanel.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)toolbarPanel).BeginInit();
        toolbarPanel.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)statusPanel).BeginInit();
        statusPanel.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)RequiredErrorProvider).BeginInit();
        ((System.ComponentModel.ISupportInitialize)RecommendedErrorProvider).BeginInit();
        ((System.ComponentModel.ISupportInitialize)HeaderPanel).BeginInit();
        ((System.ComponentModel.ISupportInitialize)txtName.Properties).BeginInit();
        ((System.ComponentModel.ISupportInitialize)txtCode.Properties).BeginInit();
        SuspendLayout();
        // 
        // topPanel
        // 
        topPanel.Controls.Add(CommentsBox);
        topPanel.Controls.Add(txtCode);
        topPanel.Controls.Add(txtName);
        topPanel.Controls.Add(SecondToggle);
        topPanel.Controls.Add(FirstToggle);
        topPanel.MinimumSize = new System.Drawing.Size(654, 293);
        topPanel.Size = new System.Drawing.Size(766, 293);
        topPanel.Controls.SetChildIndex(rightPanel, 0);
        topPanel.Controls.SetChildIndex(FirstToggle, 0);
        topPanel.Controls.SetChildIndex(SecondToggle, 0);
        topPanel.Controls.SetChildIndex(txtName, 0);
        topPanel.Controls.SetChildIndex(txtCode, 0);
        topPanel.Controls.SetChildIndex(CommentsBox, 0);
        // 
        // gridPanel
        // 
        gridPanel.Appearance.BackColor = System.Drawing.Color.FromArgb(204, 204, 204);
        gridPanel.Appearance.Options.UseBackColor = true;
        gridPanel.Appearance.Options.UseBorderColor = true;
        gridPanel.Location = new System.Drawing.Point(0, 297);
        gridPanel.Size = new System.Drawing.Size(766, 301);
        // 
        // rightPanel
        // 
        rightPanel.Location = new System.Drawing.Point(684, 0);
        rightPanel.Size = new System.Drawing.Size(82, 293);
        // 
        // toolbarPanel
        // 
        toolbarPanel.Size = new System.Drawing.Size(82, 179);
        // 
        // statusPanel
        // 
        statusPanel.Location = new System.Drawing.Point(0, 179);
        statusPanel.Size = new System.Drawing.Size(82, 114);
        // 
        // commandBar
        // 
        commandBar.Appearance.BackColor = System.Drawing.SystemColors.ControlLightLight;
        commandBar.Appearance.Options.UseBackColor = true;
        // 
        // reportGrid
        // 
        reportGrid.AutoSizeColumns = true;
        reportGrid.Size = new System.Drawing.Size(766, 297);
        reportGrid.HeaderVisible = true;
        reportGrid.ShowFooter = true;
        // 
        // HeaderPanel
        // 
        HeaderPanel.Appearance.BackColor = System.Drawing.Color.FromArgb(204, 204, 204);
        HeaderPanel.Appearance.Options.UseBackColor = true;
        HeaderPanel.Margin = new System.Windows.Forms.Padding(5, 4, 5, 4);
        HeaderPanel.Size = new System.Drawing.Size(766, 4);
        // 
        // SecondToggle
        // 
        SecondToggle.LabelText = ResourceStrings.GetString2(160931);
        SecondToggle.Location = new System.Drawing.Point(4, 41);
        SecondToggle.Name = "lblName";
        SecondToggle.BadgeVisible = true;
        SecondToggle.Size = new System.Drawing.Size(51, 21);
        SecondToggle.TabIndex = 51;
        SecondToggle.TabStop = false;
        // 
        // FirstToggle
        // 
        FirstToggle.LabelText = ResourceStrings.GetString2(160893);
        FirstToggle.Location = new System.Drawing.Point(4, 13);
        FirstToggle.Name = "lblCode";
        FirstToggle.BadgeVisible = true;
        FirstToggle.Size = new System.Drawing.Size(51, 21);
        FirstToggle.TabIndex = 50;
        FirstToggle.TabStop = false;
        // 
        // txtName
        // 
        txtName.Format = LIS.Express.Controls.AdvancedTextEdit.Enum.TextFormat.Text;
        txtName.Location = new System.Drawing.Point(89, 40);
        txtName.Name = "txtName";
        txtName.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
        txtName.Size = new System.Drawing.Size(435, 20);
        txtName.TabIndex = 1;
        // 
        // txtCode
        // 
        txtCode.Format = LIS.Express.Controls.AdvancedTextEdit.Enum.TextFormat.Text;
        txtCode.Location = new System.Drawing.Point(89, 12);
        txtCode.Name = "txtCode";
        txtCode.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
        txtCode.Size = new System.Drawing.Size(435, 20);
        txtCode.TabIndex = 0;
        // 
        // CommentsBox
        // 
        CommentsBox.ButtonText = ResourceStrings.GetString2(105570);
        CommentsBox.Enabled = false;
        CommentsBox.Location = new System.Drawing.Point(545, 11);
        CommentsBox.Name = "buttonComments";
        CommentsBox.Size = new System.Drawing.Size(123, 23);
        CommentsBox.TabIndex = 2;
        // 
        // ModifierEditForm
        // 
        Appearance.BackColor = System.Drawing.Color.White;
        Appearance.ForeColor = System.Drawing.Color.Black;
        Appearance.Options.UseBackColor = true;
        Appearance.Options.UseFont = true;
        Appearance.Options.UseForeColor = true;
        Appearance.Options.UseTextOptions = true;
        Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
        AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        ClientSize = new System.Drawing.Size(766, 598);
        Margin = new System.Windows.Forms.Padding(5, 4, 5, 4);
        MaximumSize = new System.Drawing.Size(800, 3000);
        MinimumSize = new System.Drawing.Size(800, 660);
        Name = "ModifierDetailForm";
        Text = "Modifier Form";
        ((System.ComponentModel.ISupportInitialize)topPanel).EndInit();
        topPanel.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)gridPanel).EndInit();
        gridPanel.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)rightPanel).EndInit();
        rightPanel.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)toolbarPanel).EndInit();
        toolbarPanel.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)statusPanel).EndInit();
        statusPanel.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)RequiredErrorProvider).EndInit();
        ((System.ComponentModel.ISupportInitialize)RecommendedErrorProvider).EndInit();
        ((System.ComponentModel.ISupportInitialize)HeaderPanel).EndInit();
        ((System.ComponentModel.ISupportInitialize)txtName.Properties).EndInit();
        ((System.ComponentModel.ISupportInitialize)txtCode.Properties).EndInit();
        ResumeLayout(false);
    }

    #endregion

    private System.ComponentModel.IContainer components;
    private LabeledStatusBox SecondToggle;
    private LabeledStatusBox FirstToggle;
    private LIS.Express.Controls.AdvancedTextEdit.AdvancedTextEdit txtName;
    private LIS.Express.Controls.AdvancedTextEdit.AdvancedTextEdit txtCode;
    private CommentButton CommentsBox;
    /// <summary>
    /// This is created during field initialization, before the constructor body runs, so it already
    /// exists when ConfigureGrid binds rows.
    /// </summary>
    private readonly ModifierService entityService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<ModifierService>();
}
