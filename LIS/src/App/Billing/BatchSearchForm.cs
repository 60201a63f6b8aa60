/*
 * Shows instrument batch files in a grid, one row per file with its name, creation date, order
 * count and exporter, and lets the user print labels for the selected batches or open their
 * orders. The constructor builds the layout, creates the batch search service and then configures
 * the grid, which reads every entity once and binds the file path to the search box. Both toolbar
 * handlers read the selection through GetSelectedBatches, merge and de-duplicate the order ids,
 * and show a locking splash screen while they work. The form owns the service and disposes it with
 * itself.
 */
namespace App.Billing;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Data.Async.Helpers;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Mask;
using DevExpress.XtraSplashScreen;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.Results.Toxicology;
using MIVITIX.Core.DataTransferObjects.Results.Toxicology;
using MIVITIX.Core.Domain.Data.Entities.Vendors.Instruments;
using MIVITIX.Core.Domain.Services.Toxicology.BatchSearch;
using MIVITIX.LIS.Environment;
using LIS.Express.Core.BarItems;
using LIS.Express.Core.GridEntity2.Enum;
using LIS.Properties;
using MIVITIX.Core.Shared.Enums;

internal class BatchSearchForm : GridForm
{
    const string PrintLabelItemName = "barButtonItemPrintLabel";
    const string OpenOrdersItemName = "barButtonItemOrders";

    /// <summary>
    /// Created in the constructor and released in Dispose, so it lives exactly as long as the form.
    /// </summary>
    private readonly BatchSearchService _batchSearchService;

    private System.ComponentModel.IContainer components;
    private MaskedTextEditor searchTextBox;
    private LabelControl FirstCaption;

    public BatchSearchForm()
    {
        InitializeComponent();

        commandBar.Permissions = CommentPermissions.Export;
        _batchSearchService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<BatchSearchService>();

        // Runs after InitializeComponent, because it uses searchTextBox and reportGrid, which that
        // method sets up.
        ConfigureGrid();
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing)
        {
            // Managed resources are released only on an explicit dispose, and before the base form
            // tears down its own controls.
            _batchSearchService.Dispose();
            components?.Dispose();
        }

