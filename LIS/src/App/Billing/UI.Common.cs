/*
 * Hosts a billing report grid inside a scanner form: the designer builds a top panel with a
 * command bar and status switcher above a grid panel, and LoadGrid wires these controls to an
 * EntityEditor built over a repository for the chosen entity type. That editor is kept in m_Modal
 * and exposed as Content, and most later operations (selection, positioning, saving, closing
 * validation, anchor setup) go through it, so LoadGrid must run before them. Keyboard shortcuts
 * are mapped onto command bar clicks according to the current permission mode held in Source.
 * IsWindowReady can downgrade that mode to Export when the user lacks update access.
 */
using DevExpress.XtraSplashScreen;
using LIS.Express.Controls.AddressControl;
using LIS.Forms.Main;

using MIVITIX.Core.BusinessLogic.Enums;
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Domain.Data.Entities;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.DataTransferObjects;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Environment;

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Linq.Expressions;
using System.Drawing;
using System.Windows.Forms;
using System.Threading.Tasks;

namespace App.Billing {
    internal partial class GridForm : ScannerForm, ISelectionSource, IDisposable, IGridSelectionHost {
		/// <summary>
		/// Anchor control for Alt+digit navigation; buttons are counted forward from it in tab
		/// order.
		/// </summary>
		private Control ctlAdvancedModal;
		/// <summary>
		/// When true, OnLoad leaves the size limits alone.
		/// </summary>
		protected bool sizeLocked;
		private int initPositionOffsetY;
		private int initPositionOffsetX;
		private bool initPositionSet;
		/// <summary>
		/// Decides whether Dispose also disposes Context.
		/// </summary>
		protected bool ownsContext;
		private string m_EntityLabel;

		/// <summary>
		/// Subscribes to command bar events so mode changes update the close guard and partial
		/// starts show and close the splash screen; DetailItemVisible overrides the designer's
		/// false.
		/// </summary>
		public GridForm() {
			InitializeComponent();
			CloseOnModalUpdate = false;
			CloseOnModalAdd = false;
			statusSwitcher.Status = EntityStatus.Active;
			commandBar.PartialStarted += commandBar_ComponentAfterInsertRecordEvent;
			commandBar.ModeChanged += commandBar_ComponentSelectedChangedEvent;
			commandBar.AfterPartialStarted += commandBar_ComponentBeforeFocusEvent;        
            reportGrid.DetailItemVisible = true;
        }

		[Browsable(false)]
		protected BillingSummaryPanel Grid
		{
			get { return reportGrid; }
		}

		[Browsable(false)]  
		public int? SelectedId
		{
			// Returns null when nothing is selected, otherwise the grid's selected row id.
			get
			{
				if (!HasSelection)
				{
					return null;
				}
				return this.reportGrid?.SelectedRowId;
			}
		}


		[Browsable(false)]  
		public IEnumerable<int> SelectedIds
		{
			get { return reportGrid.SelectedRowHandles; }
		}

        public async Task<IEnumerable<int>> LoadSelectedIds()
        {
            var selectedIds = await reportGrid.GetSelectedRowsAsync();
            return selectedIds;
        }

        /// <summary>
        /// A Control owner is replaced by its parent form; any other window is used directly. The
        /// dialog result is ignored and the grid's selected ids are returned either way.
        /// </summary>
        public IEnumerable<int> PickIds(IWin32Window owner)
        {
            Control control = owner as Control;
            IWin32Window winOwner;
            if (control == null)
            {
                winOwner = owner;
            }
            else
            {
                IWin32Window formOwner = ControlExtensions.FindParentForm(control);
                winOwner = formOwner;
            }

            DialogResult result = WinFormsHelpers.ShowDialogTracked(this, winOwner);
            return SelectedIds;
        }

        [Browsable(true)]
		public string EntityLabel 
		{
			get { return m_EntityLabel; }
			set { m_EntityLabel = value; }
		}


