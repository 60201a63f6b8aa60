/*
 * Shows audit change-detail entries limited to a given set of change-entry ids, lets the user
 * preview a report of the selected rows, and lets them delete entries. The constructor stores the
 * ids and then calls Load, which leads to LoadGrid. LoadGrid hands ConfigureColumns to the grid,
 * hooks selection changes and sends grid-settings changes to LoadReport. The removal button runs
 * RemoveEntriesClick, which gathers ids through GetGridRowsIds, asks for confirmation, deletes on
 * a background task and refreshes the preview. The stored id list is read by the grid's source
 * filter, so it must be filled before Load runs.
 */
namespace App.Billing
{
  using System;
  using System.Collections;
  using System.Collections.Generic;
  using System.Linq;
  using System.Threading.Tasks;
  using System.Windows.Forms;
  using AutoMapper.QueryableExtensions;
  using DevExpress.Data.Async.Helpers;
  using DevExpress.XtraBars;
  using DevExpress.XtraGrid.Views.Grid;
  using DevExpress.XtraSplashScreen;
  using LIS.Automapper;
  using LIS.Express.Core.BarItems;
  using LIS.Express.Helpers;
  using LIS.Express.ViewModels.Audit;
  using LIS.Properties;
  using MIVITIX.Core.BusinessLogic.Enums;
  using MIVITIX.Core.BusinessLogic.Interfaces;
  using MIVITIX.Core.BusinessLogic.Interfaces.Services.Audit;
  using MIVITIX.Core.BusinessLogic.Services.Audit;
  using MIVITIX.Core.DataTransferObjects;
  using MIVITIX.Core.DataTransferObjects.Audit;
  using MIVITIX.Core.Domain.Data;
  using MIVITIX.Core.Shared.Enums;
  using MIVITIX.LIS.Environment;

  internal class ChangeDetailForm : ScannerForm
  {
    #region Constructors

    /// <summary>
    /// The ids are copied into a list before Load because the source-filter lambda set up in
    /// ConfigureColumns reads selectedIds. A null argument makes ToList throw.
    /// </summary>
    public ChangeDetailForm(IEnumerable<int> selectedIds)
    {
      InitializeComponent();
      GridView.IsAutoRefresh = false;
      GridView.GridView.OptionsFind.FindPanelLocation = GridFindPanelLocation.Toolbar;

      this.selectedIds = selectedIds.ToList();

      this.Load();
    }

    #endregion

    #region Class Methods

    /// <summary>
    /// Returns the label shown in the change-type column; a null row gives an empty string. For
    /// Modify, the label depends on which of OldValue and Value are empty: OldValue "" with Value
    /// "5" gives "Add", and OldValue "5" with Value "" gives "Delete".
    /// </summary>
    private string GetChangeType(ChangeDetailEntryGrid row)
    {
      if (row == null)
      {
        return string.Empty;
      }

      switch (row.ChangeType)
      {
        case MIVITIX.Core.Shared.Enums.ChangeType.Added:
          return "Add";
        case MIVITIX.Core.Shared.Enums.ChangeType.Deleted:
          return "Remove";
        case MIVITIX.Core.Shared.Enums.ChangeType.Modify:
          if ((string.IsNullOrEmpty(row.OldValue) && !string.IsNullOrEmpty(row.Value)))
          {
            return "Add";
          }

          if ((!string.IsNullOrEmpty(row.OldValue) && string.IsNullOrEmpty(row.Value)))
          {
            return "Delete";
          }

          if ((!string.IsNullOrEmpty(row.OldValue) && !string.IsNullOrEmpty(row.Value)))
          {
            return "Update";
          }

          // Both values are empty, so control falls through to the empty-string result.
          break;

        default:
          // Any ChangeType other than the three handled cases throws, with "rowValue" as the
          // parameter name.
          throw new ArgumentOutOfRangeException("rowValue", row.ChangeType, null);
      }

      return string.Empty;
    }

    private void Load()
    {
      this.LoadGrid();
    }

