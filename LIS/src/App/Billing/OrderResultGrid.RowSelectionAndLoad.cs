using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using DevExpress.XtraSplashScreen;
using LIS.Express.Core.ExpressGridEditEntity;
using MIVITIX.Core.DataTransferObjects.Results.Inquiry;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Clients;
using MIVITIX.Core.Domain.Data.Entities.Transmissions;
using MIVITIX.Core.Domain.Data.Entities.Transmissions.TransmissionItems;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.Core.Domain.Data.Extensions;
using MIVITIX.Core.Shared.Extensions;
using MIVITIX.Core.Shared.Utils;

namespace App.Billing
{
    internal partial class OrderResultGrid
    {
        private int selectionRequestVersion;

        /// <summary>
        /// The status column's filter dropdown offers every order status, not only the ones in
        /// loaded rows (as OrderResultGridConfigurator.RegisterStatusValues). Add throws if the
        /// field is registered twice, so this runs once per instance.
        /// </summary>
        private void RegisterStatusColumnGetter()
        {
            columnValueGetters.Add(
                TypeUtils.GetPropertyName((OrderDTO order) => order.Status),
                DelegateCache.Instance.GetOrderStatusValues);
        }

        /// <summary>
        /// Null and empty comments both show nothing; any other comment shows the same fixed label,
        /// not the comment itself (as OrderResultGridConfigurator.GetOrderCommentText).
        /// </summary>
        private string GetOrderCommentText(string comment)
        {
            if (string.IsNullOrEmpty(comment))
            {
                return string.Empty;
            }

            return LIS.Properties.Resources.ResultEntryOrderComment;
        }

        /// <summary>
        /// Queues the orders for loading ahead of the others (as the virtual grid's row loading
        /// does), so an order edited elsewhere is read again and shown with its current data.
        /// </summary>
        private Task AddToLoadAsync(IList<int> orderIds)
        {
            return orderLoader.AddToLoadWithPriority(orderIds, cancellation.Token);
        }

        /// <summary>
        /// Main order grid selection: orders not loaded yet (no Code) are loaded first, highest id
        /// first, behind the wait screen; then the order actions are shown for the selection and
        /// the result pages are filled from the selected orders, or emptied when none is selected
        /// (as ReportTransmitter.OnRowSelected does for its order grid).
        /// </summary>
        private async void OnRowSelectedAsync(object sender, RowselectedEventArgs e)
        {
            var hasSelection = e.RowCount > 0;
            var version = ++selectionRequestVersion;
            var selectedItems = (e.ListDto ?? Enumerable.Empty<MIVITIX.Core.DataTransferObjects.LISDTO>()).Cast<OrderDTO>().ToList();
            var nonLoadedOrders = selectedItems.Where(x => x.Code == null).Select(x => x.Id).OrderByDescending(x => x).ToList();

            if (nonLoadedOrders.Any())
            {
                SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(394171), false, false, ParentFormState.Unlocked);
                await orderLoader.AddToLoadWithPriority(nonLoadedOrders, cancellation.Token);
                SplashHelper.CloseSplash(true);
                if (version != selectionRequestVersion)
                    return;
            }

            ValidateOrders(hasSelection, e.RowCount == 1, selectedItems);

            if (hasSelection)
                PopulateResultPages(selectedItems);
            else
                ClearPages();
        }
            /// <summary>
        /// Builds the report transmissions of one send (TrySendTransmission): one per destination,
        /// all sharing the same items, creation date and clients (as
        /// OrderResultGridConfigurator.TransmissionBuildState).
        /// </summary>
        private sealed class ReportTransmissionBuilder
        {
            public TransmissionItems Items;
            public List<Client> Clients;
            public Dictionary<int, Destination> DestinationsById;
            public System.DateTime CreationDate;

            /// <summary>
            /// A destination found in DestinationsById by Id is used as the known entity;
            /// otherwise the target is built from the destination's type and value.
            /// </summary>
            internal ReportTransmission Build(Destination destination)
            {
                TransmissionTarget target = DestinationsById.TryGetValue(destination.Id, out Destination knownDestination) ? new TransmissionTarget(knownDestination) : new TransmissionTarget(destination.Type, destination.GetValue());
                return new ReportTransmission(ReportTypeEnum.PatientReportResult, target, Items)
                {
                    CreationDate = CreationDate,
                    FileMetadata = new List<TransmissionFileMetadata>(),
                    Scope = TransmissionScope.Automatic,
                    Clients = Clients
                };
            }
        }

        /// <summary>
        /// Reloads the orders selected in the main grid: they are queued ahead of the others and
        /// the loader shows them again when read (as ReportTransmitter's refresh reloads its
        /// selected orders).
        /// </summary>
        private Task LoadGridsAsync()
        {
            return AddToLoadAsync(mainGridLoader.GetRowIds().ToList());
        }
    }
}