		private bool m_CloseOnModalUpdate;
		[Browsable(true)]
		[DefaultValue(false)]
		public bool CloseOnModalUpdate
		{
			get { return m_CloseOnModalUpdate; }
			set { m_CloseOnModalUpdate = value; }
		}

		private bool m_CloseOnModalAdd;
		[DefaultValue(false)]
		[Browsable(true)]
		public bool CloseOnModalAdd
		{
			get { return m_CloseOnModalAdd; }
			set { m_CloseOnModalAdd = value; }
		}

		[Browsable(false)]
		public IReportPreview Content {
			get { return m_Modal; }
        }

		[Browsable(false)]
		public bool HasSelection
		{
			get { return reportGrid.SelectedRowId.HasValue; }
		}

		[Browsable(false)]
		public CommentPermissions Source
		{
			get { return commandBar.Permissions; }
			set { commandBar.Permissions = value; }
		}

		[Browsable(false)]
		public IUnitOfWork Context { get; set; }

		/// <summary>
		/// Needs m_Modal to exist (it is only assigned by LoadGrid), because the value is also
		/// passed on as its AdvancedPanel.
		/// </summary>
		protected Control AnchorControl
		{
			set
			{
				ctlAdvancedModal = value;
				m_Modal.AdvancedPanel = value;
			}
		}

		public bool Updated
		{
			get; set;
		}

		public bool Added
		{
			get; set;
		}

		public void ApplyReportParams(Dictionary<string, object> dictReportParams)
		{
			reportGrid.UpdateReportParams(dictReportParams);
		}

		public ReportFormat OutputFormat
		{
			get { return this.reportGrid.ReportFormat; }
			set { this.reportGrid.ReportFormat = value; }
		}

		public ReportTypeEnum ReportKind
		{
			get { return this.reportGrid.ReportType; }
			set { this.reportGrid.ReportType = value; }
		}


		public Dictionary<string, object> ReportParams
		{
			get { return this.reportGrid.OtherReportParams; }
			set { this.reportGrid.OtherReportParams = value; }
		}

		public void RefreshReport()
		{
			this.reportGrid.HideToolbarItems();
		}

		/// <summary>
		/// Delete and Export modes skip the close prompt; any other mode turns it back on.
		/// </summary>
		private void commandBar_ComponentSelectedChangedEvent(object sender, ModeHolder e)
		{
			FormChangeGuard closeGuard = this.CloseGuard;
			closeGuard.SkipPrompt = e.Mode == CommentPermissions.Delete || e.Mode == CommentPermissions.Export;
		}

		private void commandBar_ComponentBeforeFocusEvent(object sender, EventArgs e)
		{
			SplashHelper.CloseSplash(true);
		}

		private void commandBar_ComponentAfterInsertRecordEvent(object sender, EventArgs e)
		{
			SplashHelper.ShowSplashForm(this, true, true, LIS.Properties.Resources.AddingRecord_Message, null, false, false, ParentFormState.Locked);
        }

		/// <summary>
		/// Runs after OnLoad, so these limits replace the ones OnLoad set: the width is fixed at
		/// the shown size and the height may grow to 3000.
		/// </summary>
		protected override void OnShown(EventArgs e)
		{
			base.OnShown(e);
			MinimumSize= this.Size;
			MaximumSize = new Size(this.Size.Width,3000);   
		}

		private void ValidateContext()
		{
			if (m_Modal == null)
			{
				throw new InvalidOperationException("The modal data control is null. Did you set the ModalGridForm property?");
			}
		}

		/// <summary>
		/// Stores the offsets so GridForm_Move can reapply them when the form moves; m_Modal must
		/// already be set.
		/// </summary>
		protected void SetPosition(int offsetX, int offsetY)
		{
			initPositionOffsetX = offsetX;
			initPositionOffsetY = offsetY;
			initPositionSet = true;

			m_Modal.SetSize(this.Left + offsetX, this.Top + offsetY);
        }	