    private void LoadGrid()
    {
      this.GridView.ProcessSelection<ChangeDetailEntryDTO, ChangeDetailEntryGrid>(this.ConfigureColumns);
      this.GridView.SelectionChanged += this.OnSelectionChanged;
      // Remove is shown for anonymous users and hidden otherwise. OnSelectionChanged repeats this
      // so the visibility is set again on every selection change.
      this.GridView.ApplyBarItemVisibility(
          UserAuthenticator.IsAnonymousUser ? BarItemVisibility.Always : BarItemVisibility.Never,
          new[] { BarItemRemove });
      // LoadReport runs whenever the grid reports a settings change.
      this.GridView.AddSettingsChangedHandler(this.LoadReport);
    }

    private void ConfigureColumns(EntityGridController<ChangeDetailEntryDTO, ChangeDetailEntryGrid> columns)
    {
      // Only entries whose ChangeEntryId is in selectedIds are kept. Null CreatedDate shows as
      // empty; other dates are converted to local time and formatted as yyyy-MM-dd HH:mm:ss.
      // Change type is shown through GetChangeType with auto-filter off, and Value and OldValue
      // pass through TruncateText.
      columns
          .WithSourceFilter(x => this.selectedIds.Contains(x.ChangeEntryId))
          .AddColumn(x => x.CreatedDate,
              item => item.WithCaption(Resources.AuditDetailsTimeStampHeader),
              null,
              date => date.HasValue ? date.Value.ToLocalTime().ToString("yyyy-MM-dd HH:mm:ss") : string.Empty,
              null, false, Priority2.None, null, false)
          .AddColumn(x => x.PropertyName,
              item => item.WithCaption(Resources.AuditDetailsAction),
              null, null, null, false, Priority2.None, null, false)
          .AddColumn(x => x.ChangeType,
              item => item.WithCaption(Resources.AuditDetailsChangeTypeHeader).WithAutoFilter(false),
              null, null, this.GetChangeType, false, Priority2.None, null, false)
          .AddColumn(x => x.Value,
              item => item.WithCaption(Resources.AuditDetailsValueHeader),
              null, this.TruncateText, null, false, Priority2.None, null, false)
          .AddColumn(x => x.OldValue,
              item => item.WithCaption(Resources.AuditDetailsOldValueHeader),
              null, this.TruncateText, null, false, Priority2.None, null, false)
          .AddColumn(x => x.Comments,
              item => item.WithCaption(Resources.AuditDetailsCommentsHeader).WithVisible(false),
              null, null, null, false, Priority2.None, null, false)
          .AddBarItem(new LISBarItem
          {
            Name = BarItemRemove,
            Caption = Resources.ViewAuditRemoveCaption,
            Image = Resources.remove,
            ClickEvent = this.RemoveEntriesClick
          });
    }

    /// <summary>
    /// The selected grid rows are mapped to ChangeEntryBaseDTO through AutoMapper ProjectTo and
    /// turned into a preview report. The splash is closed before the modal dialog opens, and the
    /// using block disposes the report once the dialog returns.
    /// </summary>
    private void LoadReport(Dictionary<string, object> parameters)
    {
      SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);
      var query = this.GridView.GetSelectedEntities<ChangeDetailEntryGrid>().AsQueryable().ProjectTo<ChangeEntryBaseDTO>(LISMapper.Instance.ConfigurationProvider);
      using (ScannerForm report = ReportFactory.Instance.CreateReport<ChangeEntryBaseDTO>(query, ReportTypeEnum.AuditEntriesReport, ReportFormat.Preview, null, null, null))
      {
        SplashHelper.CloseSplash(true);
        WinFormsHelpers.ShowDialogTracked(report, this);
      }
    }

    private void OnSelectionChanged(object sender, SelectedRowsEventArgs e)
    {
      this.GridView.ApplyBarItemVisibility(
          UserAuthenticator.IsAnonymousUser ? BarItemVisibility.Always : BarItemVisibility.Never,
          new[] { BarItemRemove });
      this.GridView.ApplyColumnFilter(this.GridView.SelectedRowHandles.Any(), new[] { BarItemRemove });
    }

