/*
 * Shows billing life stages in a grid, with header editors for code, name, gender and an age
 * range, plus a comments panel for three description texts. The constructor configures the grid
 * editor: rows come from LifeStageService projected to LifeStageDTO, SetFormValues fills the
 * editors when an entity is loaded, CreateOrUpdateEntity copies them back, ValidateFields flags
 * empty code or name, and ResetForm clears everything. The comments panel saves on its own path:
 * BeforeSave reloads its fields from the stored stage for SelectedId, and AfterSave fetches the
 * stage again and updates it with the panel's fields. The gender combo must be filled before any
 * stage is loaded, because both the binding and SetFormValues depend on its items.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraSplashScreen;
using LIS.Express.Controls;
using LIS.Express.Controls.AdvancedTextEdit;
using LIS.Express.Controls.AdvancedTextEdit.Enum;
using LIS.Express.Controls.ButtonComments;
using LIS.Express.Core.GridEntity2.Enum;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.Billing;
using MIVITIX.Core.BusinessLogic.Utils;
using MIVITIX.Core.DataTransferObjects.Billing;
using MIVITIX.Core.Domain.Data.ComplexTypes;
using MIVITIX.Core.Domain.Data.Entities.Billing;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Environment;
using Properties = LIS.Properties;

namespace App.Billing
{
    /// <summary>
    /// Grid form for BillingLifeStage records; the panels, grid, command bar, SelectedId and
    /// SetFieldError used below come from GridForm.
    /// </summary>
    [Area(typeof(LocaleEntry14))]
    internal class BillingLifeStageForm : GridForm
    {
        public BillingLifeStageForm()
        {
            // Must run first, since every later call in the constructor uses controls created
            // here.
            InitializeComponent();
            // Projection applied to each grid row; for example an entity with Active true shows
            // the StatusActivated resource text in its status column.
            Func<IQueryable<BillingLifeStage>, IQueryable<LifeStageDTO>> func = linqEntity => linqEntity.Select(entity => new LifeStageDTO()
            {
                Id = entity.Id,
                Code = entity.Code,
                Name = entity.Name,
                Active = entity.Active,
                StatusFormatted = entity.Active ? Properties.Resources.StatusActivated : Properties.Resources.StatusDeactivated
            });

            // The service is created here once for the grid query, while the handlers below create
            // a new instance for each call.
            LifeStageService lifeStageService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<LifeStageService>();
            IQueryable<BillingLifeStage> items = lifeStageService.GetAllEntities();
            // The identity mapping ef => ef hands entities to the editor unchanged; the lambda
            // that follows configures the editor fluently.
            LoadGrid<BillingLifeStage, LifeStageDTO>(ef => ef, (editor) =>
            {
                // NameEdit holds the stage's Code: it is registered as a header control and bound
                // to entity.Code both as a control and as a value read from its Text.
                editor.AddHeaderControls(new Control[] { NameEdit })
                    .AddToolbarControls(new Control[] { CommentsBox })
                    .OnDtoLoaded(SetFormValues)
                    .AddRowAction(CreateOrUpdateEntity)
                    .AddEventHandler(ResetForm, true)
                    .OnResultLoaded(ValidateFields)
                    .BindControl(entity => entity.Code, NameEdit, "", false, "", false, false)
                    .BindValue(entity => entity.Code, NameEdit, control => control.Text)
                    .BindValue(entity => entity.Name, txtName, control => control.Text)
                    .BindValue(entity => entity.Gender, cmbGender, control =>
                    {
                        // With nothing selected, selected is null and SelectedIndex is -1, so the
                        // binding returns (Gender)0.
                        string selected = control.SelectedItem?.ToString();
                        if (selected == Properties.Resources.Any)
                        {
                            // Choosing the "Any" entry converts -1 to Gender, so "Any" is stored
                            // as that value rather than as a named member.
                            return (Gender)(-1);
                        }
                        // The Gender value is the combo index plus one, so the item order filled
                        // in CharacteristicsFillGridOHIS must match the enum: index 1 (Male) gives
                        // 2, index 2 (Female) gives 3, index 3 (Not reported) gives 4.
                        return (Gender)(control.SelectedIndex + 1);
                    })
                    .OnCompleted(ControlsEnabled)
                    .OnQueryBuilt((grid) =>
                    {
                        // Rows come from the query captured when the form was built, projected
                        // through func. StatusFormatted is therefore computed inside that
                        // projection.
                        grid.BindRows(items, func, GridDataSourceType.FeedBack)
                            .WithMultiSelect(true)
                            .ConfigureColumn(column => column.Code, column => column.WithAutoSizeMode(DataGridViewAutoSizeColumnMode.DisplayedCells), null, null, null, false, Priority2.None, null, false)
                            .ConfigureColumn(column => column.Name, null, null, null, null, false, Priority2.None, null, false)
                            .ConfigureColumn(column => column.StatusFormatted, column => column.WithCaption(Properties.Resources.Status), null, null, null, false, Priority2.None, null, false);
                    });
            }, null, false, true);

            // The gender items must exist before any stage is loaded, because SetFormValues and
            // ResetForm select items by their text.
            CharacteristicsFillGridOHIS();

            CommentsBox.WithTypeComment(TypeComment.TabComment);
            // Each caption registered here is also the key that SetField and GetFieldValue use
            // later, so the same resource strings must be passed there.
            CommentsBox.WithOrdering<BillingLifeStage>(entity => entity.Description, Properties.Resources.Description, "");
            CommentsBox.WithOrdering<BillingLifeStage>(entity => entity.ExtendedDescription, Properties.Resources.ExtendDescription, "");
            CommentsBox.WithOrdering<BillingLifeStage>(entity => entity.Comments, Properties.Resources.Comments, "");
            // BeforeSave refreshes the panel from storage, and AfterSave writes the panel back to
            // the selected stage.
            CommentsBox.BeforeSave += BtnUpdate;

            // The comment panel's adorner is shown only while this form is the active window.
            this.Activated += ShowButtons;
            this.Deactivate += HideButtons;


            // The handler attached here writes the panel's three fields into the stored stage, so
            // AfterSave persists the panel without going through the grid's row action.
            CommentsBox.AfterSave += txtSearch_SearchButtonClickEventArgs;
        }

        private void BtnUpdate(object sender, EventArgs e)
        {
            // With no row selected, the panel keeps its current text.
            if (!this.SelectedId.HasValue) return;

            LifeStageDTO item = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<LifeStageService>().GetById(this.SelectedId.Value);
            // The panel is reloaded from the stored record before saving, so its fields start from
            // the database copy rather than from the last grid load.
            CommentsBox.ClearComments();

            CommentsBox.SetField(Properties.Resources.Description, item.Description);
            CommentsBox.SetField(Properties.Resources.ExtendDescription, item.ExtendedDescription);
            CommentsBox.SetField(Properties.Resources.Comments, item.Comments);

            CommentsBox.RefreshBadge();
        }

        private void txtSearch_SearchButtonClickEventArgs(object sender, EventArgs e)
        {
            // The splash locks the parent form while the fetch and update run.
            SplashHelper.ShowSplashForm(this, true, true, "Please wait", Properties.Resources.GridGetDataInProcess, false, true, ParentFormState.Locked);
            try
            {
                LifeStageService lifeStageService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<LifeStageService>();
                // SelectedId is read without a check. This handler is attached to AfterSave, and the
                // BeforeSave handler returns early when nothing is selected.
                LifeStageDTO item = lifeStageService.GetById(this.SelectedId.Value);

                // These keys are the captions registered with WithOrdering in the constructor; a
                // different string would read a field that was never registered.
                item.Description = CommentsBox.GetFieldValue(Properties.Resources.Description);
                item.ExtendedDescription = CommentsBox.GetFieldValue(Properties.Resources.ExtendDescription);
                item.Comments = CommentsBox.GetFieldValue(Properties.Resources.Comments);

                // The panel's three fields replace the stored description texts on a record fetched
                // fresh. The code, name, gender and age are taken from that fetched record, not from
                // the header controls.
                LifeStageDTO result = lifeStageService.Update(item);
            }
            finally
            {
                // The splash is closed once the fetch and update finish, whether or not they throw.
                SplashHelper.CloseSplash(true);
            }
        }

        /// <summary>
        /// Only the age range group follows the enabled state. The other header controls are left
        /// as they are.
        /// </summary>
        private void ControlsEnabled(bool value)
        {
            grpAgeRange.Enabled = value;
        }

        private void CharacteristicsFillGridOHIS()
        {
            // The order of these items sets the Gender value stored by the binding, so new items
            // must go at the end.
            List<string> listTagaso = new List<string>()
            {
                Properties.Resources.Any,
                Properties.Resources.Male,
                Properties.Resources.Female,
                Properties.Resources.NotReported
            };

            // AddRange appends to any existing items. The method is called once, from the
            // constructor, so Any ends up at index 0 and NotReported at index 3.
            cmbGender.Properties.Items.AddRange(listTagaso);
            // Any is the starting choice, which the gender binding turns into (Gender)(-1).
            cmbGender.SelectedItem = Properties.Resources.Any;
        }

        /// <summary>
        /// Code and name are required, and a value made only of spaces counts as empty. Each empty
        /// field gets its own error icon.
        /// </summary>
        private void ValidateFields(ValidationState e)
        {
            // Both checks always run, so an empty code and an empty name each get their own error
            // in one pass.
            if (txtName.Text.Trim() == String.Empty)
            {
                SetFieldError(txtName, ReviewStage.Submitted, String.Format(Properties.Resources.RecommendedFieldMessage), ErrorIconAlignment.MiddleRight);
                // HasErrors is only ever set to true here and never cleared, so a flag already
                // raised for this state stays raised.
                e.HasErrors = true;
            }

            if (NameEdit.Text.Trim() == String.Empty)
            {
                SetFieldError(NameEdit, ReviewStage.Submitted, String.Format(Properties.Resources.RecommendedFieldMessage), ErrorIconAlignment.MiddleRight);
                e.HasErrors = true;
            }
        }

        /// <summary>
        /// Gender returns to "Any" rather than no selection, so a new stage starts with the default
        /// gender.
        /// </summary>
        private void ResetForm(object sender, EventArgs e)
        {
            NameEdit.Clear();
            txtName.ClearText();
            cmbGender.SelectedItem = Properties.Resources.Any;
            // Clearing both age selectors makes a new stage start without a typed age range, which
            // SetFormValues would otherwise have left from the last row.
            selectAgeMin.Clear();
            selectAgeMax.Clear();
            CommentsBox.ClearComments();
        }

        private void CreateOrUpdateEntity(BillingLifeStage entity, bool create)
        {
            // The code and name are trimmed before they are stored. NameEdit also turns typed
            // letters to upper case.
            entity.Code = NameEdit.Text.Trim();
            entity.Name = txtName.Text.Trim();
            // This maps the displayed item text back through EnumHelper, while the bound value
            // above uses the item index; both only agree while the resource strings and the enum
            // stay aligned. A null selection would throw here.
            entity.Gender = EnumHelper.StringToValue<Gender>(cmbGender.SelectedItem.ToString());
            // Each age part is copied separately; for example a minimum of 1 year 6 months 0 days
            // stores InitYear 1, InitMonth 6 and InitDay 0.
            entity.InitYear = selectAgeMin.Years;
            entity.InitMonth = selectAgeMin.Months;
            entity.InitDay = selectAgeMin.Days;
            entity.FinalYear = selectAgeMax.Years;
            entity.FinalMonth = selectAgeMax.Months;
            entity.FinalDay = selectAgeMax.Days;
        }

        private void SetFormValues(BillingLifeStage entity)
        {
            // Code and name go to the header editors as stored, with no trimming on the way in.
            NameEdit.Text = entity.Code;
            txtName.Text = entity.Name;
            // Whatever text EnumHelper returns must equal an item in the combo, or no item is
            // selected and the gender box shows empty.
            cmbGender.SelectedItem = EnumHelper.ValueToString(entity.Gender);

            // Null age parts on the entity load as zero, so a stage with no age bound reads back
            // as 0 years, 0 months, 0 days.
            selectAgeMin.Years = entity.InitYear ?? 0;
            selectAgeMin.Months = entity?.InitMonth ?? 0;
            selectAgeMin.Days = entity?.InitDay ?? 0;

            selectAgeMax.Years = entity?.FinalYear ?? 0;
            selectAgeMax.Months = entity?.FinalMonth ?? 0;
            selectAgeMax.Days = entity?.FinalDay ?? 0;
		    // The panel is filled with the loaded entity's texts under the same caption keys, and
		    // the badge is refreshed after all three are set.
		    CommentsBox.SetField(Properties.Resources.Description,entity.Description );
		    CommentsBox.SetField(Properties.Resources.ExtendDescription,entity.ExtendedDescription);
		    CommentsBox.SetField(Properties.Resources.Comments, entity.Comments );
            CommentsBox.RefreshBadge();
        }


        /// <summary>
        /// Attached in InitializeComponent to commandBar.ModeChanged.
        /// </summary>
        private void OnModeChanged(object sender, ModeHolder e)
        {
            // Outside Delete and Write modes, the gender box returns to "Any".
            if (e.Mode != CommentPermissions.Delete &&
                e.Mode != CommentPermissions.Write)
            {
                cmbGender.SelectedItem = Properties.Resources.Any;
            }
        }

        /// <summary>
        /// Attached in InitializeComponent to cmbGender.SelectedIndexChanged. Setting SelectedItem
        /// raises the event again, but once Any is found the index is no longer -1, so the handler
        /// stops there.
        /// </summary>
        private void EnsureDefaultSelection(object sender, EventArgs e)
        {
            // In Delete mode, an empty gender selection is put back to "Any", so the box never
            // stays blank there.
            if (this.commandBar.Permissions == CommentPermissions.Delete &&
                cmbGender.SelectedIndex == -1)
            {
                cmbGender.SelectedItem = Properties.Resources.Any;
            }
        }

        private void ShowButtons(object sender, EventArgs e)
        {
            CommentsBox.SetAdornerVisible(true);
        }
        private void HideButtons(object sender, EventArgs e)
        {
            CommentsBox.SetAdornerVisible(false);
        }

        /// <summary>
        /// The container is disposed only when disposing is true, and the base class always runs
        /// its own cleanup last.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the header controls and lays them out, suspending layout on every panel until
        /// all properties are set. The two Age objects start at 0 years, 0 months and 0 days as the
        /// selectors' initial values. Each SetChildIndex(…, 0) call moves that control to the
        /// front, so the last one, CommentsBox, ends up on top of the others.
        /// </summary>
        private void InitializeComponent()
        {
            Age ageMax = new Age();
            Age ageMin = new Age();
            this.grpAgeRange = new GroupControl();
            this.selectAgeMax = new ExpressSelectAge();
            this.selectAgeMin = new ExpressSelectAge();
            this.SeparatorLabel = new LabelControl();
            this.FirstCaption = new LabelControl();
            this.cmbGender = new ComboBoxEdit();
            this.txtName = new MaskedTextEditor();
            this.PhoneLabel = new LabelControl();
            this.SecondToggle = new LabeledStatusBox();
            this.FirstToggle = new LabeledStatusBox();
            this.NameEdit = new AdvancedTextEdit();
            this.CommentsBox = new CommentButton();
            ((ISupportInitialize)(this.topPanel)).BeginInit();
            this.topPanel.SuspendLayout();
            ((ISupportInitialize)(this.gridPanel)).BeginInit();
            this.gridPanel.SuspendLayout();
            ((ISupportInitialize)(this.rightPanel)).BeginInit();
            this.rightPanel.SuspendLayout();
            ((ISupportInitialize)(this.toolbarPanel)).BeginInit();
            this.toolbarPanel.SuspendLayout();
            ((ISupportInitialize)(this.statusPanel)).BeginInit();
            this.statusPanel.SuspendLayout();
            ((ISupportInitialize)(this.RequiredErrorProvider)).BeginInit();
            ((ISupportInitialize)(this.RecommendedErrorProvider)).BeginInit();
            ((ISupportInitialize)(this.HeaderPanel)).BeginInit();
            ((ISupportInitialize)(this.grpAgeRange)).BeginInit();
            this.grpAgeRange.SuspendLayout();
            ((ISupportInitialize)(this.cmbGender.Properties)).BeginInit();
            ((ISupportInitialize)(this.NameEdit.Properties)).BeginInit();
            this.SuspendLayout();

            this.topPanel.Controls.Add(this.CommentsBox);
            this.topPanel.Controls.Add(this.NameEdit);
            this.topPanel.Controls.Add(this.SecondToggle);
            this.topPanel.Controls.Add(this.FirstToggle);
            this.topPanel.Controls.Add(this.PhoneLabel);
            this.topPanel.Controls.Add(this.txtName);
            this.topPanel.Controls.Add(this.cmbGender);
            this.topPanel.Controls.Add(this.grpAgeRange);
            this.topPanel.Size = new Size(816, 275);
            this.topPanel.Controls.SetChildIndex(this.grpAgeRange, 0);
            this.topPanel.Controls.SetChildIndex(this.rightPanel, 0);
            this.topPanel.Controls.SetChildIndex(this.cmbGender, 0);
            this.topPanel.Controls.SetChildIndex(this.txtName, 0);
            this.topPanel.Controls.SetChildIndex(this.PhoneLabel, 0);
            this.topPanel.Controls.SetChildIndex(this.FirstToggle, 0);
            this.topPanel.Controls.SetChildIndex(this.SecondToggle, 0);
            this.topPanel.Controls.SetChildIndex(this.NameEdit, 0);
            this.topPanel.Controls.SetChildIndex(this.CommentsBox, 0);

            this.gridPanel.Appearance.BackColor = Color.FromArgb(204, 204, 204);
            this.gridPanel.Appearance.Options.UseBackColor = true;
            this.gridPanel.Appearance.Options.UseBorderColor = true;
            this.gridPanel.Location = new Point(0, 279);
            this.gridPanel.Size = new Size(816, 309);

            this.rightPanel.Location = new Point(727, 0);
            this.rightPanel.Size = new Size(89, 275);

            this.toolbarPanel.Size = new Size(89, 171);

            this.statusPanel.Size = new Size(89, 104);

            this.statusSwitcher.Location = new Point(8, 7);

            this.commandBar.Appearance.BackColor = SystemColors.ControlLightLight;
            this.commandBar.Appearance.Options.UseBackColor = true;
            this.commandBar.Location = new Point(6, 11);
            this.commandBar.ModeChanged += new CommentEventHandler(this.OnModeChanged);

            this.reportGrid.AutoSizeColumns = true;
            this.reportGrid.Size = new Size(816, 305);
            this.reportGrid.HeaderVisible = true;
            this.reportGrid.ShowFooter = true;

            this.HeaderPanel.Appearance.BackColor = Color.FromArgb(204, 204, 204);
            this.HeaderPanel.Appearance.Options.UseBackColor = true;
            this.HeaderPanel.Size = new Size(816, 4);

            this.grpAgeRange.AppearanceCaption.FontSizeDelta = 1;
            this.grpAgeRange.AppearanceCaption.Options.UseFont = true;
            this.grpAgeRange.Controls.Add(this.selectAgeMax);
            this.grpAgeRange.Controls.Add(this.selectAgeMin);
            this.grpAgeRange.Controls.Add(this.SeparatorLabel);
            this.grpAgeRange.Controls.Add(this.FirstCaption);
            this.grpAgeRange.Location = new Point(349, 0);
            this.grpAgeRange.Name = "grpAgeRange";
            this.grpAgeRange.Size = new Size(248, 121);
            this.grpAgeRange.TabIndex = 3;
            this.grpAgeRange.Text = "Age range";

            ageMax.Days = 0;
            ageMax.Months = 0;
            ageMax.Years = 0;
            this.selectAgeMax.Age = ageMax;
            this.selectAgeMax.Days = 0;
            this.selectAgeMax.Location = new Point(42, 63);
            this.selectAgeMax.Months = 0;
            this.selectAgeMax.Name = "selectAgeMax";
            this.selectAgeMax.Size = new Size(193, 49);
            this.selectAgeMax.TabIndex = 1;
            this.selectAgeMax.Years = 0;

            ageMin.Days = 0;
            ageMin.Months = 0;
            ageMin.Years = 0;
            this.selectAgeMin.Age = ageMin;
            this.selectAgeMin.Days = 0;
            this.selectAgeMin.Location = new Point(42, 19);
            this.selectAgeMin.Months = 0;
            this.selectAgeMin.Name = "selectAgeMin";
            this.selectAgeMin.Size = new Size(193, 49);
            this.selectAgeMin.TabIndex = 0;
            this.selectAgeMin.Years = 0;

            this.SeparatorLabel.Location = new Point(8, 88);
            this.SeparatorLabel.Name = "SeparatorLabel";
            this.SeparatorLabel.Size = new Size(12, 13);
            this.SeparatorLabel.TabIndex = 1;
            this.SeparatorLabel.Text = "To";

            this.FirstCaption.Location = new Point(8, 45);
            this.FirstCaption.Name = "FirstCaption";
            this.FirstCaption.Size = new Size(24, 13);
            this.FirstCaption.TabIndex = 0;
            this.FirstCaption.Text = "From";

            this.cmbGender.Location = new Point(91, 63);
            this.cmbGender.Name = "cmbGender";
            this.cmbGender.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
            this.cmbGender.Properties.TextEditStyle = TextEditStyles.HideTextEditor;
            this.cmbGender.Size = new Size(248, 20);
            this.cmbGender.TabIndex = 2;
            this.cmbGender.SelectedIndexChanged += new EventHandler(this.EnsureDefaultSelection);

            this.txtName.Location = new Point(91, 37);
            this.txtName.Name = "txtName";
            this.txtName.Size = new Size(248, 20);
            this.txtName.TabIndex = 1;

            this.PhoneLabel.Appearance.FontSizeDelta = 1;
            this.PhoneLabel.Appearance.Options.UseFont = true;
            this.PhoneLabel.Location = new Point(9, 66);
            this.PhoneLabel.Name = "PhoneLabel";
            this.PhoneLabel.Size = new Size(40, 14);
            this.PhoneLabel.TabIndex = 77;
            this.PhoneLabel.Text = "Gender";

            this.SecondToggle.LabelText = "Name";
            this.SecondToggle.Location = new Point(9, 39);
            this.SecondToggle.Name = "SecondToggle";
            this.SecondToggle.BadgeVisible = true;
            this.SecondToggle.Size = new Size(51, 21);
            this.SecondToggle.TabIndex = 117;
            this.SecondToggle.TabStop = false;

            this.FirstToggle.LabelText = "Code";
            this.FirstToggle.Location = new Point(9, 15);
            this.FirstToggle.Name = "FirstToggle";
            this.FirstToggle.BadgeVisible = true;
            this.FirstToggle.Size = new Size(51, 21);
            this.FirstToggle.TabIndex = 116;
            this.FirstToggle.TabStop = false;

            this.NameEdit.Format = TextFormat.Text;
            this.NameEdit.Location = new Point(91, 11);
            this.NameEdit.Name = "NameEdit";
            this.NameEdit.Properties.CharacterCasing = CharacterCasing.Upper;
            this.NameEdit.Size = new Size(248, 20);
            this.NameEdit.TabIndex = 0;

            this.CommentsBox.ButtonText = Properties.Resources.Comments;
            this.CommentsBox.Enabled = false;
            this.CommentsBox.Location = new Point(609, 11);
            this.CommentsBox.Name = "CommentsBox";
            this.CommentsBox.Size = new Size(116, 23);
            this.CommentsBox.TabIndex = 4;

            this.Appearance.BackColor = Color.White;
            this.Appearance.ForeColor = Color.Black;
            this.Appearance.Options.UseBackColor = true;
            this.Appearance.Options.UseFont = true;
            this.Appearance.Options.UseForeColor = true;
            this.Appearance.Options.UseTextOptions = true;
            this.Appearance.TextOptions.HAlignment = HorzAlignment.Far;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(816, 588);
            this.MaximumSize = new Size(850, 3000);
            this.MinimumSize = new Size(850, 650);
            this.Name = "BillingLifeStageForm";
            this.Text = "Life stages";
            ((ISupportInitialize)(this.topPanel)).EndInit();
            this.topPanel.ResumeLayout(false);
            this.topPanel.PerformLayout();
            ((ISupportInitialize)(this.gridPanel)).EndInit();
            this.gridPanel.ResumeLayout(false);
            ((ISupportInitialize)(this.rightPanel)).EndInit();
            this.rightPanel.ResumeLayout(false);
            ((ISupportInitialize)(this.toolbarPanel)).EndInit();
            this.toolbarPanel.ResumeLayout(false);
            ((ISupportInitialize)(this.statusPanel)).EndInit();
            this.statusPanel.ResumeLayout(false);
            ((ISupportInitialize)(this.RequiredErrorProvider)).EndInit();
            ((ISupportInitialize)(this.RecommendedErrorProvider)).EndInit();
            ((ISupportInitialize)(this.HeaderPanel)).EndInit();
            ((ISupportInitialize)(this.grpAgeRange)).EndInit();
            this.grpAgeRange.ResumeLayout(false);
            this.grpAgeRange.PerformLayout();
            ((ISupportInitialize)(this.cmbGender.Properties)).EndInit();
            ((ISupportInitialize)(this.NameEdit.Properties)).EndInit();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Holds designer-created components, and Dispose releases it only when it is not null.
        /// </summary>
        private IContainer components;
        private GroupControl grpAgeRange;
        private ExpressSelectAge selectAgeMax;
        private ExpressSelectAge selectAgeMin;
        private LabelControl SeparatorLabel;
        private LabelControl FirstCaption;
        /// <summary>
        /// Gender selector; the order of its items decides the Gender value that the binding
        /// stores.
        /// </summary>
        private ComboBoxEdit cmbGender;
        private MaskedTextEditor txtName;
        /// <summary>
        /// Label showing the text "Gender" beside cmbGender.
        /// </summary>
        private LabelControl PhoneLabel;
        /// <summary>
        /// Label box showing "Name" beside txtName, kept out of the tab order.
        /// </summary>
        private LabeledStatusBox SecondToggle;
        /// <summary>
        /// Label box showing "Code" beside NameEdit, kept out of the tab order.
        /// </summary>
        private LabeledStatusBox FirstToggle;
        /// <summary>
        /// Editor for the stage's Code; CharacterCasing.Upper turns typed letters to upper case.
        /// </summary>
        private AdvancedTextEdit NameEdit;
        /// <summary>
        /// Comments panel, disabled at design time, whose three fields are the stage's Description,
        /// ExtendedDescription and Comments.
        /// </summary>
        private CommentButton CommentsBox;
    }
}