		/// <summary>
		/// Force the entity id. This will force the UI to show a specific entity.
		/// </summary>
		/// <param name="entityId"></param>
		public void SetSelectedId(int entityId)
		{
			// Zero and negative ids are ignored, leaving the current selection unchanged.
			if (entityId <= 0)
				return;
			reportGrid.SelectedRowId = entityId;
		}

		/// <summary>
		/// A single id is selected directly in the grid; any other count, including zero, is handed
		/// to m_Modal, which LoadGrid must have set. The form is then shown modally over the
		/// sender's parent form.
		/// </summary>
		public virtual void ShowSelected(ICollection<int> entityIds, Control messageSender)
		{
			if (entityIds.Count == 1)
			{
				var firstEntityId = entityIds.First();
				SetSelectedId(firstEntityId);
				this.Content.SetCount(entityIds.First());
			}
			else
			{
			    m_Modal.SetSelectedIds(entityIds);
			}

			DialogResult modalResult = WinFormsHelpers.ShowDialogTracked(this, ControlExtensions.FindParentForm(messageSender));
		}

		public void Reload()
		{
			this.CloseGuard.MarkUnchanged();
        }

		public void LoadGrid<TEntity, TDTO>(
			Func<IQueryable<TEntity>, 
			IQueryable<TEntity>> preProcessorFunction,
			Action<EntityEditor<TEntity, TDTO>> actionIModalForm,
			IEnumerable<Expression<Func<TEntity, bool>>> quickSearchGridColumns = null,
			bool allowMultipleSelection = false,
			bool isRootEntity = true) where TEntity : LISEntity where TDTO : LISDTO
		{
			// The callback is required because it configures the editor before the editor is
			// shown.
			if (actionIModalForm == null)
			{
				throw new ArgumentNullException(LIS.Properties.Resources.IModalForm_Is_Null);
			}
			// The repository comes from the globally registered SQL provider; without one the grid
			// cannot be built.
			ISqlProviderService sqlProviderService = GlobalConfiguration.Current.Services.Get<ISqlProviderService>();
			if(sqlProviderService == null)
            {
				throw new InvalidOperationException();
            }

			IRepository<TEntity> repository = sqlProviderService.Create().GetRepository<TEntity>();
			
			EntityEditor<TEntity, TDTO> component =  new EntityEditor<TEntity, TDTO>(
				this,
				topPanel, 
				reportGrid,
				commandBar,
				statusSwitcher, 
				repository, 
				preProcessorFunction,
				quickSearchGridColumns
				);
			// The caller's configuration runs before SubscribeChanged and Show, so it is in place
			// for the first display.
			actionIModalForm(component);
			// Each change reported by the editor clears both error providers, so stale validation
			// marks do not remain visible.
			component.SubscribeChanged(() =>
			{
				RequiredErrorProvider.Clear();
				RecommendedErrorProvider.Clear();
			});
			component.Show(allowMultipleSelection, isRootEntity);

            // Content stays null until this point, so OnLoad and OnFormClosing skip their editor
            // steps for forms whose grid was never loaded.
            m_Modal = component;	

			this.CloseGuard?.MarkChanged();
        }

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			// In the designer, no hooks or size limits are applied.
			if (WinFormsHelpers.IsInDesignMode(this))
			{
				return;
			}
			HookInputControls(topPanel);
			HookTextBoxes(topPanel);

			// The minimum height keeps the whole top panel visible. For example, Height 620 with
			// ClientSize.Height 588 gives a border of 32, and with a 256 px top panel the minimum
			// height is 288.
			if (!sizeLocked)
			{
                this.MaximumSize = new Size(this.Width, 10000);
                var borderSize = this.Height - this.ClientSize.Height;
                this.MinimumSize = new Size(this.Width, this.topPanel.Height + borderSize);
            }

