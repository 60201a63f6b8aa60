/*
 * Wraps a DevExpress SearchLookUpEdit and its popup GridView in a user control whose selected id
 * lives in the Tag of an editor object made by BindList or BindFeedback, so a Bind call must come
 * first: members using ?. do nothing before it, while Delete, LoadAsync and CurrentDataObject use
 * the editor without a null check. Button clicks are routed by button tag to a reset or to a
 * dialog for the form type set by SetFormType, after which Refresh runs and ValueChanged is
 * raised. Edit-value changes apply the release-status rule unless search mode is on. The popup
 * grid highlights the selected row for List sources and reselects the stored row indexes after
 * each column filter change.
 */
namespace App.Billing
{
	internal class SearchLookUpControl : LIS.Express.Controls.ExpressControlBase, ISearchModeToggle
	{
		public delegate void ValueChangedEventHandler(object sender, System.EventArgs args);

		/// <summary>
		/// Set by the Bind methods; only List turns on row highlighting in OnRowStyle and the
		/// pre-popup save in OnQueryPopUp.
		/// </summary>
		private LIS.Express.Core.GridEntity2.Enum.GridDataSourceType dataSourceType;

		/// <summary>
		/// Created by BindList or BindFeedback; its Tag holds the selected id as a boxed int or
		/// null, and most members read or write that Tag.
		/// </summary>
		private IEntityEditor editor;

		/// <summary>
		/// Set by ToSearchMode and cleared by CancelSearchMode; while true, OnEditValueChanged
		/// skips the release-status check and marks the value valid.
		/// </summary>
		private bool isSearchMode;

		private System.Type entityType;

		private System.Type dtoType;

		private System.Type formType;

		private bool valueAssigned;

		/// <summary>
		/// Data-source row indexes, not view handles, toggled by OnSelectionChanged and reselected
		/// by OnColumnFilterChanged.
		/// </summary>
		private System.Collections.Generic.List<int> selectedRowIndexes;

		private System.Type designTimeElementType;

		private bool ignoredOnSearch;

		private System.ComponentModel.IContainer components;

		private DevExpress.XtraEditors.SearchLookUpEdit valueEntity;

		private DevExpress.XtraGrid.Views.Grid.GridView searchLookUpEdit1View;

		public SearchLookUpControl()
		{
			InitializeComponent();
			selectedRowIndexes = new System.Collections.Generic.List<int>();
		}

		public System.Type DesignTimeElementType
		{
			get
			{
				return designTimeElementType;
			}
			set
			{
				designTimeElementType = value;
			}
		}

		public int? SelectedId
		{
			get
			{
				// Tag is unboxed straight to int?, so anything in it other than an int or null
				// throws InvalidCastException; with no editor the result is null.
				return (int?)editor?.Tag;
			}
			set
			{
				// Before a Bind call the setter is ignored, so set SelectedId only after binding.
				if (editor != null)
				{
					// Remembers whether a non-null value was set through code, which
					// OnEditValueChanged reads to tell an assigned value from a user edit.
					valueAssigned = value.HasValue;
					editor.Tag = value;
				}
			}
		}

		public bool HasRowWithKey(int key)
		{
			return valueEntity?.Properties.GetRowByKeyValue(key) != null;
		}

		public string DisplayText
		{
			get
			{
				if (valueEntity == null)
				{
					return null;
				}
				// Passes the current Tag as the key value; with no editor the key is null.
				return valueEntity.Properties.GetDisplayText(editor?.Tag);
			}
		}

		public string ToolTipText
		{
			get
			{
				return valueEntity.ToolTip;
			}
			set
			{
				valueEntity.ToolTip = value;
			}
		}

		/// <summary>
		/// Returns this so calls such as BindList(...).SetFormType(...).SetValidState(...) can be
		/// chained.
		/// </summary>
		public SearchLookUpControl Reload()
		{
			editor?.ClearDataSource();
			return this;
		}

		public SearchLookUpControl Commit()
		{
			editor?.Cancel();
			return this;
		}

		public SearchLookUpControl SetFormType(System.Type formType)
		{
			this.formType = formType;
			return this;
		}

		public SearchLookUpControl RemoveSecondButton()
		{
			// Index 1 is the edit button only while no other button was removed first; after this
			// call HideThirdButton's index 2 no longer exists.
			valueEntity.Properties.Buttons.RemoveAt(1);
			return this;
		}

