/*
 * Maintains employer records through a form with a header panel of editors above a grid of every
 * employer. The constructor builds the controls, creates the employer service and wires the grid.
 * The employer query is fetched once and projected into DTO rows. The grid framework calls
 * LoadEntity when a DTO loads, SaveEntity to copy the editors back into an entity, NewEntity to
 * clear them and ValidateEntity to flag missing fields. Contacts and comments are written straight
 * through the service for the selected id, outside that save path, and selectedContactIds and the
 * button badges mirror what was last loaded or saved.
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
using DevExpress.XtraEditors.Mask;
using DevExpress.XtraSplashScreen;
using LIS.Express.Controls.AddressControl;
using LIS.Express.Controls.AdvancedTextEdit;
using LIS.Express.Controls.AdvancedTextEdit.Enum;
using LIS.Express.Controls.Button;
using LIS.Express.Controls.ButtonComments;
using LIS.Express.Core.GridEntity2.Enum;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.LabManagement;
using MIVITIX.Core.DataTransferObjects.Common.ResponsibleParties;
using MIVITIX.Core.DataTransferObjects.LabManagement.Employers;
using MIVITIX.Core.Domain.Data.Entities.LabManagement;
using MIVITIX.LIS.Environment;

namespace App.Billing
{
    /// <summary>
    /// Grid form for one employer at a time. The header editors hold the current row, and the
    /// toolbar buttons act on the grid's SelectedId.
    /// </summary>
    [Area(typeof(LocaleEntry12))]
    internal class EmployerEditForm : GridForm
    {
        #region Fields

        /// <summary>
        /// Created in the constructor and owned by this form, so Dispose releases it.
        /// </summary>
        private readonly EmployerService _employerService;

        /// <summary>
        /// Ids of the current employer's contacts. LoadEntity and a confirmed contacts dialog
        /// replace the list, and NewEntity empties it.
        /// </summary>
        private List<int> selectedContactIds;

        /// <summary>
        /// May stay null because Dispose checks it with ?. before disposing.
        /// </summary>
        private IContainer components;

        /// <summary>
        /// Header editors: LoadEntity fills them from an entity, SaveEntity reads them back into
        /// one, and NewEntity clears them.
        /// </summary>
        private ExpressAddressControl AddressSelector;
        private AdvancedTextEdit UrlTextbox;
        private AdvancedTextEdit ShortNameTextbox;
        private AdvancedTextEdit LongNameTextbox;
        private AdvancedTextEdit CodeTextbox;
        private LabelControl UrlLabel;
        private LabelControl ShortNameLabel;
        private LabeledStatusBox LongNameLabel;
        private LabeledStatusBox CodeLabel;
        private CommentButton commentsEditor;
        private ExpressQuantityButton contactsButton;
        private AdvancedTextEdit FaxTextbox;
        private LabelControl FaxLabel;
        private AdvancedTextEdit PhoneTextbox;
        private LabelControl EmailLabel;
        private LabelControl PhoneLabel;
        private MaskedTextEditor EmailTextbox;

        #endregion

        #region Constructor

        public EmployerEditForm()
        {
            // Must run first: the designer sets the email editor to an empty mask with
            // MaskType.None, and the three lines below overwrite that. Run in the other order, the
            // designer would undo the regex mask.
            InitializeComponent();

            EmailTextbox.EditMask = EmailTextbox.GetValidationMessage();
            EmailTextbox.MaskKind = MaskType.RegEx;
            EmailTextbox.ShowPlaceHolderChars = false;

            // The service is resolved before InitializeEvents, which queries it immediately.
            _employerService = GlobalConfiguration.Current.Services
                .Get<IProviderService>().Create<EmployerService>();

            // Starts empty so NewEntity can call Clear before any entity has loaded.
            selectedContactIds = new List<int>();

            InitializeEvents();
        }

        #endregion

        #region Dispose

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Only on the disposing path, so managed resources are not touched from a
                // finalizer.
                _employerService.Dispose();
                components?.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region GridEntity

        private void InitializeEvents()
        {
            Func<IQueryable<Employer>, IQueryable<EmployerDTO>> dtoMapper = MapEmployersToDtos;
            // Blocks the constructor until the service returns its query. The one IQueryable is
            // then captured by the grid configuration below rather than fetched again per
            // callback.
            IQueryable<Employer> employers = Task.Run(() => _employerService.GetAllEntities()).Result;

            // The row query is passed through unchanged, and the editor callback finishes all of
            // the wiring.
            LoadGrid<Employer, EmployerDTO>(query => query,
                editor => ConfigureEmployerGrid(editor, employers, dtoMapper), null, false, true);

            // Activation and deactivation toggle the toolbar buttons' visual extras, so they show
            // only while this form is active.
            Activated += ShowButtons;
            Deactivate += HideButtons;
            // Comments are reloaded from the service before the comment editor saves, and
            // persisted after it saves.
            commentsEditor.BeforeSave += LoadComments;
            commentsEditor.WithTypeComment(TypeComment.Comment);
            commentsEditor.AfterSave += SaveComments;
        }

        private static IQueryable<EmployerDTO> MapEmployersToDtos(IQueryable<Employer> employers)
        {
            // Both status captions are looked up once. The projection then only chooses between
            // the two captured strings: an employer with Active true gets activeText in
            // StatusFormatted.
            string activeText = ResourceStrings.GetString2(323052);
            string inactiveText = ResourceStrings.GetString2(323065);

            return employers.Select(employer => new EmployerDTO
            {
                Id = employer.Id,
                Code = employer.Code,
                LongName = employer.LongName,
                Email = employer.Email,
                Phone = employer.Phone,
                Url = employer.Url,
                Active = employer.Active,
                StatusFormatted = employer.Active ? activeText : inactiveText
            });
        }

        private void ConfigureEmployerGrid(EntityEditor<Employer, EmployerDTO> editor,
            IQueryable<Employer> employers, Func<IQueryable<Employer>, IQueryable<EmployerDTO>> dtoMapper)
        {
            // Header and toolbar controls are attached to the entity editor, and this form's load,
            // save, new and validation handlers are registered. Each bound property is then paired
            // with the editor that supplies it. Phone and Fax are bound through Value rather than
            // Text, which matches how SaveEntity and ValidateEntity read them.
            editor.AddHeaderControls(new Control[] { CodeTextbox })
                .AddToolbarControls(new Control[] { contactsButton, commentsEditor })
                .OnDtoLoaded(LoadEntity)
                .AddRowAction(SaveEntity)
                .AddEventHandler(NewEntity, true)
                .OnResultLoaded(ValidateEntity)
                .BindControl(employer => employer.Code, CodeTextbox, "", false, "", false, false)
                .BindValue(employer => employer.Code, CodeTextbox, edit => edit.Text)
                .BindValue(employer => employer.LongName, LongNameTextbox, edit => edit.Text)
                .BindValue(employer => employer.ShortName, ShortNameTextbox, edit => edit.Text)
                .BindValue(employer => employer.Phone, PhoneTextbox, edit => edit.Value)
                .BindValue(employer => employer.Fax, FaxTextbox, edit => edit.Value)
                .BindValue(employer => employer.Email, EmailTextbox, edit => edit.Text)
                .OnQueryBuilt(grid => ConfigureEmployerDtoGrid(grid, employers, dtoMapper));
        }

        private static void ConfigureEmployerDtoGrid(EntityGrid<Employer, EmployerDTO> grid,
            IQueryable<Employer> employers, Func<IQueryable<Employer>, IQueryable<EmployerDTO>> dtoMapper)
        {
            // Rows come from the prefetched employers, mapped through dtoMapper, with several rows
            // selectable at once. Code is sized to its displayed cells. LongName, Url and
            // StatusFormatted get localized captions, and Email and Phone use the defaults because
            // their configurator is null.
            grid.BindRows(employers, dtoMapper, GridDataSourceType.FeedBack)
                .WithMultiSelect(true)
                .ConfigureColumn(dto => dto.Code,
                    column => column.WithAutoSizeMode(DataGridViewAutoSizeColumnMode.DisplayedCells),
                    null, null, null, false, Priority2.None, null, false)
                .ConfigureColumn(dto => dto.LongName,
                    column => column.WithCaption(ResourceStrings.GetString2(292099)),
                    null, null, null, false, Priority2.None, null, false)
                .ConfigureColumn(dto => dto.Email, null, null, null, null, false, Priority2.None, null, false)
                .ConfigureColumn(dto => dto.Phone, null, null, null, null, false, Priority2.None, null, false)
                .ConfigureColumn(dto => dto.Url,
                    column => column.WithCaption(ResourceStrings.GetString2(203077)),
                    null, null, null, false, Priority2.None, null, false)
                .ConfigureColumn(dto => dto.StatusFormatted,
                    column => column.WithCaption(ResourceStrings.GetString2(13842)),
                    null, null, null, false, Priority2.None, null, false);
        }

        private static void ConfigureContactSort(IDtoQuery2<ContactDTO> query)
        {
            // Used by the contacts dialog. SortContactsByName gives the descending primary order,
            // and SortContactsByFullName adds a second level with no sort direction.
            query.SortBy(SortContactsByName, ColumnSortOrder.Descending)
                .ThenSortBy(SortContactsByFullName, ColumnSortOrder.None);
        }

        private static void SortContactsByName(GridColumnConfigurator<ContactDTO> columns)
        {
            // Adds LastName, FirstName, Phone and the active display as editable columns. The last
            // one takes the same caption lookup as the employer grid's status column.
            columns.AddEditableColumn(dto => dto.LastName, null, null, null, null, null, false,
                    Priority2.None, null, null, null, null, false)
                .AddEditableColumn(dto => dto.FirstName, null, null, null, null, null, false,
                    Priority2.None, null, null, null, null, false)
                .AddEditableColumn(dto => dto.Phone, null, null, null, null, null, false,
                    Priority2.None, null, null, null, null, false)
                .AddEditableColumn(dto => dto.ActiveDisplay,
                    column => column.WithCaption(ResourceStrings.GetString2(13842)), null, null, null, null, false,
                    Priority2.None, null, null, null, null, false);
        }

        private static void SortContactsByFullName(GridColumnConfigurator<ContactDTO> columns)
        {
            // Adds the same four columns, in the same order and with the same status caption, as
            // SortContactsByName.
            columns.AddEditableColumn(dto => dto.LastName, null, null, null, null, null, false,
                    Priority2.None, null, null, null, null, false)
                .AddEditableColumn(dto => dto.FirstName, null, null, null, null, null, false,
                    Priority2.None, null, null, null, null, false)
                .AddEditableColumn(dto => dto.Phone, null, null, null, null, null, false,
                    Priority2.None, null, null, null, null, false)
                .AddEditableColumn(dto => dto.ActiveDisplay,
                    column => column.WithCaption(ResourceStrings.GetString2(13842)), null, null, null, null, false,
                    Priority2.None, null, null, null, null, false);
        }

        private void LoadEntity(Employer employer)
        {
            CodeTextbox.Text = employer.Code;
            ShortNameTextbox.Text = employer.ShortName;
            LongNameTextbox.Text = employer.LongName;
            UrlTextbox.Text = employer.Url;
            PhoneTextbox.Text = employer.Phone;
            FaxTextbox.Text = employer.Fax;
            EmailTextbox.Text = employer.Email;

            // The address control is filled in one call from the street text, the zip extra and
            // four location ids.
            AddressSelector.Fill(employer.Address, employer.ZipCodeExtra,
                employer.ZipCodeId, employer.CityId, employer.StateId,
                employer.CountryId);

            // The stored comments are added to the editor, and then the badge is refreshed so it
            // reflects them.
            commentsEditor.AddComment(employer.Comments);
            commentsEditor.RefreshBadge();

            // The contacts button starts disabled in the designer and is enabled here once an
            // entity has loaded. An employer with 3 contacts shows 3 and leaves 3 ids in
            // selectedContactIds.
            contactsButton.SelectedAmount = employer.Contacts.Count;
            contactsButton.Enabled = true;

            selectedContactIds = employer.Contacts.Select(contact => contact.Id).ToList();
        }

        private void SaveEntity(Employer employer, bool isNewEntity)
        {
            // This is the reverse of LoadEntity, with the address parts read back from the address
            // control's individual properties.
            employer.Code = CodeTextbox.Text;
            employer.ShortName = ShortNameTextbox.Text;
            employer.LongName = LongNameTextbox.Text;
            employer.Url = UrlTextbox.Text;
            employer.Address = AddressSelector.Address;
            employer.ZipCodeExtra = AddressSelector.ZipCodeExtra;
            employer.CountryId = AddressSelector.CountryId;
            employer.StateId = AddressSelector.StateId;
            employer.CityId = AddressSelector.CityId;
            employer.ZipCodeId = AddressSelector.ZipCodeId;
            // Phone and fax come from Value, not Text, matching how their grid bindings read them.
            employer.Phone = PhoneTextbox.Value;
            employer.Fax = FaxTextbox.Value;
            employer.Email = EmailTextbox.Text;
        }

        private void NewEntity(object sender, EventArgs eventArgs)
        {
            // Every editor, the comment list and the contact ids are reset, so a new record starts
            // with nothing carried over from the last row.
            CodeTextbox.Clear();
            LongNameTextbox.Clear();
            ShortNameTextbox.Clear();
            UrlTextbox.Clear();
            AddressSelector.ClearAll();
            PhoneTextbox.Clear();
            FaxTextbox.Clear();
            // The masked email editor is cleared through ClearText rather than Clear.
            EmailTextbox.ClearText();
            commentsEditor.ClearComments();

            selectedContactIds.Clear();
            // default for the count is 0.
            contactsButton.SelectedAmount = default;
        }

        private void ValidateEntity(ValidationState containerEventArgs)
        {
            // Code and long name are required: an empty value marks the field at the Submitted
            // stage and sets HasErrors. Nothing here resets either flag to false.
            if (string.IsNullOrEmpty(this.CodeTextbox.Text))
            {
                SetFieldError(CodeTextbox, ReviewStage.Submitted, LIS.Properties.Resources.RequiredFieldMessage, ErrorIconAlignment.MiddleRight);

                containerEventArgs.HasErrors = true;
            }

            if (string.IsNullOrEmpty(LongNameTextbox.Text))
            {
                SetFieldError(LongNameTextbox, ReviewStage.Submitted, LIS.Properties.Resources.RequiredFieldMessage, ErrorIconAlignment.MiddleRight);

                containerEventArgs.HasErrors = true;
            }

            // A missing phone is only recommended, so it raises a warning at the Approved stage
            // and sets HasWarnings. With both Code and Phone empty, both flags end up true.
            if (string.IsNullOrEmpty(PhoneTextbox.Value))
            {
                SetFieldError(PhoneTextbox, ReviewStage.Approved, LIS.Properties.Resources.RecommendedFieldMessage, ErrorIconAlignment.MiddleRight);

                containerEventArgs.HasWarnings = true;
            }
        }

        private void EditContacts(object sender, EventArgs eventArgs)
        {
            // Without a selected grid row there is no employer to relate contacts to.
            if (SelectedId == null)
            {
                return;
            }

            // The splash covers only the dialog's construction and is closed before the service
            // call and before the dialog is shown.
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725),
                ResourceStrings.GetString2(286362), false, false, ParentFormState.Unlocked);

            RelationDialog dialog = new RelationDialog();

            SplashHelper.CloseSplash(true);

            // The relation is seeded from the service's stored contact ids for the employer, not
            // from selectedContactIds.
            ContactRelation relation = new ContactRelation
            {
                Id = SelectedId.Value,
                ListIds = _employerService.GetContacts(SelectedId.Value).ToList()
            };

            IRelationEngine engine = dialog.ShowBrowserForSource<ContactDTO, ContactEditForm>(relation,
                ResourceStrings.GetString2(17821), ConfigureContactSort, false);

            // Changes are applied only when the dialog returns OK. On cancel the service, the
            // local list and the badge stay as they were. OK with two chosen ids sends those two
            // ids to UpdateContacts and sets the badge to 2.
            if (WinFormsHelpers.ShowDialogTracked(dialog, this) == DialogResult.OK)
            {
                SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725),
                    ResourceStrings.GetString2(245014), false, false, ParentFormState.Unlocked);

                int[] result = engine.GetIds();

                _employerService.UpdateContacts(SelectedId.Value, result);
                selectedContactIds = result.ToList();

                contactsButton.SelectedAmount = result.Count();

                SplashHelper.CloseSplash(true);
            }
        }

        private void SaveComments(object sender, EventArgs eventArgs)
        {
            // Comments are saved per employer, so nothing is written when no row is selected.
            if (SelectedId == null)
            {
                return;
            }

            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725),
                ResourceStrings.GetString2(251710), false, true, ParentFormState.Unlocked);

            // Runs after the comment editor's own save and passes its selection key to the service
            // for the selected employer.
            _employerService.SetComments(SelectedId.Value, commentsEditor.GetSelectionKey());

            SplashHelper.CloseSplash(true);
        }

        /// <summary>
        ///   Load comments data of the selected employer
        /// </summary>
        private void LoadComments(object sender, EventArgs eventArgs)
        {
            if (SelectedId == null)
            {
                return;
            }

            // Clearing before the add keeps the editor from stacking a second copy of the comments
            // that LoadEntity already added.
            commentsEditor.ClearComments();
            commentsEditor.AddComment(_employerService.GetComments(SelectedId.Value));
            commentsEditor.RefreshBadge();
        }

        private void ShowButtons(object sender, EventArgs eventArgs)
        {
            // The toolbar buttons' visual extras are turned on while the form is active.
            // HideButtons turns them off again on Deactivate.
            contactsButton.ShowUIManager(true);
            commentsEditor.SetAdornerVisible(true);
        }

        private void HideButtons(object sender, EventArgs eventArgs)
        {
            contactsButton.ShowUIManager(false);
            commentsEditor.SetAdornerVisible(false);
        }
        #endregion

        #region Designer

        /// <summary>
        /// Designer-style layout. Every BeginInit and SuspendLayout at the top is matched by an
        /// EndInit or ResumeLayout at the end. Because each SetChildIndex call moves a control to
        /// index 0, the right panel, moved last, ends up frontmost. The contacts and comments
        /// buttons are created disabled.
        /// </summary>
        private void InitializeComponent()
        {
            this.CodeLabel = new LabeledStatusBox();
            this.LongNameLabel = new LabeledStatusBox();
            this.ShortNameLabel = new LabelControl();
            this.UrlLabel = new LabelControl();
            this.CodeTextbox = new AdvancedTextEdit();
            this.LongNameTextbox = new AdvancedTextEdit();
            this.ShortNameTextbox = new AdvancedTextEdit();
            this.UrlTextbox = new AdvancedTextEdit();
            this.AddressSelector = new ExpressAddressControl();
            this.PhoneTextbox = new AdvancedTextEdit();
            this.EmailLabel = new LabelControl();
            this.PhoneLabel = new LabelControl();
            this.FaxTextbox = new AdvancedTextEdit();
            this.FaxLabel = new LabelControl();
            this.contactsButton = new ExpressQuantityButton();
            this.commentsEditor = new CommentButton();
            this.EmailTextbox = new MaskedTextEditor();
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
            ((ISupportInitialize)(this.CodeTextbox.Properties)).BeginInit();
            ((ISupportInitialize)(this.LongNameTextbox.Properties)).BeginInit();
            ((ISupportInitialize)(this.ShortNameTextbox.Properties)).BeginInit();
            ((ISupportInitialize)(this.UrlTextbox.Properties)).BeginInit();
            ((ISupportInitialize)(this.PhoneTextbox.Properties)).BeginInit();
            ((ISupportInitialize)(this.FaxTextbox.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // topPanel
            // 
            this.topPanel.Controls.Add(this.EmailTextbox);
            this.topPanel.Controls.Add(this.commentsEditor);
            this.topPanel.Controls.Add(this.contactsButton);
            this.topPanel.Controls.Add(this.FaxTextbox);
            this.topPanel.Controls.Add(this.FaxLabel);
            this.topPanel.Controls.Add(this.PhoneTextbox);
            this.topPanel.Controls.Add(this.EmailLabel);
            this.topPanel.Controls.Add(this.PhoneLabel);
            this.topPanel.Controls.Add(this.AddressSelector);
            this.topPanel.Controls.Add(this.UrlTextbox);
            this.topPanel.Controls.Add(this.ShortNameTextbox);
            this.topPanel.Controls.Add(this.LongNameTextbox);
            this.topPanel.Controls.Add(this.CodeTextbox);
            this.topPanel.Controls.Add(this.UrlLabel);
            this.topPanel.Controls.Add(this.ShortNameLabel);
            this.topPanel.Controls.Add(this.LongNameLabel);
            this.topPanel.Controls.Add(this.CodeLabel);
            this.topPanel.Size = new Size(1013, 275);
            this.topPanel.Controls.SetChildIndex(this.CodeLabel, 0);
            this.topPanel.Controls.SetChildIndex(this.LongNameLabel, 0);
            this.topPanel.Controls.SetChildIndex(this.ShortNameLabel, 0);
            this.topPanel.Controls.SetChildIndex(this.UrlLabel, 0);
            this.topPanel.Controls.SetChildIndex(this.CodeTextbox, 0);
            this.topPanel.Controls.SetChildIndex(this.LongNameTextbox, 0);
            this.topPanel.Controls.SetChildIndex(this.ShortNameTextbox, 0);
            this.topPanel.Controls.SetChildIndex(this.UrlTextbox, 0);
            this.topPanel.Controls.SetChildIndex(this.AddressSelector, 0);
            this.topPanel.Controls.SetChildIndex(this.PhoneLabel, 0);
            this.topPanel.Controls.SetChildIndex(this.EmailLabel, 0);
            this.topPanel.Controls.SetChildIndex(this.PhoneTextbox, 0);
            this.topPanel.Controls.SetChildIndex(this.FaxLabel, 0);
            this.topPanel.Controls.SetChildIndex(this.FaxTextbox, 0);
            this.topPanel.Controls.SetChildIndex(this.contactsButton, 0);
            this.topPanel.Controls.SetChildIndex(this.commentsEditor, 0);
            this.topPanel.Controls.SetChildIndex(this.EmailTextbox, 0);
            this.topPanel.Controls.SetChildIndex(this.rightPanel, 0);
            // 
            // gridPanel
            // 
            this.gridPanel.Appearance.BackColor = Color.FromArgb(204, 204, 204);
            this.gridPanel.Appearance.Options.UseBackColor = true;
            this.gridPanel.Appearance.Options.UseBorderColor = true;
            this.gridPanel.Location = new Point(0, 279);
            this.gridPanel.Size = new Size(1013, 356);
            // 
            // rightPanel
            // 
            this.rightPanel.Location = new Point(934, 0);
            this.rightPanel.Size = new Size(79, 275);
            // 
            // statusPanel
            // 
            this.statusPanel.Size = new Size(79, 104);
            // 
            // commandBar
            // 
            this.commandBar.Appearance.BackColor = SystemColors.ControlLightLight;
            this.commandBar.Appearance.Options.UseBackColor = true;
            // 
            // reportGrid
            // 
            this.reportGrid.AutoSizeColumns = true;
            this.reportGrid.Size = new Size(1013, 352);
            this.reportGrid.ShowFindPanel = true;
            this.reportGrid.ShowFooter = true;
            // 
            // HeaderPanel
            // 
            this.HeaderPanel.Appearance.BackColor = Color.FromArgb(204, 204, 204);
            this.HeaderPanel.Appearance.Options.UseBackColor = true;
            this.HeaderPanel.Size = new Size(1013, 4);
            // 
            // CodeLabel
            // 
            this.CodeLabel.Appearance.FontSizeDelta = 1;
            this.CodeLabel.Appearance.Options.UseFont = true;
            this.CodeLabel.LabelText = ResourceStrings.GetString2(160893);
            this.CodeLabel.Location = new Point(15, 17);
            this.CodeLabel.Name = ResourceStrings.GetString2(158997);
            this.CodeLabel.BadgeVisible = true;
            this.CodeLabel.Size = new Size(52, 26);
            this.CodeLabel.TabIndex = 25;
            this.CodeLabel.TabStop = false;
            // 
            // LongNameLabel
            // 
            this.LongNameLabel.Appearance.FontSizeDelta = 1;
            this.LongNameLabel.Appearance.Options.UseFont = true;
            this.LongNameLabel.LabelText = ResourceStrings.GetString2(292099);
            this.LongNameLabel.Location = new Point(14, 44);
            this.LongNameLabel.Name = ResourceStrings.GetString2(158894);
            this.LongNameLabel.BadgeVisible = true;
            this.LongNameLabel.Size = new Size(84, 26);
            this.LongNameLabel.TabIndex = 26;
            this.LongNameLabel.TabStop = false;
            // 
            // ShortNameLabel
            // 
            this.ShortNameLabel.Appearance.FontSizeDelta = 1;
            this.ShortNameLabel.Appearance.Options.UseFont = true;
            this.ShortNameLabel.Location = new Point(15, 72);
            this.ShortNameLabel.Name = ResourceStrings.GetString2(160096);
            this.ShortNameLabel.Size = new Size(65, 14);
            this.ShortNameLabel.TabIndex = 27;
            this.ShortNameLabel.Text = ResourceStrings.GetString2(251262);
            // 
            // UrlLabel
            // 
            this.UrlLabel.Appearance.FontSizeDelta = 1;
            this.UrlLabel.Appearance.Options.UseFont = true;
            this.UrlLabel.Location = new Point(15, 100);
            this.UrlLabel.Name = ResourceStrings.GetString2(160634);
            this.UrlLabel.Size = new Size(21, 14);
            this.UrlLabel.TabIndex = 28;
            this.UrlLabel.Text = ResourceStrings.GetString2(203077);
            // 
            // CodeTextbox
            // 
            this.CodeTextbox.Format = TextFormat.Text;
            this.CodeTextbox.Location = new Point(127, 14);
            this.CodeTextbox.Name = ResourceStrings.GetString2(183360);
            this.CodeTextbox.Properties.CharacterCasing = CharacterCasing.Upper;
            this.CodeTextbox.Size = new Size(211, 20);
            this.CodeTextbox.TabIndex = 0;
            // 
            // LongNameTextbox
            // 
            this.LongNameTextbox.Format = TextFormat.Text;
            this.LongNameTextbox.Location = new Point(127, 42);
            this.LongNameTextbox.Name = ResourceStrings.GetString2(286144);
            this.LongNameTextbox.Properties.CharacterCasing = CharacterCasing.Upper;
            this.LongNameTextbox.Size = new Size(211, 20);
            this.LongNameTextbox.TabIndex = 1;
            // 
            // ShortNameTextbox
            // 
            this.ShortNameTextbox.Format = TextFormat.Text;
            this.ShortNameTextbox.Location = new Point(127, 70);
            this.ShortNameTextbox.Name = ResourceStrings.GetString2(251224);
            this.ShortNameTextbox.Properties.CharacterCasing = CharacterCasing.Upper;
            this.ShortNameTextbox.Size = new Size(211, 20);
            this.ShortNameTextbox.TabIndex = 2;
            // 
            // UrlTextbox
            // 
            this.UrlTextbox.Format = TextFormat.Text;
            this.UrlTextbox.Location = new Point(127, 98);
            this.UrlTextbox.Name = ResourceStrings.GetString2(191957);
            this.UrlTextbox.Properties.CharacterCasing = CharacterCasing.Upper;
            this.UrlTextbox.Size = new Size(211, 20);
            this.UrlTextbox.TabIndex = 3;
            // 
            // AddressSelector
            // 
            this.AddressSelector.Address = "";
            this.AddressSelector.Caption = ResourceStrings.GetString2(149663);
            this.AddressSelector.CityLabel = "";
            this.AddressSelector.CountryLabel = "";
            this.AddressSelector.IgnoredOnSearch = false;
            this.AddressSelector.Location = new Point(370, 7);
            this.AddressSelector.Name = ResourceStrings.GetString2(286500);
            this.AddressSelector.Size = new Size(397, 113);
            this.AddressSelector.StateLabel = "";
            this.AddressSelector.TabIndex = 4;
            this.AddressSelector.UseDefaultCountry = false;
            this.AddressSelector.ZipCodeExtra = "";
            this.AddressSelector.ZipCodeLabel = "";
            // 
            // PhoneTextbox
            // 
            this.PhoneTextbox.Format = TextFormat.Phone;
            this.PhoneTextbox.Location = new Point(620, 125);
            this.PhoneTextbox.Name = ResourceStrings.GetString2(148694);
            this.PhoneTextbox.Properties.CharacterCasing = CharacterCasing.Upper;
            this.PhoneTextbox.Properties.Mask.EditMask = ResourceStrings.GetString2(282171);
            this.PhoneTextbox.Properties.Mask.MaskType = MaskType.Regular;
            this.PhoneTextbox.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.PhoneTextbox.Size = new Size(147, 20);
            this.PhoneTextbox.TabIndex = 5;
            // 
            // EmailLabel
            // 
            this.EmailLabel.Appearance.FontSizeDelta = 1;
            this.EmailLabel.Appearance.Options.UseFont = true;
            this.EmailLabel.Location = new Point(376, 154);
            this.EmailLabel.Name = ResourceStrings.GetString2(281400);
            this.EmailLabel.Size = new Size(27, 14);
            this.EmailLabel.TabIndex = 35;
            this.EmailLabel.Text = ResourceStrings.GetString2(148639);
            // 
            // PhoneLabel
            // 
            this.PhoneLabel.Appearance.FontSizeDelta = 1;
            this.PhoneLabel.Appearance.Options.UseFont = true;
            this.PhoneLabel.Location = new Point(558, 127);
            this.PhoneLabel.Name = ResourceStrings.GetString2(161377);
            this.PhoneLabel.Size = new Size(35, 14);
            this.PhoneLabel.TabIndex = 34;
            this.PhoneLabel.Text = ResourceStrings.GetString2(106992);
            // 
            // FaxTextbox
            // 
            this.FaxTextbox.Format = TextFormat.Phone;
            this.FaxTextbox.Location = new Point(427, 125);
            this.FaxTextbox.Name = ResourceStrings.GetString2(148711);
            this.FaxTextbox.Properties.CharacterCasing = CharacterCasing.Upper;
            this.FaxTextbox.Properties.Mask.EditMask = ResourceStrings.GetString2(282171);
            this.FaxTextbox.Properties.Mask.MaskType = MaskType.Regular;
            this.FaxTextbox.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.FaxTextbox.Size = new Size(123, 20);
            this.FaxTextbox.TabIndex = 6;
            // 
            // FaxLabel
            // 
            this.FaxLabel.Appearance.FontSizeDelta = 1;
            this.FaxLabel.Appearance.Options.UseFont = true;
            this.FaxLabel.Location = new Point(376, 127);
            this.FaxLabel.Name = ResourceStrings.GetString2(159249);
            this.FaxLabel.Size = new Size(18, 14);
            this.FaxLabel.TabIndex = 37;
            this.FaxLabel.Text = ResourceStrings.GetString2(148619);
            // 
            // contactsButton
            // 
            this.contactsButton.ButtonText = ResourceStrings.GetString2(17821);
            this.contactsButton.Enabled = false;
            this.contactsButton.Location = new Point(802, 10);
            this.contactsButton.Name = ResourceStrings.GetString2(286667);
            this.contactsButton.SelectedAmount = 0;
            this.contactsButton.Size = new Size(118, 28);
            this.contactsButton.TabIndex = 8;
            this.contactsButton.TotalAmount = 0;
            this.contactsButton._buttonClickedEvent += new ExpressQuantityButton.ButtonClickedEvent(this.EditContacts);
            // 
            // commentsEditor
            // 
            this.commentsEditor.ButtonText = ResourceStrings.GetString2(17804);
            this.commentsEditor.Enabled = false;
            this.commentsEditor.Location = new Point(802, 40);
            this.commentsEditor.Name = ResourceStrings.GetString2(252065);
            this.commentsEditor.Size = new Size(118, 23);
            this.commentsEditor.TabIndex = 9;
            // 
            // EmailTextbox
            // 
            this.EmailTextbox.InputCasing = CharacterCasing.Lower;
            this.EmailTextbox.DisabledForeColor = Color.Empty;
            this.EmailTextbox.EditMask = "";
            this.EmailTextbox.MaskKind = MaskType.None;
            this.EmailTextbox.Location = new Point(427, 152);
            this.EmailTextbox.Name = ResourceStrings.GetString2(148724);
            this.EmailTextbox.ShowPlaceHolderChars = true;
            this.EmailTextbox.Size = new Size(340, 20);
            this.EmailTextbox.TabIndex = 7;
            // 
            // EmployerEditForm
            // 
            this.Appearance.BackColor = Color.White;
            this.Appearance.ForeColor = Color.Black;
            this.Appearance.Options.UseBackColor = true;
            this.Appearance.Options.UseFont = true;
            this.Appearance.Options.UseForeColor = true;
            this.Appearance.Options.UseTextOptions = true;
            this.Appearance.TextOptions.HAlignment = HorzAlignment.Far;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(1013, 635);
            this.MaximumSize = new Size(1047, 3000);
            this.MinimumSize = new Size(1047, 697);
            this.Name = ResourceStrings.GetString2(292118);
            this.Text = ResourceStrings.GetString2(17943);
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
            ((ISupportInitialize)(this.CodeTextbox.Properties)).EndInit();
            ((ISupportInitialize)(this.LongNameTextbox.Properties)).EndInit();
            ((ISupportInitialize)(this.ShortNameTextbox.Properties)).EndInit();
            ((ISupportInitialize)(this.UrlTextbox.Properties)).EndInit();
            ((ISupportInitialize)(this.PhoneTextbox.Properties)).EndInit();
            ((ISupportInitialize)(this.FaxTextbox.Properties)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
