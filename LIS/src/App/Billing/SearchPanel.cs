/*
 * Drives a vertical strip of five DevExpress buttons from one CommentPermissions state, setting
 * their captions, visibility, enabled flags and positions. Setting State runs one Apply method.
 * Each Apply method records the state through SetState and raises StateChanged before it adjusts
 * the buttons. Export alone uses a compact layout that moves search and reset into the add and
 * save slots; Read, Write, Delete and Print move them back. Clicks become events: add awaits
 * Executing, save awaits Searching, search enters Delete or requests a cancel, and cancel and
 * reset go through a reset or an optional FormChangeGuard confirmation.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
namespace App.Billing;

internal partial class SearchPanel : XtraUserControl
{
    private const string SearchCaption = "&Search";

    private const string FindCaption = "&Find";

    /// <summary>
    /// Search position restored when compact layout ends; the constructor seeds it from the cancel
    /// button's slot, and SetCompactLayout(true) overwrites it with the live position.
    /// </summary>
    private Point savedSearchLocation;

    /// <summary>
    /// Reset position restored when compact layout ends; ShowCancelButton also rewrites it so a
    /// compact exit puts reset in the slot matching cancel's visibility.
    /// </summary>
    private Point savedResetLocation;

    /// <summary>
    /// Reset's slot to return to when cancel is shown again; starts at reset's designer position
    /// (0,116).
    /// </summary>
    private Point resetLocationWithCancel;

    /// <summary>
    /// True while the Export layout is applied; ApplyExportState checks it so moved positions are
    /// never saved over the originals.
    /// </summary>
    private bool isCompact;

    /// <summary>
    /// Picks Write or Read whenever the panel falls back to an edit state.
    /// </summary>
    private bool isEditing;

    /// <summary>
    /// Last value passed to EnableSearch; Delete and Export apply it to the search button, while
    /// the other states set search on or off directly.
    /// </summary>
    private bool searchEnabled;

    /// <summary>
    /// Written only by SetState; the State setter compares against it to skip repeat assignments.
    /// </summary>
    private CommentPermissions state;

    /// <summary>
    /// Optional; when null, ConfirmReset proceeds without asking.
    /// </summary>
    private FormChangeGuard editGuard;

    private IContainer components;

    private SimpleButton addButton;

    private SimpleButton saveButton;

    private SimpleButton searchButton;

    private SimpleButton cancelButton;

    private SimpleButton resetButton;

    private ToolTipController toolTipController;

    public SearchPanel()
    {
        InitializeComponent();
        savedSearchLocation = cancelButton.Location;
        savedResetLocation = resetButton.Location;
        resetLocationWithCancel = resetButton.Location;
        isCompact = false;
        // Records Read and raises StateChanged without running ApplyReadState, so the buttons keep
        // their designer settings (save and cancel disabled) until State first changes; a later
        // assignment of Read is ignored as a repeat.
        SetState(CommentPermissions.Read);
    }

    /// <summary>
    /// Read: add, search and reset are usable; save and cancel stay visible but disabled.
    /// </summary>
    private void ApplyReadState()
    {
        SetState(CommentPermissions.Read);
        addButton.Visible = true;
        addButton.Enabled = true;
        saveButton.Visible = true;
        saveButton.Enabled = false;
        // Read, Write, Print and Approve use resource 259520 for the caption; Delete and Export
        // switch to 159397.
        searchButton.Text = ResourceStrings.GetString2(259520);
        searchButton.Enabled = true;
        cancelButton.Visible = true;
        cancelButton.Enabled = false;
        // Coming from Export, only positions are restored; reset keeps its current visible and
        // enabled flags.
        if (isCompact)
        {
            SetCompactLayout(compact: false);
        }
        else
        {
            resetButton.Visible = true;
            resetButton.Enabled = true;
        }
    }

    /// <summary>
    /// Same as Read except add is disabled and save enabled.
    /// </summary>
    private void ApplyWriteState()
    {
        SetState(CommentPermissions.Write);
        addButton.Visible = true;
        addButton.Enabled = false;
        saveButton.Visible = true;
        saveButton.Enabled = true;
        searchButton.Text = ResourceStrings.GetString2(259520);
        searchButton.Enabled = true;
        cancelButton.Visible = true;
        cancelButton.Enabled = false;
        if (isCompact)
        {
            SetCompactLayout(compact: false);
        }
        else
        {
            resetButton.Visible = true;
            resetButton.Enabled = true;
        }
    }

    /// <summary>
    /// Approve: only save and cancel are enabled. It sets no positions, so a compact layout left by
    /// Export stays in place.
    /// </summary>
    public void ApplyCompletedState()
    {
        SetState(CommentPermissions.Approve);
        addButton.Visible = true;
        addButton.Enabled = false;
        saveButton.Visible = true;
        saveButton.Enabled = true;
        searchButton.Text = ResourceStrings.GetString2(259520);
        searchButton.Enabled = false;
        cancelButton.Visible = true;
        cancelButton.Enabled = true;
        resetButton.Visible = true;
        resetButton.Enabled = false;
    }

    /// <summary>
    /// Delete: cancel becomes usable, and search follows the EnableSearch flag instead of being
    /// forced on.
    /// </summary>
    private void ApplyDeleteState()
    {
        SetState(CommentPermissions.Delete);
        addButton.Visible = true;
        addButton.Enabled = false;
        saveButton.Visible = true;
        saveButton.Enabled = false;
        searchButton.Text = ResourceStrings.GetString2(159397);
        searchButton.Enabled = searchEnabled;
        cancelButton.Visible = true;
        cancelButton.Enabled = true;
        if (isCompact)
        {
            SetCompactLayout(compact: false);
        }
        else
        {
            resetButton.Visible = true;
            resetButton.Enabled = true;
        }
    }

    /// <summary>
    /// Used by RaiseReset, so the layout is restored before Reset handlers run.
    /// </summary>
    private void ApplyEditState()
    {
        if (isEditing)
        {
            ApplyWriteState();
        }
        else
        {
            ApplyReadState();
        }
    }

    /// <summary>
    /// Print: every button except reset is disabled.
    /// </summary>
    private void ApplyPrintState()
    {
        SetState(CommentPermissions.Print);
        addButton.Enabled = false;
        addButton.Visible = true;
        saveButton.Enabled = false;
        saveButton.Visible = true;
        cancelButton.Enabled = false;
        cancelButton.Visible = true;
        searchButton.Enabled = false;
        searchButton.Visible = true;
        searchButton.Text = ResourceStrings.GetString2(259520);
        if (isCompact)
        {
            SetCompactLayout(compact: false);
        }
        else
        {
            resetButton.Visible = true;
            resetButton.Enabled = true;
        }
    }

    /// <summary>
    /// Export: add, save and cancel are hidden and the remaining two buttons move up; reset's flags
    /// are left as they were.
    /// </summary>
    private void ApplyExportState()
    {
        SetState(CommentPermissions.Export);
        addButton.Visible = false;
        saveButton.Visible = false;
        cancelButton.Visible = false;
        searchButton.Text = ResourceStrings.GetString2(159397);
        searchButton.Enabled = searchEnabled;
        if (!isCompact)
        {
            SetCompactLayout(compact: true);
        }
    }

    /// <summary>
    /// Example with designer positions: compacting saves search (0,58) and reset (0,116) and moves
    /// them to (0,0) and (0,29); expanding puts them back.
    /// </summary>
    private void SetCompactLayout(bool compact)
    {
        if (compact)
        {
            isCompact = true;
            savedSearchLocation = searchButton.Location;
            savedResetLocation = resetButton.Location;
            searchButton.Location = addButton.Location;
            resetButton.Location = saveButton.Location;
        }
        else
        {
            isCompact = false;
            searchButton.Location = savedSearchLocation;
            resetButton.Location = savedResetLocation;
        }
    }

    private void OnStateChanged(CommentPermissions newState)
    {
        StateChanged?.Invoke(this, new ModeHolder(newState));
    }

    /// <summary>
    /// Starting fires on every add click, but Finished fires only when an Executing handler exists,
    /// after its task completes.
    /// </summary>
    private async Task ExecuteAsync()
    {
        EventArgs eventArgs = new EventArgs();
        Starting?.Invoke(this, eventArgs);
        if (Executing != null)
        {
            CancelEventData cancelEventData = new CancelEventData();
            await Executing(this, cancelEventData);
            Finished?.Invoke(this, eventArgs);
        }
    }

    /// <summary>
    /// Nothing is raised without a Searching handler. A handler that sets Cancel keeps the current
    /// state; otherwise the panel returns to Read. SearchCompleted fires in both cases.
    /// </summary>
    private async Task SearchAsync()
    {
        EventArgs eventArgs = new EventArgs();
        if (Searching != null)
        {
            BeforeSearch?.Invoke(this, eventArgs);
            CancelRequestData request = new CancelRequestData();
            await Searching(this, request);
            if (!request.Cancel)
            {
                State = CommentPermissions.Read;
            }
            SearchCompleted?.Invoke(this, eventArgs);
        }
    }

    /// <summary>
    /// Raised on entering Delete, Modified first.
    /// </summary>
    private void RaiseModified()
    {
        Modified?.Invoke(this, new EventArgs());
        Changed?.Invoke(this, new EventArgs());
    }

    private void RaiseCancelRequested()
    {
        CancelRequested?.Invoke(this, new EventArgs());
    }

    /// <summary>
    /// Cleared fires here only when Reset has a subscriber.
    /// </summary>
    private void RaiseReset()
    {
        ApplyEditState();
        if (Reset != null)
        {
            Reset(this, new EventArgs());
            Cleared?.Invoke(this, new EventArgs());
        }
    }

    /// <summary>
    /// A guard that declines the close aborts everything. Otherwise leaving editing drops to Read
    /// (not from Delete or Export), Saved fires, and only then does the guard discard its unchanged
    /// entries.
    /// </summary>
    private void ConfirmReset()
    {
        if (editGuard != null && !editGuard.ConfirmClose())
        {
            return;
        }
        IsEditing = false;
        Saved?.Invoke(this, new EventArgs());
        if (editGuard != null)
        {
            editGuard.RemoveUnchangedEntries();
        }
    }

    [Browsable(true)]
    [DefaultValue(CommentPermissions.Read)]
    public CommentPermissions State
    {
        get
        {
            return state;
        }
        set
        {
            // A repeat assignment runs no Apply method and raises no StateChanged.
            if (value == state)
            {
                return;
            }
            // Only Read and Write change isEditing; Delete also raises Modified and Changed after
            // its layout is applied.
            switch (value)
            {
            case CommentPermissions.Read:
                isEditing = false;
                ApplyReadState();
                break;
            case CommentPermissions.Write:
                isEditing = true;
                ApplyWriteState();
                break;
            case CommentPermissions.Delete:
                ApplyDeleteState();
                RaiseModified();
                break;
            case CommentPermissions.Export:
                ApplyExportState();
                break;
            case CommentPermissions.Print:
                ApplyPrintState();
                break;
            case CommentPermissions.Approve:
                ApplyCompletedState();
                break;
            }
        }
    }

    /// <summary>
    /// Skips the setter's equality check, so StateChanged fires even when the state is unchanged.
    /// </summary>
    private void SetState(CommentPermissions newState)
    {
        state = newState;
        OnStateChanged(newState);
    }

    [Browsable(false)]
    public bool IsEditing
    {
        get
        {
            return isEditing;
        }
        set
        {
            isEditing = value;
            // In Delete or Export only the flag is stored; it takes effect when a later cancel
            // click falls back through ApplyEditState.
            if (State != CommentPermissions.Delete && State != CommentPermissions.Export)
            {
                State = value ? CommentPermissions.Write : CommentPermissions.Read;
            }
        }
    }

    /// <summary>
    /// Maps the focused button to a step in slot order, add through reset giving Draft, Submitted,
    /// Reviewed, Approved and Closed; None when no button has focus.
    /// </summary>
    internal BillingStep FocusedButton
    {
        get
        {
            BillingStep result = BillingStep.None;
            if (addButton.Focused)
            {
                result = BillingStep.Draft;
            }
            else if (saveButton.Focused)
            {
                result = BillingStep.Submitted;
            }
            else if (searchButton.Focused)
            {
                result = BillingStep.Reviewed;
            }
            else if (cancelButton.Focused)
            {
                result = BillingStep.Approved;
            }
            else if (resetButton.Focused)
            {
                result = BillingStep.Closed;
            }
            return result;
        }
    }

    /// <summary>
    /// Checks the two buttons that stay visible in the compact layout.
    /// </summary>
    [Browsable(false)]
    public bool HasFocusWithin
    {
        get
        {
            if (!searchButton.ContainsFocus)
            {
                return resetButton.ContainsFocus;
            }
            return true;
        }
    }

    /// <summary>
    /// The flag persists for later Delete and Export entries; the button is also updated at once,
    /// whatever the state.
    /// </summary>
    public void EnableSearch(bool enabled)
    {
        searchEnabled = enabled;
        searchButton.Enabled = enabled;
    }

    /// <summary>
    /// The disables come after the State assignment because ApplyWriteState enables search and
    /// reset; if the panel is already in Write, only the disables apply.
    /// </summary>
    public void BeginSearch()
    {
        State = CommentPermissions.Write;
        resetButton.Enabled = false;
        searchButton.Enabled = false;
    }

    /// <summary>
    /// Entering Delete raises Modified and Changed; search and reset are then enabled regardless of
    /// the EnableSearch flag.
    /// </summary>
    public void EndSearch()
    {
        State = CommentPermissions.Delete;
        resetButton.Enabled = true;
        searchButton.Enabled = true;
    }

    public void ClickAdd()
    {
        addButton.PerformClick();
    }

    public void ClickSave()
    {
        saveButton.PerformClick();
    }

    public void ClickSearch()
    {
        searchButton.PerformClick();
        // Moves focus to search after its click handler has run.
        searchButton.Select();
    }

    public void ClickCancel()
    {
        cancelButton.PerformClick();
    }

    public void ClickReset()
    {
        resetButton.PerformClick();
    }

    /// <summary>
    /// Hiding cancel moves reset into its slot and stores that slot as the saved reset location, so
    /// a compact exit while cancel is hidden puts reset there; showing cancel returns reset to its earlier slot.
    /// </summary>
    public void ShowCancelButton(bool visible)
    {
        if (visible)
        {
            cancelButton.Visible = true;
            savedResetLocation = resetLocationWithCancel;
            resetButton.Location = savedResetLocation;
            return;
        }
        // A second hide would otherwise store cancel's own slot. Example: hiding stores (0,116)
        // and moves reset to (0,87); hiding again keeps (0,116); showing returns reset to (0,116).
        if (savedResetLocation != cancelButton.Location)
        {
            resetLocationWithCancel = savedResetLocation;
        }
        cancelButton.Visible = false;
        resetButton.Location = cancelButton.Location;
        savedResetLocation = resetButton.Location;
        resetButton.BringToFront();
    }

    /// <summary>
    /// Passing null removes confirmation from ConfirmReset.
    /// </summary>
    internal void SetEditGuard(FormChangeGuard guard)
    {
        editGuard = guard;
    }

    /// <summary>
    /// Raises Cleared without going through Reset.
    /// </summary>
    public void RaiseCleared()
    {
        Cleared?.Invoke(this, new EventArgs());
    }

    /// <summary>
    /// Raised by every SetState call, with the new state wrapped in a ModeHolder.
    /// </summary>
    [Browsable(true)]
    public event CompletedHandler StateChanged;

    [Browsable(true)]
    internal event AsyncEventHandler Executing;

    /// <summary>
    /// Awaited on a save click; a handler sets Cancel on the request to keep the current state.
    /// </summary>
    [Browsable(true)]
    internal event AsyncHandler Searching;

    [Browsable(true)]
    internal event SavedHandler Modified;

    [Browsable(true)]
    internal event EventHandler Changed;

    /// <summary>
    /// Raised when search is clicked outside Read and Write.
    /// </summary>
    [Browsable(true)]
    internal event ItemChangedHandler CancelRequested;

    [Browsable(true)]
    internal event StateChangedHandler Reset;

    [Browsable(true)]
    internal event StateChangedHandler Cleared;

    [Browsable(true)]
    internal event StatusChangedHandler3 Saved;

    [Browsable(true)]
    internal event ClosedHandler BeforeSearch;

    [Browsable(true)]
    internal event StatusChangedHandler2 Starting;

    [Browsable(true)]
    internal event ValidatedHandler SearchCompleted;

    [Browsable(true)]
    internal event NotifyHandler Finished;

    private async void AddButton_Click(object sender, EventArgs e)
    {
        await ExecuteAsync();
    }

    /// <summary>
    /// Save runs the Searching pipeline, not a save of its own.
    /// </summary>
    private async void SaveButton_Click(object sender, EventArgs e)
    {
        await SearchAsync();
    }

    private void SearchButton_Click(object sender, EventArgs e)
    {
        // Delete, Export, Print and Approve raise CancelRequested instead.
        if (state == CommentPermissions.Read || state == CommentPermissions.Write)
        {
            State = CommentPermissions.Delete;
        }
        else
        {
            RaiseCancelRequested();
        }
    }

    public void OnCancelClick(object sender, EventArgs e)
    {
        // In Approve, cancel goes through guard confirmation instead of a reset.
        if (state != CommentPermissions.Approve)
        {
            RaiseReset();
            // RaiseReset has normally set this state already, so the assignment is ignored unless
            // a Reset or Cleared handler changed State or IsEditing.
            CommentPermissions newState = ((!IsEditing) ? CommentPermissions.Read : CommentPermissions.Write);
            State = newState;
        }
        else
        {
            ConfirmReset();
        }
    }

    private void ResetButton_Click(object sender, EventArgs e)
    {
        // Same confirmation path that cancel uses in Approve.
        ConfirmReset();
    }

    protected override void Dispose(bool disposing)
    {
        // The container owns the tooltip controller created in InitializeComponent.
        if (disposing && components != null)
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// Stacks five 75x23 buttons at x=0 on a 29-pixel pitch (y 0, 29, 58, 87, 116) in a 76x140
    /// control. Save and cancel start disabled, and only add, save and search use the shared
    /// tooltip controller.
    /// </summary>
    private void InitializeComponent()
    {
        components = new Container();
        addButton = new SimpleButton();
        toolTipController = new ToolTipController(components);
        saveButton = new SimpleButton();
        searchButton = new SimpleButton();
        cancelButton = new SimpleButton();
        resetButton = new SimpleButton();
        SuspendLayout();
        addButton.ImageOptions.Image = LIS.Properties.Resources.Add404040;
        addButton.Location = new Point(0, 0);
        addButton.Name = ResourceStrings.GetString2(185404);
        addButton.Size = new Size(75, 23);
        addButton.TabIndex = 1;
        addButton.Text = ResourceStrings.GetString2(362850);
        addButton.ToolTip = ResourceStrings.GetString2(186849);
        addButton.ToolTipController = toolTipController;
        addButton.ToolTipIconType = ToolTipIconType.Information;
        addButton.ToolTipTitle = ResourceStrings.GetString2(159349);
        addButton.Click += AddButton_Click;
        toolTipController.Appearance.BackColor = SystemColors.Info;
        toolTipController.Appearance.Options.UseBackColor = true;
        saveButton.Enabled = false;
        saveButton.ImageOptions.Image = LIS.Properties.Resources.save_oclimg16;
        saveButton.Location = new Point(0, 29);
        saveButton.Name = ResourceStrings.GetString2(149803);
        saveButton.Size = new Size(75, 23);
        saveButton.TabIndex = 2;
        saveButton.Text = ResourceStrings.GetString2(186834);
        saveButton.ToolTip = ResourceStrings.GetString2(186849);
        saveButton.ToolTipController = toolTipController;
        saveButton.ToolTipIconType = ToolTipIconType.Information;
        saveButton.ToolTipTitle = ResourceStrings.GetString2(159349);
        saveButton.Click += SaveButton_Click;
        searchButton.ImageOptions.Image = LIS.Properties.Resources.Search_Dark;
        searchButton.Location = new Point(0, 58);
        searchButton.Name = ResourceStrings.GetString2(159378);
        searchButton.Size = new Size(75, 23);
        searchButton.TabIndex = 3;
        searchButton.Text = ResourceStrings.GetString2(259520);
        searchButton.ToolTip = ResourceStrings.GetString2(159408);
        searchButton.ToolTipController = toolTipController;
        searchButton.ToolTipIconType = ToolTipIconType.Information;
        searchButton.ToolTipTitle = ResourceStrings.GetString2(159349);
        searchButton.Click += SearchButton_Click;
        cancelButton.Enabled = false;
        cancelButton.ImageOptions.Image = LIS.Properties.Resources.Cancel2;
        cancelButton.Location = new Point(0, 87);
        cancelButton.Name = ResourceStrings.GetString2(144038);
        cancelButton.Size = new Size(75, 23);
        cancelButton.TabIndex = 4;
        cancelButton.Text = ResourceStrings.GetString2(362859);
        cancelButton.ToolTip = ResourceStrings.GetString2(362874);
        cancelButton.ToolTipIconType = ToolTipIconType.Information;
        cancelButton.ToolTipTitle = ResourceStrings.GetString2(159349);
        cancelButton.Click += OnCancelClick;
        resetButton.ImageOptions.Image = LIS.Properties.Resources.reset_oclimg16;
        resetButton.Location = new Point(0, 116);
        resetButton.Name = ResourceStrings.GetString2(108433);
        resetButton.Size = new Size(75, 23);
        resetButton.TabIndex = 5;
        resetButton.Text = ResourceStrings.GetString2(158215);
        resetButton.ToolTip = ResourceStrings.GetString2(159328);
        resetButton.ToolTipIconType = ToolTipIconType.Information;
        resetButton.ToolTipTitle = ResourceStrings.GetString2(159349);
        resetButton.Click += ResetButton_Click;
        Appearance.BackColor = SystemColors.ControlLightLight;
        Appearance.Options.UseBackColor = true;
        AutoScaleDimensions = new SizeF(6f, 13f);
        AutoScaleMode = AutoScaleMode.Font;
        Controls.Add(resetButton);
        Controls.Add(cancelButton);
        Controls.Add(searchButton);
        Controls.Add(saveButton);
        Controls.Add(addButton);
        Name = ResourceStrings.GetString2(362891);
        Size = new Size(76, 140);
        ResumeLayout(false);
    }
}
