/*
 * Drives a column of five buttons through six layouts keyed by CommentPermissions, and turns
 * clicks on them into events for a host form. Assigning Permissions picks a SetUI* layout that
 * sets each button's visibility, enablement and the partial button's caption. The assignment can
 * come directly, through IsEditing, or from the click and save handlers. The error layout hides
 * three buttons and moves partial and reset up into the top two slots; the other layouts move them
 * back. Clicks pass through On* methods that raise "before" and "after" events around the main
 * one, and the reset path first asks an optional FormChangeGuard and tidies it afterwards.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using DevExpress.XtraEditors;
using DevExpress.Utils;

namespace App.Billing
{
	/// <summary>
	/// Five-button vertical strip whose layout follows Permissions. Each SetUI* method records
	/// the mode first, raising ModeChanged, and then sets the buttons.
	/// </summary>
	internal partial class EditorState2 : XtraUserControl
	{
		//Localization Constants
		private const string SEARCH_ACTION_TOOL_TIP_TITLE = "&Search";
		private const string FIND_ACTION_TOOL_TIP_TITLE = "&Find";
		/// <summary>
		/// Saved slot of the partial button while LocateButton has it moved; the constructor's
		/// value is always replaced before LocateButton(false) reads it.
		/// </summary>
		private Point m_btnFindEnabledLocation;
		/// <summary>
		/// Saved slot of the reset button, shared by LocateButton and ShowResetButton.
		/// </summary>
		private Point m_btnResetEnabledLocation;
		/// <summary>
		/// True while partial and reset sit in the top two slots put there by the error layout.
		/// </summary>
		private bool m_btnsPositionsChanged;

		/// <summary>
		/// Starts false, so until EnableSearchButton(true) is called the busy and error layouts
		/// leave partial disabled.
		/// </summary>
		private bool m_bSearchActive;
		/// <summary>
		/// Backs IsEditing; the Write case sets it, the Read case clears it, and the other modes
		/// leave it alone.
		/// </summary>
		private bool m_bPartialAvailable;
		private CommentPermissions m_eActivationMode;
		/// <summary>
		/// Optional; when null, reset goes ahead without asking.
		/// </summary>
		private FormChangeGuard m_changeGuard;

		private System.ComponentModel.IContainer components;
		private DevExpress.XtraEditors.SimpleButton btnSearch;
		private DevExpress.XtraEditors.SimpleButton saveButton;
		private DevExpress.XtraEditors.SimpleButton btnPartial;
		private DevExpress.XtraEditors.SimpleButton btnAdvanced;
		private DevExpress.XtraEditors.SimpleButton btnReset;
		private DevExpress.Utils.ToolTipController toolTipController;

		/// <summary>
		/// Raised with a ModeHolder every time a layout records its mode, even when it is
		/// unchanged.
		/// </summary>
		[Browsable(true)]
		public event CommentEventHandler ModeChanged;

		[Browsable(true)]
		internal event ActionHandler SearchClicked;

		[Browsable(true)]
		internal event ValidationHandler SaveClicked;

		/// <summary>
		/// Raised, followed by AfterPartialStarted, when Permissions changes to Delete, after the
		/// busy layout is applied.
		/// </summary>
		[Browsable(true)]
		internal event LoadedHandler PartialStarted;

		[Browsable(true)]
		internal event EventHandler AfterPartialStarted;

		[Browsable(true)]
		internal event ActionCompletedHandler PartialCancelRequested;

		[Browsable(true)]
		internal event ProgressChangedHandler2 AdvancedClicked;

		[Browsable(true)]
		internal event ProgressChangedHandler2 AdvancedCompleted;

		/// <summary>
		/// Raised only by the advanced button in Approve mode.
		/// </summary>
		[Browsable(true)]
		internal event StatusChangedHandler4 ResultsClosed;

		[Browsable(true)]
		internal event CloseHandler ResetClicked;

		/// <summary>
		/// Raised only when SaveClicked has a handler.
		/// </summary>
		[Browsable(true)]
		internal event ItemChangedHandler3 SaveClicking;

		/// <summary>
		/// Raised on every search click, even when SearchClicked has no handler.
		/// </summary>
		[Browsable(true)]
		internal event ItemEventHandler SearchClicking;

		[Browsable(true)]
		internal event CommentChangedHandler SaveClickCompleted;

		[Browsable(true)]
		internal event DataChangedHandler2 SearchClickCompleted;

		public EditorState2()
		{
			InitializeComponent();
			m_btnFindEnabledLocation = this.btnAdvanced.Location;
			m_btnResetEnabledLocation = this.btnReset.Location;
			m_btnsPositionsChanged = false;
			// Sets the field without laying out buttons, so the designer layout stands; no handler
			// can be attached yet, so ModeChanged reaches nobody.
			SetActivationMode(CommentPermissions.Read);
		}

		#region Properties
		[DefaultValue(CommentPermissions.Read)]
		[Browsable(true)]
		public CommentPermissions Permissions
		{
			get { return m_eActivationMode; }

			set
			{
				// Assigning the current mode does nothing: no relayout and no ModeChanged. For
				// example, setting Read right after construction leaves the designer layout as is.
				if (value == m_eActivationMode)
				{
					return;
				}

				// A value outside these six cases leaves both the mode and the buttons unchanged.
				switch (value)
				{
					case CommentPermissions.Read:
						m_bPartialAvailable = false;
						SetUISearchReady();
						break;

					case CommentPermissions.Write:
						m_bPartialAvailable = true;
						SetUISearchPartialReady();
						break;

					case CommentPermissions.Delete:
						// The busy layout comes first, so PartialStarted handlers already see
						// Delete and the busy buttons.
						SetUISearchSearchBusy();
						OnPartialStarted();
						break;

					case CommentPermissions.Export:
						SetUISearchSearchError();
						break;

					case CommentPermissions.Print:
						SetUISearchSearchComplete();
						break;

					case CommentPermissions.Approve:
						SetUISearchResultsReady();
						break;
				}
			}//end Set
		}

		/// <summary>
		/// Used by every layout, so the mode is recorded and announced even when the layout is
		/// applied directly rather than through Permissions.
		/// </summary>
		private void SetActivationMode(CommentPermissions mode)
		{
			m_eActivationMode = mode;
			OnActivationModeChanged(mode);
		}

		/// <summary>
		/// Returns whether the partial search mode is available
		/// </summary>
		[Browsable(false)]
		public bool IsEditing
		{
			get { return m_bPartialAvailable; }
			set
			{
				m_bPartialAvailable = value;
				// In busy or error mode only the flag is stored; a later SetUIReady or advanced
				// click reads it.
				if (this.Permissions == CommentPermissions.Delete
					|| this.Permissions == CommentPermissions.Export)
				{
					return;
				}
				Permissions = value ? CommentPermissions.Write : CommentPermissions.Read;
			}
		}

		/// <summary>
		/// Gets which button in the strip has focus
		/// </summary>
		internal BillingStep Mode
		{
			get
			{
				// Checked in a fixed order; the first focused button wins, and None means focus is
				// elsewhere.
				BillingStep focusedButton = BillingStep.None;

				if (this.btnSearch.Focused)
				{
					focusedButton = BillingStep.Draft;
				}
				else if (this.btnPartial.Focused)
				{
					focusedButton = BillingStep.Reviewed;
				}
				else if (this.btnAdvanced.Focused)
				{
					focusedButton = BillingStep.Approved;
				}
				else if (this.saveButton.Focused)
				{
					focusedButton = BillingStep.Submitted;
				}
				else if (this.btnReset.Focused)
				{
					focusedButton = BillingStep.Closed;
				}

				return focusedButton;
			}
		}

		[Browsable(false)]
		public bool IsButtonFocused
		{
			get
			{
				// These are the two buttons the error layout keeps visible.
				if ((!this.btnPartial.ContainsFocus) && (!this.btnReset.ContainsFocus))
				{
					return false;
				}
				return true;
			}
		}
		#endregion

		/// <summary>
		/// Sets the UI to the ready state
		/// </summary>
		private void SetUIReady()
		{
			// Calls the layouts directly, so ModeChanged fires even if the mode is unchanged.
			if (IsEditing)
			{
				SetUISearchPartialReady();
				return;
			}
			SetUISearchReady();
		}

		/// <summary>
		/// Sets the UI to the ready state in search mode
		/// </summary>
		private void SetUISearchReady()
		{
			SetActivationMode(CommentPermissions.Read);
			this.btnSearch.Visible = true;
			this.btnSearch.Enabled = true;
			this.saveButton.Visible = true;
			this.saveButton.Enabled = false;
			this.btnPartial.Text = ResourceStrings.GetString2(259520);
			this.btnPartial.Enabled = true;
			this.btnAdvanced.Visible = true;
			this.btnAdvanced.Enabled = false;

			// Moves partial and reset back from the error layout's top slots; in that branch
			// reset's Visible and Enabled are left as the error layout left them.
			if (m_btnsPositionsChanged)
			{
				LocateButton(false);
			}
			else
			{
				this.btnReset.Visible = true;
				this.btnReset.Enabled = true;
			}
		}

		/// <summary>
		/// Sets the UI to the ready state when in Partial Search mode
		/// </summary>
		private void SetUISearchPartialReady()
		{
			SetActivationMode(CommentPermissions.Write);
			this.btnSearch.Visible = true;
			this.btnSearch.Enabled = false;
			this.saveButton.Visible = true;
			this.saveButton.Enabled = true;
			this.btnPartial.Text = ResourceStrings.GetString2(259520);
			this.btnPartial.Enabled = true;
			this.btnAdvanced.Visible = true;
			this.btnAdvanced.Enabled = false;

			if (m_btnsPositionsChanged)
			{
				LocateButton(false);
			}
			else
			{
				this.btnReset.Visible = true;
				this.btnReset.Enabled = true;
			}
		}

		/// <summary>
		/// Sets the UI to the ready state when showing results
		/// </summary>
		public void SetUISearchResultsReady()
		{
			SetActivationMode(CommentPermissions.Approve);
			this.btnSearch.Visible = true;
			this.btnSearch.Enabled = false;
			this.saveButton.Visible = true;
			this.saveButton.Enabled = true;
			this.btnPartial.Text = ResourceStrings.GetString2(259520);
			this.btnPartial.Enabled = false;
			this.btnAdvanced.Visible = true;
			this.btnAdvanced.Enabled = true;
			// Unlike the other layouts, reset ends visible and disabled in both branches.
			if (m_btnsPositionsChanged)
			{
				LocateButton(false);
			}
			this.btnReset.Visible = true;
			this.btnReset.Enabled = false;
		}

		/// <summary>
		/// Sets the UI in searching state
		/// </summary>
		private void SetUISearchSearchBusy()
		{
			SetActivationMode(CommentPermissions.Delete);
			this.btnSearch.Visible = true;
			this.btnSearch.Enabled = false;
			this.saveButton.Visible = true;
			this.saveButton.Enabled = false;
			this.btnPartial.Text = ResourceStrings.GetString2(159397);
			// Partial gets a different caption here from the ready layouts and acts as the cancel
			// control, enabled only per m_bSearchActive.
			this.btnPartial.Enabled = m_bSearchActive;
			this.btnAdvanced.Visible = true;
			this.btnAdvanced.Enabled = true;

			if (m_btnsPositionsChanged)
			{
				LocateButton(false);
			}
			else
			{
				this.btnReset.Visible = true;
				this.btnReset.Enabled = true;
			}
		}

		private void SetUISearchSearchComplete()
		{
			SetActivationMode(CommentPermissions.Print);
			this.btnSearch.Enabled = false;
			this.btnSearch.Visible = true;
			this.saveButton.Enabled = false;
			this.saveButton.Visible = true;
			this.btnAdvanced.Enabled = false;
			this.btnAdvanced.Visible = true;
			this.btnPartial.Enabled = false;
			this.btnPartial.Visible = true;
			this.btnPartial.Text = ResourceStrings.GetString2(259520);

			if (m_btnsPositionsChanged)
			{
				LocateButton(false);
			}
			else
			{
				this.btnReset.Visible = true;
				this.btnReset.Enabled = true;
			}
		}

		private void SetUISearchSearchError()
		{
			SetActivationMode(CommentPermissions.Export);
			this.btnSearch.Visible = false;
			this.saveButton.Visible = false;
			this.btnAdvanced.Visible = false;
			this.btnPartial.Text = ResourceStrings.GetString2(159397);
			this.btnPartial.Enabled = m_bSearchActive;
			// The flag keeps the saved slots from being overwritten by already-moved positions.
			// With the designer layout, partial goes from (0,58) to (0,0) and reset from (0,116)
			// to (0,29); reset's Enabled is not touched.
			if (!m_btnsPositionsChanged)
			{
				LocateButton(true);
			}
		}

		/// <summary>
		/// Enables the partial button.
		/// </summary>
		public void EnableSearchButton(bool enabled)
		{
			// The flag follows the argument, so later busy and error layouts use the same
			// enabled state for partial.
			m_bSearchActive = enabled;
			this.btnPartial.Enabled = enabled;
		}

		/// <summary>
		/// Sets the UI state to Partial Search
		/// </summary>
		public void PartialSelected()
		{
			// The Write layout enables reset and partial, so these disables must follow it; if the
			// mode is already Write, only the disables happen.
			Permissions = CommentPermissions.Write;
			this.btnReset.Enabled = false;
			this.btnPartial.Enabled = false;
		}

		/// <summary>
		/// Sets the UI state to the Search Busy state
		/// </summary>
		public void SearchAction()
		{
			// Overrides the busy layout's m_bSearchActive-based state; a mode change here also
			// raises PartialStarted.
			Permissions = CommentPermissions.Delete;
			this.btnReset.Enabled = true;
			this.btnPartial.Enabled = true;
		}

		/// <summary>
		/// Clicks the Search button
		/// </summary>
		public void ClickSearch()
		{
			this.btnSearch.PerformClick();
		}

		/// <summary>
		/// Clicks the Save button
		/// </summary>
		public void ClickClear()
		{
			this.saveButton.PerformClick();
		}

		/// <summary>
		/// Clicks the Partial button and selects it
		/// </summary>
		public void ClickPartial()
		{
			this.btnPartial.PerformClick();
			// Moves focus to partial after the click, so Mode reports Reviewed while it keeps
			// focus.
			this.btnPartial.Select();
		}

		/// <summary>
		/// Clicks the Advanced button
		/// </summary>
		public void ClickAdvanced()
		{
			this.btnAdvanced.PerformClick();
		}

		/// <summary>
		/// Clicks the Reset button
		/// </summary>
		public void ClickReset()
		{
			this.btnReset.PerformClick();
		}

		/// <summary>
		/// Shows or hides the advanced button and relocates the reset button
		/// </summary>
		/// <param name="visible"></param>
		public void ShowResetButton(bool visible)
		{
			if (visible)
			{
				this.btnAdvanced.Visible = true;
				this.btnReset.Location = m_btnResetEnabledLocation;
			}
			else
			{
				this.btnAdvanced.Visible = false;
				// The current slot is saved before moving, so a later ShowResetButton(true)
				// puts reset back there.
				m_btnResetEnabledLocation = this.btnReset.Location;
				// Reset takes advanced's slot, (0,87) in the designer layout, and BringToFront
				// puts it on top of the z-order there.
				this.btnReset.Location = this.btnAdvanced.Location;
				this.btnReset.BringToFront();
			}
		}

		internal void SetChangeGuard(FormChangeGuard changeGuard)
		{
			m_changeGuard = changeGuard;
		}

		/// <summary>
		/// Raises AdvancedCompleted outside the click path; does nothing when there are no
		/// subscribers.
		/// </summary>
		public void RaiseAdvancedCompleted()
		{
			ProgressChangedHandler2 handler = AdvancedCompleted;
			if (handler != null)
			{
				handler(this, new EventArgs());
			}
		}

		/// <summary>
		/// Moves the partial and reset buttons into the places of the first two buttons, or back to their saved places.
		/// </summary>
		/// <param name="inPartialMode"></param>
		private void LocateButton(bool inPartialMode)
		{
			if (inPartialMode)
			{
				// Current slots are saved before the move so the else branch can restore them.
				m_btnsPositionsChanged = true;
				m_btnFindEnabledLocation = this.btnPartial.Location;
				m_btnResetEnabledLocation = this.btnReset.Location;
				this.btnPartial.Location = this.btnSearch.Location;
				this.btnReset.Location = this.saveButton.Location;
			}
			else
			{
				m_btnsPositionsChanged = false;
				this.btnPartial.Location = m_btnFindEnabledLocation;
				this.btnReset.Location = m_btnResetEnabledLocation;
			}
		}

		private void OnSearchClicked()
		{
			EventArgs e = new EventArgs();
			ItemEventHandler clicking = SearchClicking;
			if (clicking != null)
			{
				clicking(this, e);
			}

			// Without a SearchClicked handler, SearchClickCompleted is skipped too.
			if (SearchClicked == null)
			{
				return;
			}
			VetoEventArgs args = new VetoEventArgs();
			SearchClicked(this, args);
			SearchClickCompleted?.Invoke(this, e);
		}

		private void OnSaveClicked()
		{
			EventArgs e = new EventArgs();
			// With no SaveClicked handler nothing is raised, not even SaveClicking.
			if (SaveClicked == null)
			{
				return;
			}
			SaveClicking?.Invoke(this, e);
			CancelRequestEventArgs args = new CancelRequestEventArgs();
			SaveClicked(this, args);
			// A handler that sets Cancel keeps the current layout; otherwise the strip returns to
			// Read, which also clears IsEditing. SaveClickCompleted is raised either way.
			if (!args.Cancel)
			{
				Permissions = CommentPermissions.Read;
			}
			SaveClickCompleted?.Invoke(this, e);
		}

		private void OnPartialStarted()
		{
			LoadedHandler handler = PartialStarted;
			if (handler != null)
			{
				handler(this, new EventArgs());
			}
			AfterPartialStarted?.Invoke(this, new EventArgs());
		}

		private void OnPartialCancelRequested()
		{
			ActionCompletedHandler handler = PartialCancelRequested;
			if (handler != null)
			{
				handler(this, new EventArgs());
			}
		}

		private void OnAdvancedClicked()
		{
			// The layout is re-applied from IsEditing before any event; both advanced events fire
			// only when AdvancedClicked has a handler.
			SetUIReady();
			if (AdvancedClicked != null)
			{
				AdvancedClicked(this, new EventArgs());
				AdvancedCompleted?.Invoke(this, new EventArgs());
			}
		}

		private void OnResetClicked()
		{
			if (m_changeGuard != null)
			{
				// Declining here stops the reset: no state change and no event.
				if (!m_changeGuard.ConfirmClose())
				{
					return;
				}
			}

			// Returns to Read unless the strip is busy or in error, where only the flag changes.
			IsEditing = false;
			ResetClicked?.Invoke(this, new EventArgs());
			if (m_changeGuard != null)
			{
				// Runs after the ResetClicked handlers have had their turn.
				m_changeGuard.RemoveUnchangedEntries();
			}
		}

		private void OnActivationModeChanged(CommentPermissions mode)
		{
			CommentEventHandler handler = ModeChanged;
			if (handler != null)
			{
				handler(this, new ModeHolder(mode));
			}
		}

		#region Button Events

		private void btnSearch_Click(object sender, EventArgs e)
		{
			OnSearchClicked();
		}

		private void saveButton_Click(object sender, EventArgs e)
		{
			OnSaveClicked();
		}

		private void btnPartial_Click(object sender, EventArgs e)
		{
			// In the two ready modes, partial starts busy mode (Delete, raising PartialStarted).
			// In any other mode it only raises PartialCancelRequested and leaves the mode for the
			// host to change.
			if (m_eActivationMode == CommentPermissions.Read || m_eActivationMode == CommentPermissions.Write)
			{
				Permissions = CommentPermissions.Delete;
				return;
			}
			OnPartialCancelRequested();
		}

		public void btnAdvanced_Click(object sender, EventArgs e)
		{
			// Outside Approve, the click re-lays the buttons and raises the advanced events. The
			// following Permissions assignment usually matches the layout already set, so the
			// setter returns early.
			if (m_eActivationMode != CommentPermissions.Approve)
			{
				OnAdvancedClicked();
				Permissions = IsEditing ? CommentPermissions.Write : CommentPermissions.Read;
				return;
			}
			// In Approve the button acts as a close: ResultsClosed is raised after OnResetClicked
			// returns, whether or not the guard let the reset go ahead.
			OnResetClicked();
			ResultsClosed?.Invoke(this, EventArgs.Empty);
		}

		private void btnReset_Click(object sender, EventArgs e)
		{
			OnResetClicked();
		}

		#endregion

		protected override void Dispose(bool disposing)
		{
			// Only a managed dispose releases the container, which holds toolTipController.
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Stacks five 75x23 buttons at y = 0, 29, 58, 87 and 116 (a 29-pixel pitch) in a 76x140
		/// control, with tab order following the stack. These slots are what LocateButton and
		/// ShowResetButton move buttons between.
		/// </summary>
		private void InitializeComponent()
		{
			#region Component Creation
			components = new System.ComponentModel.Container();
			btnSearch = new DevExpress.XtraEditors.SimpleButton();
			toolTipController = new DevExpress.Utils.ToolTipController(components);
			saveButton = new DevExpress.XtraEditors.SimpleButton();
			btnPartial = new DevExpress.XtraEditors.SimpleButton();
			btnAdvanced = new DevExpress.XtraEditors.SimpleButton();
			btnReset = new DevExpress.XtraEditors.SimpleButton();
			#endregion
			this.SuspendLayout();
			// 
            // btnSearch
            // 
            this.btnSearch.ImageOptions.Image = global::LIS.Properties.Resources.Add404040;
            this.btnSearch.Location = new System.Drawing.Point(0, 0);
            this.btnSearch.Name = "btnSearch";
            this.btnSearch.Size = new System.Drawing.Size(75, 23);
            this.btnSearch.TabIndex = 1;
            this.btnSearch.Text = "&Search";
            this.btnSearch.ToolTip = "";
            this.btnSearch.ToolTipController = this.toolTipController;
            this.btnSearch.ToolTipIconType = ToolTipIconType.Hand;
            this.btnSearch.ToolTipTitle = "Search";
            this.btnSearch.Click += new System.EventHandler(this.btnSearch_Click);
            // 
            // toolTipController1
            // 
            this.toolTipController.Appearance.BackColor = System.Drawing.SystemColors.Info;
            this.toolTipController.Appearance.Options.UseBackColor = true;
            // 
            // saveButton
            // 
            this.saveButton.Enabled = false;
            this.saveButton.ImageOptions.Image = global::LIS.Properties.Resources.save_oclimg16;
            this.saveButton.Location = new System.Drawing.Point(0, 29);
            this.saveButton.Name = "btnClear";
            this.saveButton.Size = new System.Drawing.Size(75, 23);
            this.saveButton.TabIndex = 2;
            this.saveButton.Text = "&Clear";
            this.saveButton.ToolTip = "";
            this.saveButton.ToolTipController = this.toolTipController;
            this.saveButton.ToolTipIconType = ToolTipIconType.Hand;
            this.saveButton.ToolTipTitle = "Search";
            this.saveButton.Click += new System.EventHandler(this.saveButton_Click);
            // 
            // btnPartial
            // 
            this.btnPartial.ImageOptions.Image = global::LIS.Properties.Resources.Search_Dark;
            this.btnPartial.Location = new System.Drawing.Point(0, 58);
            this.btnPartial.Name = "btnPartial";
            this.btnPartial.Size = new System.Drawing.Size(75, 23);
            this.btnPartial.TabIndex = 3;
            this.btnPartial.Text = "&Partial";
            this.btnPartial.ToolTip = "Text Search";
            this.btnPartial.ToolTipController = this.toolTipController;
            this.btnPartial.ToolTipIconType = ToolTipIconType.Hand;
            this.btnPartial.ToolTipTitle = "Search";
            this.btnPartial.Click += new System.EventHandler(this.btnPartial_Click);
            // 
            // btnAdvanced
            // 
            this.btnAdvanced.Enabled = false;
            this.btnAdvanced.ImageOptions.Image = global::LIS.Properties.Resources.Cancel2;
            this.btnAdvanced.Location = new System.Drawing.Point(0, 87);
            this.btnAdvanced.Name = "btnAdvanced";
            this.btnAdvanced.Size = new System.Drawing.Size(75, 23);
            this.btnAdvanced.TabIndex = 4;
            this.btnAdvanced.Text = "&Advanced";
            this.btnAdvanced.ToolTip = "";
            this.btnAdvanced.ToolTipIconType = ToolTipIconType.Hand;
            this.btnAdvanced.ToolTipTitle = "Search";
            this.btnAdvanced.Click += new System.EventHandler(this.btnAdvanced_Click);
            // 
            // btnReset
            // 
            this.btnReset.ImageOptions.Image = global::LIS.Properties.Resources.reset_oclimg16;
            this.btnReset.Location = new System.Drawing.Point(0, 116);
            this.btnReset.Name = "btnReset";
            this.btnReset.Size = new System.Drawing.Size(75, 23);
            this.btnReset.TabIndex = 5;
            this.btnReset.Text = "&Reset";
            this.btnReset.ToolTip = "Clears all";
            this.btnReset.ToolTipIconType = ToolTipIconType.Hand;
            this.btnReset.ToolTipTitle = "Search";
            this.btnReset.Click += new System.EventHandler(this.btnReset_Click);
            // 
            // SearchToolStrip
            // 
            this.Appearance.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.Appearance.Options.UseBackColor = true;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.btnReset);
            this.Controls.Add(this.btnAdvanced);
            this.Controls.Add(this.btnPartial);
            this.Controls.Add(this.saveButton);
            this.Controls.Add(this.btnSearch);
            this.Name = "SearchToolStrip";
            this.Size = new Size(76, 140);
            this.ResumeLayout(false);
		}
	}
}
