/*
 * Maintains test groups in a grid form: each group has a code, a name, a comment and a display
 * order, and a set of assigned tests. The constructor gets a form-lifetime TestGroupService and
 * then hands the grid builder its callbacks: LoadEntity copies a loaded row into the editors,
 * FillEntity writes the editors back into an entity, ValidateFields flags empty fields and
 * UpdateOrder renumbers reordered rows. The comment button reloads the stored comment before its
 * dialog and saves the selection key after it. The test button opens a relation dialog whose
 * result is renumbered and persisted. Work run with Task.Run creates and disposes its own service
 * instance, while _serviceTest is used for the other calls and released in Dispose.
 */
using DevExpress.Data;
using DevExpress.XtraSplashScreen;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Interfaces.Services.OrderEntry.Tests;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry.Tests;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Tests;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
using MIVITIX.Core.Domain.Services.Tests;
using MIVITIX.LIS.Environment;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace App.Billing
{
	[Area(typeof(LocaleEntry27))]
	internal class TestGroupForm : GridForm
	{
		#region Fields

		#region Services
		/// <summary>
		/// Created once per form in the constructor and shared by the synchronous comment read and
		/// SaveComments; it stays null in design mode, which Dispose allows for.
		/// </summary>
		private readonly MIVITIX.Core.BusinessLogic.Services.OrderEntry.Tests.TestGroupService _serviceTest;
		#endregion

		#region Columns Name
		private const string _columnDescription = "Description";
		private const string _columnTestCount = "TestCount";
		#endregion

		#endregion
		#region Constructor

		public TestGroupForm()
		{
			InitializeComponent();
			// In the designer no service exists, so data loading and event wiring are skipped.
			if (DesignMode) { return; }
			_serviceTest = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<TestGroupService>();
			InitializeData();
			InitializeUIComponents();
		}

		#endregion
		#region Methods

		#region Data - Init/Update
		private void InitializeData()
		{
			// The query and projection are built once here and captured by the OnQueryBuilt lambda
			// below, which binds them as the grid's row source.
			var orderQuery = _serviceTest.GetAllEntities().OrderBy(c => c.Active).OrderBy(c => c.OrdinalNumber);
			var projection = DAOTestGroup.Projection();
			LoadGrid<TestGroup, TestGroupDTO>(query => query, editor =>
				editor.AddHeaderControls(new Control[] { Code })
					.OnDtoLoaded(LoadEntity)
					.AddRowAction(FillEntity)
					.BindControl(c => c.Code, Code, "", false, "", false, false)
					.AddEventHandler(ClearFields, true)
					.OnResultLoaded(ValidateFields)
					.BindValue<string, LIS.Express.Controls.AdvancedTextEdit.AdvancedTextEdit>(c => c.Name, GroupName, control => control.Text)
					.BindValue<string, LIS.Express.Controls.AdvancedTextEdit.AdvancedTextEdit>(c => c.Code, Code, control => control.Text)
					.AddToolbarControls(new Control[] { ButtonCommentReadOnly, AddTestButton })
					.OnQueryBuilt(grid =>
						grid.BindRows(orderQuery, projection, LIS.Express.Core.GridEntity2.Enum.GridDataSourceType.DataTable)
							.WithMultiSelect(true)
							.WithFooter()
							.ConfigureColumn<int>(c => c.OrdinarNumber, column => column.WithCaption(ResourceStrings.GetString2(221224)).WithVisible(false), null, null, null, false, Priority2.None, null, false)
							.ConfigureColumn<string>(c => c.Code, column => column.WithAllowSort(false).WithAutoSizeMode(DataGridViewAutoSizeColumnMode.NotSet).WithWidth(200), null, null, null, false, Priority2.None, null, false)
							.ConfigureColumn<string>(c => c.Name, column => column.WithAllowSort(false), null, null, null, false, Priority2.None, null, false)
							.ConfigureColumn<string>(c => c.ActiveDisplay, column => column.WithCaption(ResourceStrings.GetString2(13842)).WithAutoSizeMode(DataGridViewAutoSizeColumnMode.NotSet).WithWidth(100), null, null, null, false, Priority2.None, null, false))
					.AddSubQuery<int>(default(GridMode), c => c.OrdinarNumber, UpdateOrder),
				null, false, true);
			// Reordering is enabled after LoadGrid has set up the grid, and UpdateOrder is the
			// handler registered above against OrdinarNumber.
			reportGrid.AllowRowReorder = true;
		}

		/// <summary>
		/// Rewrites OrdinarNumber from list position, so three rows in the order B, A, C get 1, 2
		/// and 3, then persists them on a pool thread with a short-lived service. RefreshCache runs
		/// after the await on the context that started the call.
		/// </summary>
		private async void UpdateOrder(IList<TestGroupDTO> source)
		{
			for (int i = 0; i < source.Count; i++)
				source[i].OrdinarNumber = i + 1;
			await Task.Run(() =>
			{
				using (var service = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<TestGroupService>())
				{
					service.UpdateOrderTestGroup(source);
				}
			});
			reportGrid.RefreshCache();
		}

		#endregion Data - Init/Update
		#region UI Components
		private void InitializeUIComponents()
		{
			Activated += ShowButtons;
			Deactivate += HideButtons;
			ButtonCommentReadOnly.WithTypeComment(LIS.Express.Controls.ButtonComments.TypeComment.Description);
			ButtonCommentReadOnly.BeforeSave += RefreshComments;
			ButtonCommentReadOnly.AfterSave += SaveComments;
			FormHelpSection = ErrorCode.Code103;
			AddTestButton.ButtonImage = LIS.Properties.Resources.Test_img16;
		}

		/// <summary>
		/// Both values are trimmed before storage; on an update only Code and Name change and the
		/// existing OrdinalNumber is kept.
		/// </summary>
		private void FillEntity(MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests.TestGroup entity, bool registering)
		{
			entity.Code = Code.Text.Trim();
			entity.Name = GroupName.Text.Trim();
			// A new group gets the next ordinal after the current maximum, so a maximum of 7 gives
			// 8. The call waits synchronously for the background query.
			if (registering)
				entity.OrdinalNumber = GetMaxOrdinalNumberAsync().Result + 1;
		}

		/// <summary>
		/// The comment badge is rebuilt from the row's Description. The test count loads in the
		/// background, and its continuation may run off the UI thread, so ShowTestCount marshals
		/// its control updates.
		/// </summary>
		private void LoadEntity(TestGroupDTO entity)
		{
			Code.Text = entity.Code;
			GroupName.Text = entity.Name;
			ButtonCommentReadOnly.ClearComments();
			ButtonCommentReadOnly.AddComment(entity.Description);
			ButtonCommentReadOnly.RefreshBadge();
			var t = GetTestCountAsync(entity.Id).ContinueWith(ShowTestCount);
		}

		/// <summary>
		/// Resets the test counter to 0 but leaves the test button's visibility as it was.
		/// </summary>
		private void ClearFields(object sender, EventArgs e)
		{
			Code.Clear();
			GroupName.Text = string.Empty;
			ButtonCommentReadOnly.ClearComments();
			AddTestButton.SelectedAmount = 0;
		}

		/// <summary>
		/// Each empty field is flagged on its own, so both can show an error at once; HasErrors is
		/// only ever set to true here, never cleared.
		/// </summary>
		private void ValidateFields(ValidationState errorsProvider)
		{
			if (string.IsNullOrEmpty(Code.Text))
			{
				SetFieldError(Code, ReviewStage.Submitted, LIS.Properties.Resources.RequiredFieldMessage, ErrorIconAlignment.MiddleRight);
				errorsProvider.HasErrors = true;
			}
			if (string.IsNullOrEmpty(GroupName.Text))
			{
				SetFieldError(GroupName, ReviewStage.Submitted, LIS.Properties.Resources.RequiredFieldMessage, ErrorIconAlignment.MiddleRight);
				errorsProvider.HasErrors = true;
			}
		}

		/// <summary>
		/// Activated and Deactivate toggle the comment adorner and the test button UI together, so
		/// they appear only while the form is active.
		/// </summary>
		private void ShowButtons(object sender, EventArgs e)
		{
			ButtonCommentReadOnly.SetAdornerVisible(true);
			AddTestButton.ShowUIManager(true);
		}

		private void HideButtons(object sender, EventArgs e)
		{
			ButtonCommentReadOnly.SetAdornerVisible(false);
			AddTestButton.ShowUIManager(false);
		}

		/// <summary>
		/// Runs after the comment dialog saves. The selection key is read on the UI thread before
		/// Task.Run, so the background call touches no control, and the splash stays up until the
		/// update finishes.
		/// </summary>
		private async void SaveComments(object sender, EventArgs e)
		{
			if (!SelectedId.HasValue)
				return;
			SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), LIS.Properties.Resources.SavingChanges, false, true, ParentFormState.Unlocked);
			string comments = ButtonCommentReadOnly.GetSelectionKey();
			await Task.Run(() =>
			{
				_serviceTest.UpdateComments(SelectedId.Value, comments);
			});
			SplashHelper.CloseSplash(true);
		}

		/// <summary>
		/// Runs before the comment dialog saves and replaces the badge with the stored comment
		/// rather than the Description that was loaded with the row. The service call is
		/// synchronous on the UI thread.
		/// </summary>
		private void RefreshComments(object sender, EventArgs e)
		{
			if (!SelectedId.HasValue)
				return;
			// The comment is fetched before the comment dialog opens.
			string comment = GetSelectedComment();
			ButtonCommentReadOnly.ClearComments();
			ButtonCommentReadOnly.AddComment(comment);
			ButtonCommentReadOnly.RefreshBadge();
		}

		/// <summary>
		/// Requires SelectedId to have a value; both callers check HasValue first.
		/// </summary>
		private string GetSelectedComment()
		{
			return _serviceTest.GetCommentById(SelectedId.Value);
		}

		private Task<int> GetTestCountAsync(int testGroupId)
		{
			return Task.Run(() =>
			{
				using (var service = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<TestGroupService>())
				{
					return service.GetTestCount(testGroupId);
				}
			});
		}

		/// <summary>
		/// Result rethrows if the count query failed. A count of 0 or less changes nothing, so the
		/// button keeps whatever state it had.
		/// </summary>
		private void ShowTestCount(Task<int> taskRead)
		{
			int testCount = taskRead.Result;
			if (testCount <= 0)
				return;
			InvokeOnUiThread3(new Action(ShowTestButton));
			InvokeOnUiThread3(new Action(() => AddTestButton.SelectedAmount = testCount));
		}

		/// <summary>
		/// Runs on the thread pool with no captured UI context, so FillEntity can block on Result
		/// without the continuation waiting for the UI thread.
		/// </summary>
		private Task<int> GetMaxOrdinalNumberAsync()
		{
			return Task.Run(() =>
			{
				using (var service = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<TestGroupService>())
				{
					return service.GetMaxOrdinarNumber();
				}
			});
		}

		private void ShowTestButton()
		{
			AddTestButton.ShowUIManager(true);
		}
		#endregion UI Components
		#region TestGroupTest
		/// <summary>
		/// The splash covers only the dialog's construction. The current test ids are then loaded
		/// in the background into the relation mapper, and the browser is set up from them. If the
		/// dialog is cancelled the method returns with the splash already closed. One service
		/// instance serves both awaits and is disposed when the using block ends.
		/// </summary>
		private async void SelectTests(object sender, EventArgs e)
		{
			if (!SelectedId.HasValue)
				return;
			using (ITestGroupService serviceTestGroup = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<TestGroupService>())
			{
				SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(244979), false, false, ParentFormState.Unlocked);
				RelationDialog dialog = new RelationDialog();
				SplashHelper.CloseSplash(true);
				TestGroupTestRelation mapperTestGroupTest = new TestGroupTestRelation
				{
					Id = SelectedId.Value,
					ListIds = await Task.Run(() =>
					{
						return serviceTestGroup.GetTestIds(SelectedId.Value).ToList();
					})
				};
				// Two sort groups with the same three columns are set up, the first descending and
				// the second ascending, and Sort is the key field.
				IRelationEngine relationEngine = dialog.ShowBrowserForSource<TestGroupTestDTO, TestDetailsForm>(mapperTestGroupTest, ResourceStrings.GetString2(18281), query =>
					query.SortBy(columns => columns
							.AddEditableColumn<string>(c => c.Code, column => column.WithCaption(ResourceStrings.GetString2(172419)), null, null, null, null, false, Priority2.None, null, null, null, null, false)
							.AddEditableColumn<string>(c => c.Name, column => column.WithCaption(ResourceStrings.GetString2(160931)), null, null, null, null, false, Priority2.None, null, null, null, null, false)
							.AddEditableColumn<string>(c => c.TestGroupName, column => column.WithCaption(ResourceStrings.GetString2(404663)), null, null, null, null, false, Priority2.None, null, null, null, null, false),
							ColumnSortOrder.Descending)
						.ThenSortBy(columns => columns
							.AddEditableColumn<string>(c => c.Code, column => column.WithCaption(ResourceStrings.GetString2(403218)), null, null, null, null, false, Priority2.None, null, null, null, null, false)
							.AddEditableColumn<string>(c => c.Name, column => column.WithCaption(ResourceStrings.GetString2(160931)), null, null, null, null, false, Priority2.None, null, null, null, null, false)
							.AddEditableColumn<string>(c => c.TestGroupName, column => column.WithCaption(ResourceStrings.GetString2(404663)), null, null, null, null, false, Priority2.None, null, null, null, null, false),
							ColumnSortOrder.Ascending)
						.SortByKey(c => c.Sort),
					false);
				if (WinFormsHelpers.ShowDialogTracked(dialog, this) != DialogResult.OK)
					return;
				SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(245014), false, false, ParentFormState.Unlocked);
				// The dialog's order becomes the stored Sort value, so three chosen tests get 1, 2
				// and 3; the count is taken before the update for the button display.
				List<TestGroupTestDTO> selectedTests = relationEngine.GetAll<TestGroupTestDTO>().ToList();
				int testsCount = selectedTests.Count;
				for (int i = 0; i < testsCount; i++)
				{
					selectedTests[i].Sort = i + 1;
				}
				await Task.Run(() =>
				{
					serviceTestGroup.UpdateTestGroupTest(SelectedId.Value, selectedTests);
				});
				// An empty selection hides the test button; otherwise the button shows and
				// displays how many tests were saved.
				if (selectedTests.Any())
				{
					AddTestButton.ShowUIManager(true);
					AddTestButton.SelectedAmount = testsCount;
				}
				else
				{
					AddTestButton.ShowUIManager(false);
				}
				SplashHelper.CloseSplash(true);
			}
		}

		#endregion
		#region Dispose
		/// <summary>
		/// Designer components are disposed first, then the shared service, which is null when the
		/// form was built in design mode.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			if (disposing && (_serviceTest != null))
			{
				// The form owns _serviceTest, so it is disposed together with the form.
				_serviceTest.Dispose();
			}
			base.Dispose(disposing);
		}
		#endregion
		#endregion

		#region Off-Limits (DO NOT TOUCH)
		#region Components Generation
		private System.ComponentModel.IContainer components = null;
		private LabeledStatusBox CodeLabel;
		private LIS.Express.Controls.AdvancedTextEdit.AdvancedTextEdit GroupName;
		private LIS.Express.Controls.AdvancedTextEdit.AdvancedTextEdit Code;
		private LabeledStatusBox NameLabel;
		private CommentButton ButtonCommentReadOnly;
		private LIS.Express.Controls.Button.ExpressQuantityButton AddTestButton;

		/// <summary>
		/// Lays out the code and name editors, which convert typed text to upper case, and the
		/// comment and test buttons. AddTestButton starts disabled with a zero count, and its click
		/// event is wired to SelectTests.
		/// </summary>
		private void InitializeComponent()
		{
			this.CodeLabel = new LabeledStatusBox();
			this.GroupName = new LIS.Express.Controls.AdvancedTextEdit.AdvancedTextEdit();
			this.Code = new LIS.Express.Controls.AdvancedTextEdit.AdvancedTextEdit();
			this.NameLabel = new LabeledStatusBox();
			this.ButtonCommentReadOnly = new CommentButton();
			this.AddTestButton = new LIS.Express.Controls.Button.ExpressQuantityButton();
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
			((System.ComponentModel.ISupportInitialize)(this.Code.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.GroupName.Properties)).BeginInit();
			this.SuspendLayout();
			// 
			// topPanel
			// 
			this.topPanel.Controls.Add(this.AddTestButton);
			this.topPanel.Controls.Add(this.ButtonCommentReadOnly);
			this.topPanel.Controls.Add(this.NameLabel);
			this.topPanel.Controls.Add(this.GroupName);
			this.topPanel.Controls.Add(this.Code);
			this.topPanel.Controls.Add(this.CodeLabel);
			this.topPanel.Size = new System.Drawing.Size(760, 271);
			this.topPanel.Controls.SetChildIndex(this.rightPanel, 0);
			this.topPanel.Controls.SetChildIndex(this.CodeLabel, 0);
			this.topPanel.Controls.SetChildIndex(this.Code, 0);
			this.topPanel.Controls.SetChildIndex(this.GroupName, 0);
			this.topPanel.Controls.SetChildIndex(this.NameLabel, 0);
			this.topPanel.Controls.SetChildIndex(this.ButtonCommentReadOnly, 0);
			this.topPanel.Controls.SetChildIndex(this.AddTestButton, 0);
			// 
			// gridPanel
			// 
			this.gridPanel.Appearance.BackColor = System.Drawing.Color.FromArgb(((byte)(204)), ((byte)(204)), ((byte)(204)));
			this.gridPanel.Appearance.Options.UseBackColor = true;
			this.gridPanel.Appearance.Options.UseBorderColor = true;
			this.gridPanel.Location = new System.Drawing.Point(0, 275);
			this.gridPanel.Size = new System.Drawing.Size(760, 267);
			// 
			// rightPanel
			// 
			this.rightPanel.Location = new System.Drawing.Point(681, 0);
			this.rightPanel.Size = new System.Drawing.Size(79, 271);
			// 
			// toolbarPanel
			// 
			this.toolbarPanel.TabIndex = 0;
			// 
			// statusPanel
			// 
			this.statusPanel.Size = new System.Drawing.Size(79, 100);
			// 
			// commandBar
			// 
			this.commandBar.Appearance.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this.commandBar.Appearance.Options.UseBackColor = true;
			// 
			// reportGrid
			// 
			this.reportGrid.AutoSizeColumns = true;
			this.reportGrid.Size = new System.Drawing.Size(760, 263);
			this.reportGrid.ShowFilterRow = true;
			this.reportGrid.ShowFooter = true;
			// 
			// HeaderPanel
			// 
			this.HeaderPanel.Appearance.BackColor = System.Drawing.Color.FromArgb(((byte)(204)), ((byte)(204)), ((byte)(204)));
			this.HeaderPanel.Appearance.Options.UseBackColor = true;
			this.HeaderPanel.Size = new System.Drawing.Size(760, 4);
			// 
			// CodeLabel
			// 
			this.CodeLabel.LabelText = ResourceStrings.GetString2(160893);
			this.CodeLabel.Location = new System.Drawing.Point(13, 12);
			this.CodeLabel.Name = ResourceStrings.GetString2(183287);
			this.CodeLabel.BadgeVisible = true;
			this.CodeLabel.Size = new System.Drawing.Size(48, 17);
			this.CodeLabel.TabIndex = 25;
			this.CodeLabel.TabStop = false;
			// 
			// Code
			// 
			this.Code.Format = LIS.Express.Controls.AdvancedTextEdit.Enum.TextFormat.Text;
			this.Code.Location = new System.Drawing.Point(81, 9);
			this.Code.Name = ResourceStrings.GetString2(183360);
			this.Code.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
			this.Code.Size = new System.Drawing.Size(395, 20);
			this.Code.TabIndex = 0;
			// 
			// GroupName
			// 
			this.GroupName.Format = LIS.Express.Controls.AdvancedTextEdit.Enum.TextFormat.Text;
			this.GroupName.Location = new System.Drawing.Point(81, 38);
			this.GroupName.Name = ResourceStrings.GetString2(163924);
			this.GroupName.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
			this.GroupName.Size = new System.Drawing.Size(395, 20);
			this.GroupName.TabIndex = 1;
			// 
			// NameLabel
			// 
			this.NameLabel.LabelText = ResourceStrings.GetString2(160931);
			this.NameLabel.Location = new System.Drawing.Point(12, 41);
			this.NameLabel.Name = ResourceStrings.GetString2(158997);
			this.NameLabel.BadgeVisible = true;
			this.NameLabel.Size = new System.Drawing.Size(48, 17);
			this.NameLabel.TabIndex = 28;
			this.NameLabel.TabStop = false;
			// 
			// ButtonCommentReadOnly
			// 
			this.ButtonCommentReadOnly.ButtonText = ResourceStrings.GetString2(105570);
			this.ButtonCommentReadOnly.Location = new System.Drawing.Point(512, 38);
			this.ButtonCommentReadOnly.Name = ResourceStrings.GetString2(245051);
			this.ButtonCommentReadOnly.Size = new System.Drawing.Size(146, 23);
			this.ButtonCommentReadOnly.TabIndex = 3;
			// 
			// AddTestButton
			// 
			this.AddTestButton.ButtonText = ResourceStrings.GetString2(128173);
			this.AddTestButton.Enabled = false;
			this.AddTestButton.Location = new System.Drawing.Point(512, 7);
			this.AddTestButton.Name = ResourceStrings.GetString2(245080);
			this.AddTestButton.SelectedAmount = 0;
			this.AddTestButton.Size = new System.Drawing.Size(146, 28);
			this.AddTestButton.TabIndex = 2;
			this.AddTestButton.TotalAmount = 0;
			this.AddTestButton._buttonClickedEvent += SelectTests;
			// 
			// TestGroupForm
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
			this.ClientSize = new System.Drawing.Size(760, 542);
			this.MaximumSize = new System.Drawing.Size(794, 3000);
			this.MinimumSize = new System.Drawing.Size(794, 604);
			this.Name = ResourceStrings.GetString2(300504);
			this.Text = ResourceStrings.GetString2(123859);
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
			((System.ComponentModel.ISupportInitialize)(this.Code.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.GroupName.Properties)).EndInit();
			this.ResumeLayout(false);

		}


		#endregion
		#endregion
	}
}
