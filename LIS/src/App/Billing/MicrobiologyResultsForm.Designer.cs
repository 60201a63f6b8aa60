using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace App.Billing {
	partial class MicrobiologyResultsForm {
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (this.components != null) { this.components.Dispose(); }
			}
			base.Dispose(disposing);
		}
		private void OnCancelClick(object sender, System.EventArgs e)
		{
			if (!(
				!this.sources.Any() &&
				!(this.findingPreliminaryResults.Any() || this.organismFinalResults.Any()) &&
				!(this.flagComboBox.SelectedItem is EnumItem selectedFlag &&
				selectedFlag.Value is MIVITIX.Core.Shared.Enums.ResultFlagMicro)
				) && NotificationDialogs.ShowNotification(ItemStyle.Resizable, DialogResult.Yes, this, Array.Empty<object>()) != DialogResult.Yes)
			{ return; }

			this.DialogResult = DialogResult.Cancel;
			this.Close();
		}
		private void OnFindingRowCellEdit(object sender, DevExpress.XtraGrid.Views.Grid.CustomRowCellEditEventArgs e)
		{
			var handler = new ButtonVisibilityHandler();
			if (!(e.Column.FieldName == nameof(LIS.Express.ViewModels.Results.Microbiology.FindingPreliminaryResultDetails.CultureQuantityId))) { return; }
			handler.GridView = sender as CustomGridView2;
			if (handler.GridView == null) { return; }
			if (!(handler.GridView.GetRow(e.RowHandle) is LIS.Express.ViewModels.Results.Microbiology.FindingPreliminaryResultDetails row))
			{ return; }

			var key = string.Format(ResourceStrings.GetString2(246826), this.requestId, row.Finding.Id, nameof(DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit));
			if (!this.repositoryItemCache.ContainsKey(key))
			{
				var lookUpEdit = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit() { DefaultBorderStyleInGrid = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder, };
				handler.LookUpRepository = lookUpEdit;
				this.EnsureCultureQuantitiesLoaded();
				lookUpEdit.DataSource = this.cultureQuantities;
				lookUpEdit.ValueMember = nameof(LIS.Express.ViewModels.Results.Microbiology.CultureQuantityDTO.Id);
				lookUpEdit.DisplayMember = nameof(LIS.Express.ViewModels.Results.Microbiology.CultureQuantityDTO.Name);
				lookUpEdit.PopulateColumns();
				foreach (DevExpress.XtraEditors.Controls.LookUpColumnInfo column in lookUpEdit.Columns) { column.Visible = false; }
				lookUpEdit.Columns[nameof(LIS.Express.ViewModels.Results.Microbiology.CultureQuantityDTO.Code)].Visible = true;
				lookUpEdit.Columns[nameof(LIS.Express.ViewModels.Results.Microbiology.CultureQuantityDTO.Name)].Visible = true;

				lookUpEdit.NullText = string.Empty;
				var buttonIndex = lookUpEdit.Buttons.Add(new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Plus) { Visible = row.CultureQuantityId.HasValue });
				lookUpEdit.ButtonClick += DelegateCache.EditorButtonPressedHandler ?? (DelegateCache.EditorButtonPressedHandler = DelegateCache.Instance.ClearLookUpOnButtonPressed);
				lookUpEdit.EditValueChanged += handler.UpdateButtonVisibility;
				lookUpEdit.Appearance.BackColor = Color.Transparent;
				lookUpEdit.Appearance.ForeColor = Color.Black;
				lookUpEdit.AppearanceDisabled.BackColor = Color.Transparent;
				lookUpEdit.AppearanceDisabled.ForeColor = Color.Black;

				var itemIndex = handler.GridView.GridControl.RepositoryItems.Add(lookUpEdit);
				this.repositoryItemCache[key] = lookUpEdit;
			}
			else
			{ handler.LookUpRepository = (DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit)this.repositoryItemCache[key]; }
			e.RepositoryItem = handler.LookUpRepository;
		}
		private void OnSourcesChanged(object sender, SelectedRowsEventArgs e)
		{
			this.HandleSourcesChanged();
		}
		private void OnFindingsChanged(object sender, SelectedRowsEventArgs e)
		{
			this.HandleFindingsChanged();
		}
		private void OnOrganismsChanged(object sender, SelectedRowsEventArgs e)
		{
			this.HandleOrganismsChanged();
		}
		private void OnOrganismRowCellEdit(object sender, DevExpress.XtraGrid.Views.Grid.CustomRowCellEditEventArgs e)
		{
			var handler = new CultureFilterHandler();
			handler.Owner = this;
			if (!(e.Column.FieldName == nameof(LIS.Express.ViewModels.Results.Microbiology.OrganismFinalResultDetails.CultureQuantityId))) { return; }
			handler.GridView = sender as CustomGridView2;
			if (handler.GridView == null) { return; }
			if (!(handler.GridView.GetRow(e.RowHandle) is LIS.Express.ViewModels.Results.Microbiology.OrganismFinalResultDetails row))
			{ return; }

			var key = nameof(LIS.Express.ViewModels.Results.Microbiology.OrganismFinalResultDetails) + string.Format(ResourceStrings.GetString2(246826), this.requestId, row.Organism.Id, nameof(DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit));
			if (!this.repositoryItemCache.ContainsKey(key))
			{
				var lookUpEdit = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit() { DefaultBorderStyleInGrid = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder, };
				handler.LookUpRepository = lookUpEdit;
				this.EnsureCultureQuantitiesLoaded();
				lookUpEdit.DataSource = this.organismIdList.Any()
					? this.cultureQuantities.Where(handler.IsSelectedCulture).ToList()
					: this.cultureQuantities;
				lookUpEdit.ValueMember = nameof(LIS.Express.ViewModels.Results.Microbiology.CultureQuantityDTO.Id);
				lookUpEdit.DisplayMember = nameof(LIS.Express.ViewModels.Results.Microbiology.CultureQuantityDTO.Name);
				lookUpEdit.PopulateColumns();
				foreach (DevExpress.XtraEditors.Controls.LookUpColumnInfo column in lookUpEdit.Columns) { column.Visible = false; }
				lookUpEdit.Columns[nameof(LIS.Express.ViewModels.Results.Microbiology.CultureQuantityDTO.Code)].Visible = true;
				lookUpEdit.Columns[nameof(LIS.Express.ViewModels.Results.Microbiology.CultureQuantityDTO.Name)].Visible = true;

				lookUpEdit.NullText = string.Empty;
				var buttonIndex = lookUpEdit.Buttons.Add(new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Plus) { Visible = row.CultureQuantityId.HasValue });
				lookUpEdit.ButtonClick += DelegateCache.ClearButtonPressedHandler ?? (DelegateCache.ClearButtonPressedHandler = DelegateCache.Instance.ClearLookUpEditValue);
				lookUpEdit.EditValueChanged += handler.UpdateCultureButtonVisibility;
				lookUpEdit.Appearance.BackColor = Color.Transparent;
				lookUpEdit.Appearance.ForeColor = Color.Black;
				lookUpEdit.AppearanceDisabled.BackColor = Color.Transparent;
				lookUpEdit.AppearanceDisabled.ForeColor = Color.Black;

				var itemIndex = handler.GridView.GridControl.RepositoryItems.Add(lookUpEdit);
				this.repositoryItemCache[key] = lookUpEdit;
			}
			else
			{ handler.LookUpRepository = (DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit)this.repositoryItemCache[key]; }
			e.RepositoryItem = handler.LookUpRepository;
		}
		private void UpdateOrganismTabEnabled(object sender, System.ComponentModel.ListChangedEventArgs e)
		{
			this.commentsTab.PageEnabled = this.organismFinalResults.Any();
		}
		private void OnOkClick(object sender, EventArgs e)
		{
			this.DialogResult = DialogResult.OK;
			this.Close();
		}
	}
}