    /// <summary>
    /// Returns at once when no ids are found, and only a No answer cancels. DeleteEntries runs on
    /// the thread pool. The await then resumes on the WinForms synchronization context, where the
    /// splash is closed and ShowReportPreview refreshes the grid.
    /// </summary>
    private async void RemoveEntriesClick(object sender, ItemClickEventArgs e)
    {
      var idsToDelete = this.GetGridRowsIds().ToList();
      if (idsToDelete.Any())
      {
        var response =
            MessageDialogs.ShowMessage(
                Resources.AuditAlertRemove,
                ReviewStage.Approved,
                MessageBoxButtons.YesNo,
                ResourceStrings.GetString2(392725),
                this);

        if (response == DialogResult.No)
        {
          return;
        }

        SplashHelper.ShowSplashForm(
            this,
            true,
            true,
            ResourceStrings.GetString2(14725),
            ResourceStrings.GetString2(392849),
            false,
            false,
            ParentFormState.Locked);

        IChangeDetailEntryServices changeDetailEntryService =
            GlobalConfiguration.Current.Services.Get<IProviderService>()
                .Create<ChangeDetailEntryServices>();

        // The service is disposed only after the deletion and the refresh have finished.
        using (changeDetailEntryService)
        {
          await Task.Run(() => changeDetailEntryService.DeleteEntries(idsToDelete));
          SplashHelper.CloseSplash(true);
          this.GridView.ShowReportPreview();
        }
      }
    }

    /// <summary>
    /// For each selected group row, its data rows are collected. They come back as proxy objects,
    /// so each one is unwrapped through OriginalRow to a LISDTO to read its Id, and anything else
    /// is skipped. Ids of the directly selected entities are then appended. Distinct applies only
    /// to that second set.
    /// </summary>
    private List<int> GetGridRowsIds()
    {
      var ids = new List<int>();
      // The handles are copied first so the loop works on a fixed snapshot.
      foreach (int rowHandle in this.GridView.SelectedRowHandles.ToList())
      {
        if (this.GridView.GridView.IsGroupRow(rowHandle))
        {
          var groupRows = new ArrayList();
          this.GridView.CollectGroupDataRows(this.GridView.GridView, rowHandle, groupRows);
          foreach (object groupRow in groupRows)
          {
            var proxy = groupRow as ReadonlyThreadSafeProxyForObjectFromAnotherThread;
            if (proxy != null)
            {
              var entity = proxy.OriginalRow as LISDTO;
              if (entity != null)
              {
                ids.Add(entity.Id);
              }
            }
          }
        }
      }

      ids.AddRange(this.GridView.GetSelectedEntities<ChangeDetailEntryGrid>().Select(x => x.Id).Distinct().ToList());
      return ids;
    }

    /// <summary>
    /// Returns the plain text that HtmlHelper.ExtractPlainText extracts from a cell value; the
    /// Value and OldValue columns use it.
    /// </summary>
    private string TruncateText(string text)
    {
      return HtmlHelper.ExtractPlainText(text);
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing)
      {
        // Null-conditional because InitializeComponent never assigns components.
        this.components?.Dispose();
      }

