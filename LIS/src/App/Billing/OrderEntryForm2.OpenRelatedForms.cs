/*
 * Opens order-related windows and runs billing steps for the orders selected in this form's grid.
 * Most methods follow one sequence: collect the selected order ids, and sometimes the checked ids
 * of WorksheetGrid and TestGrid, show a splash, await an async factory for the form, close the
 * splash, show it as a tracked dialog, refresh the view, then dispose the form in a finally block.
 * CreateChargesAndWaive instead runs two billing steps in order on background threads, and
 * ExportBillingHl7 hands off to HL7ExportFormAll.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using DevExpress.XtraSplashScreen;
using MIVITIX.Core.Shared.Enums;

namespace App.Billing;

internal partial class OrderEntryForm2 : GridForm
{
    protected async void OpenMicrobiologyResultsGrid(EventArgs e)
    {
        // ToList captures the selected orders at click time, and Select then lazily projects their
        // ids from that fixed list.
        var nonSaveOrders = GetSelectedOrders().ToList().Select(x => x.Id);
        var nonSaveExists = WorksheetGrid.CheckedIds.ToList();
        var saveExists = TestGrid.CheckedIds.ToList();
        SplashHelper.ShowSplashForm(reportGrid.Options, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);
        // Awaiting the factory keeps the UI responsive while the form loads, and the rest of the
        // method resumes on the UI thread.
        var res = await MicrobiologyResultsGrid.CreateAsync(nonSaveOrders, nonSaveExists, saveExists, SelectionOptions.None);
        try
        {
            // The splash must close first, because ShowDialogTracked does not return until the
            // user closes the dialog.
            SplashHelper.CloseSplash(true);
            WinFormsHelpers.ShowDialogTracked(res, reportGrid.Options);
            // RefreshView runs only after the dialog returns, so any changes made there are
            // reloaded into the grid.
            RefreshView();
        }
        finally
        {
            // The null check skips disposal when the factory returned no form.
            if (res != null)
                res.Dispose();
        }
    }

    protected async void OpenMicrobiologyResultForm(EventArgs e)
    {
        var nonSaveOrders = GetSelectedOrders().ToList().Select(x => x.Id);
        SplashHelper.ShowSplashForm(reportGrid.Options, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);
        var res = await MicrobiologyResultForm.CreateFormAsync(nonSaveOrders);
        try
        {
            SplashHelper.CloseSplash(true);
            WinFormsHelpers.ShowDialogTracked(res, reportGrid.Options);
            RefreshView();
        }
        finally
        {
            if (res != null)
                res.Dispose();
        }
    }

    protected async void CreateChargesAndWaive(EventArgs e)
    {
        // The ids are materialized into a list because one BillingContext serves both background
        // steps.
        var nonSaveOrders = GetSelectedOrders().ToList().Select(x => x.Id).ToList();
        SplashHelper.ShowSplashForm(reportGrid.Options, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);
        var billing = new BillingContext { orderIds = nonSaveOrders };
        var task = Task.Run(() => billing.CreateCharges());
        await task;
        // WaiveOrders starts only after CreateCharges has finished, so waiving sees the charges
        // that were just created.
        var task2 = Task.Run(() => billing.WaiveOrders());
        await task2;
        SplashHelper.CloseSplash(true);
        RefreshView();
    }

    protected async void OpenAdditionalFees(EventArgs e)
    {
        var nonSaveOrders = GetSelectedOrders().ToList().Select(x => x.Id);
        var nonSaveExists = WorksheetGrid.CheckedIds.ToList();
        var saveExists = TestGrid.CheckedIds.ToList();
        SplashHelper.ShowSplashForm(reportGrid.Options, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);
        var res = await AdditionalFeesForm.CreateAsync(nonSaveOrders, nonSaveExists, saveExists, SelectionOptions.None);
        try
        {
            SplashHelper.CloseSplash(true);
            WinFormsHelpers.ShowDialogTracked(res, reportGrid.Options);
            RefreshView();
        }
        finally
        {
            if (res != null)
                res.Dispose();
        }
    }

    protected async void OpenPathologyResultRelease(EventArgs e)
    {
        var nonSaveOrders = GetSelectedOrders().ToList().Select(x => x.Id);
        SplashHelper.ShowSplashForm(reportGrid.Options, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);
        var res = await PathologyResultReleaseForm.CreateAsync(nonSaveOrders);
        try
        {
            SplashHelper.CloseSplash(true);
            WinFormsHelpers.ShowDialogTracked(res, reportGrid.Options);
            RefreshView();
        }
        finally
        {
            if (res != null)
                res.Dispose();
        }
    }

    protected async void ExportBillingHl7(EventArgs e)
    {
        // The billing export type selects which HL7 export HL7ExportFormAll produces.
        await HL7ExportFormAll(HL7ExportType.Billing);
    }
}