        base.Dispose(disposing);
    }

    private void ConfigureGrid()
    {
        var projection = DAOBatchSearch.Projection();
        // Fetched once, before the grid is built, and handed to BindRows together with the
        // projection.
        var entities = _batchSearchService.GetAllEntities();

        // The query passes through unchanged. The Path value is bound to the search box's Text,
        // and the Path column shows only the file name, via GetFileName.
        LoadGrid<InstrumentFile, BatchSearchDTO>(
            query => query,
            editor => editor
                .AddEventHandler(ClearSearchText, true)
                .BindValue(file => file.Path, searchTextBox, box => box.Text)
                .OnQueryBuilt(grid => grid
                    .BindRows(entities, projection, GridDataSourceType.FeedBack)
                    .WithMultiSelect(true)
                    .HideGroupPanel()
                    .AddBarItemTree(new LISBarItem
                    {
                        Name = PrintLabelItemName,
                        Caption = ResourceStrings.GetString2(183021),
                        Image = Resources.Barcode_img16,
                        ClickEvent = barButtonItemPrintLabel_ItemClick
                    })
                    .AddBarItemTree(new LISBarItem
                    {
                        Name = OpenOrdersItemName,
                        Caption = ResourceStrings.GetString2(397527),
                        Image = Resources.findEditOrder_img91,
                        ClickEvent = barButtonItemOrders_ItemClick
                    })
                    .ConfigureColumn(u => u.Path, null, null, GetFileName, null, false, Priority2.None, null, false)
                    .ConfigureColumn(u => u.CreationDate,
                        column => column.WithCaption(ResourceStrings.GetString2(397454)).WithDisplayFormat(ResourceStrings.GetString2(392919)),
                        null, null, null, false, Priority2.None, null, false)
                    .ConfigureColumn(u => u.OrdersCount,
                        column => column.WithCaption(ResourceStrings.GetString2(397481)),
                        null, null, null, false, Priority2.None, null, false)
                    .ConfigureColumn(u => u.ExportedBy,
                        column => column.WithCaption(ResourceStrings.GetString2(397504)),
                        null, null, null, false, Priority2.None, null, false)),
            null,
            false,
            true);

        // The handler enables the print and orders items only while at least one row is selected.
        reportGrid.PrintRequested += GridViewOnFocusChanged;
        // InitializeComponent sets AutoRefresh to true. This assignment comes later, so the grid
        // ends up with it off.
        reportGrid.AutoRefresh = false;
    }

    private string GetFileName(string path)
    {
        // Null or empty paths give an empty cell instead of reaching Path.GetFileName. For
        // example, "exports\b1.txt" becomes "b1.txt".
        if (string.IsNullOrEmpty(path)) return string.Empty;

        return Path.GetFileName(path);
    }

    private void ClearSearchText(object sender, EventArgs e)
    {
        searchTextBox.ClearText();
    }

    private void GridViewOnFocusChanged(object sender, SelectedRowsEventArgs e)
    {
        reportGrid.ApplyItemAvailability(e.SelectedRows > 0, new[] { PrintLabelItemName, OpenOrdersItemName });
    }

    private void barButtonItemPrintLabel_ItemClick(object sender, ItemClickEventArgs e)
    {
        SplashHelper.ShowSplashForm(ParentForm, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(163791), false, false, ParentFormState.Locked);
        // Batches with orders {1,2} and {2,3} give the list {1,2,3}, so no order is printed twice.
        var orderIds = GetSelectedBatches().ToList().SelectMany(i => i.OrderIds).Distinct().ToList();

        // With nothing selected, or batches without orders, the splash is closed and no print job
        // is made.
        if (!orderIds.Any())
        {
            SplashHelper.CloseSplash(true);
            return;
        }

        var printService = new LabelPrintJob(orderIds, LabelPrintPreferenceScope.OrderDetails);
        printService.PrintOrderLabels();

        SplashHelper.CloseSplash(true);
    }

    private void barButtonItemOrders_ItemClick(object sender, ItemClickEventArgs e)
    {
        SplashHelper.ShowSplashForm(ParentForm, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(163791), false, false, ParentFormState.Locked);
        // There is no empty check here, so the dialog opens even when the list is empty.
        var orderIds = GetSelectedBatches().ToList().SelectMany(i => i.OrderIds).Distinct().ToList();

        using var form = new OrderEntryForm2(
            OrderStatus.All,
            BillingStatus.All,
            BillingType.None,
            TestType.All,
            OrderSearchFilter.None,
            false,
            null,
            null,
            null,
            PermissionFlags2.FullAccess,
            orderIds
        );

        // The splash closes before the dialog is shown. The using declaration disposes the form
        // when the method exits.
        SplashHelper.CloseSplash(true);
        WinFormsHelpers.ShowDialogTracked(form, this);
    }

    /// <summary>
    /// Returns the selected items of the grid view
    /// </summary>
    /// <returns>Selected items</returns>
    public IEnumerable<BatchSearchDTO> GetSelectedBatches()
    {
        var gridView = reportGrid.MainGridView;
        // Rows the feedback data source has not loaded yet appear as NotLoadedObject placeholders
        // and are skipped.
        var selectedItems = gridView.GetSelectedRows().Select(gridView.GetRow).Where(u => u is not DevExpress.Data.NotLoadedObject);
        // Each row is a thread-safe proxy, and the DTO is read from its OriginalRow. ToList fixes
        // the selection at the moment of the call.
        return selectedItems.Select(s => ((ReadonlyThreadSafeProxyForObjectFromAnotherThread)s)?.OriginalRow as BatchSearchDTO).ToList();
    }

    /// <summary>
    /// Lays out the search box and its caption in the top panel above the grid. The search box uses
    /// no edit mask.
    /// </summary>
    private void InitializeComponent()
    {
        this.searchTextBox = new MaskedTextEditor();
        this.FirstCaption = new LabelControl();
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
        ((System.ComponentModel.ISupportInitialize)(this.HeaderPanel)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.ContentPanel)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.FooterPanel)).BeginInit();
        this.SuspendLayout();
        // 
        // topPanel
        // 
        this.topPanel.Controls.Add(this.FirstCaption);
        this.topPanel.Controls.Add(this.searchTextBox);
        this.topPanel.Size = new Size(896, 81);
        this.topPanel.Controls.SetChildIndex(this.searchTextBox, 0);
        this.topPanel.Controls.SetChildIndex(this.FirstCaption, 0);
        this.topPanel.Controls.SetChildIndex(this.rightPanel, 0);
        // 
        // gridPanel
        // 
        this.gridPanel.Appearance.BackColor = Color.FromArgb(204, 204, 204);
        this.gridPanel.Appearance.Options.UseBackColor = true;
        this.gridPanel.Appearance.Options.UseBorderColor = true;
        this.gridPanel.Location = new Point(0, 85);
        this.gridPanel.Size = new Size(896, 353);
        // 
        // rightPanel
        // 
        this.rightPanel.Location = new Point(817, 0);
        this.rightPanel.Size = new Size(79, 81);
        // 
        // statusPanel
        // 
        this.statusPanel.Size = new Size(79, 0);
        // 
        // statusSwitcher
        // 
        this.statusSwitcher.Visible = false;
        // 
        // commandBar
        // 
        this.commandBar.Appearance.BackColor = SystemColors.ControlLightLight;
        this.commandBar.Appearance.Options.UseBackColor = true;
        // 
        // reportGrid
        // 
        this.reportGrid.AllowEditing = true;
        this.reportGrid.Size = new Size(896, 349);
        this.reportGrid.AutoRefresh = true;
        // 
        // FooterPanel
        // 
        this.FooterPanel.Appearance.BackColor = Color.FromArgb(204, 204, 204);
        this.FooterPanel.Appearance.Options.UseBackColor = true;
        this.FooterPanel.Size = new Size(896, 4);
        // 
        // searchTextBox
        // 
        this.searchTextBox.InputCasing = CharacterCasing.Normal;
        this.searchTextBox.DisabledForeColor = Color.Empty;
        this.searchTextBox.EditMask = "";
        this.searchTextBox.MaskKind = MaskType.None;
        this.searchTextBox.Location = new Point(102, 11);
        this.searchTextBox.Name = ResourceStrings.GetString2(216807);
        this.searchTextBox.ShowPlaceHolderChars = true;
        this.searchTextBox.Size = new Size(673, 20);
        this.searchTextBox.TabIndex = 0;
        // 
        // FirstCaption
        // 
        this.FirstCaption.Appearance.FontSizeDelta = 1;
        this.FirstCaption.Appearance.Options.UseFont = true;
        this.FirstCaption.Location = new Point(28, 15);
        this.FirstCaption.Name = ResourceStrings.GetString2(160096);
        this.FirstCaption.Size = new Size(47, 14);
        this.FirstCaption.TabIndex = 25;
        this.FirstCaption.Text = ResourceStrings.GetString2(216830);
        // 
        // BatchSearchForm
        // 
        this.Appearance.BackColor = Color.White;
        this.Appearance.ForeColor = Color.Black;
        this.Appearance.Options.UseBackColor = true;
        this.Appearance.Options.UseFont = true;
        this.Appearance.Options.UseForeColor = true;
        this.Appearance.Options.UseTextOptions = true;
        this.Appearance.TextOptions.HAlignment = HorzAlignment.Far;
        this.AutoScaleDimensions = new SizeF(6F, 13F);
        this.AutoScaleMode = AutoScaleMode.Font;
        this.ClientSize = new Size(896, 438);
        this.MaximumSize = new Size(930, 3000);
        this.MinimumSize = new Size(930, 500);
        this.Name = ResourceStrings.GetString2(216847);
        this.Text = ResourceStrings.GetString2(216892);
        ((System.ComponentModel.ISupportInitialize)(this.topPanel)).EndInit();
        this.topPanel.ResumeLayout(false);
        this.topPanel.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)(this.gridPanel)).EndInit();
        this.gridPanel.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(this.rightPanel)).EndInit();
        this.rightPanel.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(this.toolbarPanel)).EndInit();
        this.toolbarPanel.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(this.statusPanel)).EndInit();
        this.statusPanel.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(this.HeaderPanel)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.ContentPanel)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.FooterPanel)).EndInit();
        this.ResumeLayout(false);
    }
}