			if (this.Content != null)
			{
				this.CloseGuard.MarkUnchanged();
				this.Content.ResetView();
			}	
		}

		/// <summary>
		/// Intended for when you need to do a last minute check before cancelling closing the form.
		/// </summary>
		/// <param name="e"></param>
		protected override void OnFormClosing(FormClosingEventArgs e)
		{
			base.OnFormClosing(e);


			// An earlier handler's cancel is respected; otherwise the editor's input validation
			// decides whether closing may go ahead.
			if (this.Content == null || e.Cancel)
			{
				return;
			}
            e.Cancel = !this.Content.ValidateInput();

			var parentForm = (ExpressMainForm)ParentForm;
			if (parentForm != null)
			{
				var lastOpenedForm = parentForm.MdiChildren.Length;
			}
		}

		

		protected override void OnKeyDown(KeyEventArgs e)
		{
			// Cleared on every key and set again only when an Alt+digit shortcut is handled.
			ScannerForm.AltKeyHeld = false;
			// Ctrl+Enter runs the command that fits the current permission mode.
			if (e.KeyCode == Keys.Enter && e.Control) //027
			{
				e.SuppressKeyPress = true;
				switch (this.Source)
				{
					case CommentPermissions.Read:
						this.commandBar.ClickReset();
						break;
					case CommentPermissions.Write:
						this.commandBar.ClickPartial();
						break;
					case CommentPermissions.Delete:
					case CommentPermissions.Export:
						this.commandBar.ClickSearch();
						break;
				}
			}
			else if (e.KeyCode == Keys.F && e.Modifiers == Keys.Control)
			{
				e.SuppressKeyPress = true;
				this.commandBar.ClickSearch();
			}
			else if (e.KeyCode == Keys.E && e.Modifiers == Keys.Control)
			{
				e.SuppressKeyPress = true;
				this.commandBar.ClickAdvanced();
			}
			else if (e.KeyData.HasFlag(Keys.RButton | Keys.MButton | Keys.Back | Keys.Space | Keys.Control)) //24129
			{
				e.SuppressKeyPress = true;
				this.commandBar.ClickClear();
			}
			else if (e.KeyData.HasFlag(Keys.Alt))
			{
				// Alt+1 to Alt+9, on the top row or the numpad, click the matching visible button
				// after the anchor control.
				var kvpDigits = new List<Keys?>() {Keys.D1,Keys.D2,Keys.D3,Keys.D4,Keys.D5,Keys.D6,Keys.D7,Keys.D8,Keys.D9};
				var kvpNumpad = new List<Keys?>() {Keys.NumPad1, Keys.NumPad2, Keys.NumPad3, Keys.NumPad4, Keys.NumPad5, Keys.NumPad6, Keys.NumPad7, Keys.NumPad8, Keys.NumPad9 };
				// Both lists hold nullable keys, so a key with no match yields null rather than
				// the first entry.
				Keys? digitKey = kvpDigits.FirstOrDefault(key => key == e.KeyCode);
				Keys? numKey = kvpNumpad.FirstOrDefault(key => key == e.KeyCode);
				if (ctlAdvancedModal != null)
				{
					if ((digitKey != null) || (numKey != null))
					{
						ScannerForm.AltKeyHeld = true;
						e.SuppressKeyPress = true;
						// The index is zero-based. Alt+1 gives 0, so the control right after the
						// anchor is used. Alt+3 gives 2, so the walk moves on until two more
						// visible buttons have been passed.
						int numButton = digitKey != null ? kvpDigits.IndexOf(digitKey) : kvpNumpad.IndexOf(numKey);
						Control nextCtl = this.GetNextControl(ctlAdvancedModal, true);
						while (numButton > 0)
						{
							nextCtl = GetNextControl(nextCtl, true);
							if (nextCtl is Button && nextCtl.Visible)
							{
								numButton--;
							}
						}
						// Only an enabled Button is selected and clicked; any other control
						// reached is ignored.
						Button button = nextCtl as Button;
						if (button != null)
						{
							if (button.Enabled)
							{
								button.Select();
								button.PerformClick();
							}
						}
					}
                }
			}
			else
			{
				// Suppression is the default here. Navigation keys stay suppressed, and only the
				// default branch lets other keys through.
				e.SuppressKeyPress = true;
				switch (e.KeyCode)
				{
					case Keys.PageUp:
					case Keys.PageDown:
					case Keys.End:
					case Keys.Home:
						break;
					case Keys.F3:
						this.commandBar.ClickSearch();
						break;
					case Keys.F7:
						// F7 flips the status switcher between Active and Inactive.
						this.statusSwitcher.Status = this.statusSwitcher.Status == EntityStatus.Active ? EntityStatus.Inactive : EntityStatus.Active;
						break;
					default: e.SuppressKeyPress = false; break;
				}
			}
			base.OnKeyDown(e);
		}

