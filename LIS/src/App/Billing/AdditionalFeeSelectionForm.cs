/*
 * A dialog built on ScannerForm that lists additional fees in a LookupPanel and lets a caller
 * preset and read back a set of fee ids. A caller can push ids in with SetSelectedIds before
 * showing the form and read them with GetSelectedIds once it closes; Refresh4 reloads the panel's
 * selection. The single button closes the form.
 */
using System.Collections.Generic;
using System.Windows.Forms;

using DevExpress.Data;
using DevExpress.XtraEditors;

using MIVITIX.Core.DataTransferObjects;
using MIVITIX.Core.DataTransferObjects.Billing.AdditionalFees;

namespace App.Billing
{
	internal class AdditionalFeeSelectionForm : ScannerForm
	{
		private System.ComponentModel.IContainer components = null;
		private LookupPanel listControl;
		private PanelControl topPanel;
		private SimpleButton button1;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		public AdditionalFeeSelectionForm()
		{
			InitializeComponent();
			// Must follow InitializeComponent, which creates listControl.
			InitializeLookup();

			button1.Click += button1_Click;
			listControl.ShowCheckPanel = false;
		}

		private void InitializeLookup()
		{
			var relation = new AdditionalFeeRelation();
			relation.ListIds = new List<int>();

			// Sorts by Code, Name and ActiveDisplay descending, then repeats the same columns as
			// the secondary sort; the grid itself shows only Code and Name.
			listControl.SetSource<AditionalFeeDTO, AdditionalFeeForm>(relation, ResourceStrings.GetString2(151240),
					query => query
						.SortBy(columns => columns
							.AddEditableColumn(x => x.Code, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
							.AddEditableColumn(x => x.Name, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
							.AddEditableColumn(x => x.ActiveDisplay, column => column.WithCaption(ResourceStrings.GetString2(13842)), null, null, null, null, false, Priority2.None, null, null, null, null, false),
							ColumnSortOrder.Descending)
						.ThenSortBy(columns => columns
							.AddEditableColumn(x => x.Code, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
							.AddEditableColumn(x => x.Name, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
							.AddEditableColumn(x => x.ActiveDisplay, column => column.WithCaption(ResourceStrings.GetString2(13842)), null, null, null, null, false, Priority2.None, null, null, null, null, false),
							ColumnSortOrder.Descending))
				.Configure<AditionalFeeDTO>(grid => grid
					.AddEditableColumn(x => x.Code, null, null, null, null)
					.AddEditableColumn(x => x.Name, null, null, null, null));

			// Runs only after both the source and the grid columns are configured.
			listControl.RefreshLayout();
		}

		public void Refresh4()
		{
			listControl.ReloadSelection();
		}

		public void SetSelectedIds(IList<int> selectedIds)
		{
			// Stores the ids on the panel, then applies the same list to it.
			listControl.SetSelectedIds(selectedIds);
			listControl.ApplyIds(selectedIds);
		}

		public IEnumerable<int> GetSelectedIds()
		{
			return listControl.SelectedIdsView;
		}

		private void button1_Click(object sender, System.EventArgs e)
		{
			// button1 also carries DialogResult.OK, so a modal caller sees OK after this closes
			// the form.
			Close();
		}

		#region Designer generated code

		/// <summary>
		/// Designer layout: the list fills the client area above a bottom panel that holds the
		/// button docked right.
		/// </summary>
		private void InitializeComponent()
		{
			this.listControl = new LookupPanel();
			this.topPanel = new DevExpress.XtraEditors.PanelControl();
			this.button1 = new DevExpress.XtraEditors.SimpleButton();
			((System.ComponentModel.ISupportInitialize)(this.RequiredErrorProvider)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.RecommendedErrorProvider)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.HeaderPanel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.topPanel)).BeginInit();
			this.topPanel.SuspendLayout();
			this.SuspendLayout();
			this.HeaderPanel.Appearance.BackColor = System.Drawing.Color.FromArgb(((byte)(204)), ((byte)(204)), ((byte)(204)));
			this.HeaderPanel.Appearance.Options.UseBackColor = true;
			this.HeaderPanel.Size = new System.Drawing.Size(333, 4);
			this.listControl.SelectedRecords = new MIVITIX.Core.DataTransferObjects.LISDTO[0];
			this.listControl.CaptionText = ResourceStrings.GetString2(151240);
			this.listControl.SelectAll = false;
			this.listControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.listControl.IgnoredOnSearch = true;
			this.listControl.Location = new System.Drawing.Point(0, 4);
			this.listControl.Margin = new System.Windows.Forms.Padding(0);
			this.listControl.Name = ResourceStrings.GetString2(158510);
			this.listControl.ShowSelectColumn = false;
			this.listControl.ShowRequiredMark = true;
			this.listControl.Size = new System.Drawing.Size(333, 176);
			this.listControl.TabIndex = 1;
			this.listControl.ExcludeInactive = false;
			this.listControl.UseSelectable = false;
			this.topPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.topPanel.Controls.Add(this.button1);
			this.topPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.topPanel.Location = new System.Drawing.Point(0, 180);
			this.topPanel.Name = ResourceStrings.GetString2(105724);
			this.topPanel.Padding = new System.Windows.Forms.Padding(6, 6, 0, 6);
			this.topPanel.Size = new System.Drawing.Size(333, 35);
			this.topPanel.TabIndex = 2;
			this.button1.Appearance.FontSizeDelta = 1;
			this.button1.Appearance.Options.UseFont = true;
			this.button1.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.button1.Dock = System.Windows.Forms.DockStyle.Right;
			this.button1.Location = new System.Drawing.Point(258, 6);
			this.button1.Name = ResourceStrings.GetString2(109029);
			this.button1.Size = new System.Drawing.Size(75, 23);
			this.button1.TabIndex = 0;
			this.button1.Text = ResourceStrings.GetString2(108172);
			this.Appearance.BackColor = System.Drawing.Color.White;
			this.Appearance.ForeColor = System.Drawing.Color.Black;
			this.Appearance.Options.UseBackColor = true;
			this.Appearance.Options.UseFont = true;
			this.Appearance.Options.UseForeColor = true;
			this.Appearance.Options.UseTextOptions = true;
			this.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(333, 215);
			this.Controls.Add(this.listControl);
			this.Controls.Add(this.topPanel);
			this.Name = ResourceStrings.GetString2(158549);
			this.Text = ResourceStrings.GetString2(151240);
			this.Controls.SetChildIndex(this.HeaderPanel, 0);
			this.Controls.SetChildIndex(this.topPanel, 0);
			this.Controls.SetChildIndex(this.listControl, 0);
			((System.ComponentModel.ISupportInitialize)(this.RequiredErrorProvider)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.RecommendedErrorProvider)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.HeaderPanel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.topPanel)).EndInit();
			this.topPanel.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		#endregion
	}
}
