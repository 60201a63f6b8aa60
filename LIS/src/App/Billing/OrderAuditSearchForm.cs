/*
 * Lists order audits limited to orders with at least one test whose result type is 128, and opens
 * their result-audit details. On a details click, the user is warned if no row is selected;
 * otherwise the distinct ids from GetDistinctIds are collected. A locked splash stays up while the
 * details grid is built, and that grid is then shown as a tracked modal dialog.
 */
using System;
using System.Linq;
using System.Linq.Expressions;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraSplashScreen;
using MIVITIX.Core.DataTransferObjects.Audit;

namespace App.Billing;

[AreaAttribute(typeof(ResourceEntry48))]
internal class OrderAuditSearchForm : ResultOrderAuditForm2
{
    private System.ComponentModel.IContainer components;

    public OrderAuditSearchForm() => Text = ResourceStrings.GetString2(253740);

    protected override void OnShowDetailsClick(object itemCaption, ItemClickEventArgs e)
    {
        if (!grid.HasSelectedItems(false))
        {
            MessageDialogs.ShowMessage(
                LIS.Properties.Resources.AuditDetailsAlertNoDataRowSelected,
                ReviewStage.Draft,
                MessageBoxButtons.OK,
                "",
                this,
                Array.Empty<object>());

            return;
        }

        var selectedOrderIds = GetDistinctIds();

        // An empty id set returns before the splash is shown, so no splash is left open.
        if (!selectedOrderIds.Any()) return;

        SplashHelper.ShowSplashForm(
            this,
            true,
            true,
            ResourceStrings.GetString2(14725),
            ResourceStrings.GetString2(159683),
            false,
            false,
            ParentFormState.Locked
        );

        // The filter captures selectedOrderIds, so the grid loads only entries of those orders.
        // The using disposes the form once the dialog closes.
        using var resultAuditForm = new ResultAuditGridForm(
            _ => selectedOrderIds.Contains(_.OrderId)
        );

        SplashHelper.CloseSplash(true);
        WinFormsHelpers.ShowDialogTracked(resultAuditForm, this);
    }

    protected override Expression<Func<ResultOrderAuditDTO, bool>>
        BuildTestFilterExpression() =>
        orderAuditDTO =>
            orderAuditDTO.Tests.Any(
                _ => (int)_.ResultType == 128
            );
}