		/// <summary>
		/// Throws through ValidateContext when no grid has been loaded, then lets the editor handle
		/// the change.
		/// </summary>
		public void SaveChanges(object sender, EventArgs e)
		{
			ValidateContext();
			Content.HandleChange(sender, e);
		}

		private void HideContent(object sender, EventArgs e)
		{
			m_Modal.SetVisible(false);
		}

		// When a control is selected or not, determine if it is of type AddressControl. If so
		// then set the causes validation for it to true/false.
		private void ControlEnterLeave(Control control, bool causesValidation)
		{
			WalkControls(
				control, 
				ctrl => ctrl is ExpressAddressControl,
				null,
				null,
				new Action<Control>[] { ctrl => ctrl.CausesValidation = causesValidation });		
		}

		private void ButtonModalAddOnControlLeave(object sender, EventArgs e)
		{
			ControlEnterLeave(topPanel, true);
		}

		private void ButtonCustomModalAdd_ControlEnter(object sender, EventArgs e)
		{
			ControlEnterLeave(topPanel, false);
		}

		/// <summary>
		/// Reacts only after SetPosition has stored offsets and only once an editor exists.
		/// </summary>
		private void GridForm_Move(object sender, EventArgs e)
		{
			if (this.initPositionSet)
            {
				if (m_Modal != null)
                {
					m_Modal.Width = this.Top + this.initPositionOffsetY;
					m_Modal.Height = this.Left + this.initPositionOffsetX;
				}
			}
		}

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Context is disposed only when ownsContext is set, but the reference is cleared
                // in every case.
                this.components?.Dispose();
				// The context is only disposed if the base control created it.
				if (this.ownsContext)
                {
						((IDisposable)Context)?.Dispose();
				}
				Context = null;
                m_Modal?.Dispose();
				this.m_Modal = null; 
				this.ctlAdvancedModal = null;
                // These unsubscriptions match the constructor's PartialStarted and
                // AfterPartialStarted hooks.
                commandBar.PartialStarted -= commandBar_ComponentAfterInsertRecordEvent;
                commandBar.AfterPartialStarted -= commandBar_ComponentBeforeFocusEvent;
            }
            base.Dispose(disposing);
        }

        public override bool IsWindowReady()
		{
			// NoAccess keeps the window from opening. Access without CanUpdate opens it in Export
			// mode, which skips the close prompt and sends Ctrl+Enter to search.
			AccessType modalFormAccessType = AreaRegistry.Instance.GetAccess(this);

			if (modalFormAccessType == AccessType.NoAccess)
			{
				return false;
			}

			if (modalFormAccessType.HasFlag(AccessType.CanUpdate) == false)
			{
				this.Source = CommentPermissions.Export;
			}

			return true;
		}

		/// <summary>
		/// Completes once the grid has initialized for the given form type.
		/// </summary>
		protected async Task ShowFormAsync(FormEnum formType)
		{
			await reportGrid.InitializeAsync(formType);
		}

	}
}
