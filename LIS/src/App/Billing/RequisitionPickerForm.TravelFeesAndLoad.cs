/*
 * Adds one travel fee to every selected requisition and loads requisition picker rows by id,
 * running each service call on a thread pool thread. Each call's inputs and service go into a
 * small private holder class, and its delegate runs through Task.Run. A splash form locks the
 * parent form during the fee save. A separate class carries three date-range selector
 * configurations.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using DevExpress.XtraSplashScreen;
using LIS.Express.Controls.ExpressDate;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.Billing;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry.Requisitions;
using MIVITIX.Core.DataTransferObjects.Billing.TravelFees;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Requisitions;
using MIVITIX.LIS.Environment;

namespace App.Billing
{
    internal partial class RequisitionPickerForm : ScannerForm
    {
        /// <summary>
        /// Billing units come from args.Code and the fee id from args.Count, so the raising code
        /// must fill those two fields that way.
        /// </summary>
        private async Task HandleRowSelected(StatusEventArgs args)
        {
            InitialiseContext context = new InitialiseContext();
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), LIS.Properties.Resources.SavingChanges, false, true, ParentFormState.Locked);
            // ToList copies the selected ids into a new list on the UI thread before the
            // background work starts.
            context.RequisitionIds = SelectedIds.GetRowIds().ToList();
            int billingUnits = args.Code;
            int travelFeeId = args.Count;
            context.TravelFeeRequisitions = new List<M2MBillingTravelFeeRequisitionDTO>()
            {
                new M2MBillingTravelFeeRequisitionDTO()
                {
                    TravelFeeId = travelFeeId,
                    BillingUnits = billingUnits
                }
            };
            context.TravelFeeService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<TravelFeeService>();
            // The service is disposed only after the awaited Task.Run finishes, so the background
            // call never uses a disposed service.
            using (context.TravelFeeService)
            {
                await Task.Run(context.AddTravelFees);
            }
            // This runs only after the fee save has finished, so the parent form stays locked for
            // the whole save.
            SplashHelper.CloseSplash(true);
        }

        /// <summary>
        /// After the background load, SetPickerItems runs on the context captured by the await.
        /// </summary>
        private async void LoadRequisitionPickers(IList<int> requisitionIds)
        {
            PickerByIdsLoader loader = new PickerByIdsLoader();
            loader.RequisitionIds = requisitionIds;
            loader.RequisitionService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<RequisitionService>();
            IList<RequisitionPickerDTO> source;
            using (loader.RequisitionService)
            {
                source = await Task.Run<List<RequisitionPickerDTO>>(() => loader.LoadPickerRequisitionsByIds());
            }
            SetPickerItems(source);
        }

        /// <summary>
        /// Holds the ids, fee entries and service that AddTravelFees reads on the background
        /// thread; all three must be set before it runs.
        /// </summary>
        private sealed class InitialiseContext
        {
            public List<int> RequisitionIds;

            public List<M2MBillingTravelFeeRequisitionDTO> TravelFeeRequisitions;

            public TravelFeeService TravelFeeService;

            /// <summary>
            /// The one fee entry goes to every selected requisition.
            /// </summary>
            internal void AddTravelFees()
            {
                TravelFeeService.AddTravelFeeMultipleRequisitions(RequisitionIds, TravelFeeRequisitions);
            }
        }

        /// <summary>
        /// Both fields must be set before LoadPickerRequisitionsByIds runs, which copies the
        /// service's results into a new list.
        /// </summary>
        private sealed class PickerByIdsLoader
        {
            public IList<int> RequisitionIds;

            public RequisitionService RequisitionService;

            internal List<RequisitionPickerDTO> LoadPickerRequisitionsByIds()
            {
                return RequisitionService.GetPickerRequisitionByIds(RequisitionIds).ToList();
            }
        }
    }
}

namespace LIS.Express.Forms.Orders
{
  /// <summary>
  /// Each property is a plain get and set with no checks, so an unassigned configuration stays
  /// null.
  /// </summary>
  public class DateTimeArgs
  {
    private DateRangeSelectorConfiguration orderDateConfiguration;
    private DateRangeSelectorConfiguration collectionDateConfiguration;
    private DateRangeSelectorConfiguration receivedDateConfiguration;

    public DateTimeArgs()
    {
    }

    public DateRangeSelectorConfiguration OrderDateConfiguration
    {
      get
      {
        return this.orderDateConfiguration;
      }
      set
      {
        this.orderDateConfiguration = value;
      }
    }

    public DateRangeSelectorConfiguration CollectionDateConfiguration
    {
      get
      {
        return this.collectionDateConfiguration;
      }
      set
      {
        this.collectionDateConfiguration = value;
      }
    }

    public DateRangeSelectorConfiguration ReceivedDateConfiguration
    {
      get
      {
        return this.receivedDateConfiguration;
      }
      set
      {
        this.receivedDateConfiguration = value;
      }
    }
  }
}