		public void HideThirdButton()
		{
			// Index 2 is the RESET button added in InitializeComponent; hiding it keeps the other
			// buttons' indexes unchanged.
			valueEntity.Properties.Buttons[2].Visible = false;
		}

		public SearchLookUpControl SetValidState(bool? isValid, string tooltipText = "")
		{
			// A null isValid counts as valid, so only an explicit false turns the text red.
			valueEntity.Properties.Appearance.ForeColor = ((!isValid.HasValue || isValid.Value) ? System.Drawing.Color.Black : System.Drawing.Color.Red);
			// The tooltip is replaced on every call, so the default "" clears any earlier message.
			valueEntity.ToolTip = tooltipText;
			return this;
		}

		public SearchLookUpControl BindList<TDto>(System.Action<LookupEditor<TDto>> config) where TDto : MIVITIX.Core.DataTransferObjects.LISDTO
		{
			if (config == null)
			{
				throw new System.ArgumentNullException("config");
			}
			// Replaces any earlier editor without disposing it; config runs before the types are
			// recorded, so config must not rely on dataSourceType.
			editor = new LookupEditor<TDto>().Attach(valueEntity);
			// The cast back succeeds because editor was just assigned an instance of that exact
			// type.
			config((LookupEditor<TDto>)editor);
			entityType = typeof(TDto);
			dtoType = typeof(TDto);
			dataSourceType = LIS.Express.Core.GridEntity2.Enum.GridDataSourceType.List;
			return this;
		}

		public SearchLookUpControl BindFeedback<TDto>(System.Action<LookUpDataSource<TDto>> config) where TDto : MIVITIX.Core.DataTransferObjects.LISDTO
		{
			if (config == null)
			{
				throw new System.ArgumentNullException("config");
			}
			// Same order as BindList: config runs before the types and dataSourceType are
			// recorded.
			editor = new LookUpDataSource<TDto>().BindTo(valueEntity);
			config((LookUpDataSource<TDto>)editor);
			entityType = typeof(TDto);
			dtoType = typeof(TDto);
			dataSourceType = LIS.Express.Core.GridEntity2.Enum.GridDataSourceType.FeedBack;
			return this;
		}

		public void Delete()
		{
			editor.Show();
		}

		public void CancelEdit()
		{
			editor?.Refresh();
		}

		private void OpenEditForm(object sender, System.EventArgs e)
		{
			if (formType == null)
			{
				return;
			}
			// Forms whose direct base type is EntityEditForm load through DialogHost; any other
			// form type is cast to GridForm, so it must derive from GridForm or the cast throws.
			if (formType.BaseType == typeof(EntityEditForm))
			{
				// The first splash covers creating the form and applying the current id; it closes
				// just before the modal dialog opens.
				SplashHelper.ShowSplashControl(this, true, useFadeOut: true, "Access", "AddOnlyPermission", false, false);
				using (EntityEditForm entityEditForm = (EntityEditForm)System.Activator.CreateInstance(formType))
				{
					if (editor.Tag != null)
					{
						// Passes a one-element array holding the current id, so the dialog is
						// handed just that record.
						entityEditForm.DialogHost.ApplyFilter(new[] { (int)editor.Tag });
					}
					SplashHelper.CloseSplash(useFadeOut: true);
					WinFormsHelpers.ShowDialogTracked(entityEditForm, base.ParentForm);
					// The second splash covers the Refresh after the dialog closes; ValueChanged
					// is raised afterwards even if the dialog was cancelled.
					SplashHelper.ShowSplashControl(this, true, useFadeOut: true, "Access", "EditPermission", false, false);
					Refresh();
					SplashHelper.CloseSplash(useFadeOut: true);
				}
			}
			else
			{
				SplashHelper.ShowSplashControl(this, true, useFadeOut: true, "Access", "AddOnlyPermission", false, false);
				using (GridForm gridForm = (GridForm)System.Activator.CreateInstance(formType))
				{
					if (editor.Tag != null)
					{
						gridForm.SetSelectedId((int)editor.Tag);
					}
					SplashHelper.CloseSplash(useFadeOut: true);
					WinFormsHelpers.ShowDialogTracked(gridForm, base.ParentForm);
					SplashHelper.ShowSplashControl(this, true, useFadeOut: true, "Access", "EditPermission", false, false);
					Refresh();
					SplashHelper.CloseSplash(useFadeOut: true);
				}
			}
			// Reached after either branch, but not when formType is null, which returns early.
			ValueChanged?.Invoke(sender, new System.EventArgs());
		}