      base.Dispose(disposing);
    }

    /// <summary>
    /// GridView is docked inside panelControl1 below HeaderPanel. The equal minimum and maximum
    /// widths keep the form 768 wide and let only its height change.
    /// </summary>
    private void InitializeComponent()
    {
      var resources = new System.ComponentModel.ComponentResourceManager(typeof(ChangeDetailForm));
      this.panel1 = new DevExpress.XtraEditors.PanelControl();
      this.GridView = new GridExportPanel();
      this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
      ((System.ComponentModel.ISupportInitialize)(this.RequiredErrorProvider)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.RecommendedErrorProvider)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.HeaderPanel)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.panel1)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
      this.panelControl1.SuspendLayout();
      this.SuspendLayout();
      // 
      // HeaderPanel
      // 
      this.HeaderPanel.Appearance.BackColor = System.Drawing.Color.FromArgb(((byte)(204)), ((byte)(204)), ((byte)(204)));
      this.HeaderPanel.Appearance.Options.UseBackColor = true;
      this.HeaderPanel.Size = new System.Drawing.Size(734, 4);
      // 
      // panel1
      // 
      this.panel1.Appearance.BackColor = System.Drawing.Color.White;
      this.panel1.Appearance.Options.UseBackColor = true;
      this.panel1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
      this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
      this.panel1.Location = new System.Drawing.Point(0, 0);
      this.panel1.Name = "panel1";
      this.panel1.Size = new System.Drawing.Size(644, 161);
      this.panel1.TabIndex = 0;
      // 
      // GridView
      // 
      this.GridView.BeforeColumnHeaderMouseClick = null;
      this.GridView.BeforeResetOrderMouseClick = null;
      this.GridView.FirstTextBox = null;
      this.GridView.SecondTextBox = null;
      this.GridView.DefaultSortingDirection = MIVITIX.Core.Domain.Data.SortingDirection.Unspecified;
      this.GridView.Dock = System.Windows.Forms.DockStyle.Fill;
      this.GridView.FilterPanelEnabled = true;
      this.GridView.SelectedEntityId = null;
      this.GridView.EntityStatusSelection = MIVITIX.Core.BusinessLogic.Enums.EntityStatus.Active;
      this.GridView.GridStatus = null;
      this.GridView.SelectionLocked = false;
      this.GridView.IsReady = false;
      this.GridView.Location = new System.Drawing.Point(2, 2);
      this.GridView.MultiSelect = false;
      this.GridView.Name = "GridView";
      this.GridView.OtherReportParams = null;
      this.GridView.ReportFormat = MIVITIX.Core.Shared.Enums.ReportFormat.PDF;
      this.GridView.ReportType = MIVITIX.Core.Shared.Enums.ReportTypeEnum.Templates;
      this.GridView.ColumnLayout = SortOrder2.None;
      this.GridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
      this.GridView.ShowRowIndicator = false;
      this.GridView.Size = new System.Drawing.Size(730, 397);
      this.GridView.TabIndex = 1;
      this.GridView.ReportItemVisible = true;
      // 
      // panelControl1
      // 
      this.panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
      this.panelControl1.Controls.Add(this.GridView);
      this.panelControl1.Dock = System.Windows.Forms.DockStyle.Fill;
      this.panelControl1.Location = new System.Drawing.Point(0, 4);
      this.panelControl1.Name = "panelControl1";
      this.panelControl1.Size = new System.Drawing.Size(734, 401);
      this.panelControl1.TabIndex = 2;
      // 
      // ChangeDetailForm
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
      this.ClientSize = new System.Drawing.Size(734, 405);
      this.Controls.Add(this.panelControl1);
      this.FormHelpSection = ErrorCode.Code153;
      this.IconOptions.Icon = ((System.Drawing.Icon)(resources.GetObject("ChangeDetailEntryGridView.IconOptions.Icon")));
      this.IconOptions.ShowIcon = false;
      this.MaximumSize = new System.Drawing.Size(768, 3000);
      this.MinimumSize = new System.Drawing.Size(768, 62);
      this.Name = "ChangeDetailEntryGridView";
      this.Text = "Audit Entries";
      this.Controls.SetChildIndex(this.HeaderPanel, 0);
      this.Controls.SetChildIndex(this.panelControl1, 0);
      ((System.ComponentModel.ISupportInitialize)(this.RequiredErrorProvider)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.RecommendedErrorProvider)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.HeaderPanel)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.panel1)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
      this.panelControl1.ResumeLayout(false);
      this.ResumeLayout(false);
    }

    #endregion

    #region Fields

    /// <summary>
    /// Shared name linking the bar item added in ConfigureColumns to the visibility calls in
    /// LoadGrid and OnSelectionChanged.
    /// </summary>
    private const string BarItemRemove = "barItemRemove";

    private readonly List<int> selectedIds;

    private System.ComponentModel.IContainer components;

    private DevExpress.XtraEditors.PanelControl panel1;

    /// <summary>
    /// A GridExportPanel wrapper; its inner GridView property is the DevExpress view used for
    /// group-row checks.
    /// </summary>
    private GridExportPanel GridView;

    private DevExpress.XtraEditors.PanelControl panelControl1;

    #endregion
  }
}
