/*
 * Runs three bulk actions over the orders in the toxicology orders grid: assigning additional
 * fees, adding a travel fee, and blocking the orders' patients with a comment. Each action reads
 * ids from the grid items and does nothing if there are none. Each shows a locking splash while
 * preparing, closes it before a modal dialog, and reopens it while saving. Service calls run
 * through Task.Run on small context objects whose fields the UI thread fills first. The two fee
 * actions call RefreshOrders after a confirmed save; the patient action does not.
 */
namespace App.Billing
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading.Tasks;
    using System.Windows.Forms;
    using DevExpress.XtraSplashScreen;
    using MIVITIX.Core.BusinessLogic.Interfaces;
    using MIVITIX.Core.BusinessLogic.Services.Billing;
    using LIS.Express.Controls;
    using LIS.Properties;
    using MIVITIX.Core.DataTransferObjects.Billing.AdditionalFees;
    using MIVITIX.Core.DataTransferObjects.Billing.TravelFees;
    using MIVITIX.Core.Shared.Enums;
    using MIVITIX.LIS.Environment;
    using MIVITIX.Core.BusinessLogic.Services.OrderEntry.Patients;

    [AreaAttribute(typeof(ResourceEntry46))]
    internal partial class ToxicologyOrderFilters : GridEditForm
    {
        /// <summary>
        /// Cobra la tarifa adicional.
        /// </summary>
        public async void ChargeAditionalFee()
        {
            AdditionalFeeIdsContext idsContext = new AdditionalFeeIdsContext();
            // Ids are read per grid item in grid order, and duplicates are not removed here,
            // unlike the patient ids below.
            idsContext.OrderIds = this.toxicologyOrders.GetItems().Select(DelegateCache.Instance.ReadOrderIdForBilling).ToArray();

            if (idsContext.OrderIds.Any())
            {
                SplashHelper.ShowSplashForm(this.gridEditor.ParentForm, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);
                // The service lives only inside this using block, so the background load and the
                // save must both finish inside it. It is disposed whether the dialog is confirmed
                // or cancelled.
                using (idsContext.AdditionalFeeService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<AditionalFeeService>())
                {
                    AdditionalFeesContext feesContext = new AdditionalFeesContext();
                    feesContext.Context = idsContext;
                    using (RelationDialog relationDialog = new RelationDialog())
                    {
                        feesContext.AdditionalFeeOrders = new List<M2MBillingAdditionalFeeOrderDTO>();
                        // The fee ids the orders already carry are fetched off the UI thread and
                        // handed to the browser as the relation's starting list.
                        AdditionalFeeRelation relation = new AdditionalFeeRelation()
                        {
                            ListIds = feesContext.Context.OrderIds.Any()
                                ? await Task.Run(new Func<List<int>>(feesContext.Context.GetAdditionalFeeIds))
                                : new List<int>()
                        };

                        IRelationEngine feeRelation = relationDialog.ShowBrowserForSource<AditionalFeeDTO, AdditionalFeeForm>(
                            relation,
                            ResourceStrings.GetString2(19044),
                            DelegateCache.Instance.ApplyFeeCodeSort,
                            false);
                        // The splash locks the parent form, so it is closed before the modal
                        // browser is shown.
                        SplashHelper.CloseSplash(true);
                        if (WinFormsHelpers.ShowDialogTracked(relationDialog, this.gridEditor.ParentForm) != DialogResult.OK)
                        {
                            // Cancelling leaves the orders untouched and skips RefreshOrders,
                            // while the using blocks still dispose the dialog and the service.
                            return;
                        }

                        SplashHelper.ShowSplashForm(this.gridEditor.ParentForm, true, true, ResourceStrings.GetString2(14725), Resources.SavingChanges, false, false, ParentFormState.Locked);
                        // Whatever the browser engine holds after confirmation is taken as the
                        // full fee set for every selected order. An empty selection gives an empty
                        // list, which is still sent.
                        feesContext.AdditionalFeeOrders = feeRelation.GetAll().Cast<AditionalFeeDTO>().Select(DelegateCache.Instance.ToAdditionalFeeOrder).ToList();
                        // The save reuses idsContext.AdditionalFeeService through
                        // feesContext.Context, which is why it runs before the outer using
                        // disposes that service.
                        await Task.Run(new Action(feesContext.UpdateAdditionalFees));
                        SplashHelper.CloseSplash(true);
                    }
                }

                // This is reached only after a confirmed save, because cancellation returned
                // earlier.
                this.RefreshOrders();
            }
        }

        /// <summary>
        /// Cobra la tarifa de desplazamiento.
        /// </summary>
        public async void ChargeTrafelFee()
        {
            AddTravelFeesContext travelContext = new AddTravelFeesContext();
            // Uses the status reader rather than the billing reader used for additional fees, and
            // keeps the ids as a list.
            travelContext.OrderIds = this.toxicologyOrders.GetItems().Select(DelegateCache.Instance.ReadOrderIdForStatus).ToList();
            if (travelContext.OrderIds.Any())
            {
                SplashHelper.ShowSplashForm(this.gridEditor.ParentForm, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);
                // Opens the selector for transport fees with no preset fee id.
                using (var travelFeeSelector = new TravelFeeForm2(TravelFeeType.ByTransport, default(int?)))
                {
                    SplashHelper.CloseSplash(true);
                    if (WinFormsHelpers.ShowDialogTracked(travelFeeSelector, this.gridEditor.ParentForm) == DialogResult.OK)
                    {
                        // A single link is built from the dialog's chosen fee and units and is
                        // applied to every selected order.
                        travelContext.TravelFeeOrder = new M2MBillingTravelFeeOrderDTO()
                        {
                            TravelFeeId = travelFeeSelector.TravelFeeId,
                            BillingUnits = travelFeeSelector.BillingUnits
                        };
                        SplashHelper.ShowSplashForm(this.gridEditor.ParentForm, true, true, ResourceStrings.GetString2(14725), Resources.SavingChanges, false, false, ParentFormState.Locked);
                        // The service for this save is created and disposed inside AddTravelFees
                        // on the worker thread.
                        await Task.Run(new Action(travelContext.AddTravelFees));
                        SplashHelper.CloseSplash(true);
                        this.RefreshOrders();
                    }
                }
            }
        }

        /// <summary>
        /// Bloquea los pacientes de las órdenes seleccionadas con un comentario.
        /// </summary>
        public async void RecoverPatientComment()
        {
            BlockPatientsContext blockContext = new BlockPatientsContext();
            // Distinct makes a patient with several selected orders appear once; for example,
            // orders for patients 4, 4 and 9 give [4, 9].
            blockContext.PatientIds = this.toxicologyOrders.GetItems().Select(DelegateCache.Instance.ReadPatientId).Distinct().ToList();

            if (blockContext.PatientIds.Any())
            {
                SplashHelper.ShowSplashForm(this.gridEditor.ParentForm, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);

                CommentDialog commentsForm = new CommentDialog()
                {
                    Text = ResourceStrings.GetString2(273680),
                };
                using (commentsForm)
                {
                    commentsForm.SetCommentType(ButtonComments.TypeComment.Comment);
                    commentsForm.SetFormattedText(ResourceStrings.GetString2(273707));
                    SplashHelper.CloseSplash(true);

                    if (WinFormsHelpers.ShowDialogTracked(commentsForm, this.gridEditor.ParentForm) != DialogResult.OK)
                    {
                        return;
                    }

                    // The text is read here because the using block disposes the dialog right
                    // after.
                    blockContext.CommentText = commentsForm.GetFormattedText();
                }

                SplashHelper.ShowSplashForm(this.gridEditor.ParentForm, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);
                // The service is created only after the user confirms, and it is disposed once the
                // background call completes, before the splash closes.
                using (blockContext.PatientService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<PatientService>())
                {
                    await Task.Run(new Action(blockContext.BlockSelectedPatients));
                }

                SplashHelper.CloseSplash(true);
            }
        }

        /// <summary>
        /// Holds the selected order ids and the fee service for the background load of the fees
        /// those orders already carry.
        /// </summary>
        private sealed class AdditionalFeeIdsContext
        {
            public int[] OrderIds;
            public AditionalFeeService AdditionalFeeService;

            /// <summary>
            /// AdditionalFeeService must be set before this runs. Ids shared by several orders
            /// collapse, so if the service returns [5, 7, 5] the result is [5, 7].
            /// </summary>
            internal List<int> GetAdditionalFeeIds()
            {
                return AdditionalFeeService.GetAdditionalFeeIdsByOrderIds(OrderIds).Distinct().ToList();
            }
        }

        /// <summary>
        /// Saves the fees left selected in the browser on every order of the linked ids context.
        /// </summary>
        private sealed class AdditionalFeesContext
        {
            public AdditionalFeeIdsContext Context;
            public List<M2MBillingAdditionalFeeOrderDTO> AdditionalFeeOrders;

            internal void UpdateAdditionalFees()
            {
                // Uses the ids context's service and order ids, so it must run before that service
                // is disposed.
                Context.AdditionalFeeService.UpdateAdditionalFeesMultipleOrders(Context.OrderIds, AdditionalFeeOrders);
            }
        }

        /// <summary>
        /// Adds the one chosen travel fee to every selected order.
        /// </summary>
        private sealed class AddTravelFeesContext
        {
            public List<int> OrderIds;
            public M2MBillingTravelFeeOrderDTO TravelFeeOrder;

            internal void AddTravelFees()
            {
                using (var travelFeeService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<TravelFeeService>())
                {
                    // The one fee is wrapped in a one-element list and sent for all order ids in a
                    // single call.
                    travelFeeService.AddTravelFeeToOrder(OrderIds, new List<M2MBillingTravelFeeOrderDTO> { TravelFeeOrder });
                }
            }
        }

        private sealed partial class DelegateCache
        {
            /// <summary>
            /// Only the fee Id is carried into the order link.
            /// </summary>
            internal M2MBillingAdditionalFeeOrderDTO ToAdditionalFeeOrder(AditionalFeeDTO fee)
            {
                // All other properties of the link keep their default values.
                return new M2MBillingAdditionalFeeOrderDTO
                {
                    AdditionalFeeId = fee.Id
                };
            }
        }
    }
}
