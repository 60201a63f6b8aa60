/*
 * Maintains transmission destinations through a grid of destinations and a set of edit controls
 * above it. Each constructor creates the destination service, hands the grid, its callbacks and
 * its control bindings to the base form through LoadGrid, and then wires up the custom controls.
 * The registered callbacks fill the controls from a destination (LoadDestination), copy them back
 * (SaveDestination), clear them for a new item and check required fields. The type combo decides
 * whether the email or the fax field is shown, and that visibility in turn decides which contact
 * field is required. Client links, physician links and comments are written to the service
 * straight from their own dialogs, apart from the row save.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.Data.Async.Helpers;
using DevExpress.XtraEditors;
using DevExpress.XtraSplashScreen;
using LIS.Express.AccessDbRelation.Physicians;
using LIS.Express.Controls.AdvancedTextEdit;
using LIS.Express.Controls.AdvancedTextEdit.Enum;
using LIS.Express.Controls.Button;
using LIS.Express.Controls.ButtonComments;
using LIS.Express.Core.GridEntity2.Enum;
using MIVITIX.Core.BusinessLogic.Services.Transmissions;
using MIVITIX.Core.BusinessLogic.Utils;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Clients;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Physicians;
using MIVITIX.Core.DataTransferObjects.Transmissions.Destinations;
using MIVITIX.Core.Domain.Data.Entities.Transmissions;
using MIVITIX.Core.Domain.Services.Destinations;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Environment;

namespace App.Billing
{
    [Area(typeof(LocaleEntry09))]
    internal class DestinationForm : GridForm
    {
        /// <summary>
        /// Optional filter applied to the grid query. Only the filter constructor sets it, and
        /// ConfigureControlBinding reads it once, so it must be assigned before that call.
        /// </summary>
        private readonly System.Linq.Expressions.Expression<Func<Destination, bool>> _filterExpression;
        /// <summary>
        /// Each constructor creates this before ConfigureControlBinding, because the grid query is
        /// built from it there. Dispose releases it.
        /// </summary>
        private DestinationService _transmissionService;
        private System.ComponentModel.IContainer components;
        private LabeledStatusBox lblShortName;
        private LabeledStatusBox lblDestinationName;
        private LabeledStatusBox lblCode;
        private LabeledStatusBox lblType;
        private AdvancedTextEdit txtShortName;
        private AdvancedTextEdit txtCode;
        private AdvancedTextEdit txtDestinationName;
        private ComboBoxEdit cmbType;
        private LabeledStatusBox lblFax;
        private LabeledStatusBox lblEmail;
        private PanelControl pnlAction;
        private AdvancedTextEdit txtEmail;
        private AdvancedTextEdit txtFax;
        private ExpressQuantityButton qbPhysicians;
        private ExpressQuantityButton qbClients;
        private CommentButton btnComments;

        /// <summary>
        /// Shared location for the email and fax labels; the panel itself stays at its designer
        /// location.
        /// </summary>
        private System.Drawing.Point pnlActionPoint = new System.Drawing.Point(285, 41);
        /// <summary>
        /// Shared location for the email and fax text boxes, so the two share one row and only the
        /// visible one shows.
        /// </summary>
        private System.Drawing.Point txtEmailPoint = new System.Drawing.Point(367, 41);

        /// <summary>
        /// Ids of the clients linked to the loaded destination. They are set on load, replaced
        /// after the clients dialog and cleared for a new item.
        /// </summary>
        private List<int> _lstSelectedClientsId = new List<int>();
        /// <summary>
        /// Ids of the linked physicians, kept the same way as the client ids.
        /// </summary>
        private List<int> _lstSelectedPhysiciansId = new List<int>();

        /// <summary>
        /// Get the selected destinations
        /// </summary>
        public IEnumerable<DestinationDTO> SelectedDestinations
        {
            // Recomputed from the grid's current selection on every access, so each read returns a
            // new list.
            get
            {
                return GetSelectedDestinations();
            }
        }

        /// <summary>
        /// Destination model
        /// </summary>
        public DestinationDTO Model { get; private set; }

        /// <summary>
        /// The order matters: the controls must exist, then the service, then
        /// ConfigureControlBinding, which builds the query from the service. A call with no
        /// arguments binds here rather than to the filter constructor, because C# prefers an
        /// overload that needs no defaults filled in.
        /// </summary>
        public DestinationForm()
        {
            InitializeComponent();
            this._transmissionService = GlobalConfiguration.Current.Services.Get<MIVITIX.Core.BusinessLogic.Interfaces.IProviderService>().Create<DestinationService>();
            ConfigureControlBinding();
            InitializeCustomCompoments();
        }

        /// <summary>
        /// Constructor with expression to filter some items by default
        /// </summary>
        /// <param name="filter"></param>
        public DestinationForm(
            System.Linq.Expressions.Expression<Func<Destination, bool>> filter = null)
        {
            // Same sequence as the parameterless constructor, with the filter stored in between.
            InitializeComponent();
            this._transmissionService = GlobalConfiguration.Current.Services.Get<MIVITIX.Core.BusinessLogic.Interfaces.IProviderService>().Create<DestinationService>();
            // Must come before ConfigureControlBinding, which builds the query once; the field is
            // readonly, so the filter cannot change afterwards.
            this._filterExpression = filter;
            ConfigureControlBinding();
            InitializeCustomCompoments();
        }

        /// <summary>
        /// Constructor with initial data values for some controls
        /// </summary>
        /// <param name="destinationName"></param>
        /// <param name="destinationType"></param>
        /// <param name="contactInfo"></param>
        public DestinationForm(
            string destinationName,
            DestinationType destinationType,
            string contactInfo) : this()
        {
            // The values are written in a Shown handler, which runs when the form is first
            // displayed, after the chained constructor has finished setup. Both the short name and
            // the full name get destinationName.
            Shown += delegate
            {
                txtShortName.Text = destinationName;
                txtDestinationName.Text = destinationName;
                // Selecting by the enum's string raises SelectedIndexChanged, which shows the
                // matching contact field before the switch below fills it.
                cmbType.SelectedItem = EnumHelper.ValueToString<DestinationType>(destinationType, true);

                // Only Email and FAX have a contact box; for any other type contactInfo is
                // ignored.
                switch (destinationType)
                {
                    case DestinationType.Email:
                        txtEmail.Text = contactInfo;
                        break;
                    case DestinationType.FAX:
                        txtFax.Text = contactInfo;
                        break;
                    default:
                        break;
                }
            };
        }

        /// <summary>
        /// Initialize controls
        /// </summary>
        private void InitializeCustomCompoments()
        {
            // Items must be in the combo before anything selects one by string. With no value
            // selected yet, SetTypeValues hides both contact fields.
            this.LoadComboData();
            this.SetTypeValues();
            this.commandBar.Appearance.Options.UseBackColor = false;
            this.pnlAction.BackColor = System.Drawing.Color.Transparent;

            // These handlers show the quantity buttons' UI managers and the comments adorner only
            // while this form is active.
            this.Activated += new EventHandler(DestinationForm_Activated);
            this.Deactivate += new EventHandler(DestinationForm_Deactivate);

            this.qbClients._buttonClickedEvent += new LIS.Express.Controls.Button.ExpressQuantityButton.ButtonClickedEvent(btnClients_Clicked);
            this.qbPhysicians._buttonClickedEvent += new LIS.Express.Controls.Button.ExpressQuantityButton.ButtonClickedEvent(btnPhysicians_Clicked);
            // Keeps the visible contact field in step with the selected type.
            cmbType.SelectedIndexChanged += cmbType_SelectedIndexChanged;

            // BeforeSave reloads the stored comments and AfterSave writes the edited ones back
            // through the service.
            this.btnComments.BeforeSave += new CommentButton.BeforeSaveEventHandler(btnComments_BeforeSave);
            this.btnComments.AfterSave += new CommentButton.AfterSaveEventHandler(btnComments_AfterSave);

            // Overrides the TextFormat.Text set in InitializeComponent; the fax is bound and saved
            // from Value rather than Text.
            this.txtFax.Format = TextFormat.Fax;
            this.txtEmail.Format = TextFormat.Email;

            // Cancelling the Validating event keeps focus on a malformed email. An empty box
            // passes here; ValidateRequiredFields handles emptiness.
            this.txtEmail.Validating += new System.ComponentModel.CancelEventHandler(this.txtEmail_Validating);

            // Email and fax share the same position
            lblFax.Location = pnlActionPoint;
            // The designer places the fax row at y 69. Here both labels move to (285, 41) and both
            // boxes to (367, 41), so fax takes the email row.
            lblEmail.Location = pnlActionPoint;
            txtEmail.Location = txtEmailPoint;
            txtFax.Location = txtEmailPoint;

            // Turns on the badges that the designer leaves off for these two labels.
            lblEmail.BadgeVisible = true;
            lblFax.BadgeVisible = true;

            // Quantity buttons
            this.qbClients.ButtonImage = LIS.Properties.Resources.Client_img16;
            this.qbPhysicians.ButtonImage = LIS.Properties.Resources.Physician_img16;

            // Comments
            this.btnComments.WithTypeComment(TypeComment.TabComment);

            // Failed transmission comments
            this.btnComments.WithOrdering<Destination>(x => x.FailedTransmissionComments, string.Empty, "");

            // General comments
            this.btnComments.WithOrdering<Destination>(x => x.GeneralComments, string.Empty, "");

            // Update the controls
            this.UpdateControlsData();
        }

        /// <summary>
        /// Validate email
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtEmail_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Empty text is accepted here; only non-empty text is matched against the pattern.
            if (!String.IsNullOrEmpty(txtEmail.Text))
            {
                if (!ValidationPatterns.MatchesValid(txtEmail.Text))
                {
                    e.Cancel = true;
                }
            }
        }

        /// <summary>
        /// Update controls data
        /// </summary>
        private void UpdateControlsData()
        {
            // Total counts are set once at construction by enumerating every client and every
            // physician from fresh service instances; they are not refreshed later.
            this.qbClients.TotalAmount = GlobalConfiguration.Current.Services.Get<MIVITIX.Core.BusinessLogic.Interfaces.IProviderService>().Create<MIVITIX.Core.BusinessLogic.Services.OrderEntry.Clients.ClientService>().GetAll().Count<ClientDTO>();
            this.qbPhysicians.TotalAmount = GlobalConfiguration.Current.Services.Get<MIVITIX.Core.BusinessLogic.Interfaces.IProviderService>().Create<MIVITIX.Core.BusinessLogic.Services.OrderEntry.PhysicianService>().GetAll().Count<PhysicianDTO>();
        }

        /// <summary>
        /// Configure the grid and the bindings of the edit controls
        /// </summary>
        private void ConfigureControlBinding()
        {
            // Built once at setup and captured by the OnQueryBuilt lambda. The filter is composed
            // into the IQueryable with Where, not applied in memory.
            IQueryable<Destination> query;
            if (this._filterExpression != null)
            {
                query = this._transmissionService.GetAllEntities().Where(this._filterExpression);
            }
            else
            {
                query = this._transmissionService.GetAllEntities();
            }

            // Registers LoadDestination for a loaded row, SaveDestination as the row action,
            // btnNewItem_Click as the new-item handler, ValidateRequiredFields for results and
            // ChangeVisibility on completion.
            this.LoadGrid<Destination, DestinationDTO>(
                q => q,
                editor =>
                {
                    // The type is read as the combo's SelectedIndex cast to DestinationType. It
                    // therefore depends on the item order from LoadComboData (Email first, FAX
                    // second) matching the enum's values. The second lambda tests for no selection
                    // (index -1).
                    editor.AddToolbarControls(new Control[] { this.pnlAction, this.btnComments })
                        .AddHeaderControls(new Control[] { this.txtCode })
                        .OnDtoLoaded(new Action<Destination>(this.LoadDestination))
                        .AddRowAction(new Action<Destination, bool>(this.SaveDestination))
                        .AddEventHandler(new Action<object, EventArgs>(this.btnNewItem_Click), true)
                        .OnResultLoaded(new Action<ValidationState>(this.ValidateRequiredFields))
                        .BindControl(x => x.Code, this.txtCode, "", false, "", true, false)
                        .BindValue(x => x.Code, this.txtCode, t => t.Text)
                        .BindValue(x => x.ShortName, this.txtShortName, t => t.Text)
                        .BindValue(x => x.DestinationName, this.txtDestinationName, t => t.Text)
                        .BindValue(x => x.Fax, this.txtFax, t => t.Value)
                        .BindValue(x => x.Email, this.txtEmail, t => t.Text)
                        .BindConditional(x => x.Type, this.cmbType, c => (DestinationType)c.SelectedIndex, c => c.SelectedIndex == -1)
                        .OnCompleted(new Action<bool>(this.ChangeVisibility))
                        .OnQueryBuilt(grid =>
                        {
                            // Rows come from the filtered query through the destination projection
                            // in feedback mode. Multi-select is what lets GetSelectedDestinations
                            // return several rows. The contact column is shown through
                            // ContactInfoFormat and has filtering turned off.
                            grid.BindRows(query, DAODestination.Projection(), GridDataSourceType.FeedBack)
                                .WithMultiSelect(true)
                                .ConfigureColumn<string>(x => x.Code, null, null, null, null, false, Priority2.None, null, false)
                                .ConfigureColumn<string>(x => x.DestinationName, col => col.WithCaption("Destination"), null, null, null, false, Priority2.None, null, false)
                                .ConfigureColumn<DestinationType>(x => x.DestinationType, null, null, null, null, false, Priority2.None, null, false)
                                .ConfigureColumn<string>(x => x.ContactInfo, col => col.WithCaption("Contact Info").WithAllowFilter(false).WithAutoFilter(false), null, new Func<string, string>(this.ContactInfoFormat), null, false, Priority2.None, null, false)
                                .ConfigureColumn<string>(x => x.StatusFormatted, col => col.WithCaption("Status"), null, null, null, false, Priority2.None, null, false);
                        });
                },
                null,
                false,
                true);
        }

        /// <summary>
        /// Contact info format
        /// </summary>
        /// <param name="contactInfo"></param>
        /// <returns></returns>
        private string ContactInfoFormat(string contactInfo)
        {
            if (!string.IsNullOrEmpty(contactInfo))
            {
                // Every run of 11 digits is split 1-3-3-4; for example "12345678901" becomes "1
                // 234 567 8901". Text without such a run, such as most emails, is returned
                // unchanged.
                return System.Text.RegularExpressions.Regex.Replace(contactInfo, @"(\d{1})(\d{3})(\d{3})(\d{4})", "$1 $2 $3 $4");
            }

            // Null and empty values both display as an empty string.
            return string.Empty;
        }

        /// <summary>
        /// Change visibility
        /// </summary>
        /// <param name="canEdit"></param>
        private void ChangeVisibility(bool canEdit)
        {
            // The client/physician panel is usable only when editing is allowed. The contact
            // fields are re-synced to the current type.
            this.pnlAction.Enabled = canEdit;
            this.SetTypeValues();
        }

        /// <summary>
        /// Validate the required fields
        /// </summary>
        /// <param name="e"></param>
        private void ValidateRequiredFields(ValidationState e)
        {
            // Every check runs, so all empty fields are flagged in one pass. Trim makes
            // whitespace-only text count as empty.
            if (this.txtCode.Text.Trim() == "")
            {
                SetFieldError(txtCode, ReviewStage.Submitted, LIS.Properties.Resources.RequiredFieldMessage, ErrorIconAlignment.MiddleRight);
                e.HasErrors = true;
            }
            if (this.txtShortName.Text.Trim() == "")
            {
                SetFieldError(txtShortName, ReviewStage.Submitted, LIS.Properties.Resources.RequiredFieldMessage, ErrorIconAlignment.MiddleRight);
                e.HasErrors = true;
            }
            if (this.txtDestinationName.Text.Trim() == "")
            {
                SetFieldError(txtDestinationName, ReviewStage.Submitted, LIS.Properties.Resources.RequiredFieldMessage, ErrorIconAlignment.MiddleRight);
                e.HasErrors = true;
            }
            // Both a null value and index -1 count as no type selected.
            if (this.cmbType.EditValue == null || this.cmbType.SelectedIndex == -1)
            {
                SetFieldError(cmbType, ReviewStage.Submitted, LIS.Properties.Resources.RequiredFieldMessage, ErrorIconAlignment.MiddleRight);
                e.HasErrors = true;
            }
            // Only the visible contact box is required. With no type chosen both boxes are hidden,
            // so neither is checked; the type error is raised instead.
            if (this.txtEmail.Visible)
            {
                if (this.txtEmail.Text.Trim() == "")
                {
                    SetFieldError(txtEmail, ReviewStage.Submitted, LIS.Properties.Resources.RequiredFieldMessage, ErrorIconAlignment.MiddleRight);
                    e.HasErrors = true;
                }
            }
            if (this.txtFax.Visible)
            {
                // A fax of "0" is rejected in the same way as an empty one.
                if (this.txtFax.Text.Trim() == "0" || this.txtFax.Text.Trim() == "")
                {
                    SetFieldError(txtFax, ReviewStage.Submitted, LIS.Properties.Resources.RequiredFieldMessage, ErrorIconAlignment.MiddleRight);
                    e.HasErrors = true;
                }
            }
        }

        /// <summary>
        /// Show the selected destination in the controls
        /// </summary>
        /// <param name="destination"></param>
        private void LoadDestination(Destination destination)
        {
            // The splash covers the whole fill and is closed at the end of the method.
            SplashHelper.ShowSplashForm(this, true, true, "Loading", "Loading destination", false, false, ParentFormState.Unlocked);
            // Records the id that the comments and relation handlers later require.
            this.SetSelectedId(destination.Id);
            this.txtCode.Text = destination.Code;
            this.txtShortName.Text = destination.ShortName;
            this.txtDestinationName.Text = destination.DestinationName;
            // Also raises SelectedIndexChanged, which switches the contact field shown for this
            // type.
            this.cmbType.SelectedItem = EnumHelper.ValueToString<DestinationType>(destination.Type, true);
            this.txtEmail.Text = destination.Email;
            this.txtFax.Text = destination.Fax;
            // When Clients is null, the count, the id list and the Enabled state keep whatever the
            // previous destination or the new-item reset left.
            if (destination.Clients != null)
            {
                qbClients.SelectedAmount = destination.Clients.Count;
                _lstSelectedClientsId = destination.Clients.Select(x => x.Id).ToList();
                this.qbClients.Enabled = true;
            }
            if (destination.Physicians != null)
            {
                qbPhysicians.SelectedAmount = destination.Physicians.Count;
                _lstSelectedPhysiciansId = destination.Physicians.Select(x => x.Id).ToList();
                this.qbPhysicians.Enabled = true;
            }
            this.btnComments.SetField("FailedTransmissionComments", destination.FailedTransmissionComments);
            this.btnComments.SetField("GeneralComments", destination.GeneralComments);
            this.btnComments.RefreshBadge();
            // Model always mirrors the destination last loaded.
            this.Model = new DestinationDTO(destination);
            SplashHelper.CloseSplash(true);
        }

        /// <summary>
        /// Copy the control values to the destination
        /// </summary>
        /// <param name="destination"></param>
        /// <param name="isNew"></param>
        private void SaveDestination(Destination destination, bool isNew)
        {
            // Text fields are trimmed, and the type is parsed back from the combo's display
            // string, the same string LoadComboData added.
            destination.Code = this.txtCode.Text.Trim();
            destination.ShortName = this.txtShortName.Text.Trim();
            destination.DestinationName = this.txtDestinationName.Text.Trim();
            destination.Type = EnumHelper.StringToValue<DestinationType>(this.cmbType.SelectedItem.ToString());
            destination.Email = this.txtEmail.Text.Trim();
            destination.Fax = this.txtFax.Value;
            // Model is rebuilt after the copy, so it reflects the values just written.
            this.Model = new DestinationDTO(destination);
        }

        /// <summary>
        /// New
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnNewItem_Click(object sender, EventArgs e)
        {
            // Resets every edit control, both relation counts and id lists, and the comments.
            // Model becomes null; SelectedId is not touched here.
            SplashHelper.ShowSplashForm(this, true, true, "ValueAdded", LIS.Properties.Resources.AddingNewValues, false, false, ParentFormState.Unlocked);

            this.txtCode.Text = string.Empty;
            this.txtShortName.Text = string.Empty;
            this.txtDestinationName.Text = string.Empty;
            this.cmbType.EditValue = null;
            this.txtEmail.Text = string.Empty;
            this.txtFax.Text = string.Empty;

            this.btnComments.ClearComments();
            this.qbClients.SelectedAmount = 0;
            this.qbPhysicians.SelectedAmount = 0;
            this._lstSelectedClientsId.Clear();
            this._lstSelectedPhysiciansId.Clear();

            Model = null;
            SplashHelper.CloseSplash(true);
        }

        /// <summary>
        /// Load the comments of the selected destination
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnComments_BeforeSave(object sender, EventArgs e)
        {
            // With no destination selected there are no stored comments to load.
            if (!this.SelectedId.HasValue)
            {
                return;
            }
            // Reads the comments from the store rather than from the loaded row, so the editor
            // starts from the latest saved values.
            var data = GlobalConfiguration.Current.Services.Get<MIVITIX.Core.BusinessLogic.Interfaces.IProviderService>().Create<DestinationService>().GetById(this.SelectedId.Value);

            this.btnComments.ClearComments();
            this.btnComments.SetField("FailedTransmissionComments", data.FailedTransmissionComments);
            this.btnComments.SetField("GeneralComments", data.GeneralComments);
            this.btnComments.RefreshBadge();
        }

        /// <summary>
        /// Save the comments of the selected destination
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnComments_AfterSave(object sender, EventArgs e)
        {
            // Writes only with write permission and a selected destination. The DTO sent to
            // UpdateComments carries just the Id and the two comment fields.
            if (this.Source == CommentPermissions.Write && this.SelectedId.HasValue)
            {
                SplashHelper.ShowSplashForm(this, true, true, "TabComment", LIS.Properties.Resources.ChangesTabComment, false, true, ParentFormState.Unlocked);

                var data = new DestinationDTO();
                data.Id = this.SelectedId.Value;
                data.FailedTransmissionComments = this.btnComments.GetFieldValue("FailedTransmissionComments");
                data.GeneralComments = this.btnComments.GetFieldValue("GeneralComments");
                // Update
                GlobalConfiguration.Current.Services.Get<MIVITIX.Core.BusinessLogic.Interfaces.IProviderService>().Create<DestinationService>().UpdateComments(data);
                SplashHelper.CloseSplash(true);
            }
        }

        /// <summary>
        /// Form activated
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DestinationForm_Activated(object sender, EventArgs e)
        {
            // Shows the quantity buttons' UI managers and the comments adorner.
            this.ActivateFormAction(true);
        }

        /// <summary>
        /// Form deactivate
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DestinationForm_Deactivate(object sender, EventArgs e)
        {
            // Hides them again while another form has focus.
            this.ActivateFormAction(false);
        }

        /// <summary>
        /// Active form actions
        /// </summary>
        /// <param name="canEnable"></param>
        private void ActivateFormAction(bool canEnable)
        {
            this.qbClients.ShowUIManager(canEnable);
            this.qbPhysicians.ShowUIManager(canEnable);
            this.btnComments.SetAdornerVisible(canEnable);
        }

        /// <summary>
        /// Load combo data
        /// </summary>
        private void LoadComboData()
        {
            // The same strings are compared in SetTypeValues and parsed in SaveDestination, and
            // their order gives the indexes the type binding casts.
            var data = new List<string>()
            {
                DestinationType.Email.ValueToString(),
                DestinationType.FAX.ValueToString()
            };

            this.cmbType.Properties.Items.AddRange(data);
        }

        /// <summary>
        /// Show the contact fields of the selected type
        /// </summary>
        private void SetTypeValues()
        {
            // With no type, both contact fields are hidden. Email shows only email and FAX shows
            // only fax; any other value leaves visibility unchanged.
            if (cmbType.EditValue == null)
            {
                this.SetEmailVisible(false);
                this.SetFaxVisible(false);
                return;
            }

            if (cmbType.EditValue.ToString() == DestinationType.Email.ValueToString())
            {
                this.SetEmailVisible(true);
                this.SetFaxVisible(false);
                return;
            }

            if (cmbType.EditValue.ToString() == DestinationType.FAX.ValueToString())
            {
                this.SetEmailVisible(false);
                this.SetFaxVisible(true);
            }
        }

        /// <summary>
        /// Label and box always change together.
        /// </summary>
        private void SetEmailVisible(bool visible)
        {
            this.lblEmail.Visible = visible;
            this.txtEmail.Visible = visible;
        }

        /// <summary>
        /// Label and box always change together.
        /// </summary>
        private void SetFaxVisible(bool visible)
        {
            this.lblFax.Visible = visible;
            this.txtFax.Visible = visible;
        }

        /// <summary>
        /// Quantity button event of clients
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnClients_Clicked(object sender, EventArgs e)
        {
            // Links can only be edited for a destination that already exists.
            if (!this.SelectedId.HasValue)
            {
                return;
            }

            var dialog = new RelationDialog();
            var model = new ClientRelation
            {
                Id = this.SelectedId.Value
            };
            // The current client links are loaded from the store, not from _lstSelectedClientsId.
            var transmissionsDestinationService = GlobalConfiguration.Current.Services.Get<MIVITIX.Core.BusinessLogic.Interfaces.IProviderService>().Create<MIVITIX.Core.BusinessLogic.Services.Transmissions.DestinationService>();
            // Get selected IDs
            var data = transmissionsDestinationService.GetById(this.SelectedId.Value);
            model.ListIds = data.Clients.ToList();

            // Opens a client browser with the linked ids preselected. Both sort steps use
            // AddClientColumns in descending order.
            var relationEngine = dialog.ShowBrowserForSource<ClientSummary, ClientEditForm>(
                model,
                LIS.Properties.Resources.SelectClient,
                query => query.SortBy(AddClientColumns, ColumnSortOrder.Descending)
                              .ThenSortBy(AddClientColumns, ColumnSortOrder.Descending),
                false);

            // Only OK saves anything. Update writes the whole destination with the new client ids
            // at once, apart from the row save, then refreshes the count and the id list.
            if (WinFormsHelpers.ShowDialogTracked(dialog, this) == System.Windows.Forms.DialogResult.OK)
            {
                SplashHelper.ShowSplashForm(this, true, true, "SavingChanges", LIS.Properties.Resources.SavingChanges, false, false, ParentFormState.Unlocked);
                var q7 = relationEngine.GetIds();
                // Update ids
                data.Clients = q7;
                // Update
                var resultComments = transmissionsDestinationService.Update(data);
                var q8 = relationEngine.GetIds();
                // Update info
                this.qbClients.SelectedAmount = q8.Count();
                _lstSelectedClientsId = q8.ToList();
                SplashHelper.CloseSplash(true);
            }
        }

        /// <summary>
        /// Defines the browser's columns: code, name, and ActiveDisplay captioned as Status.
        /// </summary>
        private static void AddClientColumns(GridColumnConfigurator<ClientSummary> columns)
        {
            columns.AddEditableColumn<string>(x => x.Code, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                .AddEditableColumn<string>(x => x.Name, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                .AddEditableColumn<string>(x => x.ActiveDisplay, col => col.WithCaption("Status"), null, null, null, null, false, Priority2.None, null, null, null, null, false);
        }

        /// <summary>
        /// Quantity button event of physicians
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private async void btnPhysicians_Clicked(object sender, EventArgs e)
        {
            // The async void handler awaits the save and always updates the count.
            if (!this.SelectedId.HasValue)
            {
                return;
            }

            await this.SavePhysiciansAsync(this.SelectedId.Value, true);
        }

        /// <summary>
        /// Select and save the physicians of the destination
        /// </summary>
        /// <param name="destinationId"></param>
        /// <param name="updateAmount"></param>
        private async Task SavePhysiciansAsync(int destinationId, bool updateAmount = true)
        {
            // The splash is shown while the linked physicians load and is closed before the dialog
            // opens.
            SplashHelper.ShowSplashForm(this, true, true, "Physicians", null, false, false, ParentFormState.Unlocked);
            var model = new PhysicianAccessDbRelation
            {
                Id = destinationId
            };
            // A fresh service instance serves both the read and the update below.
            var transmissionsDestinationService = GlobalConfiguration.Current.Services.Get<MIVITIX.Core.BusinessLogic.Interfaces.IProviderService>().Create<MIVITIX.Core.BusinessLogic.Services.Transmissions.DestinationService>();

            using (var physicianForm = new PhysicianGridForm())
            {
                // Get selected IDs
                var data = transmissionsDestinationService.GetById(this.SelectedId.Value);
                model.ListIds = data.Physicians.ToList();
                // Loading finishes before the dialog opens, so the grid holds the linked physicians.
                await physicianForm.LoadPhysiciansAsync(model.ListIds);
                SplashHelper.CloseSplash(true);

                // A cancel returns inside the using block, so the physician form is still
                // disposed.
                if (WinFormsHelpers.ShowDialogTracked(physicianForm, this) != System.Windows.Forms.DialogResult.OK)
                {
                    return;
                }

                SplashHelper.ShowSplashForm(this, true, true, "SavingChanges", LIS.Properties.Resources.SavingChanges, false, false, ParentFormState.Unlocked);
                var q7 = physicianForm.GetAllIds().ToList();
                // Update ids
                data.Physicians = q7;
                // Update runs on the thread pool; after the await, execution returns to the UI
                // context before the controls are touched.
                await Task.Run(() => transmissionsDestinationService.Update(data));

                // With updateAmount false, the button's count is left as it was, but the id list
                // below is still replaced.
                if (updateAmount)
                {
                    this.qbPhysicians.SelectedAmount = q7.Count();
                }

                _lstSelectedPhysiciansId = q7;
                SplashHelper.CloseSplash(true);
            }
        }

        /// <summary>
        /// Get the selected items from the grid
        /// </summary>
        /// <returns></returns>
        public IEnumerable<DestinationDTO> GetSelectedDestinations()
        {
            // In the feedback data source, rows that have not loaded yet are NotLoadedObject and
            // are dropped. Other rows are unwrapped from their thread-safe proxy to the original
            // row, and any that is not a DestinationDTO becomes null rather than being removed.
            // For example, three selected rows with one still loading give two items.
            var view = this.reportGrid.MainGridView;

            // Get all selected items from the grid
            return view.GetSelectedRows()
                    .Select(x => view.GetRow(x))
                    .Where(x => !(x is DevExpress.Data.NotLoadedObject))
                    .Select(x => ((ReadonlyThreadSafeProxyForObjectFromAnotherThread)x)?.OriginalRow as DestinationDTO).ToList();
        }

        /// <summary>
        /// Keeps the visible contact field in step with the chosen type.
        /// </summary>
        private void cmbType_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.SetTypeValues();
        }

        /// <summary>
        /// Designer components are disposed only when disposing is true. The id lists and the
        /// service are released in either case, before the base dispose.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            _lstSelectedClientsId?.Clear();
            _lstSelectedPhysiciansId?.Clear();
            _lstSelectedClientsId = null;
            _lstSelectedPhysiciansId = null;
            _transmissionService?.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. The email and fax positions set here are moved in
        /// InitializeCustomCompoments, and the comments button starts disabled. The minimum and
        /// maximum sizes fix the window width at 762 and let the height range from 650 to 3000.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblDestinationName = new LabeledStatusBox();
            this.lblShortName = new LabeledStatusBox();
            this.lblCode = new LabeledStatusBox();
            this.lblType = new LabeledStatusBox();
            this.txtCode = new AdvancedTextEdit();
            this.txtShortName = new AdvancedTextEdit();
            this.txtDestinationName = new AdvancedTextEdit();
            this.cmbType = new ComboBoxEdit();
            this.lblEmail = new LabeledStatusBox();
            this.txtFax = new AdvancedTextEdit();
            this.lblFax = new LabeledStatusBox();
            this.txtEmail = new AdvancedTextEdit();
            this.pnlAction = new PanelControl();
            this.qbPhysicians = new ExpressQuantityButton();
            this.qbClients = new ExpressQuantityButton();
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
            ((System.ComponentModel.ISupportInitialize)(this.txtShortName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDestinationName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbType.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtFax.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtEmail.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlAction)).BeginInit();
            this.pnlAction.SuspendLayout();
            this.SuspendLayout();
            // 
            // topPanel
            // 
            this.topPanel.Controls.Add(this.btnComments);
            this.topPanel.Controls.Add(this.pnlAction);
            this.topPanel.Controls.Add(this.txtEmail);
            this.topPanel.Controls.Add(this.txtFax);
            this.topPanel.Controls.Add(this.lblFax);
            this.topPanel.Controls.Add(this.lblEmail);
            this.topPanel.Controls.Add(this.cmbType);
            this.topPanel.Controls.Add(this.txtDestinationName);
            this.topPanel.Controls.Add(this.txtShortName);
            this.topPanel.Controls.Add(this.txtCode);
            this.topPanel.Controls.Add(this.lblType);
            this.topPanel.Controls.Add(this.lblCode);
            this.topPanel.Controls.Add(this.lblShortName);
            this.topPanel.Controls.Add(this.lblDestinationName);
            this.topPanel.Size = new System.Drawing.Size(728, 287);
            this.topPanel.Controls.SetChildIndex(this.lblDestinationName, 0);
            this.topPanel.Controls.SetChildIndex(this.lblShortName, 0);
            this.topPanel.Controls.SetChildIndex(this.lblCode, 0);
            this.topPanel.Controls.SetChildIndex(this.lblType, 0);
            this.topPanel.Controls.SetChildIndex(this.txtCode, 0);
            this.topPanel.Controls.SetChildIndex(this.txtShortName, 0);
            this.topPanel.Controls.SetChildIndex(this.txtDestinationName, 0);
            this.topPanel.Controls.SetChildIndex(this.cmbType, 0);
            this.topPanel.Controls.SetChildIndex(this.lblEmail, 0);
            this.topPanel.Controls.SetChildIndex(this.lblFax, 0);
            this.topPanel.Controls.SetChildIndex(this.txtFax, 0);
            this.topPanel.Controls.SetChildIndex(this.txtEmail, 0);
            this.topPanel.Controls.SetChildIndex(this.pnlAction, 0);
            this.topPanel.Controls.SetChildIndex(this.btnComments, 0);
            this.topPanel.Controls.SetChildIndex(this.rightPanel, 0);
            // 
            // gridPanel
            // 
            this.gridPanel.Appearance.BackColor = System.Drawing.Color.FromArgb(204, 204, 204);
            this.gridPanel.Appearance.Options.UseBackColor = true;
            this.gridPanel.Appearance.Options.UseBorderColor = true;
            this.gridPanel.Location = new System.Drawing.Point(0, 291);
            this.gridPanel.Size = new System.Drawing.Size(728, 297);
            // 
            // rightPanel
            // 
            this.rightPanel.Location = new System.Drawing.Point(653, 0);
            this.rightPanel.Size = new System.Drawing.Size(75, 287);
            // 
            // toolbarPanel
            // 
            this.toolbarPanel.Size = new System.Drawing.Size(75, 171);
            // 
            // statusPanel
            // 
            this.statusPanel.Location = new System.Drawing.Point(0, 171);
            this.statusPanel.Size = new System.Drawing.Size(75, 116);
            // 
            // commandBar
            // 
            this.commandBar.Appearance.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this.commandBar.Appearance.Options.UseBackColor = true;
            // 
            // reportGrid
            // 
            this.reportGrid.AutoSizeColumns = true;
            this.reportGrid.Size = new System.Drawing.Size(728, 293);
            this.reportGrid.ShowFooter = true;
            // 
            // HeaderPanel
            // 
            this.HeaderPanel.Appearance.BackColor = System.Drawing.Color.FromArgb(204, 204, 204);
            this.HeaderPanel.Appearance.Options.UseBackColor = true;
            this.HeaderPanel.Size = new System.Drawing.Size(728, 4);
            // 
            // lblDestinationName
            // 
            this.lblDestinationName.LabelText = "Name";
            this.lblDestinationName.Location = new System.Drawing.Point(4, 67);
            this.lblDestinationName.Name = "lblDestinationName";
            this.lblDestinationName.BadgeVisible = true;
            this.lblDestinationName.Size = new System.Drawing.Size(54, 20);
            this.lblDestinationName.TabIndex = 25;
            this.lblDestinationName.TabStop = false;
            // 
            // lblShortName
            // 
            this.lblShortName.LabelText = "Short Name";
            this.lblShortName.Location = new System.Drawing.Point(4, 41);
            this.lblShortName.Name = "lblShortName";
            this.lblShortName.BadgeVisible = true;
            this.lblShortName.Size = new System.Drawing.Size(83, 20);
            this.lblShortName.TabIndex = 26;
            this.lblShortName.TabStop = false;
            // 
            // lblCode
            // 
            this.lblCode.LabelText = "Code";
            this.lblCode.Location = new System.Drawing.Point(4, 15);
            this.lblCode.Name = "lblCode";
            this.lblCode.BadgeVisible = true;
            this.lblCode.Size = new System.Drawing.Size(54, 20);
            this.lblCode.TabIndex = 27;
            this.lblCode.TabStop = false;
            // 
            // lblType
            // 
            this.lblType.LabelText = "Type";
            this.lblType.Location = new System.Drawing.Point(285, 15);
            this.lblType.Name = "lblType";
            this.lblType.BadgeVisible = true;
            this.lblType.Size = new System.Drawing.Size(54, 20);
            this.lblType.TabIndex = 28;
            this.lblType.TabStop = false;
            // 
            // txtCode
            // 
            this.txtCode.Format = TextFormat.Text;
            this.txtCode.Location = new System.Drawing.Point(96, 15);
            this.txtCode.Name = "txtCode";
            this.txtCode.Size = new System.Drawing.Size(156, 20);
            this.txtCode.TabIndex = 0;
            // 
            // txtShortName
            // 
            this.txtShortName.Format = TextFormat.Text;
            this.txtShortName.Location = new System.Drawing.Point(96, 41);
            this.txtShortName.Name = "txtShortName";
            this.txtShortName.Size = new System.Drawing.Size(156, 20);
            this.txtShortName.TabIndex = 1;
            // 
            // txtDestinationName
            // 
            this.txtDestinationName.Format = TextFormat.Text;
            this.txtDestinationName.Location = new System.Drawing.Point(96, 67);
            this.txtDestinationName.Name = "txtDestinationName";
            this.txtDestinationName.Size = new System.Drawing.Size(156, 20);
            this.txtDestinationName.TabIndex = 2;
            // 
            // cmbType
            // 
            this.cmbType.Location = new System.Drawing.Point(367, 15);
            this.cmbType.Name = "cmbType";
            this.cmbType.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cmbType.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cmbType.Size = new System.Drawing.Size(156, 20);
            this.cmbType.TabIndex = 3;
            // 
            // lblEmail
            // 
            this.lblEmail.LabelText = "Email";
            this.lblEmail.Location = new System.Drawing.Point(285, 41);
            this.lblEmail.Name = "lblEmail";
            this.lblEmail.BadgeVisible = false;
            this.lblEmail.Size = new System.Drawing.Size(54, 20);
            this.lblEmail.TabIndex = 34;
            this.lblEmail.TabStop = false;
            // 
            // txtFax
            // 
            this.txtFax.Format = TextFormat.Text;
            this.txtFax.Location = new System.Drawing.Point(367, 69);
            this.txtFax.Name = "txtFax";
            this.txtFax.Size = new System.Drawing.Size(156, 20);
            this.txtFax.TabIndex = 5;
            // 
            // lblFax
            // 
            this.lblFax.LabelText = "Fax";
            this.lblFax.Location = new System.Drawing.Point(285, 69);
            this.lblFax.Name = "lblFax";
            this.lblFax.BadgeVisible = false;
            this.lblFax.Size = new System.Drawing.Size(78, 20);
            this.lblFax.TabIndex = 36;
            this.lblFax.TabStop = false;
            // 
            // txtEmail
            // 
            this.txtEmail.Format = TextFormat.Text;
            this.txtEmail.Location = new System.Drawing.Point(367, 41);
            this.txtEmail.Name = "txtEmail";
            this.txtEmail.Size = new System.Drawing.Size(156, 20);
            this.txtEmail.TabIndex = 4;
            // 
            // pnlAction
            // 
            this.pnlAction.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnlAction.Controls.Add(this.qbPhysicians);
            this.pnlAction.Controls.Add(this.qbClients);
            this.pnlAction.Location = new System.Drawing.Point(544, 3);
            this.pnlAction.Name = "pnlAction";
            this.pnlAction.Size = new System.Drawing.Size(92, 61);
            this.pnlAction.TabIndex = 6;
            // 
            // qbPhysicians
            // 
            this.qbPhysicians.ButtonText = "Physicians";
            this.qbPhysicians.Location = new System.Drawing.Point(0, 35);
            this.qbPhysicians.Name = "qbPhysicians";
            this.qbPhysicians.SelectedAmount = 0;
            this.qbPhysicians.Size = new System.Drawing.Size(104, 28);
            this.qbPhysicians.TabIndex = 1;
            this.qbPhysicians.TotalAmount = 0;
            // 
            // qbClients
            // 
            this.qbClients.ButtonText = "Clients";
            this.qbClients.Location = new System.Drawing.Point(0, 6);
            this.qbClients.Name = "qbClients";
            this.qbClients.SelectedAmount = 0;
            this.qbClients.Size = new System.Drawing.Size(104, 28);
            this.qbClients.TabIndex = 0;
            this.qbClients.TotalAmount = 0;
            // 
            // btnComments
            // 
            this.btnComments.ButtonText = "Comments";
            this.btnComments.Enabled = false;
            this.btnComments.Location = new System.Drawing.Point(544, 70);
            this.btnComments.Name = "btnComments";
            this.btnComments.Size = new System.Drawing.Size(104, 23);
            this.btnComments.TabIndex = 7;
            // 
            // DestinationForm
            // 
            this.Appearance.BackColor = System.Drawing.Color.White;
            this.Appearance.ForeColor = System.Drawing.Color.Black;
            this.Appearance.Options.UseBackColor = true;
            this.Appearance.Options.UseFont = true;
            this.Appearance.Options.UseForeColor = true;
            this.Appearance.Options.UseTextOptions = true;
            this.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(728, 588);
            this.MaximumSize = new System.Drawing.Size(762, 3000);
            this.MinimumSize = new System.Drawing.Size(762, 650);
            this.Name = "DestinationForm";
            this.Text = "Destinations";
            ((System.ComponentModel.ISupportInitialize)(this.topPanel)).EndInit();
            this.topPanel.ResumeLayout(false);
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
            ((System.ComponentModel.ISupportInitialize)(this.txtShortName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDestinationName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbType.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtFax.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtEmail.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlAction)).EndInit();
            this.pnlAction.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
