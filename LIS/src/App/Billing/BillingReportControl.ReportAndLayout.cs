/*
 * Handles the billing report control's toolbar and panel events and persists its grid layout.
 * Running a report either hands callbackParams to parametersChangedAction, when one is set, or
 * prints through Engine, with the print button disabled while the call runs. Layouts move as byte
 * arrays between the grid view and the layout combo box's events by way of memory streams.
 * Disposal releases components and Engine and clears both search field references.
 */
namespace App.Billing;
using System;
using System.ComponentModel;
using System.IO;
using System.Linq.Expressions;
using DevExpress.Data.Filtering;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using LIS.Express.Controls;

internal partial class BillingReportControl : XtraUserControl {
/// <summary> 
/// Clean up any resources being used.
/// </summary>
/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
protected override void Dispose(bool disposing)
{
    if (disposing)
    {
        components?.Dispose();
        Engine?.Dispose();
        ControlFieldSearchLeft = null;
        ControlFieldSearchRight = null;
    }
    base.Dispose(disposing);
}

    private void CenterButtons(object sender, EventArgs e)
    {
        int center = this.buttonPanel.Height / 2;
        // Puts the export button's bottom 2 pixels above the panel's midpoint and the cancel
        // button's top 2 pixels below it; a 60-pixel panel gives center 30, so cancel's top is 32.
        exportButton.Top = center - 2 - exportButton.Height;
        cancelButton.Top = center + 2;
    }

private void RunReport(object sender, ItemClickEventArgs e)
{
    printButton.Enabled = false;
    // A set callback replaces printing entirely, so Engine is not called on this path.
    if (parametersChangedAction != null)
    {
        this.parametersChangedAction(callbackParams);
        printButton.Enabled = true;
        return;
    }

    Engine.PrintReport(this.ParentForm, this.ReportType, this.ReportFormat, this.OtherReportParams, false);
    printButton.Enabled = true;
}

private void OpenEngine(object sender, ItemClickEventArgs e)
{
    var engine = this.Engine;
    if (null != engine)
    {
        engine.ToggleGrouping(true);
    }
}

private void HandleReset(object sender, EventArgs e)
{
    if (null != cancelled)
    {
        cancelled();
    }
}

private void ClearSortAndReset(object sender, ItemClickEventArgs e)
{
    gridView.ClearSorting();
    this.Engine.CollapseAll();
}

private void HandleRefresh(object sender, EventArgs e)
{
    ApplyStatusFilter();
}

protected virtual void OnChanged()
{
    // Copying to a local keeps the handler from turning null between the check and the call.
    var handler = changeHandler;
    if (null != handler)
    {
        handler(this, EventArgs.Empty);
    }
}

public bool RunEnabled
{
    get
    {
        return this.printButton.Enabled;
    }

    set
    {
        printButton.Enabled = value;
    }
}

[DefaultValue(true)]
public bool GroupPanelVisible
{
    get
    {
        return this.gridView.OptionsView.ShowGroupPanel;
    }

    set
    {
        gridView.OptionsView.ShowGroupPanel = value;
    }
}

public void ApplyColumnFilter<T, TProperty>(Expression<Func<T, TProperty>> propertyLambda, CriteriaOperator filterColumnCriteria)
{
    // The lambda resolves to a column name; if no grid column has that name, the existing filters
    // stay untouched.
    string propertyName = ExpressionHelper.GetExpressionPath(propertyLambda);
    GridColumn column = gridView.Columns[propertyName];
    if (null == column)
    {
        return;
    }

    column.FilterInfo = new ColumnFilterInfo(filterColumnCriteria);
}

private void RestoreLayout(object sender, global::LIS.Express.Controls.ExpressCustomLayoutComBox.LayoutEventArgs e)
{
    using (var stream = new MemoryStream())
    {
        stream.Write(e.Layout, 0, e.Layout.Length);
        // Writing leaves the position at the end, so the stream is rewound before the grid reads
        // from it.
        stream.Seek(0, System.IO.SeekOrigin.Begin);
        this.gridView.RestoreLayoutFromStream(stream);
    }
}

private void OnLayoutRequested(object sender, global::LIS.Express.Controls.ExpressCustomLayoutComBox.LayoutEventArgs e)
{
    e.Layout = SaveLayout();
}

private byte[] SaveLayout()
{
    var stream = new MemoryStream();
    gridView.SaveLayoutToStream(stream);
    // ToArray returns the full contents whatever the stream's current position.
    return stream.ToArray();
}
}
