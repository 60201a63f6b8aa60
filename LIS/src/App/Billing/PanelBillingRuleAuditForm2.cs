/*
 * Shows audit entries for panel billing rules, with a rule picker above a grid of entries. The
 * constructor builds the layout and then wires the picker and the grid. The picker's checked rule
 * ids feed the grid's editor binding. The grid's toolbar items open dialogs to view changes or
 * edit rules, or delete related audit entries, and refresh the grid afterwards. The bar item names
 * given in ConfigureAuditGrid are what the visibility and filter calls look up later.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraSplashScreen;
using LIS.Express.Core.BarItems;
using LIS.Express.ViewModels.Audit.PanelBillingRules;
using LIS.Properties;
using MIVITIX.Core.BusinessLogic.Enums;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Interfaces.Services.Audit;
using MIVITIX.Core.BusinessLogic.Services.Audit;
using MIVITIX.Core.DataTransferObjects.Audit;
using MIVITIX.Core.DataTransferObjects.Billing.Rules;
using MIVITIX.Core.Domain.Data.Entities.Billing.Rules;
using MIVITIX.LIS.Environment;

namespace App.Billing
{
	internal class PanelBillingRuleAuditForm2 : BarItemsForm
	{
		private System.ComponentModel.IContainer components;

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources=new System.ComponentModel.ComponentResourceManager(typeof(PanelBillingRuleAuditForm2));
			this.ruleSelector = new RelationSelector();
			((System.ComponentModel.ISupportInitialize)this.MainPanel).BeginInit();
			this.MainPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)this.topPanel).BeginInit();
			this.topPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)this.gridPanel).BeginInit();
			this.gridPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)this.rightPanel).BeginInit();
			this.rightPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)this.toolbarPanel).BeginInit();
			this.toolbarPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)this.statusPanel).BeginInit();
			this.statusPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)this.RequiredErrorProvider).BeginInit();
			((System.ComponentModel.ISupportInitialize)this.RecommendedErrorProvider).BeginInit();
			((System.ComponentModel.ISupportInitialize)this.HeaderPanel).BeginInit();
			this.SuspendLayout();
			this.MainPanel.Appearance.BackColor=System.Drawing.Color.White;
			this.MainPanel.Appearance.Options.UseBackColor=true;
			this.MainPanel.Controls.Add(this.ruleSelector);
			this.gridPanel.Appearance.BackColor=System.Drawing.Color.FromArgb(204,204,204);
			this.gridPanel.Appearance.Options.UseBackColor=true;
			this.gridPanel.Appearance.Options.UseBorderColor=true;
			this.statusSwitcher.Appearance.Font=new System.Drawing.Font(ResourceStrings.GetString2(134603),8.25F,System.Drawing.FontStyle.Regular,System.Drawing.GraphicsUnit.Point, 0);
			this.statusSwitcher.Appearance.Options.UseFont=true;
			this.toolbar.Appearance.BackColor=System.Drawing.SystemColors.ControlLightLight;
			this.toolbar.Appearance.Options.UseBackColor=true;
			this.grid.SecondaryPanelVisible=true;
			this.HeaderPanel.Appearance.BackColor=System.Drawing.Color.FromArgb(204,204,204);
			this.HeaderPanel.Appearance.Options.UseBackColor=true;
			this.ruleSelector.CheckText=ResourceStrings.GetString2(18692);
			this.ruleSelector.IsChecked=false;
			this.ruleSelector.IgnoredOnSearch=true;
			this.ruleSelector.Location=new System.Drawing.Point(9,10);
			this.ruleSelector.Margin=new System.Windows.Forms.Padding(0);
			this.ruleSelector.Name=ResourceStrings.GetString2(160153);
			this.ruleSelector.CheckPanelVisible=true;
			this.ruleSelector.ShowLoadingForm=true;
			this.ruleSelector.WarningVisible=true;
			this.ruleSelector.Size=new System.Drawing.Size(697,145);
			this.ruleSelector.TabIndex=0;
			this.ruleSelector.UseSelectable=false;
			this.Appearance.BackColor=System.Drawing.Color.White;
			this.Appearance.ForeColor=System.Drawing.Color.Black;
			this.Appearance.Options.UseBackColor=true;
			this.Appearance.Options.UseFont=true;
			this.Appearance.Options.UseForeColor=true;
			this.Appearance.Options.UseTextOptions=true;
			this.Appearance.TextOptions.HAlignment=DevExpress.Utils.HorzAlignment.Far;
			this.AutoScaleDimensions=new System.Drawing.SizeF(6F,13F);
			this.AutoScaleMode=System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize=new System.Drawing.Size(816,488);
			this.IconOptions.Icon=((System.Drawing.Icon)(resources.GetObject(ResourceStrings.GetString2(355155))));
			this.IconOptions.ShowIcon=false;
			this.MaximumSize=new System.Drawing.Size(850,3000);
			this.Name=ResourceStrings.GetString2(355240);
			this.Text=ResourceStrings.GetString2(355291);
			((System.ComponentModel.ISupportInitialize)this.MainPanel).EndInit();
			this.MainPanel.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)this.topPanel).EndInit();
			this.topPanel.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)this.gridPanel).EndInit();
			this.gridPanel.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)this.rightPanel).EndInit();
			this.rightPanel.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)this.toolbarPanel).EndInit();
			this.toolbarPanel.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)this.statusPanel).EndInit();
			this.statusPanel.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)this.RequiredErrorProvider).EndInit();
			((System.ComponentModel.ISupportInitialize)this.RecommendedErrorProvider).EndInit();
			((System.ComponentModel.ISupportInitialize)this.HeaderPanel).EndInit();
			this.ResumeLayout(false);
		}

		private RelationSelector ruleSelector;
		/// <summary>
		/// Returns before InitComponents in design mode, so the designer gets only the layout from
		/// InitializeComponent and no data loading or service lookups.
		/// </summary>
		public PanelBillingRuleAuditForm2()
		{
			InitializeComponent();
			if(System.ComponentModel.LicenseManager.UsageMode==System.ComponentModel.LicenseUsageMode.Designtime)
			{
				return;
			}
			InitComponents();
		}

		/// <summary>
		/// The audit editor later binds to ruleSelector.CheckedIds, so the selector is set up
		/// before the grid.
		/// </summary>
		private void InitComponents()
		{
			InitializeRuleSelector();
			InitializeAuditGrid();
		}

		private void InitializeRuleSelector()
		{
			// Starts from an empty id list, so no rule is passed in as preselected. Searching in
			// the picker matches on the rule Id.
			ruleSelector.BindLoader<PanelBillingRuleDTO,PanelBillingRuleSource,BillingGridSortBehavior>(Enumerable.Empty<int>(),ResourceStrings.GetString2(18692),query=>query
					.OrderBy(ConfigureRuleColumns,ColumnSortOrder.Descending)
					.ThenOrderBy(ConfigureRuleColumns,ColumnSortOrder.Descending))
				.InitializeData<PanelBillingRuleDTO,PanelBillingRuleSource>(binder=>binder
					.AddColumn<string>(x=>x.Name,null,null,null,null)
					.AddColumn<string>(x=>x.Name,null,null,null,null))
				.SetSearchProperty<PanelBillingRuleDTO>(x=>x.Id,ResourceStrings.GetString2(146595));
			// These settings override the designer values, which set WarningVisible and
			// CheckPanelVisible to true.
			ruleSelector.ToggleCustomization();
			ruleSelector.Enabled=true;
			ruleSelector.WarningVisible=false;
			ruleSelector.CheckPanelVisible=false;
		}

		private static void ConfigureRuleColumns(GridColumnConfigurator<PanelBillingRuleSource> columns)
		{
			columns
				.AddEditableColumn<int>(x=>x.Id,column=>column.WithCaption(ResourceStrings.GetString2(82514)).FitToBestWidth().WithHeaderAndCellAlignment(HorzAlignment.Near,VertAlignment.Center),null,null,null,null,false,Priority2.None,null,null,null,null,false)
				.AddEditableColumn<string>(x=>x.Name,null,null,null,null,null,false,Priority2.None,null,null,null,null,false)
				.AddEditableColumn<string>(x=>x.StatusFormatted,column=>column.WithCaption(ResourceStrings.GetString2(13842)).FitToBestWidth(),null,null,null,null,false,Priority2.None,null,null,null,null,false);
		}

		private void InitializeAuditGrid()
		{
			LoadEntities<PanelBillingRuleAuditDTO,PanelBillingRuleAuditDetails,PanelBillingRuleAuditGrid>(ConfigureAuditEditor,null,false,true);
			// OnSelectionChanged below keeps the Edit item's filter in step with the row
			// selection.
			grid.SelectionChanged+=OnSelectionChanged;
			grid.HideBarItems();
			// The remove item is shown only when UserAuthenticator.IsAnonymousUser is true.
			// Otherwise it stays hidden after HideBarItems.
			grid.ApplyBarItemVisibility(UserAuthenticator.IsAnonymousUser?BarItemVisibility.Always:BarItemVisibility.Never,new[]{ResourceStrings.GetString2(159656)});
			grid.EntityStatusSelection=EntityStatus.Both;
		}

		/// <summary>
		/// With no rows selected, the user sees an alert. With rows selected but no ids, the method
		/// returns silently.
		/// </summary>
		private void OnViewChangesClick(object sender,ItemClickEventArgs e)
		{
			if(!grid.HasSelectedRows2(false))
			{
				MessageDialogs.ShowMessage(Resources.AuditDetailsAlertNoDataRowSelected,ReviewStage.Draft,MessageBoxButtons.OK,"",this);
				return;
			}
			var selectedIds=GetDistinctIds();
			if(!(selectedIds.Any()))
			{
				return;
			}
			// The splash covers building the audit form and is closed before the modal dialog
			// opens, so it never sits over the dialog.
			SplashHelper.ShowSplashForm(this,true,true,ResourceStrings.GetString2(14725),ResourceStrings.GetString2(159683),false,false,ParentFormState.Locked);
			// Entries are kept when their PanelBillingRuleId is among the selected ids.
			using(var auditForm=new PanelBillingRuleAuditForm(x=>selectedIds.Contains(x.PanelBillingRuleId)))
			{
				SplashHelper.CloseSplash(true);
				WinFormsHelpers.ShowDialogTracked(auditForm,this);
				// The grid refreshes only when the dialog reports a change.
				if(auditForm.Updated)
				{
					grid.ShowReportPreview();
				}
			}
		}

		private void OnEditClick(object sender,ItemClickEventArgs e)
		{
			// ToList fixes the ids once, so the predicate passed to the dialog checks a stable
			// list instead of re-running GetDistinctIds.
			var selectedIds=GetDistinctIds().ToList();
			if(!(selectedIds.Any()))
			{
				return;
			}
			SplashHelper.ShowSplashForm(this,true,true,ResourceStrings.GetString2(14725),null,false,false,ParentFormState.Locked);
			using(var ruleForm=new BillingGridSortBehavior(x=>selectedIds.Contains(x.Id)))
			{
				SplashHelper.CloseSplash(true);
				WinFormsHelpers.ShowDialogTracked(ruleForm,this);
				if(ruleForm.Updated)
				{
					grid.ShowReportPreview();
				}
			}
		}

		/// <summary>
		/// The delete runs on the thread pool so the UI stays responsive. After the await,
		/// execution resumes on the UI thread, where the splash and grid calls belong.
		/// </summary>
		private async void OnRemoveClick(object sender,ItemClickEventArgs e)
		{
			var selectedIds=GetDistinctIds();
			if(!(selectedIds.Any()))
			{
				return;
			}
			SplashHelper.ShowSplashForm(this,true,true,ResourceStrings.GetString2(14725),ResourceStrings.GetString2(412774),false,false,ParentFormState.Locked);
			IPanelBillingRuleAuditEntryServices auditEntryService=GlobalConfiguration.Current.Services.Get<IProviderService>().Create<PanelBillingRuleAuditEntryServices>();
			try
			{
				await Task.Run(()=>auditEntryService.DeleteRelatedAuditEntries(selectedIds));
				SplashHelper.CloseSplash(true);
				grid.ShowReportPreview();
			}
			catch
			{
				SplashHelper.CloseSplash(true);
				throw;
			}
			finally
			{
				// The service is disposed on both success and failure, and only after the awaited
				// work has finished with it.
				if(auditEntryService!=null)
				{
					auditEntryService.Dispose();
				}
			}
		}

		protected override void HandleLoad(object sender,EventArgs e)
		{
			// Commits the picker's selection on load, so the CheckedIds bound in
			// ConfigureAuditEditor hold a value.
			ruleSelector.CommitSelection();
		}

		protected override void OnSelectionChanged(object sender,SelectedRowsEventArgs e)
		{
			// The key is the Edit bar item's name. The call passes whether at least one row is
			// currently selected.
			grid.ApplyColumnFilter(grid.SelectedRowHandles.Any(),new[]{ResourceStrings.GetString2(160530)});
			base.OnSelectionChanged(sender,e);
		}

		protected override void Dispose(bool disposing)
		{
			if(disposing&&components!=null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void ConfigureAuditEditor(EntityEditor2<PanelBillingRuleAuditDTO,PanelBillingRuleAuditDetails,PanelBillingRuleAuditGrid> editor)
		{
			// Each checked rule id in the picker is bound to the audit entity Id. Column and
			// toolbar setup waits until the grid has loaded.
			editor.BindEach<int,RelationSelector>(x=>x.Id,ruleSelector,selector=>selector.CheckedIds)
				.AddGridLoaded(ConfigureAuditGrid);
		}

		private void ConfigureAuditGrid(EntityGridController<PanelBillingRuleAuditDTO,PanelBillingRuleAuditGrid> controller)
		{
			controller
				.AddColumn<string>(x=>x.Name,column=>column.WithCaption(ResourceStrings.GetString2(160931)),null,null,null,false,Priority2.None,null,false)
				.AddColumn<string>(x=>x.PanelName,column=>column.WithCaption(ResourceStrings.GetString2(368936)),null,null,null,false,Priority2.None,null,false)
				.AddBarItem(new LISBarItem(){Name=ResourceStrings.GetString2(160530),Caption=ResourceStrings.GetString2(161678),Image=Resources.edit_oclimg16,ClickEvent=OnEditClick})
				.AddBarItem(new LISBarItem(){Name=ResourceStrings.GetString2(159720),Caption=ResourceStrings.GetString2(159895),Image=Resources.info_icon_16,ClickEvent=OnViewChangesClick})
				.AddBarItem(new LISBarItem(){Name=ResourceStrings.GetString2(159656),Caption=ResourceStrings.GetString2(186428),Image=Resources.remove,ClickEvent=OnRemoveClick});
		}
	}
}