		private void OnButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
		{
			// Button tags come from InitializeComponent: "E" on the edit button, "RESET" on the
			// reset button, and none on the drop-down button, which falls to default.
			string text = (string)e.Button.Tag;
			switch (text)
			{
			default:
				return;
			case "E":
				break;
			case "RESET":
				CancelEdit();
				ValueChanged?.Invoke(sender, new System.EventArgs());
				return;
			}
			// Only the "E" case breaks out of the switch to get here.
			OpenEditForm(sender, e);
		}

		private void OnRowStyle(object sender, DevExpress.XtraGrid.Views.Grid.RowStyleEventArgs e)
		{
			// Highlighting applies only to List sources; the row whose key column equals the
			// editor tag gets a translucent gold back color with HighPriority so it wins over the
			// even/odd row colors.
			if (dataSourceType != LIS.Express.Core.GridEntity2.Enum.GridDataSourceType.List)
			{
				return;
			}
			// The key is read from the column with this field name, the same field name ApplyQuery
			// passes to SetSource. Lifted == makes two nulls equal, so when Tag is null a row
			// whose key cell is null is highlighted too.
			int? rowId = (int?)(sender as DevExpress.XtraGrid.Views.Grid.GridView).GetRowCellValue(e.RowHandle, "ccf685c1d03ebedc00a5c04293a620947");
			if (editor != null && rowId == (int?)editor.Tag)
			{
				e.Appearance.BackColor = System.Drawing.Color.FromArgb(150, System.Drawing.Color.Gold);
				e.HighPriority = true;
			}
		}

		private void OnPopup(object sender, System.EventArgs e)
		{
			DevExpress.XtraEditors.Popup.PopupSearchLookUpEditForm popupForm = ((DevExpress.Utils.Win.IPopupControl)sender).PopupWindow as DevExpress.XtraEditors.Popup.PopupSearchLookUpEditForm;
			// The relabel runs only when the popup window is a PopupSearchLookUpEditForm; it
			// renames the control in the second item of the popup's action group.
			if (popupForm != null)
			{
				((DevExpress.XtraLayout.LayoutControlItem)(popupForm.ActiveControl as DevExpress.XtraGrid.Editors.SearchEditLookUpPopup).lcgAction.Items[1]).Control.Text = "Complete";
			}
			// Each time the popup opens, an editor that reports itself invalid is reset to Active
			// status.
			if (editor != null && !editor.IsValid())
			{
				editor.SetStatus(MIVITIX.Core.BusinessLogic.Enums.EntityStatus.Active);
			}
		}

		public async System.Threading.Tasks.Task LoadAsync()
		{
			// Awaits SaveAsync only when HasChanges is false, the same test OnQueryPopUp uses
			// before opening the popup.
			if (!editor.HasChanges)
			{
				await editor.SaveAsync();
			}
		}

		/// <summary>
		/// Declared with new, so it hides Control.Refresh: the call in OpenEditForm reaches this
		/// method, but a caller holding a plain Control reference gets the base Refresh.
		/// </summary>
		public new void Refresh()
		{
			editor?.Clear3();
		}

		/// <summary>
		/// Raised by OpenEditForm, by the RESET button and by OnEditValueChanged, except on the
		/// path that rejects a user edit.
		/// </summary>
		public event ValueChangedEventHandler ValueChanged;

		public void ApplyQuery<TDto>(System.Linq.IQueryable<TDto> query) where TDto : MIVITIX.Core.DataTransferObjects.LISDTO
		{
			// TDto must be the type given to BindList; with another type or a BindFeedback editor
			// the as-cast gives null and the SetSource call throws NullReferenceException.
			if (editor != null)
			{
				(editor as LookupEditor<TDto>).SetSource(query, null, "ccf685c1d03ebedc00a5c04293a620947");
			}
		}

