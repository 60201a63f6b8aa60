/*
 * Sets up the bill type grid and saves changes for the selected or given bill type.
 * PopulateBillTypeGrid binds the bill type rows with Code, Name and StatusFormatted columns and
 * restricts them by an id filter. Each save method returns early when no row is selected. It then
 * either writes description and comments through a bill type service or hands off to the payer,
 * travel fee or required-info routines.
 */
using DevExpress.XtraSplashScreen;
using LIS.Express.Core.GridEntity2.Enum;
using LIS.Properties;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.Billing;
using MIVITIX.Core.DataTransferObjects.Billing;
using MIVITIX.Core.Domain.Data.Entities.Billing;
using MIVITIX.LIS.Environment;
using System.Linq;
using System.Threading.Tasks;

namespace App.Billing
{
    internal partial class BillTypeEditor : GridForm
    {
        private sealed partial class BillTypeGridClosure
        {
            internal void PopulateBillTypeGrid(EntityGrid<BillingBillType, BillTypeDTO> query)
            {
                // Each ConfigureColumn call chains on the builder returned by the one before it,
                // so the columns are added in the order Code, Name, Status.
                var grid = query.BindRows(this.BillTypes, this.Projection, GridDataSourceType.FeedBack)
                    .WithMultiSelect(true);

                var textBoxCode = grid
                    .ConfigureColumn<string>(
                        a => a.Code
                        , BillTypeGridHandlers.Instance.SetBillTypeAutoSizeB
                        , null, null, null, false, Priority2.None, null, false
                    );

                var textBoxName = textBoxCode
                    .ConfigureColumn<string>(
                        a => a.Name
                        , null, null, null, null, false, Priority2.None, null, false
                    );

                var listWithStatus = textBoxName
                    .ConfigureColumn<string>(
                        a => a.StatusFormatted
                        , BillTypeGridHandlers.Instance.SetColumnCaptionB
                        , null, null, null, false, Priority2.None, null, false
                    );

                // Keeps only the rows whose Id is in the Ids of c50abcbd1abb5bf767d7d5b8bfedaf1c1.
                var listWithBillTypeId = listWithStatus
                    .WithFilter(b => this.c50abcbd1abb5bf767d7d5b8bfedaf1c1.Ids.Contains(b.Id));
            }
        }

        private async void SaveSelectedComments()
        {
            if (!this.SelectedId.HasValue)
                return;

            // The splash is shown before the try, so the finally block closes it even if creating
            // the service or updating throws.
            SplashHelper.ShowSplashForm(this, true, true, "Saving changes", Resources.SavingChanges, false, true, ParentFormState.Unlocked);
            try
            {
                // The update is awaited inside the using block, so the service is disposed only
                // after it finishes.
                using (var billTypeService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<BillTypeService>())
                {
                    // Only Id, Description and Comments are set, and the two text values are read
                    // from the grid's current field values.
                    var billType = new BillTypeDTO()
                    {
                        Id = this.SelectedId.Value,
                        Description = this.entityGrid.GetFieldValue("ColumnDescription"),
                        Comments = this.entityGrid.GetFieldValue("ColumnComments")
                    };

                    // Task.Run moves the update off the UI thread while the splash is showing.
                    await Task.Run(() => billTypeService.UpdateComments(billType));
                }
            }
            finally
            {
                SplashHelper.CloseSplash(true);
            }
        }

        private async void PersistSelectedBillType()
        {
            if (!this.SelectedId.HasValue)
                return;

            await this.EditPayersAsync(this.SelectedId.Value, true, true);
        }

        private async void SaveSelectedBillType()
        {
            if (!this.SelectedId.HasValue)
                return;

            await this.EditTravelFeesAsync(this.SelectedId.Value, true);
        }

        private async void SyncBillType(BillingBillType entity)
        {
            // Required info is saved first, then travel fees, and payers last.
            await this.SaveRequiredInfoAsync(entity.Id);
            await this.EditTravelFeesAsync(entity.Id, false);
            // For example, with MultiplePayer true and AllPayers false the payers are edited; if
            // AllPayers is true, this step is skipped.
            if (entity.MultiplePayer && !entity.AllPayers)
                await this.EditPayersAsync(entity.Id, false, false);
        }

        private async void ReloadBillType(BillingBillType entity)
        {
            await this.SaveRequiredInfoAsync(entity.Id);
        }
    }
}
