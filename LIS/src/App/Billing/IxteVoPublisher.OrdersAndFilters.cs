/*
 * Backs an order-publishing grid form: it sets up the filter controls, loads a filtered query of
 * order views into the report grid, and turns grid items on or off according to the current
 * selection. LoadIxtevoOrders creates the order service, caches per-client publisher settings in
 * publisherSettings, loads the grid, wires the refresh events and then calls ValidateSelection so
 * item states match the starting selection. Both GetPublishModeText overloads read that cache, so
 * they need LoadIxtevoOrders to have run first. The two item-click handlers show a locked splash,
 * open a modal dialog for the selected orders and then rebuild the grid summary.
 */
using DevExpress.XtraBars;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraSplashScreen;
using MIVITIX.Core.BusinessLogic.Services.Vendors.IxteVo;
using MIVITIX.Core.BusinessLogic.Utils;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Clients;
using MIVITIX.Core.DataTransferObjects.Vendors.IxteVo;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Patients;
using MIVITIX.Core.Domain.Data.Views;
using MIVITIX.Core.Shared.Enums;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace App.Billing
{
    internal partial class IxteVoPublisher : GridForm
    {
        #region FilterInitialization
        /// <summary>
        /// Keeps a unit in the second filter panel only when any integration peer of its client has
        /// the given code.
        /// </summary>
        private void ApplyUnitIntegrationFilter()
        {
            // Resolved once and captured by the Filter lambda, rather than looked up again for
            // each unit.
            string integrationCode = ResourceStrings.GetString2(162440);
            UnitRelation unitRelation = new UnitRelation
            {
                ListIds = new List<int>(),
                Filter = unit => unit.Client.IntegrationPeers.Any(peer => peer.IntegrationPeer.Code == integrationCode)
            };

            FilterPanelTwo
                .SetSource<UnitDTO, UnitEditForm>(unitRelation, ResourceStrings.GetString2(162451), DelegateCache.Instance.SortUnitsByCode)
                .Configure<UnitDTO>(DelegateCache.Instance.OrderUnitsByCodeThenName);
            // Runs after SetSource and Configure so the panel lays out the new source and
            // ordering.
            FilterPanelTwo.RefreshLayout();
            FilterPanelTwo.Enabled = true;
            FilterPanelTwo.ShowRequiredMark = false;
            FilterPanelTwo.ShowCheckPanel = false;
        }

        private void LoadIxtevoOrders()
        {
            orderIxtevoServices = providerService.Create<OrderIxtevoServices>();

            // With no viewFilter the full entity query is used; otherwise the predicate is
            // composed onto it.
            IQueryable<vwOrderIxtevo> orders = viewFilter == null
                ? orderIxtevoServices.GetAllEntities()
                : orderIxtevoServices.GetAllEntities().Where(viewFilter);

            // Keyed by client id and read by GetPublishModeText; a client with no entry gets an
            // empty mode text.
            publisherSettings = orderIxtevoServices.GetResultIxtevoPublisherSettingByClient();

            // The order query reaches the editor setup through the LoadClosure instance rather
            // than through a field.
            LoadGrid<vwOrderIxtevo, OrderIxtevoViewDTO>(DelegateCache.Instance.PassThroughIxtevoQuery, new LoadClosure { Owner = this, Orders = orders }.ConfigureEditor, null, false, true);
            Content.Reload();

            reportGrid.ApplyItemAvailability(true, new string[] { ResourceStrings.GetString2(162462), ResourceStrings.GetString2(162485) });
            reportGrid.PrintRequested += new BillingSummaryPanel.GridEventHandler(OrdersChanged);
            commandBar.SearchClickCompleted += new DataChangedHandler2(RefreshClick);

            // Sets item availability for the selection the freshly loaded grid starts with.
            ValidateSelection();
        }

        private void PopulatePriorityItems()
        {
            priorityFilterEdit.Properties.CharacterCasing = CharacterCasing.Upper;
            foreach (OrderPriority priority in Enum.GetValues(typeof(OrderPriority)))
            {
                // Only display text is added here, whereas the status items below also carry the
                // enum value.
                priorityFilterEdit.Properties.Items.Add(new CheckedListBoxItem(EnumHelper.ValueToString<OrderPriority>(priority, true)));
            }
        }

        private void PopulateStatusItems()
        {
            IEnumerable<OrderStatus> statuses = Enum.GetValues(typeof(OrderStatus)).Cast<OrderStatus>();
            // Statuses rejected by IsValidStatus are never offered as choices.
            foreach (OrderStatus status in statuses.Where(DelegateCache.Instance.IsValidStatus))
            {
                physicianComboBox.Properties.Items.Add(new CheckedListBoxItem(status, EnumHelper.ValueToString<OrderStatus>(status, true)));
            }
        }
        #endregion FilterInitialization

        #region Selection
        /// <summary>
        /// Applies three availability groups: the first needs at least one selected order, the
        /// second exactly one, and the last is on only when no selected order is publishable. With
        /// two selected orders, one of them publishable, the first group is on and the other two
        /// are off; with nothing selected, only the first two groups are off.
        /// </summary>
        private void ValidateSelection()
        {
            List<OrderIxtevoViewDTO> selected = GetSelectedOrders().ToList();

            reportGrid.ApplyItemAvailability(selected.Count > 0, new string[]
            {
                ResourceStrings.GetString2(162518),
                ResourceStrings.GetString2(160034),
                ResourceStrings.GetString2(160009),
                ResourceStrings.GetString2(162561),
                ResourceStrings.GetString2(162602)
            });
            reportGrid.ApplyItemAvailability(selected.Count == 1, new string[]
            {
                ResourceStrings.GetString2(162639),
                ResourceStrings.GetString2(162674)
            });
            reportGrid.ApplyItemAvailability(!selected.Any(IsPublishableOrder), new string[]
            {
                ResourceStrings.GetString2(162723)
            });
        }

        private void RefreshResults()
        {
            reportGrid.RebuildGridSummary();
        }
        #endregion Selection

        #region PublishMode
        /// <summary>
        /// Gives an empty string when the order's client has no cached setting; otherwise one text
        /// when UseOnlyFinalResults is false and another when it is true.
        /// </summary>
        private string GetPublishModeText(OrderIxtevoViewDTO order)
        {
            IxtevoPublisherSettingDTO setting;
            if (!publisherSettings.TryGetValue(order.ClientId, out setting))
            {
                return string.Empty;
            }
            if (!setting.UseOnlyFinalResults)
            {
                return ResourceStrings.GetString2(162768);
            }
            return ResourceStrings.GetString2(162787);
        }

        /// <summary>
        /// Same lookup as the order overload, taking the client id directly.
        /// </summary>
        private string GetPublishModeText(int clientId)
        {
            IxtevoPublisherSettingDTO setting;
            if (!publisherSettings.TryGetValue(clientId, out setting))
            {
                return string.Empty;
            }
            if (!setting.UseOnlyFinalResults)
            {
                return ResourceStrings.GetString2(162768);
            }
            return ResourceStrings.GetString2(162787);
        }
        #endregion PublishMode

        #region Item Events
        private void OnEditPatientItemClicked(object sender, ItemClickEventArgs e)
        {
            List<OrderIxtevoViewDTO> selected = GetSelectedOrders().ToList();
            if (!selected.Any())
            {
                return;
            }

            SplashHelper.ShowSplashForm(reportGrid.Options, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(162808), false, false, ParentFormState.Locked);

            // Distinct ids, so three selected orders for two patients open the form filtered to
            // two patients.
            List<int> ids = selected.Select(DelegateCache.Instance.GetPatientId).Distinct().ToList();
            using (PatientForm form = new PatientForm(patient => ids.Contains(patient.Id)))
            {
                // The splash is closed only after the form is constructed, so it stays up while
                // the form is being built.
                SplashHelper.CloseSplash(true);
                WinFormsHelpers.ShowDialogTracked(form, reportGrid.Options);
                if (form.Updated)
                {
                    // The summary is rebuilt only when the patient form reports an update.
                    RefreshResults();
                }
            }
        }

        private void OnBulkUpdateItemClicked(object sender, ItemClickEventArgs e)
        {
            List<OrderIxtevoViewDTO> selected = GetSelectedOrders().ToList();
            if (!selected.Any())
            {
                return;
            }

            SplashHelper.ShowSplashForm(reportGrid.Options, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(162847), false, false, ParentFormState.Locked);

            // Passes the record ids of every selected order; the configurator is disposed when the
            // dialog closes.
            using (OrderResultGridConfigurator configurator = OrderResultGridConfigurator.CreateForOrderIds(selected.Select(DelegateCache.Instance.GetRecordId).ToList()))
            {
                SplashHelper.CloseSplash(true);
                WinFormsHelpers.ShowDialogTracked(configurator, reportGrid.Options);
                // Unlike the patient edit, the summary is rebuilt after every bulk-update dialog,
                // whatever its outcome.
                RefreshResults();
            }
        }
        #endregion Item Events
    }
}
