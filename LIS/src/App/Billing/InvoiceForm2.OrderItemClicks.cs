/*
 * Handles the invoice form's menu commands that change the orders behind the selected grid rows:
 * patient addresses, ordering physicians, additional fees and editing one order. Each handler
 * gathers ids from the grid, runs a modal dialog or workflow, then refreshes the grid. In Update
 * status it reloads the current invoice; otherwise it reruns rules or reloads only the affected
 * invoices. Splash screens cover the slow steps and are closed after each awaited step.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraSplashScreen;
using LIS.Express.Forms.Billing.Enums;
using LIS.Express.Forms.Orders.Enums;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;

namespace App.Billing
{
    internal partial class InvoiceForm2 : ScannerForm
    {
        public async void EditPatientAddressesItemClick(object sender, ItemClickEventArgs e)
        {
            var rows = invoices.GetRows();

            // True only when every row shares one ClientId: clients 5, 5, 5 give one group (true),
            // while 5, 5, 7 give two (false); zero rows give zero groups (false).
            var singleClient = rows.GroupBy(r => new { r.ClientId }).Count() == 1;
            // Holds one entry per row, so a patient with several rows appears more than once.
            var patientIds = rows.Select(r => r.PatientID).ToArray();

            using var selection = new PatientAddressForm( patientIds, singleClient );

            if ( WinFormsHelpers.ShowDialogTracked( selection, this ) == DialogResult.OK )
            {
                // Rows are re-read after the dialog closes; the query is lazy and only runs when
                // RunRulesAsync enumerates it in the non-Update branch.
                var ids = invoices.GetRows().Where( r => patientIds.Contains( r.PatientID ) ).Select( r => r.Id );

                // In Update status the whole current invoice is reloaded instead of rerunning
                // rules on the matching rows.
                if ( this.formStatus == InvoiceFormStatus.Update )
                {
                    SplashHelper.ShowSplashForm( this, true, true, ResourceStrings.GetString2( 14725 ), null, false, false, ParentFormState.Unlocked );

                    await LoadCurrentInvoiceAsync();

                    SplashHelper.CloseSplash( true );
                }
                else
                {
                    SplashHelper.ShowSplashForm( this, true, true, ResourceStrings.GetString2( 14725 ), null, false, false, ParentFormState.Unlocked );

                    await RunRulesAsync( ids, true );

                    // Once rules have recalculated the rows, the row selection and the charge
                    // editor are reset.
                    this.invoiceEditEntity.UnSelectAllRow();

                    this.chargeEditEntity.Clear();

                    SplashHelper.CloseSplash( true );
                }


            }
        }

        private async void AssignPhysiciansItemClick( object sender, ItemClickEventArgs e )
        {
            var selectedIds = invoices.GetRowIds();

            // One array snapshot feeds both the service update and the later reload, so both use
            // the same orders.
            var orderIds = selectedIds.ToArray();

            SplashHelper.ShowSplashForm( this, true, true, ResourceStrings.GetString2( 14725 ), null, false, false, ParentFormState.Unlocked );

            using var picker = new PhysicianGridForm();

            // The splash covers only building the picker and is closed before the modal dialog
            // opens.
            SplashHelper.CloseSplash( true );

            if ( WinFormsHelpers.ShowDialogTracked( picker, this ) == DialogResult.OK )
            {
                var physicianIds = picker.GetAllIds().ToList();

                // An empty pick skips the update and the reload.
                if ( physicianIds
                   .Any() )
                {
                    SplashHelper.ShowSplashForm( this, true, true, ResourceStrings.GetString2( 14725 ), null, false, false, ParentFormState.Unlocked );

                    // Runs off the UI thread; each order ends up with exactly the picked
                    // physicians.
                    await Task.Run(() => {
                        using (var physicianService = MIVITIX.LIS.Environment.GlobalConfiguration.Current.Services.Get<MIVITIX.Core.BusinessLogic.Interfaces.IProviderService>().Create<MIVITIX.Core.BusinessLogic.Services.OrderEntry.PhysicianService>())
                        {
                            physicianService.UpdatePhysicianOrders(orderIds, physicianIds.ToArray());
                        }
                    });

                    // Only the orders that were updated are reloaded.
                    await LoadNewInvoicesAsync( orderIds, false);

                    this.invoiceEditEntity.UnSelectAllRow();

                    this.chargeEditEntity.Clear();

                    SplashHelper.CloseSplash( true );
                }
            }
        }

        private async void AddAdditionalFeeItemClick( object sender, ItemClickEventArgs e )
        {
            var selectedIds = invoices.GetRowIds();

            // These selected row ids are passed both to the fee workflow and to the rules rerun.
            var patientIds = selectedIds.ToList();

            await OrderFeeWorkflow.ApplyAdditionalFeeAsync( patientIds, this );

            // Runs after the fee workflow finishes, with no splash screen.
            await RunRulesAsync( patientIds, true );
        }


        private async void EditOrderItemClick( object sender, ItemClickEventArgs e )
        {
            // Single throws unless exactly one row is returned, so this command needs exactly one
            // row.
            var invoice = invoices.GetRows().Single();

            SplashHelper.ShowSplashForm( this, true, true, ResourceStrings.GetString2( 14725 ), ResourceStrings.GetString2( 397315 ), false, false, ParentFormState.Unlocked );

            using var editor = new OrderRequisitionForm2();

            SplashHelper.CloseSplash( true );

            // Awaited, so the refresh below starts only after the editor finishes.
            await editor.ShowOrder(this, OrderEditSource.Invoice, invoice.Id, true);

            // The current invoice is reloaded only when both conditions hold; otherwise the single
            // edited invoice is handled below.
            if ( this.formStatus == InvoiceFormStatus.Update && this.invoiceId.HasValue )
            {
                SplashHelper.ShowSplashForm( this, true, true, ResourceStrings.GetString2( 14725 ), null, false, false, ParentFormState.Unlocked );

                await LoadCurrentInvoiceAsync();

                SplashHelper.CloseSplash( true );
            }
            else
            {
                var invoiceId = invoice.Id;

                SplashHelper.ShowSplashForm( this, true, true, ResourceStrings.GetString2( 14725 ), null, false, false, ParentFormState.Unlocked );

                // The grid reloads the edited invoice only when this returns true; otherwise it
                // keeps its current rows.
                var canDelete = await WaitForRequisitionStatusAsync( invoiceId );
                if ( canDelete )
                {
                    await LoadSelectedInvoicesAsync( new[] { invoiceId }, false );
                }

                SplashHelper.CloseSplash( true );
            }
        }


    }
}
