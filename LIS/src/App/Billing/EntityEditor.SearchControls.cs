#region Disable Reshaper warnings
// ReSharper disable StyleCop.SA1600
// ReSharper disable StyleCop.SA1306
#endregion
namespace App.Billing {
	using System;
	using System.Collections.Generic;
	using System.Linq;
	using System.Windows.Forms;
	using DevExpress.XtraEditors;
	using LIS.Express.Controls.AddressControl;
	using LIS.Properties;
	using MIVITIX.Core.BusinessLogic.Enums;
	using MIVITIX.Core.BusinessLogic.Utils;
	using MIVITIX.Core.DataTransferObjects;
	using MIVITIX.Core.Domain.Data.Entities;
	using MIVITIX.Core.Domain.Data.EntityFramework.Services;
	using MIVITIX.LIS.Environment;

	internal partial class EntityEditor<TEntity, TDto>
		where TEntity : LISEntity
		where TDto : LISDTO
	{
		/// <summary>
		///  Resets the check box to a two-state check box.
		/// </summary>
		/// <param name="ctr"></param>
		void ResetCheckBox(Control ctr)
		{
			// Clears the check only when RefreshAllRows is false, but always turns off ThreeState,
			// which undoes the indeterminate state set by ResetSearchControls; a control that is
			// not a CheckBox makes the cast throw.
			if (!this.searchController.RefreshAllRows)
				((CheckBox)ctr).CheckState = CheckState.Unchecked;
			((CheckBox)ctr).ThreeState = false;
		}

		/// <summary>
		/// This is the DevExpress CheckEdit version of ResetCheckBox: turning off AllowGrayed
		/// removes the indeterminate state that search mode gives it.
		/// </summary>
		void ResetCheckEdit(Control ctr)
		{
			if (!this.searchController.RefreshAllRows)
				((CheckEdit)ctr).CheckState = CheckState.Unchecked;
			((CheckEdit)ctr).Properties.AllowGrayed = false;
		}

		void ResetState(bool applyControlsVisibility = true)
		{
			// Assigning Write replaces any other permission flags, so the Write check at the end
			// of RefreshSearchResults passes unless a call in between changes Permissions.
			this.searchController.Permissions = CommentPermissions.Write;
			RefreshSearchResults(applyControlsVisibility);
			this.searchController.OnOrderStateChanged();
		}

		/// <summary>
		///   Configures the bindings of the control and its children.
		/// </summary>
		/// <param name="control"> The control. </param>
		static void ConfigureControlBindings(Control control)
		{
			// Passes the cached delegates to ScannerForm.WalkControls, with DisableControl as the
			// only action to apply.
			ScannerForm.WalkControls(
				control,
				DelegateCache.Instance.AcceptAll2,
				DelegateCache.Instance.IsSkippableLabelOrPanel,
				DelegateCache.Instance.IsBindable,
				new Action<Control>[] { DelegateCache.Instance.DisableControl });
		}

		void ApplyControlState(Control control, bool enabled)
		{
			// Only the address-control predicate is supplied; each matching control is reset with
			// the given enabled flag.
			ScannerForm.WalkControls(
				control,
				DelegateCache.Instance.IsAddressControl2,
				null,
				null,
				new Action<Control>[] { ctr => this.ResetAddressControl((ExpressAddressControl)ctr, enabled) });
		}

		void ResetAddressControl(ExpressAddressControl addressControl, bool enabled)
		{
			// Search mode passes false and RefreshSearchResults passes true, so the default
			// country is filled in only outside search mode; ClearAll then empties the control.
			addressControl.UseDefaultCountry = enabled;
			addressControl.ClearAll();
		}

		/// <summary>
		///   Switches the controls to search mode.
		/// </summary>
		void ResetSearchControls()
		{
			if (!this.isReady) {
				this.SetEditingMode(true);
			}

			// Hidden controls inside a visible parent are shown for searching and recorded in
			// sortControls, so RefreshSearchResults can hide them again.
			foreach (Control ctr in this.boundControls) {
				if (ctr.Parent != null && ctr.Parent.Visible && !ctr.Visible) {
					ctr.Visible = true;
					this.sortControls.Add(ctr);
				}
			}

			// Address controls are reset and bindable controls disabled first; the loop below then
			// sets Enabled = true on every bound control in both branches, so bound controls end
			// up enabled.
			this.ApplyControlState(this.ownerControl, false);
			this.ownerControl.SuspendLayout();
			ConfigureControlBindings(this.ownerControl);

			for (int i = 0; i < this.boundControls.Count; i++) {
				Control ctr = this.boundControls[i];
				// Controls that implement ISearchModeToggle switch themselves; all the others get
				// the generic handling in the else branch.
				if (ctr is ISearchModeToggle searchModeToggle) {
					ctr.Enabled = true;
					searchModeToggle.ToSearchMode();
				} else {
					// CheckEdit and CheckBox are moved to the indeterminate third state, which
					// ResetCheckEdit and ResetCheckBox later turn back to two-state.
					if (ctr is CheckEdit checkEdit) {
						checkEdit.Properties.AllowGrayed = true;
						checkEdit.CheckState = CheckState.Indeterminate;
					}

					if (ctr is CheckBox checkBox) {
						checkBox.ThreeState = true;
						checkBox.CheckState = CheckState.Indeterminate;
					}

					if (ctr is UserControl) {
						this.ApplyControlRules(ctr);
					}

					ctr.Enabled = true;
					// Ratings start at 0 in search mode; RefreshSearchResults later sets
					// HoverValue to 1 and, when RefreshAllRows is false, Rating to 1.
					if (ctr is StarRatingControl ratingControl) {
						ratingControl.HoverValue = 0;
						ratingControl.Rating = 0;
					}
				}
			}

			// Pairs with onLoadingChanged(true) at the end of RefreshSearchResults.
			this.onLoadingChanged?.Invoke(false);
			this.ownerControl.ResumeLayout();
		}

		void RefreshSearchResults(bool applyControlsVisibility = true)
		{
			// With a single selection and at least one filter, RefreshAllRows is forced to false.
			// For example, one selected row and 2 filters means address controls are reset as
			// enabled and, if applyControlsVisibility is true, the selection is cleared.
			if (!this.queryBuilder.IsMultiSelected) {
				if (this.queryBuilder.Filters.Count > 0) {
					this.searchController.RefreshAllRows = false;
				}
			}

			if (!this.searchController.RefreshAllRows) {
				this.ApplyControlState(this.ownerControl, true);
			}

			this.ApplyControlRules(this.ownerControl);
			this.ResetView();
			// The pending filters are copied to an array before being handed over, and the builder
			// is unlocked only after that.
			this.queryBuilder.SetFilters(this.pendingFilters.ToArray());
			this.queryBuilder.Unlock();
			if (applyControlsVisibility && !this.searchController.RefreshAllRows) {
				this.queryBuilder.ClearSelection6();
			}

			// Hides the controls that ResetSearchControls revealed; the list is then cleared so
			// the next search-mode switch starts empty.
			foreach (Control t in this.sortControls) {
				t.Visible = false;
			}

			{
				for (int i = 0; i < this.boundControls.Count; i++) {
					StarRatingControl control = this.boundControls[i] as StarRatingControl;
					if (control != null) {
						control.HoverValue = 1;
						if (!this.searchController.RefreshAllRows) {
							control.Rating = 1;
						}
					}
				}

				this.sortControls.Clear();
				// Editing mode is left on only while the query builder holds a cached value.
				if (!this.queryBuilder.CachedValue.HasValue) {
					this.SetEditingMode(false);
				}

				this.Viewer.MarkUnchanged();
				// filterOverrides is kept only while the Write permission flag is set.
				if (!this.searchController.Permissions.HasFlag(CommentPermissions.Write)) {
					this.filterOverrides = null;
				}

				this.onLoadingChanged?.Invoke(true);
			}
		}

		/// <returns> The <see cref="bool" />. </returns>
		public bool CanExport()
		{
			// Returns true at once if the Delete flag is set, IsLikeSecondary is true or a refresh
			// is pending; otherwise the answer comes from Viewer.ConfirmClose.
			if (!this.searchController.Permissions.HasFlag(CommentPermissions.Delete) && !this.IsLikeSecondary) {
				if (!this.isRefreshPending) {
					return this.Viewer.ConfirmClose();
				}
			}

			return true;
		}

		/// <summary>
		/// Checks whether an entity has been updated by comparing rowVersion on client and rowVersion on server.
		/// </summary>
		/// <param name="order">Entity.</param>
		/// <param name="orderId">Entity Id.</param>
		/// <returns></returns>
		bool HasRowVersionChanged(TEntity order, int orderId)
		{
			TEntity orderDb;
			bool isObjectChanged = false;
			// Loads a fresh copy through a new unit of work, which is disposed right after
			// GetById.
			using (var uow = GlobalConfiguration
								.Current.Services.Get<ISqlProviderService>().Create())
				orderDb = uow.GetRepository<TEntity>().GetById(orderId);

			var clientTimestamp = Convert.ToDouble(Converters.TimestampToDouble(order.RowVersion));
			var dbTimestamp = Convert.ToDouble(Converters.TimestampToDouble(orderDb.RowVersion));

			// Both row versions are converted to doubles, so any difference beyond double.Epsilon
			// counts as a change; equal versions give 0 and the method returns false.
			if (Math.Abs(clientTimestamp - dbTimestamp) > double.Epsilon)
				isObjectChanged = true;

			return isObjectChanged;
		}

		void ApplyAndRefresh(bool notSavedByButtonClick = true)
		{
			// Recalculates, then applies filters, and marks the viewer unchanged last, so the
			// changes those steps make are not tracked as edits.
			this.Recalculate();
			this.TryApplyFilters();
			this.Viewer.MarkUnchanged();
		}

		void ConfirmAndApply()
		{
			// The changes are applied only when the dialog returns OK.
			if (NotificationDialogs.ShowNotification(ItemStyle.Editable, DialogResult.OK, context, new object[0]) == DialogResult.OK) {
				this.ApplyAndRefresh(true);
			}
		}

		/// <param name="sender"> The sender. </param>
		/// <param name="e"> The e. </param>
		public void OnDataSourceChanged(object sender, EntityEventArgs2 e)
		{
		}

		public void SetReadOnlyMode(bool readOnly)
		{
		}

		public void Reload()
		{
			this.SetVisible(true);
		}

		public void Clear2()
		{
			this.Viewer.ResetTracker();
		}

		/// <returns> An IQueryable that represents the current query. </returns>
		public IQueryable<TEntity> ApplyFilter(IQueryable<TEntity> queryable)
		{
			// Runs the stored queryFilter delegate on the query the caller passes in.
			return(this.queryFilter.Invoke(queryable));
		}

		/// <summary>
		///   Locates the specified identifier number.
		/// </summary>
		/// <param name="idNum"> The identifier. </param>
		public TEntity FindById(int idNum)
		{
			// The entity is searched only among rows that pass queryFilter, so an Id that the
			// filter excludes gives null, just as a missing Id does.
			return(this.queryFilter.Invoke(this.repository.GetAll(false)).FirstOrDefault(x => x.Id == idNum));
		}

		/// <param name="ids">
		/// The list of id's.
		/// </param>
		public IQueryable<TEntity> FilterByIds(IList<int> ids)
		{
			// The result stays an IQueryable, so nothing is read until it is enumerated; an Id
			// listed twice still matches each row only once.
			return(this.queryFilter.Invoke(this.repository.GetAll(false)).Where(x => ids.Contains(x.Id)));
		}

		/// <summary>
		///   The dispose.
		/// </summary>
		public void Dispose()
		{
			// Disposes the objects this editor holds, including ownerControl, then empties its
			// collections; the null-conditional calls skip fields that were never assigned.
			this.model?.Dispose();
			this.repository?.Dispose();
			this.ownerControl?.Dispose();
			this.searchController?.Dispose();
			this.statusSwitcher?.Dispose();
			this.primaryControls?.Clear();
			this.secondaryControls?.Clear();
			this.boundControls?.Clear();
			this.panelControls?.Clear();
			this.sortControls?.Clear();
			this.resetControls?.Clear();
			this.pendingFilters?.Clear();
			this.controlFilters?.Clear();
			this.defaultControlFilters?.Clear();
			this.pageFilters?.Clear();
			this.fieldNameGroups?.Clear();
			this.predicates?.Clear();
			this.activeFilters?.Clear();
			this.labelProviders?.Clear();
		}

		/// <param name="sender">
		///   The source of the event.
		/// </param>
		/// <param name="e">
		///   The event data.
		/// </param>
		private void OnClosingCheck(object sender, VetoEventArgs e)
		{
			// Closing is vetoed while the screen holds changes not yet recorded.
			e.Cancel = this.Viewer.IsNotTracked();
		}

		/// <param name="sender">
		///   The source of the event.
		/// </param>
		/// <param name="e">
		///   The event data.
		/// </param>
		private void OnValidatingForm(object sender, CancelRequestEventArgs e)
		{
			// Form validation is cancelled whenever ValidateInput fails.
			e.Cancel = !this.ValidateInput();
		}

		private void OnActivatedSearch(object sender, EventArgs e)
		{
			this.TryApplyFilters();
		}

		private void OnLoadSearch(object sender, EventArgs e)
		{
			// Loading the search view switches the bound controls into search mode.
			this.ResetSearchControls();
		}

		private void OnResetClick(object sender, EventArgs e)
		{
			this.RefreshSearchResults(true);
		}

		private void OnSearchClick(object sender, EngineEventArgs2 e)
		{
			this.SetVisible(true);
		}

		private bool ShouldWarnChangeFilter(object sender, EventArgs e)
		{
			// The warning text is passed as a delegate, so the resource is read only when
			// ValidateState uses it.
			return this.ValidateState(
				() => Resources.ChangeFilter);
		}

		private bool ShouldConfirmChangeOrder(object sender, EventArgs e)
		{
			return this.ValidateState(
				() => Resources.ConfirmChangeOrder);
		}

		private void OnReloadClick(object sender, EventArgs e)
		{
			// The reload button only clears the pending-refresh state; it does not run a query
			// itself.
			this.ClearRefreshPending();
		}
	}
}