		/// <summary>
		/// As an async void handler it returns at the first await without setting e.Cancel, so the
		/// popup opens while SaveAsync runs; the splash closes only when the save completes.
		/// </summary>
		private async void OnQueryPopUp(object sender, System.ComponentModel.CancelEventArgs e)
		{
			if (dataSourceType != LIS.Express.Core.GridEntity2.Enum.GridDataSourceType.List)
			{
				return;
			}
			if (editor == null || editor.HasChanges)
			{
				return;
			}
			SplashHelper.ShowSplashControl(this, true, useFadeOut: true, "Access", ResourceStrings.GetString2(413136), false, false);
			await editor.SaveAsync();
			SplashHelper.CloseSplash(useFadeOut: true);
		}

		/// <summary>
		/// Filtering renumbers the visible rows, so the stored data-source indexes are selected
		/// again between BeginSelection and EndSelection to raise one selection change for the
		/// whole batch.
		/// </summary>
		private void OnColumnFilterChanged(object sender, System.EventArgs e)
		{
			searchLookUpEdit1View.BeginSelection();
			foreach (int rowIndex in selectedRowIndexes)
			{
				searchLookUpEdit1View.SelectRow(searchLookUpEdit1View.GetRowHandle(rowIndex));
			}
			searchLookUpEdit1View.EndSelection();
		}

		private void OnSelectionChanged(object sender, DevExpress.Data.SelectionChangedEventArgs e)
		{
			// ControllerRow is a row handle; converting it keeps the stored index valid across
			// later filtering and sorting.
			int dataSourceRowIndex = searchLookUpEdit1View.GetDataSourceRowIndex(e.ControllerRow);
			// Selecting a row already in the list removes it and selecting a new one adds it, so
			// the list holds data-source indexes that toggle, not view handles.
			if (!selectedRowIndexes.Remove(dataSourceRowIndex))
			{
				selectedRowIndexes.Add(dataSourceRowIndex);
			}
		}

		private void OnEditValueChanged(object sender, System.EventArgs e)
		{
			// A data source that is not an LISDTO takes the else branch and is marked valid.
			MIVITIX.Core.DataTransferObjects.LISDTO lISDTO = editor.DataSource as MIVITIX.Core.DataTransferObjects.LISDTO;
			if (lISDTO != null && !isSearchMode && lISDTO.ActiveDisplay == "P_RELEASESTATUS")
			{
				// Example: SelectedId = 5 sets valueAssigned, so the next change marks the value
				// invalid, clears the flag and still raises ValueChanged. A change with the flag
				// false clears Tag, shows the message and returns without raising ValueChanged.
				if (valueAssigned)
				{
					SetValidState(false, "The value can't be blank.");
					valueAssigned = false;
				}
				else
				{
					editor.Tag = null;
					MessageDialogs.ShowMessage("LIS.", ReviewStage.Rejected, System.Windows.Forms.MessageBoxButtons.OK, "", base.ParentForm);
					return;
				}
			}
			else
			{
				SetValidState(true);
			}
			ValueChanged?.Invoke(sender, new System.EventArgs());
		}

		public bool IgnoredOnSearch
		{
			get
			{
				return ignoredOnSearch;
			}
			set
			{
				ignoredOnSearch = value;
			}
		}

		public void ToSearchMode()
		{
			// Only sets the flag; the current value and validity state are left as they are.
			isSearchMode = true;
		}

		public void CancelSearchMode()
		{
			// Leaving search mode drops a release-status value picked as a search criterion so it
			// does not carry into normal editing.
			MIVITIX.Core.DataTransferObjects.LISDTO lISDTO = editor?.DataSource as MIVITIX.Core.DataTransferObjects.LISDTO;
			if (lISDTO != null && lISDTO.ActiveDisplay == "P_RELEASESTATUS")
			{
				editor.Tag = null;
			}
			isSearchMode = false;
		}

		public object CurrentDataObject
		{
			get
			{
				// Throws NullReferenceException before a Bind call, since there is no editor.
				return editor.DataSource;
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				// The editor is disposed only on the disposing path; components holds the
				// designer-created components.
				components?.Dispose();
				editor?.Dispose();
			}
			// Runs on both the disposing and finalizer paths; it touches only the managed list.
			selectedRowIndexes?.Clear();
			base.Dispose(disposing);
		}

