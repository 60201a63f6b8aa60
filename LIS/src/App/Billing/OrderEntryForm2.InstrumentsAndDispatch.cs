/*
 * Loads the active instruments into the instrument combo box and marks a set of orders for
 * dispatch retry. Each method runs its service work on a thread-pool task and touches form
 * controls only after the await. The instrument list is sorted by name before it is added, and the
 * retry work is shown behind a splash screen that locks the form.
 */
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.DataTransferObjects.Common;
using MIVITIX.Core.DataTransferObjects.Vendors.Instruments;
using MIVITIX.Core.BusinessLogic.Services.Vendors;
using MIVITIX.Core.Shared.Extensions;
using MIVITIX.LIS.Environment;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraSplashScreen;
using DevExpress.Export.Xl;

namespace App.Billing
{
    internal partial class OrderEntryForm2 : GridForm
    {
        private async void LoadInstruments()
        {
            // The service is disposed in the finally block, whether loading succeeds or throws.
            var instrumentServices = MIVITIX.LIS.Environment.GlobalConfiguration.Current.Services.Get<MIVITIX.Core.BusinessLogic.Interfaces.IProviderService>().Create<MIVITIX.Core.BusinessLogic.Services.Vendors.InstrumentServices>();

            try
            {
                var instruments = await Task.Run(() =>
                    instrumentServices.GetActives()
                );

                foreach (var instrument in instruments.OrderBy(x => x.Name))
                {
                    // The name serves as both value and display text, so instruments with the same
                    // name give duplicate items.
                    this.instrumentComboBox.Properties.Items.Add(
                        new CheckedListBoxItem(
                            instrument.Name,
                            instrument.Name,
                            CheckState.Unchecked));
                }
            }
            finally
            {
                instrumentServices?.Dispose();
            }
        }

        private async Task<bool> MarkForDispatchRetryAsync(IEnumerable<int> orderIds)
        {
            // The splash locks the parent form until CloseSplash runs.
            SplashHelper.ShowSplashForm(this.reportGrid.Options, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(277243), false, false,
                ParentFormState.Locked);

            await Task.Run(() =>
                new DispatchFlagReset { OrderIds = orderIds }.MarkForDispatchRetry());

            SplashHelper.CloseSplash(true);

            // The result is always true once the reset finishes; a failure surfaces as an
            // exception instead.
            return true;
        }

        private static class CellFormats
        {
            /// <summary>
            /// The delegate is shared by every form instance and stays null until assigned.
            /// </summary>
            public static Func<string, XlCellFormatting> CellFormatter;
        }
    }
}
