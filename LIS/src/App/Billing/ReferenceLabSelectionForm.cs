/*
 * Lets the user pick one or more active reference labs from a checked list and then opens an order
 * form that builds a report for them. The constructor lays out the controls, puts a shared "All"
 * entry at index 0 and hooks its check handler, then starts an asynchronous load that appends each
 * active lab, sorted by name, with its Id as the item value. Clicking OK first checks that at
 * least one lab besides the "All" entry is ticked. It then sets DialogResult to OK, shows the
 * report dialog and closes this form only after that dialog returns.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraSplashScreen;
using LIS.Properties;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.Vendors.ReferenceLabs;
using MIVITIX.Core.BusinessLogic.Utils;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Environment;
using ItemCheckEventArgs = DevExpress.XtraEditors.Controls.ItemCheckEventArgs;

namespace App.Billing;

internal class ReferenceLabSelectionForm : ScannerForm
{
    /// <summary>
    /// Optional extra report parameters merged after "ReferenceLabIds"; when null, nothing is
    /// added.
    /// </summary>
    public Dictionary<string, object> ExtraParameters;

    private CheckedListBoxItem checkedListBoxItemAll;

    private IContainer components;
    protected DevExpress.XtraEditors.PanelControl ButtonPanel;
    protected DevExpress.XtraEditors.SimpleButton OkButton;
    private DevExpress.XtraEditors.PanelControl pnlReferenceLabs;
    private DevExpress.XtraEditors.CheckedListBoxControl chkReferenceLabs;

    public ReferenceLabSelectionForm()
    {
        InitializeComponent();
        checkedListBoxItemAll = new CheckedListBoxItem(Resources.All);
        InitializeGroupByControl();
        FillReferenceLabs();
    }

    /// <summary>
    /// Passed to the order form as ReportKind and OutputFormat, so callers set these before the
    /// user clicks OK.
    /// </summary>
    public ReportTypeEnum CurrentReportType { get; set; }
    public ReportFormat CurrentReportFormat { get; set; }

    protected override void OnLoad(EventArgs e)
    {
        base.OnLoad(e);
        HookInputControls(this);
    }

    /// <summary>
    /// The constructor does not await this, so the list may still be filling when the form first
    /// shows. The query runs on a thread-pool thread through Task.Run, and the service is disposed
    /// when the method ends.
    /// </summary>
    private async void FillReferenceLabs()
    {
        using var referenceLab = GlobalConfiguration.Current.Services
            .Get<IProviderService>()
            .Create<ReferenceLabService>();

        var items = await Task.Run(() => referenceLab
            .GetActives()
            .OrderBy(x => x.Name)
            .ToList());

        foreach (var item in items)
        {
            var checkedListBoxItem = new CheckedListBoxItem(item.Id, item.Name, false);
            chkReferenceLabs.Items.Add(checkedListBoxItem);
        }
    }

    /// <summary>
    /// Returns true when the selection is invalid. With no lab ticked it puts an error icon on the
    /// OK button and returns true; otherwise it clears that icon and returns false.
    /// </summary>
    protected virtual bool ValidateSelection()
    {
        if (!GetSelectedReferenceLabs().Any())
        {
            SetFieldError(OkButton, ReviewStage.Submitted, Resources.EmptySelectionReferenceLab, ErrorIconAlignment.MiddleRight);
            return true;
        }

        ClearFieldError(OkButton);
        return false;
    }

    private void btnOk_Click(object sender, EventArgs e)
    {
        if (ValidateSelection()) return;

        // Set before ShowReport, so the result is already OK while the report dialog is open.
        DialogResult = DialogResult.OK;

        ShowReport();

        Close();
    }

    /// <summary>
    /// Skips index 0 because that slot holds the "All" entry, which carries no lab Id. Every other
    /// ticked item's Value is cast to int. Example: All, lab 7 and lab 12 ticked gives [7, 12].
    /// </summary>
    private List<int> GetSelectedReferenceLabs()
    {
        var referenceLabIdList = new List<int>();
        foreach (int index in chkReferenceLabs.CheckedIndices) // Checked indices only
            if (index != 0)
            {
                var checkedListBoxItem = chkReferenceLabs.Items[index];
                referenceLabIdList.Add((int)checkedListBoxItem.Value);
            }

        return referenceLabIdList;
    }

    protected virtual void ShowReport()
    {
        SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Unlocked);

        var referenceLabIds = GetSelectedReferenceLabs();

        var title = Resources.StatisticsReport + EnumHelper.ValueToString(ReportTypeEnum.ReferenceLabOrders, false) +
                    Resources.StatisticsByReferenceLAbs;

        var parameters = new Dictionary<string, object>
        {
            { "ReferenceLabIds", referenceLabIds }
        };

        // Dictionary.Add throws on a repeated key, so ExtraParameters must not contain
        // "ReferenceLabIds".
        ExtraParameters?.ToList().ForEach(item => parameters.Add(item.Key, item.Value));

        // The using declaration disposes the order form once the dialog call at the end returns.
        using var orderForm = new OrderEntryForm2(new LIS.Express.Forms.Orders.OrderStatusArgs { Visible = OrderStatus.AllOrders, Checked = OrderStatus.AllOrders }, BillingStatus.AllOrders, BillingType.AllBills, TestType.AllTests,
            OrderSearchFilter.AllOrders, false, null, title, null, PermissionFlags2.FullAccess, null);

        orderForm.SetSelectedIds(referenceLabIds);
        orderForm.ReportKind = CurrentReportType;
        orderForm.OutputFormat = CurrentReportFormat;
        orderForm.ReportParams = parameters;

        orderForm.Refresh();
        SplashHelper.CloseSplash(true);

        WinFormsHelpers.ShowDialogTracked(orderForm, this);
    }

    private void InitializeGroupByControl()
    {
        // In the designer, neither the "All" entry nor the handler is added.
        if (WinFormsHelpers.IsInDesignMode(this)) return;

        chkReferenceLabs.Items.Add(checkedListBoxItemAll, false);
        chkReferenceLabs.ItemCheck += referenceLabsGroupBySelector1_ItemCheck;
    }

    private void referenceLabsGroupBySelector1_ItemCheck(object sender, ItemCheckEventArgs e)
    {
        var checkBoxItem = chkReferenceLabs.Items[e.Index];

        // Only an item whose Value is, by reference, the stored "All" item triggers the bulk
        // change. That item's new state is then applied to every entry through CheckAll or
        // UnCheckAll.
        if (!IsItCheckedAllReportGroupBySelectable(checkBoxItem)) return;

        CheckAnySelectedItem(checkBoxItem.CheckState == CheckState.Checked);
    }

    private bool IsItCheckedAllReportGroupBySelectable(CheckedListBoxItem checkBoxItem)
    {
        return ReferenceEquals(checkedListBoxItemAll, checkBoxItem.Value);
    }

    private void CheckAnySelectedItem(bool isChecked)
    {
        if (isChecked)
            chkReferenceLabs.CheckAll();
        else
            chkReferenceLabs.UnCheckAll();
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// Docking is applied in reverse child order. The final SetChildIndex calls leave the list
    /// panel at index 0, so it fills the space left after the header and bottom button panel dock.
    /// </summary>
    private void InitializeComponent()
    {
        this.ButtonPanel = new DevExpress.XtraEditors.PanelControl();
        this.OkButton = new DevExpress.XtraEditors.SimpleButton();
        this.pnlReferenceLabs = new DevExpress.XtraEditors.PanelControl();
        this.chkReferenceLabs = new DevExpress.XtraEditors.CheckedListBoxControl();
        ((System.ComponentModel.ISupportInitialize)(this.RequiredErrorProvider)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.RecommendedErrorProvider)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.HeaderPanel)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.ButtonPanel)).BeginInit();
        this.ButtonPanel.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.pnlReferenceLabs)).BeginInit();
        this.pnlReferenceLabs.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.chkReferenceLabs)).BeginInit();
        this.SuspendLayout();
        // 
        // HeaderPanel
        // 
        this.HeaderPanel.Appearance.BackColor = System.Drawing.Color.FromArgb(204, 204, 204);
        this.HeaderPanel.Appearance.Options.UseBackColor = true;
        this.HeaderPanel.Size = new System.Drawing.Size(364, 4);
        // 
        // ButtonPanel
        // 
        this.ButtonPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
        this.ButtonPanel.Controls.Add(this.OkButton);
        this.ButtonPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
        this.ButtonPanel.Location = new System.Drawing.Point(0, 324);
        this.ButtonPanel.Name = ResourceStrings.GetString2(108136);
        this.ButtonPanel.Size = new System.Drawing.Size(364, 40);
        this.ButtonPanel.TabIndex = 4;
        // 
        // OkButton
        // 
        this.OkButton.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
        this.OkButton.Location = new System.Drawing.Point(272, 8);
        this.OkButton.Margin = new System.Windows.Forms.Padding(8);
        this.OkButton.Name = ResourceStrings.GetString2(108161);
        this.OkButton.Size = new System.Drawing.Size(75, 23);
        this.OkButton.TabIndex = 0;
        this.OkButton.Text = ResourceStrings.GetString2(108172);
        this.OkButton.Click += new System.EventHandler(this.btnOk_Click);
        // 
        // pnlReferenceLabs
        // 
        this.pnlReferenceLabs.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
        this.pnlReferenceLabs.Controls.Add(this.chkReferenceLabs);
        this.pnlReferenceLabs.Dock = System.Windows.Forms.DockStyle.Fill;
        this.pnlReferenceLabs.Location = new System.Drawing.Point(0, 4);
        this.pnlReferenceLabs.Name = ResourceStrings.GetString2(14564);
        this.pnlReferenceLabs.Size = new System.Drawing.Size(364, 320);
        this.pnlReferenceLabs.TabIndex = 5;
        // 
        // chkReferenceLabs
        // 
        this.chkReferenceLabs.CheckOnClick = true;
        this.chkReferenceLabs.Cursor = System.Windows.Forms.Cursors.Default;
        this.chkReferenceLabs.Dock = System.Windows.Forms.DockStyle.Fill;
        this.chkReferenceLabs.Location = new System.Drawing.Point(0, 0);
        this.chkReferenceLabs.Name = ResourceStrings.GetString2(108177);
        this.chkReferenceLabs.Size = new System.Drawing.Size(364, 320);
        this.chkReferenceLabs.TabIndex = 4;
        // 
        // ReferenceLabSelectionForm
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
        this.ClientSize = new System.Drawing.Size(364, 364);
        this.Controls.Add(this.pnlReferenceLabs);
        this.Controls.Add(this.ButtonPanel);
        this.MaximizeBox = false;
        this.Name = ResourceStrings.GetString2(108218);
        this.Text = ResourceStrings.GetString2(108251);
        this.Controls.SetChildIndex(this.ButtonPanel, 0);
        this.Controls.SetChildIndex(this.HeaderPanel, 0);
        this.Controls.SetChildIndex(this.pnlReferenceLabs, 0);
        ((System.ComponentModel.ISupportInitialize)(this.RequiredErrorProvider)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.RecommendedErrorProvider)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.HeaderPanel)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.ButtonPanel)).EndInit();
        this.ButtonPanel.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(this.pnlReferenceLabs)).EndInit();
        this.pnlReferenceLabs.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(this.chkReferenceLabs)).EndInit();
        this.ResumeLayout(false);
    }
}