		/// <summary>
		/// Adds the buttons in a fixed order: index 0 is the drop-down glyph with no tag, 1 is
		/// tagged "E" and 2 is tagged "RESET". RemoveSecondButton, HideThirdButton and
		/// OnButtonClick all depend on that order. The control is held to a height of 22 and a
		/// width of 100 to 1000.
		/// </summary>
		private void InitializeComponent()
		{
			DevExpress.XtraEditors.Controls.EditorButtonImageOptions editorButtonImageOptions = new DevExpress.XtraEditors.Controls.EditorButtonImageOptions();
			DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject = new DevExpress.Utils.SerializableAppearanceObject();
			DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject2 = new DevExpress.Utils.SerializableAppearanceObject();
			DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject3 = new DevExpress.Utils.SerializableAppearanceObject();
			DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject4 = new DevExpress.Utils.SerializableAppearanceObject();
			DevExpress.XtraEditors.Controls.EditorButtonImageOptions editorButtonImageOptions2 = new DevExpress.XtraEditors.Controls.EditorButtonImageOptions();
			DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject5 = new DevExpress.Utils.SerializableAppearanceObject();
			DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject6 = new DevExpress.Utils.SerializableAppearanceObject();
			DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject7 = new DevExpress.Utils.SerializableAppearanceObject();
			DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject8 = new DevExpress.Utils.SerializableAppearanceObject();
			DevExpress.XtraEditors.Controls.EditorButtonImageOptions editorButtonImageOptions3 = new DevExpress.XtraEditors.Controls.EditorButtonImageOptions();
			DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject9 = new DevExpress.Utils.SerializableAppearanceObject();
			DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject10 = new DevExpress.Utils.SerializableAppearanceObject();
			DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject11 = new DevExpress.Utils.SerializableAppearanceObject();
			DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject12 = new DevExpress.Utils.SerializableAppearanceObject();
			valueEntity = new DevExpress.XtraEditors.SearchLookUpEdit();
			searchLookUpEdit1View = new DevExpress.XtraGrid.Views.Grid.GridView();
			((System.ComponentModel.ISupportInitialize)valueEntity.Properties).BeginInit();
			((System.ComponentModel.ISupportInitialize)searchLookUpEdit1View).BeginInit();
			base.SuspendLayout();
			valueEntity.Dock = System.Windows.Forms.DockStyle.Fill;
			valueEntity.Location = new System.Drawing.Point(0, 0);
			valueEntity.Name = "ValueEntity";
			valueEntity.Properties.Appearance.BackColor = System.Drawing.Color.White;
			valueEntity.Properties.Appearance.Options.UseBackColor = true;
			editorButtonImageOptions.Image = LIS.Properties.Resources.Down_Dark;
			serializableAppearanceObject.BackColor = System.Drawing.Color.Transparent;
			serializableAppearanceObject.Options.UseBackColor = true;
			serializableAppearanceObject2.BackColor = System.Drawing.Color.Transparent;
			serializableAppearanceObject2.Options.UseBackColor = true;
			serializableAppearanceObject3.BackColor = System.Drawing.Color.Transparent;
			serializableAppearanceObject3.Options.UseBackColor = true;
			serializableAppearanceObject4.BackColor = System.Drawing.Color.Transparent;
			serializableAppearanceObject4.Options.UseBackColor = true;
			editorButtonImageOptions2.Image = LIS.Properties.Resources.Edit_Black;
			serializableAppearanceObject5.BackColor = System.Drawing.Color.Transparent;
			serializableAppearanceObject5.Options.UseBackColor = true;
			serializableAppearanceObject6.BackColor = System.Drawing.Color.Transparent;
			serializableAppearanceObject6.Options.UseBackColor = true;
			serializableAppearanceObject7.BackColor = System.Drawing.Color.Transparent;
			serializableAppearanceObject7.Options.UseBackColor = true;
			serializableAppearanceObject8.BackColor = System.Drawing.Color.Transparent;
			serializableAppearanceObject8.Options.UseBackColor = true;
			editorButtonImageOptions3.Image = LIS.Properties.Resources.reset_oclimg16;
			serializableAppearanceObject9.BackColor = System.Drawing.Color.Transparent;
			serializableAppearanceObject9.Options.UseBackColor = true;
			serializableAppearanceObject10.BackColor = System.Drawing.Color.Transparent;
			serializableAppearanceObject10.Options.UseBackColor = true;
			serializableAppearanceObject11.BackColor = System.Drawing.Color.Transparent;
			serializableAppearanceObject11.Options.UseBackColor = true;
			serializableAppearanceObject12.BackColor = System.Drawing.Color.Transparent;
			serializableAppearanceObject12.Options.UseBackColor = true;
			valueEntity.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[3]
			{
				new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Glyph, "", -1, enabled: true, visible: true, focusable: false, editorButtonImageOptions, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject, serializableAppearanceObject2, serializableAppearanceObject3, serializableAppearanceObject4, "", null, null, DevExpress.Utils.ToolTipAnchor.Default),
				new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Glyph, "", -1, enabled: true, visible: true, focusable: false, editorButtonImageOptions2, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject5, serializableAppearanceObject6, serializableAppearanceObject7, serializableAppearanceObject8, "E", "E", null, DevExpress.Utils.ToolTipAnchor.Default),
				new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Glyph, "", -1, enabled: true, visible: true, focusable: false, editorButtonImageOptions3, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject9, serializableAppearanceObject10, serializableAppearanceObject11, serializableAppearanceObject12, "RESET", "RESET", null, DevExpress.Utils.ToolTipAnchor.Default)
			});
			valueEntity.Properties.ButtonsStyle = DevExpress.XtraEditors.Controls.BorderStyles.UltraFlat;
			valueEntity.Properties.NullText = "";
			valueEntity.Properties.PopupView = searchLookUpEdit1View;
			valueEntity.Properties.ShowClearButton = false;
			valueEntity.Properties.UseCtrlScroll = true;
			valueEntity.Properties.Popup += OnPopup;
			valueEntity.RightToLeft = System.Windows.Forms.RightToLeft.No;
			valueEntity.Size = new System.Drawing.Size(212, 22);
			valueEntity.TabIndex = 1;
			valueEntity.QueryPopUp += OnQueryPopUp;
			valueEntity.ButtonClick += OnButtonClick;
			valueEntity.EditValueChanged += OnEditValueChanged;
			searchLookUpEdit1View.Appearance.EvenRow.BackColor = System.Drawing.SystemColors.Control;
			searchLookUpEdit1View.Appearance.EvenRow.Options.UseBackColor = true;
			searchLookUpEdit1View.Appearance.GroupPanel.BackColor = System.Drawing.Color.WhiteSmoke;
			searchLookUpEdit1View.Appearance.GroupPanel.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
			searchLookUpEdit1View.Appearance.GroupPanel.Options.UseBackColor = true;
			searchLookUpEdit1View.Appearance.HeaderPanel.BackColor = System.Drawing.Color.White;
			searchLookUpEdit1View.Appearance.OddRow.BackColor = System.Drawing.Color.White;
			searchLookUpEdit1View.Appearance.OddRow.Options.UseBackColor = true;
			searchLookUpEdit1View.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Flat;
			searchLookUpEdit1View.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
			searchLookUpEdit1View.Name = "searchLookUpEdit1View";
			searchLookUpEdit1View.OptionsBehavior.AllowIncrementalSearch = true;
			searchLookUpEdit1View.OptionsFind.FindDelay = 100;
			searchLookUpEdit1View.OptionsSelection.EnableAppearanceFocusedCell = false;
			searchLookUpEdit1View.OptionsView.EnableAppearanceEvenRow = true;
			searchLookUpEdit1View.OptionsView.EnableAppearanceOddRow = true;
			searchLookUpEdit1View.OptionsView.ShowGroupPanel = false;
			searchLookUpEdit1View.RowStyle += OnRowStyle;
			searchLookUpEdit1View.SelectionChanged += OnSelectionChanged;
			searchLookUpEdit1View.ColumnFilterChanged += OnColumnFilterChanged;
			base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
			base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			base.Controls.Add(valueEntity);
			base.MaximumSize = new System.Drawing.Size(1000, 22);
			base.MinimumSize = new System.Drawing.Size(100, 22);
			base.Name = "CatalogueControl";
			base.Size = new System.Drawing.Size(212, 22);
			((System.ComponentModel.ISupportInitialize)valueEntity.Properties).EndInit();
			((System.ComponentModel.ISupportInitialize)searchLookUpEdit1View).EndInit();
			base.ResumeLayout(false);
		}
	}
}
