/*
 * Edits monthly epidemiology records in a grid form; each record holds a client, an average bed
 * census, a nosocomial infection count, a month and year, and a comment. The constructor creates
 * two services, sets default editor values and starts BuildGrid, which loads the client lookup
 * before binding every entity from the service into the grid. The grid then drives the editors:
 * FillControls copies a loaded entity into them, FillEntity copies them back, ClearControls resets
 * them and ValidateFields requires a client. Changing the client or the checkbox can replace the
 * bed count with the client's bed count. Comments are loaded and stored apart from the entity,
 * through the comment button's save events.
 */
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Mask;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraSplashScreen;
using LIS.Express.Controls.AdvancedTextEdit;
using LIS.Express.Controls.AdvancedTextEdit.Enum;
using LIS.Express.Controls.ButtonComments;
using LIS.Express.Core.GridEntity2.Enum;
using LIS.Properties;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry.Clients;
using MIVITIX.Core.BusinessLogic.Services.Results.Microbiology;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Clients;
using MIVITIX.Core.DataTransferObjects.Results.Microbiology;
using MIVITIX.Core.Domain.Data.Entities.Reports;
using MIVITIX.Core.Domain.Services.Microbiology.Epidemiology;
using MIVITIX.LIS.Environment;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace App.Billing
{
    [Area(typeof(ResourceEntry58))]
    internal class EpidemiologyForm : GridForm
    {
        /// <summary>
        /// The form creates both services in its constructor and disposes them in Dispose.
        /// </summary>
        private readonly EpidemiologyService _epidemiologyService;
        private readonly ClientService _clientService;
        private IContainer components;
        private LabeledStatusBox lblClient;
        private SearchLookUpControl txtClient;
        private LabelControl lblTotalBeds;
        private LabelControl lblNosocomialInfections;
        private AdvancedTextEdit txtTotalBeds;
        private AdvancedTextEdit txtTotalNosocomialInfections;
        private CommentButton emsCommentsGrid;
        private CheckEdit chkFillWithClient;
        private DateEdit dtDateFilter;
        private LabelControl lblDate;

        /// <summary>
        /// BuildGrid is async void, so the constructor returns before the grid is bound. The
        /// default values set here are in place first.
        /// </summary>
        public EpidemiologyForm()
        {
            InitializeComponent();
            _epidemiologyService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<EpidemiologyService>();
            _clientService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<ClientService>();
            dtDateFilter.EditValue = DateTime.Now;
            txtTotalBeds.EditValue = 0;
            txtTotalNosocomialInfections.EditValue = 0;
            BuildGrid();
        }

        /// <summary>
        /// The services and components are released only when disposing is true, not on a finalizer
        /// pass.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                _epidemiologyService.Dispose();
                _clientService.Dispose();
                components?.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The grid is configured only after the client lookup has loaded. The event subscriptions
        /// at the end also wait for that load.
        /// </summary>
        private async void BuildGrid()
        {
            var projection = DAOEpidemiology.Projection();
            // The client lookup is filled on the UI thread before the grid binds, so rows can show
            // and edit ClientId.
            await LoadClientsAsync();
            // Entities are read synchronously on the UI thread and handed to BindRows as the
            // grid's rows.
            var epidemiologies = _epidemiologyService.GetAllEntities();
            LoadGrid<Epidemiology, EpidemiologyDTO>(query => query, editor => editor
                .AddToolbarControls(new Control[] { emsCommentsGrid })
                .OnDtoLoaded(FillControls)
                .AddRowAction(FillEntity)
                .AddEventHandler(ClearControls, true)
                .OnResultLoaded(ValidateFields)
                .BindValue(entity => entity.ClientId, txtClient, control => control.SelectedId)
                .OnQueryBuilt(grid => grid
                    .BindRows(epidemiologies, projection, GridDataSourceType.FeedBack)
                    .WithMultiSelect(true)
                    .ConfigureColumn(dto => dto.ClientName, column => column.WithCaption(ResourceStrings.GetString2(147337)), null, null, null, false, Priority2.None, null, false)
                    .ConfigureColumn(dto => dto.MonthlyAverageCensus, column => column.WithCaption(ResourceStrings.GetString2(252194)), null, null, null, false, Priority2.None, null, false)
                    .ConfigureColumn(dto => dto.NosocomialInfections, column => column.WithCaption(ResourceStrings.GetString2(252239)), null, null, null, false, Priority2.None, null, false)
                    .ConfigureColumn(dto => dto.Date, column => column.WithDisplayFormat(ResourceStrings.GetString2(252501)).WithAutoFilter(false).WithAllowFilter(false).WithAllowSort(false), null, null, null, false, Priority2.None, null, false)
                    .ConfigureColumn(dto => dto.StatusFormatted, column => column.WithCaption(ResourceStrings.GetString2(13842)), null, null, null, false, Priority2.None, null, false)),
                null, false, true);

            // The comment button's adorner is shown while the form is active and hidden when the
            // form is deactivated.
            this.Activated += ShowButtons;
            this.Deactivate += HideButtons;
            // BeforeSave reloads the selected row's comments from the service. AfterSave writes
            // them back.
            emsCommentsGrid.BeforeSave += LoadComments;
            emsCommentsGrid.WithTypeComment(TypeComment.Comment);
            emsCommentsGrid.AfterSave += SaveComments;
        }

        private async Task LoadClientsAsync()
        {
            // GetAll runs on the thread pool. The await resumes on the UI thread, where the lookup
            // controls are configured.
            var clients = await Task.Run(() => _clientService.GetAll());
            txtClient.SetFormType(typeof(ClientEditForm)).BindList<ClientDTO>(lookup => lookup
                .SetSource(clients, null, ResourceStrings.GetString2(82514))
                .SetDisplayMember(ResourceStrings.GetString2(160931))
                .SetValueMember(ResourceStrings.GetString2(82514))
                .AddColumn(client => client.Code, null, null, null, null)
                .AddColumn(client => client.Name, null, null, null, null)
                .AddColumn(client => client.ActiveDisplay, column => column.WithCaption(ResourceStrings.GetString2(13842)), null, null, null));
            // ValueChanged is attached after Delete, so Delete cannot reach OnClientChanged. It is
            // attached before LoadAsync.
            txtClient.Delete();
            txtClient.ValueChanged += OnClientChanged;
            await txtClient.LoadAsync();
        }

        /// <summary>
        /// Setting SelectedId and Checked raises their change events. When the entity has a client
        /// and FillWithClient is true, the census written here can be replaced by the client's bed
        /// count once the background read completes.
        /// </summary>
        private void FillControls(Epidemiology entity)
        {
            txtClient.SelectedId = entity.ClientId;
            txtTotalBeds.Text = entity.MonthlyAverageCensus.ToString();
            txtTotalNosocomialInfections.Text = entity.NosocomialInfections.ToString();
            chkFillWithClient.Checked = entity.FillWithClient;
            // Only year and month matter, because FillEntity reads just those. The day is clamped
            // to the month's length: on the 31st, for February 2023, DaysInMonth gives 28 and the
            // date becomes 2023-02-28.
            dtDateFilter.EditValue = new DateTime(entity.Year, entity.Month, Math.Min(DateTime.Now.Day, DateTime.DaysInMonth(entity.Year, entity.Month)));
            emsCommentsGrid.AddComment(entity.Comment);
            emsCommentsGrid.RefreshBadge();
        }

        /// <summary>
        /// Empty text becomes 0. Other text goes through int.Parse, so "12" gives 12. The day of
        /// the date is dropped.
        /// </summary>
        private void FillEntity(Epidemiology entity, bool isNew)
        {
            entity.ClientId = txtClient.SelectedId;
            entity.MonthlyAverageCensus = !string.IsNullOrEmpty(txtTotalBeds.Text) ? int.Parse(txtTotalBeds.Text) : 0;
            entity.NosocomialInfections = !string.IsNullOrEmpty(txtTotalNosocomialInfections.Text) ? int.Parse(txtTotalNosocomialInfections.Text) : 0;
            entity.FillWithClient = chkFillWithClient.Checked;
            // The cast needs EditValue to hold a DateTime. A null value fails the unboxing.
            entity.Year = ((DateTime)dtDateFilter.EditValue).Year;
            entity.Month = ((DateTime)dtDateFilter.EditValue).Month;
        }

        /// <summary>
        /// Resets the editors to the same defaults the constructor sets, with today as the date.
        /// </summary>
        private void ClearControls(object sender, EventArgs e)
        {
            txtClient.CancelEdit();
            txtTotalBeds.EditValue = 0;
            txtTotalNosocomialInfections.EditValue = 0;
            chkFillWithClient.Checked = false;
            dtDateFilter.EditValue = DateTime.Now;
            emsCommentsGrid.ClearComments();
        }

        /// <summary>
        /// Only the client is required. Both counts fall back to 0 in FillEntity.
        /// </summary>
        private void ValidateFields(ValidationState state)
        {
            if (!txtClient.SelectedId.HasValue)
            {
                SetFieldError(txtClient, ReviewStage.Submitted, Resources.RequiredFieldMessage, ErrorIconAlignment.MiddleRight);
                state.HasErrors = true;
            }
        }

        /// <summary>
        /// Does nothing when no row is selected. Otherwise it sends the button's current selection
        /// key for that row.
        /// </summary>
        private void SaveComments(object sender, EventArgs e)
        {
            if (!SelectedId.HasValue)
            {
                return;
            }
            // The splash locks the parent form during the synchronous service call and is closed
            // afterwards, also when the call throws.
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(251710), false, true, ParentFormState.Locked);
            try
            {
                _epidemiologyService.SetComments(SelectedId.Value, emsCommentsGrid.GetSelectionKey());
            }
            finally
            {
                SplashHelper.CloseSplash(true);
            }
        }

        /// <summary>
        /// The comments are cleared before adding, so text from a previously viewed row does not
        /// stay in the button.
        /// </summary>
        private void LoadComments(object sender, EventArgs e)
        {
            if (!SelectedId.HasValue)
            {
                return;
            }
            emsCommentsGrid.ClearComments();
            emsCommentsGrid.AddComment(_epidemiologyService.GetComments(SelectedId.Value));
            emsCommentsGrid.RefreshBadge();
        }

        private void ShowButtons(object sender, EventArgs e)
        {
            emsCommentsGrid.SetAdornerVisible(true);
        }

        private void HideButtons(object sender, EventArgs e)
        {
            emsCommentsGrid.SetAdornerVisible(false);
        }

        /// <summary>
        /// Both this handler and OnClientChanged share UpdateBedCountAsync.
        /// </summary>
        private async void OnFillWithClientChanged(object sender, EventArgs e)
        {
            await UpdateBedCountAsync();
        }

        private async void OnClientChanged(object sender, EventArgs e)
        {
            await UpdateBedCountAsync();
        }

        /// <summary>
        /// The text is replaced only when a client is chosen and the checkbox is checked. Otherwise
        /// the typed count stays. The service call runs off the UI thread, and the await writes the
        /// result back on the UI thread.
        /// </summary>
        private async Task UpdateBedCountAsync()
        {
            if (txtClient.SelectedId.HasValue && chkFillWithClient.Checked)
            {
                txtTotalBeds.Text = await Task.Run(() => LoadTotalBeds());
            }
        }

        /// <summary>
        /// CheckedChanged is wired here, so the checkbox handler is active from construction
        /// onward, before the client lookup has loaded.
        /// </summary>
        private void InitializeComponent()
        {
            lblClient = new LabeledStatusBox();
            lblTotalBeds = new LabelControl();
            txtClient = new SearchLookUpControl();
            lblNosocomialInfections = new LabelControl();
            txtTotalBeds = new AdvancedTextEdit();
            txtTotalNosocomialInfections = new AdvancedTextEdit();
            emsCommentsGrid = new CommentButton();
            chkFillWithClient = new CheckEdit();
            lblDate = new LabelControl();
            dtDateFilter = new DateEdit();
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
            ((ISupportInitialize)txtTotalBeds.Properties).BeginInit();
            ((ISupportInitialize)txtTotalNosocomialInfections.Properties).BeginInit();
            ((ISupportInitialize)chkFillWithClient.Properties).BeginInit();
            ((ISupportInitialize)dtDateFilter.Properties.CalendarTimeProperties).BeginInit();
            ((ISupportInitialize)dtDateFilter.Properties).BeginInit();
            SuspendLayout();
            // 
            // topPanel
            // 
            topPanel.Controls.Add(dtDateFilter);
            topPanel.Controls.Add(lblDate);
            topPanel.Controls.Add(chkFillWithClient);
            topPanel.Controls.Add(emsCommentsGrid);
            topPanel.Controls.Add(txtTotalNosocomialInfections);
            topPanel.Controls.Add(lblNosocomialInfections);
            topPanel.Controls.Add(txtClient);
            topPanel.Controls.Add(lblTotalBeds);
            topPanel.Controls.Add(txtTotalBeds);
            topPanel.Controls.Add(lblClient);
            topPanel.Size = new Size(816, 275);
            topPanel.Controls.SetChildIndex(lblClient, 0);
            topPanel.Controls.SetChildIndex(txtTotalBeds, 0);
            topPanel.Controls.SetChildIndex(lblTotalBeds, 0);
            topPanel.Controls.SetChildIndex(txtClient, 0);
            topPanel.Controls.SetChildIndex(lblNosocomialInfections, 0);
            topPanel.Controls.SetChildIndex(rightPanel, 0);
            topPanel.Controls.SetChildIndex(txtTotalNosocomialInfections, 0);
            topPanel.Controls.SetChildIndex(emsCommentsGrid, 0);
            topPanel.Controls.SetChildIndex(chkFillWithClient, 0);
            topPanel.Controls.SetChildIndex(lblDate, 0);
            topPanel.Controls.SetChildIndex(dtDateFilter, 0);
            // 
            // gridPanel
            // 
            gridPanel.Appearance.BackColor = Color.FromArgb(204, 204, 204);
            gridPanel.Appearance.Options.UseBackColor = true;
            gridPanel.Appearance.Options.UseBorderColor = true;
            gridPanel.Location = new Point(0, 279);
            gridPanel.Size = new Size(816, 356);
            // 
            // rightPanel
            // 
            rightPanel.Location = new Point(737, 0);
            rightPanel.Size = new Size(79, 275);
            // 
            // toolbarPanel
            // 
            toolbarPanel.TabIndex = 0;
            // 
            // statusPanel
            // 
            statusPanel.Size = new Size(79, 122);
            // 
            // commandBar
            // 
            commandBar.Appearance.BackColor = SystemColors.ControlLightLight;
            commandBar.Appearance.Options.UseBackColor = true;
            // 
            // reportGrid
            // 
            reportGrid.AutoSizeColumns = true;
            reportGrid.Size = new Size(816, 352);
            reportGrid.ShowFooter = true;
            // 
            // HeaderPanel
            // 
            HeaderPanel.Appearance.BackColor = Color.FromArgb(204, 204, 204);
            HeaderPanel.Appearance.Options.UseBackColor = true;
            HeaderPanel.Size = new Size(816, 4);
            // 
            // lblClient
            // 
            lblClient.Appearance.FontSizeDelta = 1;
            lblClient.Appearance.Options.UseFont = true;
            lblClient.LabelText = ResourceStrings.GetString2(147337);
            lblClient.Location = new Point(16, 15);
            lblClient.Name = ResourceStrings.GetString2(158997);
            lblClient.BadgeVisible = true;
            lblClient.Size = new Size(49, 26);
            lblClient.TabIndex = 25;
            lblClient.TabStop = false;
            // 
            // lblTotalBeds
            // 
            lblTotalBeds.Appearance.FontSizeDelta = 1;
            lblTotalBeds.Appearance.Options.UseFont = true;
            lblTotalBeds.Location = new Point(16, 44);
            lblTotalBeds.Name = ResourceStrings.GetString2(160096);
            lblTotalBeds.Size = new Size(134, 14);
            lblTotalBeds.TabIndex = 30;
            lblTotalBeds.Text = ResourceStrings.GetString2(252194);
            // 
            // txtClient
            // 
            txtClient.DesignTimeElementType = null;
            txtClient.SelectedId = null;
            txtClient.IgnoredOnSearch = false;
            txtClient.Location = new Point(168, 11);
            txtClient.MaximumSize = new Size(1000, 24);
            txtClient.MinimumSize = new Size(100, 24);
            txtClient.Name = ResourceStrings.GetString2(146570);
            txtClient.Size = new Size(415, 24);
            txtClient.TabIndex = 0;
            txtClient.ToolTipText = "";
            // 
            // lblNosocomialInfections
            // 
            lblNosocomialInfections.Appearance.FontSizeDelta = 1;
            lblNosocomialInfections.Appearance.Options.UseFont = true;
            lblNosocomialInfections.Location = new Point(16, 73);
            lblNosocomialInfections.Name = ResourceStrings.GetString2(161377);
            lblNosocomialInfections.Size = new Size(118, 14);
            lblNosocomialInfections.TabIndex = 34;
            lblNosocomialInfections.Text = ResourceStrings.GetString2(252239);
            // 
            // txtTotalBeds
            // 
            txtTotalBeds.Format = TextFormat.Number;
            txtTotalBeds.Location = new Point(168, 40);
            txtTotalBeds.Name = ResourceStrings.GetString2(252282);
            txtTotalBeds.Properties.CharacterCasing = CharacterCasing.Upper;
            txtTotalBeds.Properties.Mask.EditMask = ResourceStrings.GetString2(183412);
            txtTotalBeds.Properties.Mask.MaskType = MaskType.Numeric;
            txtTotalBeds.Size = new Size(176, 20);
            txtTotalBeds.TabIndex = 1;
            // 
            // txtTotalNosocomialInfections
            // 
            txtTotalNosocomialInfections.Format = TextFormat.Number;
            txtTotalNosocomialInfections.Location = new Point(168, 69);
            txtTotalNosocomialInfections.Name = ResourceStrings.GetString2(252317);
            txtTotalNosocomialInfections.Properties.CharacterCasing = CharacterCasing.Upper;
            txtTotalNosocomialInfections.Properties.Mask.EditMask = ResourceStrings.GetString2(183412);
            txtTotalNosocomialInfections.Properties.Mask.MaskType = MaskType.Numeric;
            txtTotalNosocomialInfections.Size = new Size(176, 20);
            txtTotalNosocomialInfections.TabIndex = 3;
            // 
            // emsCommentsGrid
            // 
            emsCommentsGrid.ButtonText = ResourceStrings.GetString2(17804);
            emsCommentsGrid.Enabled = false;
            emsCommentsGrid.Location = new Point(613, 11);
            emsCommentsGrid.Name = ResourceStrings.GetString2(252065);
            emsCommentsGrid.Size = new Size(118, 23);
            emsCommentsGrid.TabIndex = 5;
            // 
            // chkFillWithClient
            // 
            chkFillWithClient.Location = new Point(370, 42);
            chkFillWithClient.Name = ResourceStrings.GetString2(252364);
            chkFillWithClient.Properties.Appearance.FontSizeDelta = 1;
            chkFillWithClient.Properties.Appearance.Options.UseFont = true;
            chkFillWithClient.Properties.Caption = ResourceStrings.GetString2(252411);
            chkFillWithClient.Size = new Size(192, 19);
            chkFillWithClient.TabIndex = 2;
            chkFillWithClient.CheckedChanged += OnFillWithClientChanged;
            // 
            // lblDate
            // 
            lblDate.Appearance.FontSizeDelta = 1;
            lblDate.Appearance.Options.UseFont = true;
            lblDate.Location = new Point(371, 73);
            lblDate.Name = ResourceStrings.GetString2(160634);
            lblDate.Size = new Size(35, 14);
            lblDate.TabIndex = 36;
            lblDate.Text = ResourceStrings.GetString2(169798);
            // 
            // dtDateFilter
            // 
            dtDateFilter.EditValue = null;
            dtDateFilter.Location = new Point(438, 69);
            dtDateFilter.Name = ResourceStrings.GetString2(252474);
            dtDateFilter.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
            dtDateFilter.Properties.CalendarTimeProperties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
            dtDateFilter.Properties.CalendarView = CalendarView.TouchUI;
            dtDateFilter.Properties.DisplayFormat.FormatString = ResourceStrings.GetString2(252501);
            dtDateFilter.Properties.DisplayFormat.FormatType = FormatType.DateTime;
            dtDateFilter.Properties.EditFormat.FormatString = ResourceStrings.GetString2(252501);
            dtDateFilter.Properties.EditFormat.FormatType = FormatType.DateTime;
            dtDateFilter.Properties.Mask.EditMask = ResourceStrings.GetString2(252501);
            dtDateFilter.Properties.VistaDisplayMode = DefaultBoolean.False;
            dtDateFilter.Size = new Size(145, 20);
            dtDateFilter.TabIndex = 4;
            // 
            // EpidemiologyForm
            // 
            Appearance.BackColor = Color.White;
            Appearance.ForeColor = Color.Black;
            Appearance.Options.UseBackColor = true;
            Appearance.Options.UseFont = true;
            Appearance.Options.UseForeColor = true;
            Appearance.Options.UseTextOptions = true;
            Appearance.TextOptions.HAlignment = HorzAlignment.Far;
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(816, 635);
            MaximumSize = new Size(850, 3000);
            MinimumSize = new Size(850, 697);
            Name = ResourceStrings.GetString2(252504);
            Text = ResourceStrings.GetString2(17284);
            ((ISupportInitialize)topPanel).EndInit();
            topPanel.ResumeLayout(false);
            topPanel.PerformLayout();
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
            ((ISupportInitialize)txtTotalBeds.Properties).EndInit();
            ((ISupportInitialize)txtTotalNosocomialInfections.Properties).EndInit();
            ((ISupportInitialize)chkFillWithClient.Properties).EndInit();
            ((ISupportInitialize)dtDateFilter.Properties.CalendarTimeProperties).EndInit();
            ((ISupportInitialize)dtDateFilter.Properties).EndInit();
            ResumeLayout(false);
        }

        /// <summary>
        /// Returns the count as text for the bed-count box. It is called only after
        /// UpdateBedCountAsync has seen a selected client.
        /// </summary>
        private string LoadTotalBeds()
        {
            return _clientService.GetNumberOfBeds(txtClient.SelectedId.Value).ToString();
        }
    }
}
