/*
 * Hosts an entity editor: an edit area at the top, a right-hand column holding the toolbar and an
 * active/inactive switcher, and a grid filling the rest. LoadEntities builds an EntityEditor2
 * around those controls, lets the caller configure it, binds the grid and keeps it as
 * billingPanel, which DialogHost exposes. OnLoad hooks the edit controls, locks the window width
 * and shows the host, and OnFormClosing asks the host to confirm before the form closes. Members
 * that touch billingPanel or DialogHost need LoadEntities to have run first. Keyboard shortcuts in
 * OnKeyDown are routed to toolbar buttons, the status switcher or numbered buttons.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.XtraSplashScreen;
using MIVITIX.Core.BusinessLogic.Enums;
using MIVITIX.Core.Shared.Enums;

namespace App.Billing
{
   	internal partial class EntityEditForm : ScannerForm, ISelectionSource, IDisposable, IGridSelectionHost
   	{
        /// <summary>
        /// Assigned only in LoadEntities and null until then; SetDockOffset, ShowSelected,
        /// OnDisablePanel and the AdvancedPanelControl setter use it without a null check.
        /// </summary>
        private IBillingPanel billingPanel;
        /// <summary>
        /// Set through AdvancedPanelControl; OnKeyDown starts its Alt+digit button search from this
        /// control in tab order.
        /// </summary>
        private Control advancedControl;
        /// <summary>
        /// When true, OnLoad leaves the window size limits alone.
        /// </summary>
        protected bool isSizeFixed;
        /// <summary>
        /// The two offsets are stored by SetDockOffset and added to the form position on every move
        /// while hasDockOffset is set.
        /// </summary>
        private int dockOffsetY;
        private int dockOffsetX;
        private bool hasDockOffset;
        /// <summary>
        /// Dispose disposes Context only when this is true.
        /// </summary>
        protected bool ownsContext;
        private bool closeOnModalUpdate;
        private bool closeOnModalAdd;
        private MIVITIX.Core.Domain.Data.IUnitOfWork context;
        private bool updated;
        private bool added;

        #region ctor
        /// <summary>
        /// The Starting/Finished handlers show and close the splash; Dispose detaches these two.
        /// </summary>
        public EntityEditForm()
        {
            InitializeComponent();
            CloseOnModalUpdate = false;
            CloseOnModalAdd = false;
            statusSwitcher.Status = EntityStatus.Active;
            toolbar.Starting += new StatusChangedHandler2(toolbar_Starting);
            toolbar.Finished += new NotifyHandler(toolbar_Finished);
            toolbar.StateChanged += new CompletedHandler(toolbar_StateChanged);
            // Overrides the designer value, so the report item is shown once the form is built.
            grid.ReportItemVisible = true;
        }
        #endregion

        #region Properties

        [Browsable(false)]
        protected GridExportPanel Grid
        {
            get { return grid; }
        }

        [Browsable(false)]
        public int? RowLimit
        {
            // Null unless SetRowLimit stored an id; after SetRowLimit(42) this returns 42.
            get { return HasRowLimit ? grid?.SelectedEntityId : null; }
        }

        [Browsable(false)]
        public IEnumerable<int> SelectedIds
        {
            // Returns the ids already loaded in the grid; GetSelectedIdsAsync below asks the grid
            // for the list asynchronously.
            get { return grid.LoadedSelectedIds; }
        }

        public async Task<IEnumerable<int>> GetSelectedIdsAsync()
        {
            return await grid.GetSelectedIdListAsync();
        }

        public IEnumerable<int> PickIds(IWin32Window owner)
        {
            // A control owner is replaced by its parent form so the dialog is owned by a window;
            // any other owner is used as given. The selection is read after the modal dialog
            // closes.
            var win = owner is Control control ? ControlExtensions.FindParentForm(control) : owner;
            WinFormsHelpers.ShowDialogTracked(this, win);
            return SelectedIds;
        }

        [Browsable(true)]
        public string EntityLabel { get; set; }

        [Browsable(true)]
        [DefaultValue(false)]
        public bool CloseOnModalUpdate
        {
            get { return closeOnModalUpdate; }
            set { closeOnModalUpdate = value; }
        }

        [Browsable(true)]
        [DefaultValue(false)]
        public bool CloseOnModalAdd
        {
            get { return closeOnModalAdd; }
            set { closeOnModalAdd = value; }
        }

        [Browsable(false)]
        public IBillingPanel DialogHost
        {
            get { return billingPanel; }
        }

        [Browsable(false)]
        public bool HasRowLimit { get { return grid.SelectedEntityId.HasValue; } }

        [Browsable(false)]
        public CommentPermissions Source
        {
            // Passes through to the toolbar mode; IsWindowReady sets Export here when the user
            // lacks edit access.
            get { return toolbar.State; }
            set { toolbar.State = value; }
        }

        [Browsable(false)]
        public MIVITIX.Core.Domain.Data.IUnitOfWork Context
        {
            get { return context; }
            set { context = value; }
        }

        #endregion

        #region overridables

        protected Control AdvancedPanelControl
        {
            // Assigns the control to the host's AdvancedPanel and keeps it locally for the
            // Alt+digit shortcuts.
            set { advancedControl = billingPanel.AdvancedPanel = value; }
        }

        #endregion

        #region Prop

        public bool Updated
        {
            get { return updated; }
            set { updated = value; }
        }

        public bool Added
        {
            get { return added; }
            set { added = value; }
        }

        #endregion

        public void LoadReportParams(Dictionary<string, object> parameters)
        {
            grid.SetReportParameters(parameters);
        }
        public MIVITIX.Core.Shared.Enums.ReportFormat OutputFormat
        {
            get => grid.ReportFormat;
            set => grid.ReportFormat = value;
        }
        public MIVITIX.Core.Shared.Enums.ReportTypeEnum OutputType
        {
            get => grid.ReportType;
            set => grid.ReportType = value;
        }
        public Dictionary<string, object> ReportParams
        {
            get => grid.OtherReportParams;
            set => grid.OtherReportParams = value;
        }

        public void RefreshGrid()
        {
            // Only asks the grid to hide its bar items; no data is reloaded here.
            grid.HideBarItems();
        }

        private void toolbar_StateChanged(object sender, ModeHolder e)
        {
            // The close prompt is skipped in Delete or Export mode; any other mode turns it back
            // on.
            CloseGuard.SkipPrompt = e.Mode == CommentPermissions.Delete || e.Mode == CommentPermissions.Export;
        }

        private void toolbar_Finished(object sender, EventArgs e)
        {
            SplashHelper.CloseSplash(true);
        }

        private void toolbar_Starting(object sender, EventArgs e)
        {
            // The splash is closed again in toolbar_Finished.
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Unlocked);
        }

        public void OnDialogActivated(object sender, EventArgs e)
        {
            // Throws InvalidOperationException when LoadEntities has not yet supplied a host.
            CheckDialogHost();
            DialogHost.HandleEvent(sender, e);
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            // Runs after OnLoad, so these limits replace the ones set there: a 1052×588 window may
            // then grow only in height, from 588 up to 3000.
            MinimumSize = Size;
            MaximumSize = new Size(Size.Width, 3000);

        }

        private void CheckDialogHost()
        {
            if (DialogHost == null)
            {
                throw new InvalidOperationException("Advanced control not specified");
            }
        }

        /// <summary>
        /// Example: form at Left 100, Top 50 with offset (10, 20) gives SetRange(110, 70).
        /// OnFormMove repeats this sum after each move.
        /// </summary>
        protected void SetDockOffset(int x, int y)
        {
            dockOffsetX = x;
            dockOffsetY = y;
            hasDockOffset = true;
            billingPanel.SetRange(Left + x, Top + y);
        }

        public void SetRowLimit(int id)
        {
            // Zero or negative ids are ignored and any earlier limit stays in place.
            if (id <= 0) return;
            grid.SelectedEntityId = id;
        }

        public virtual void ShowSelected(ICollection<int> selected, Control sender)
        {
            // One id limits the grid to it and opens its page; any other count, empty included, is
            // passed to the host as a filter. The dialog result is not used.
            if (selected.Count == 1)
            {
                var id = selected.First();
                SetRowLimit(id);
                DialogHost.SelectPage(selected.First());
            }
            else
            {
                billingPanel.ApplyFilter(selected);
            }
        
            var answer = WinFormsHelpers.ShowDialogTracked(this, ControlExtensions.FindParentForm(sender));
        }

        public void Reload()
        {
            // Only clears the change mark; no data is fetched.
            CloseGuard.MarkUnchanged();
        }

        public void LoadEntities
            <TListDto, TEntityDto, TParentDto>
            (Action<EntityEditor2<TListDto, TEntityDto, TParentDto>> configure, IEnumerable<Expression<Func<TEntityDto, bool>>> searchConditions = null, bool noCaption = false, bool isGridOriented = true)
            where TListDto : MIVITIX.Core.DataTransferObjects.LISDTO
            where TEntityDto : MIVITIX.Core.DataTransferObjects.LISDTO, new()
            where TParentDto : MIVITIX.Core.DataTransferObjects.LISDTO
        {
            if (configure == null) throw new ArgumentNullException(nameof(configure));
            // The editor receives this form and its edit area, grid, toolbar and status switcher.
            EntityEditor2<TListDto, TEntityDto, TParentDto> handler = new EntityEditor2<TListDto, TEntityDto, TParentDto>(this, topPanel, grid, toolbar, statusSwitcher, searchConditions);
            configure(handler);
            // Error marks from an earlier entity are cleared after each load.
            handler.AddLoadedHandler(() =>
            {
                RequiredErrorProvider.Clear();
                RecommendedErrorProvider.Clear();
            });
            handler.BindGrid(noCaption, isGridOriented);
            // Stored after the grid is bound, so DialogHost stays null if configure or BindGrid
            // throws.
            billingPanel = handler;
            CloseGuard?.MarkChanged();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            if (WinFormsHelpers.IsInDesignMode(this)) { return; }
            HookInputControls(topPanel);
            HookTextBoxes(topPanel);
            // Height floor is the edit area plus the window frame: Height 627 and
            // ClientSize.Height 588 give diff 39, and with topPanel at 256 the minimum height is
            // 295, letting the grid shrink to nothing.
            if (!isSizeFixed)
            {
                //Фиксация высоты окна
                this.MaximumSize = new Size(this.Width, 10000);
                var diff = this.Height - this.ClientSize.Height;
                this.MinimumSize = new Size(this.Width, topPanel.Height + diff);
            }
            // The change mark is cleared before the host is shown.
            if (DialogHost != null)
            {
                CloseGuard.MarkUnchanged();
                DialogHost.Show();
            }
        }

        protected override async void OnFormClosing(FormClosingEventArgs e)
        {
            base.OnFormClosing(e);
            if (DialogHost != null && !e.Cancel)
            {
                // The close is cancelled when the host's confirmation returns false; it is not
                // asked when the base handler already cancelled.
                e.Cancel = !await DialogHost.ConfirmAsync();

                var ff = this.ParentForm as LIS.Forms.Main.ExpressMainForm;
                if (ff != null)
                {
                    var cc = ff.MdiChildren.Length;
                }
            }
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            // Reset on every key; only a successful Alt+digit match sets it again.
            ScannerForm.AltKeyHeld = false;
            // Ctrl+Enter runs the toolbar action. The toolbar state picks the action: add in
            // Read, save in Write, search in Delete or Export.
            if (e.KeyCode == Keys.Enter && e.Control)
            {
                e.SuppressKeyPress = true;
                switch (toolbar.State)
                {
                    case CommentPermissions.Read:
                        toolbar.ClickAdd();
                        break;
                    case CommentPermissions.Write:
                        toolbar.ClickSave();
                        break;
                    case CommentPermissions.Delete:
                    case CommentPermissions.Export:
                        toolbar.ClickSearch();
                        break;
                }
            }
            else if (e.KeyCode == System.Windows.Forms.Keys.F && e.Modifiers == Keys.Control)
            {
                e.SuppressKeyPress = true;
                toolbar.ClickSearch();
            }
            else if (e.KeyCode == System.Windows.Forms.Keys.E && e.Modifiers == Keys.Control)
            {
                e.SuppressKeyPress = true;
                toolbar.ClickCancel();
            }
            else if (e.Control && e.KeyCode == Keys.Delete)
            {
                e.SuppressKeyPress = true;
                toolbar.ClickReset();
            }
            else if (e.KeyData.HasFlag(Keys.Alt))
            {
                // Nullable lists let FirstOrDefault return null when the key is no digit. Both
                // ranges map digit 1 to index 0 through digit 9 to index 8.
                var numKeysFirstRange = new List<Keys?>() { Keys.D1, Keys.D2, Keys.D3, Keys.D4, Keys.D5, Keys.D6, Keys.D7, Keys.D8, Keys.D9 };
                var numKeysSecondRange = new List<Keys?>() { Keys.NumPad1, Keys.NumPad2, Keys.NumPad3, Keys.NumPad4, Keys.NumPad5, Keys.NumPad6, Keys.NumPad7, Keys.NumPad8, Keys.NumPad9 };
                var numKey1 = numKeysFirstRange.FirstOrDefault(key => key == e.KeyCode);
                var numKey2 = numKeysSecondRange.FirstOrDefault(key => key == e.KeyCode);
                if (advancedControl != null)
                {
                    if (numKey1 != null || numKey2 != null)
                    {
                        ScannerForm.AltKeyHeld = true;
                        e.SuppressKeyPress = true;
                        // Walk in tab order from advancedControl. With idx 0 the first control
                        // after it is taken as is; with Alt+3 (idx 2) the walk goes on and stops
                        // at the second visible button met after that first control.
                        var idx = numKey1 != null ? numKeysFirstRange.IndexOf(numKey1) : numKeysSecondRange.IndexOf(numKey2);
                        var ch = GetNextControl(advancedControl, true);
                        while (idx > 0)
                        {
                            ch = GetNextControl(ch, true);
                            if (ch is Button && ch.Visible)
                                --idx;
                        }
                        var bt = ch as Button;
                        // Only an enabled Button is clicked; otherwise the key is still suppressed
                        // and nothing happens.
                        if (bt != null && bt.Enabled)
                        {
                            bt.Select();
                            bt.PerformClick();
                        }
                    }
                }
            }
            else
            {
                // Reached only without Alt. The paging keys are swallowed with no action, F3
                // searches, F7 flips the status switcher, and every other key passes through.
                e.SuppressKeyPress = true;
                switch (e.KeyCode)
                {
                    case Keys.Prior:
                    case Keys.Next:
                    case Keys.End:
                    case Keys.Home:
                        break;
                    case Keys.F3:
                        toolbar.ClickSearch();
                        break;
                    case Keys.F7:
                        statusSwitcher.Status = statusSwitcher.Status == EntityStatus.Active
                            ? EntityStatus.Inactive
                            : EntityStatus.Active;
                        break;
                    default:
                        e.SuppressKeyPress = false;
                        break;
                }
            }
            base.OnKeyDown(e);
        }

        private void OnDisablePanel(object sender, EventArgs e)
        {
	                // Needs a host from LoadEntities.
	                billingPanel.SetEnabled(false);
        }

        #region helpers

        private void SetAddressValidation(Control root, bool causesValidation)
        {
            // Sets CausesValidation on every address control found under root, so address checks
            // can be switched on or off as a group.
            ScannerForm.WalkControls(root, c => c is LIS.Express.Controls.AddressControl.ExpressAddressControl, null, null, new Action<Control>[] { c => c.CausesValidation = causesValidation });
        }

        #endregion

        #region overriddens

        private void OnEnableAddressValidation(object sender, EventArgs e)
        {
            SetAddressValidation(topPanel, true);
        }

        private void OnDisableAddressValidation(object sender, EventArgs e)
        {
            SetAddressValidation(topPanel, false);
        }

        private void OnFormMove(object sender, EventArgs e)
        {
            // Does nothing until SetDockOffset has run. Top plus the Y offset goes into PageSize
            // and Left plus the X offset into PageNumber.
            if (hasDockOffset)
            {
                if (billingPanel != null)
                {
                    billingPanel.PageSize = Top + dockOffsetY;
                    billingPanel.PageNumber = Left + dockOffsetX;
                }
            }
        }

        #endregion
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                components?.Dispose();
                // A Context not owned by the form is only dropped, not disposed.
                if (ownsContext) ((IDisposable)Context)?.Dispose();
                Context = null;
                billingPanel?.Dispose();
                billingPanel = null;
                advancedControl = null;
                toolbar.Starting -= new StatusChangedHandler2(toolbar_Starting);
                toolbar.Finished -= new NotifyHandler(toolbar_Finished);
            }
            base.Dispose(disposing);
        }

        public override bool IsWindowReady()
        {
            // No access means the window is not ready. Access without the Edit flag still opens,
            // but the toolbar is put into Export mode.
            var accessType = AreaRegistry.Instance.GetAccess(this);
            if (accessType == AccessType.None) return false;
            if (!accessType.HasFlag(AccessType.Edit))
            {
                Source = CommentPermissions.Export;
            }
            return true;
        }
   	}
}
