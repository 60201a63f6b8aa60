/*
 * Maintains city records in a grid-plus-editor form, where each city has a name and a state chosen
 * from a lookup. The constructor builds the controls, creates the city and state services and
 * starts the grid setup, which loads states into the lookup before binding city rows. When a row
 * is selected, AfterBindingEntity copies it into the editors. On save, BeforeUpdateEntity copies
 * the editors back, after DoValidateForm has checked that both fields are filled.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.Utils;
using LIS.Express.Controls.AdvancedTextEdit;
using LIS.Express.Controls.AdvancedTextEdit.Enum;
using LIS.Express.Core.GridEntity2.Enum;
using LIS.Properties;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.Locations;
using MIVITIX.Core.DataTransferObjects.Locations;
using MIVITIX.Core.Domain.Data.Entities.Locations;
using MIVITIX.LIS.Environment;

namespace App.Billing
{
    internal class CityStateForm : GridForm
    {
        /// <summary>
        /// Created in the constructor and owned by the form, so Dispose releases them.
        /// </summary>
        private readonly CityService _cityService;
        private readonly StateService _stateService;
        private IContainer components;
        private AdvancedTextEdit _tbDescription;
        private LabeledStatusBox FirstToggle;
        private SearchLookUpControl _cbState;
        private LabeledStatusBox SecondToggle;

        #region Constructors and Disposing

        public CityStateForm()
        {
            InitializeComponent();
            _cityService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<CityService>();
            _stateService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<StateService>();
            // ConfigureGrid is async void, so the constructor returns once LoadStates first
            // awaits, and the grid finishes loading later on the UI thread.
            ConfigureGrid();
        }

        /// <summary>
        /// Disposes both services and the designer container only on explicit disposal, then lets
        /// the base form release its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                _cityService.Dispose();
                _stateService.Dispose();
                components?.Dispose();
            }

            base.Dispose(disposing);
        }

        #endregion Constructors and Disposing

        #region Methods

        private async void ConfigureGrid()
        {
            // Projects each City into the grid's row type, taking StateName from the related
            // State, so the grid shows the state's name rather than its id.
            Func<IQueryable<City>, IQueryable<CityDTO>> citySelector = query => query.Select(x => new CityDTO
            {
                Id = x.Id,
                Name = x.Name,
                StateName = x.State.Name,
                Active = x.Active
            });
            // The grid is loaded only after states are bound and cities are fetched, so the lookup
            // has its list before the grid first binds a row to it.
            // States load first so that rows bound through BindValue find their StateId
            // already present in the lookup.
            await LoadStates();
            var cities = _cityService.GetAllEntities();

            LoadGrid<City, CityDTO>(query => query, editor => editor
                .AddHeaderControls(new Control[] { _tbDescription })
                .OnDtoLoaded(AfterBindingEntity)
                .AddRowAction(BeforeUpdateEntity)
                .AddEventHandler(ResetForm, true)
                .OnResultLoaded(DoValidateForm)
                .BindValue<int?, SearchLookUpControl>(x => x.StateId, _cbState, control => control.SelectedId)
                .OnQueryBuilt(grid => grid
                    .BindRows(cities, citySelector, GridDataSourceType.FeedBack)
                    .WithMultiSelect(true)
                    .ConfigureColumn(x => x.Name, column => column.WithCaption(Resources.GSRECity), null, null, null, false, Priority2.None, null, false)
                    .ConfigureColumn(x => x.StateName, column => column.WithCaption(Resources.GSRECityState), null, null, null, false, Priority2.None, null, false)
                    .ConfigureColumn(x => x.ActiveDisplay, column => column.WithCaption(Resources.GSRECityActive), null, null, null, false, Priority2.None, null, false)),
                null, false, true);
        }

        /// <summary>
        /// Fetches all states on a thread-pool thread; the continuation resumes on the captured
        /// WinForms context, so the lookup is bound on the UI thread.
        /// </summary>
        private async Task LoadStates()
        {
            var states = await Task.Run(() => _stateService.GetAll());
            _cbState.RemoveSecondButton().BindList<StateDTO>(lookup => lookup
                .SetSource(states, null, Resources.GUSEState)
                .SetDisplayMember(nameof(StateDTO.Name))
                .SetValueMember(Resources.GUSEState)
                .AddColumn(x => x.USPCode, null, null, null, null)
                .AddColumn(x => x.Name, column => column.WithCaption(Resources.GSRECityState), null, null, null)
                .AddColumn(x => x.Country, null, null, null, null)
                .AddColumn(x => x.ActiveDisplay, column => column.WithCaption(Resources.GUSEActive), null, null, null));
            _cbState.Delete();
            await _cbState.LoadAsync();
        }

        #endregion Methods

        /// <summary>
        /// Fills the editors from the selected city; BeforeUpdateEntity does the reverse mapping.
        /// </summary>
        private void AfterBindingEntity(City city)
        {
            _tbDescription.Text = city.Name;
            _cbState.SelectedId = city.StateId;
        }

        /// <summary>
        /// Reading SelectedId.Value throws when no state is chosen; DoValidateForm reports that
        /// case as a required-field error.
        /// </summary>
        private void BeforeUpdateEntity(City city, bool isNew)
        {
            city.Name = _tbDescription.Text;
            city.StateId = _cbState.SelectedId.Value;
        }

        /// <summary>
        /// Registered through AddEventHandler to return both editors to an empty state.
        /// </summary>
        private void ResetForm(object sender, EventArgs e)
        {
            _tbDescription.Clear();
            _cbState.CancelEdit();
        }

        /// <summary>
        /// Both checks run independently, so an empty name and a missing state are flagged
        /// together. HasErrors is only ever set to true here, never cleared.
        /// </summary>
        private void DoValidateForm(ValidationState e)
        {
            if (string.IsNullOrEmpty(_tbDescription.Text))
            {
                SetFieldError(_tbDescription, ReviewStage.Submitted, Resources.RequiredFieldMessage, ErrorIconAlignment.MiddleRight);
                e.HasErrors = true;
            }
            if (!_cbState.SelectedId.HasValue)
            {
                SetFieldError(_cbState, ReviewStage.Submitted, Resources.RequiredFieldMessage, ErrorIconAlignment.MiddleRight);
                e.HasErrors = true;
            }
        }

        /// <summary>
        /// Each BeginInit and SuspendLayout call is paired with EndInit and ResumeLayout at the
        /// end. Because each control in turn is moved to child index 0, SecondToggle ends
        /// frontmost. The description box upper-cases typed text.
        /// </summary>
        private void InitializeComponent()
        {
            FirstToggle = new LabeledStatusBox();
            _tbDescription = new AdvancedTextEdit();
            _cbState = new SearchLookUpControl();
            SecondToggle = new LabeledStatusBox();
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
            ((ISupportInitialize)_tbDescription.Properties).BeginInit();
            SuspendLayout();
            // 
            // topPanel
            // 
            topPanel.Controls.Add(SecondToggle);
            topPanel.Controls.Add(_cbState);
            topPanel.Controls.Add(_tbDescription);
            topPanel.Controls.Add(FirstToggle);
            topPanel.Size = new Size(766, 275);
            topPanel.Controls.SetChildIndex(FirstToggle, 0);
            topPanel.Controls.SetChildIndex(_tbDescription, 0);
            topPanel.Controls.SetChildIndex(rightPanel, 0);
            topPanel.Controls.SetChildIndex(_cbState, 0);
            topPanel.Controls.SetChildIndex(SecondToggle, 0);
            // 
            // gridPanel
            // 
            gridPanel.Appearance.BackColor = Color.FromArgb(204, 204, 204);
            gridPanel.Appearance.Options.UseBackColor = true;
            gridPanel.Appearance.Options.UseBorderColor = true;
            gridPanel.Location = new Point(0, 279);
            gridPanel.Size = new Size(766, 356);
            // 
            // rightPanel
            // 
            rightPanel.Location = new Point(687, 0);
            rightPanel.Size = new Size(79, 275);
            // 
            // toolbarPanel
            // 
            toolbarPanel.TabIndex = 0;
            // 
            // statusPanel
            // 
            statusPanel.Size = new Size(79, 104);
            // 
            // commandBar
            // 
            commandBar.Appearance.BackColor = SystemColors.ControlLightLight;
            commandBar.Appearance.Options.UseBackColor = true;
            // 
            // reportGrid
            // 
            reportGrid.AutoSizeColumns = true;
            reportGrid.Size = new Size(766, 352);
            reportGrid.ShowFilterRow = true;
            reportGrid.ShowFooter = true;
            // 
            // HeaderPanel
            // 
            HeaderPanel.Appearance.BackColor = Color.FromArgb(204, 204, 204);
            HeaderPanel.Appearance.Options.UseBackColor = true;
            HeaderPanel.Size = new Size(766, 4);
            // 
            // FirstToggle
            // 
            FirstToggle.Appearance.FontSizeDelta = 1;
            FirstToggle.Appearance.Options.UseFont = true;
            FirstToggle.LabelText = nameof(StateDTO.Name);
            FirstToggle.Location = new Point(15, 14);
            FirstToggle.Name = "FirstToggle";
            FirstToggle.BadgeVisible = true;
            FirstToggle.Size = new Size(54, 26);
            FirstToggle.TabIndex = 25;
            FirstToggle.TabStop = false;
            // 
            // _tbDescription
            // 
            _tbDescription.Format = TextFormat.Text;
            _tbDescription.Location = new Point(75, 11);
            _tbDescription.Name = "_tbDescription";
            _tbDescription.Properties.CharacterCasing = CharacterCasing.Upper;
            _tbDescription.Size = new Size(242, 20);
            _tbDescription.TabIndex = 0;
            // 
            // _cbState
            // 
            _cbState.DesignTimeElementType = null;
            _cbState.SelectedId = null;
            _cbState.IgnoredOnSearch = false;
            _cbState.Location = new Point(421, 11);
            _cbState.MaximumSize = new Size(1000, 24);
            _cbState.MinimumSize = new Size(100, 24);
            _cbState.Name = "_cbState";
            _cbState.Size = new Size(218, 24);
            _cbState.TabIndex = 1;
            _cbState.ToolTipText = "";
            // 
            // SecondToggle
            // 
            SecondToggle.Appearance.FontSizeDelta = 1;
            SecondToggle.Appearance.Options.UseFont = true;
            SecondToggle.LabelText = Resources.GSRECityState;
            SecondToggle.Location = new Point(363, 14);
            SecondToggle.Name = "SecondToggle";
            SecondToggle.BadgeVisible = true;
            SecondToggle.Size = new Size(52, 26);
            SecondToggle.TabIndex = 26;
            SecondToggle.TabStop = false;
            // 
            // CityStateForm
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
            ClientSize = new Size(766, 635);
            MaximumSize = new Size(800, 3000);
            MinimumSize = new Size(800, 697);
            Name = "CityStateForm";
            Text = Resources.GSRECity;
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
            ((ISupportInitialize)_tbDescription.Properties).EndInit();
            ResumeLayout(false);
        }
    }
}
