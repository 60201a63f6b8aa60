/*
 * Event handlers that apply one bulk action (additional fees, a travel fee, or a patient comment
 * block) to the requisitions selected in the grid. Each handler follows the same path: it maps the
 * selected rows to ids through DelegateCache, stops if there are none, shows a splash while
 * preparing a service and a dialog, and on OK runs the service work through Task.Run so the form
 * stays responsive. The fee handlers then reload the grid with RefreshAll.
 */
using DevExpress.XtraSplashScreen;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry.Patients;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry.Requisitions;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Requisitions;
using MIVITIX.LIS.Environment;
using LIS.Properties;

using System;
using System.Linq;
using System.Windows.Forms;
using System.Threading.Tasks;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.Core.BusinessLogic.Services.Billing;
using MIVITIX.Core.DataTransferObjects.Billing.TravelFees;
using MIVITIX.Core.DataTransferObjects.Billing.AdditionalFees;

namespace App.Billing
{
    internal partial class ClientGlassSorter : GridForm
    {
        private async void AddAdditionalFees(object sender, EventArgs e)
        {
            #region Agregar estudios adicionales
            var feeHandler = new AdditionalFeeHandler();
            // Ids are taken through GetRequisitionSortId here, whereas the travel fee handler uses
            // GetRequisitionRowId.
            feeHandler.RequisitionIds = GetSelectedRequisitions().Select(DelegateCache.Instance.GetRequisitionSortId).ToList();
            if (feeHandler.RequisitionIds.Any()) 
            {
                SplashHelper.ShowSplashForm(reportGrid.Options, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Unlocked);

                feeHandler.RequisitionService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<RequisitionServices>();
                // The service has to stay alive for both the background load and the later save,
                // so it is disposed only after the dialog closes.
                using (feeHandler.RequisitionService)
                using (var relationDialog = new RelationDialog())
                {
                    // The load runs on a worker thread while the splash stays visible; the splash
                    // is closed only after the browser source is built.
                    var feeIds = await Task.Run(() => feeHandler.LoadAdditionalFeeIds());
                    var relation = new AdditionalFeeRelation { ListIds = feeIds };
                    // The returned engine is kept so that, after the dialog closes with OK, its
                    // GetIds call yields the fees the user picked.
                    var relationEngine = relationDialog.ShowBrowserForSource<AditionalFeeDTO, AdditionalFeeForm>(relation, ResourceStrings.GetString2(19044), DelegateCache.Instance.ApplyAdditionalFeeCodeSort, false);
                    SplashHelper.CloseSplash(true);

                    if (WinFormsHelpers.ShowDialogTracked(relationDialog, reportGrid.Options) == DialogResult.OK)
                    {
                        SplashHelper.ShowSplashForm(reportGrid.Options, true, true, ResourceStrings.GetString2(14725), Resources.SavingChanges, false, false, ParentFormState.Unlocked);

                        feeHandler.FeeIds = relationEngine.GetIds().ToList();
                        // The save uses the RequisitionIds and FeeIds already set on the handler,
                        // so both must be assigned before this call.
                        await Task.Run(() => feeHandler.SaveAdditionalFees());

                        SplashHelper.CloseSplash(true);
                        // RefreshAll runs only after a confirmed save; a cancelled dialog leaves
                        // the grid as it was.
                        RefreshAll();
                    }
                }
            }
            #endregion
        }

        private async void AddTravelFee(object sender, EventArgs e)
        {
            #region Agregar viaje
            var travelFeeAdder = new TravelFeeAdder();
            travelFeeAdder.RequisitionIds = GetSelectedRequisitions().Select(DelegateCache.Instance.GetRequisitionRowId).ToList();
            if (travelFeeAdder.RequisitionIds.Any()) 
            {
                // The form opens with the default fee type and no preselected fee id, so the user
                // always chooses a fee from scratch.
                TravelFeeType travelFeeType = default(TravelFeeType);
                int? travelFeeId = null;

                SplashHelper.ShowSplashForm(reportGrid.Options, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Unlocked);

                travelFeeAdder.TravelFeeService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<TravelFeeService>();
                using (travelFeeAdder.TravelFeeService)
                {
                    using (var travelFeeForm = new TravelFeeForm2(travelFeeType, travelFeeId))
                    {
                        // The splash is closed before the modal dialog is shown, so the dialog is
                        // not covered by it.
                        SplashHelper.CloseSplash(true);

                        if (WinFormsHelpers.ShowDialogTracked(travelFeeForm, reportGrid.Options) != DialogResult.OK)
                            return;

                        // The request carries the fee id and billing units read from the form
                        // after it closed with OK.
                        travelFeeAdder.TravelFeeRequest = new M2MBillingTravelFeeRequisitionDTO()
                        {
                            TravelFeeId = travelFeeForm.TravelFeeId,
                            BillingUnits = travelFeeForm.BillingUnits
                        };
                        SplashHelper.ShowSplashForm(reportGrid.Options, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Unlocked);

                        await Task.Run(() => 
                        {
                            travelFeeAdder.AddTravelFees();
                        });

                        SplashHelper.CloseSplash(true);
                    }
                }
                RefreshAll();
            }
            #endregion
        }

        private async void AddPatientTag(object sender, EventArgs e)
        {
            #region Agregar Tag/Stat
            var patientBlocker = new PatientBlocker();
            // Distinct collapses repeated patients, so a patient who appears on three selected
            // requisitions is blocked once, not three times.
            patientBlocker.PatientIds = GetSelectedRequisitions().Select(DelegateCache.Instance.GetRequisitionPatientId).Distinct().ToList();
            if (patientBlocker.PatientIds.Any())
            {
                SplashHelper.ShowSplashForm(reportGrid.Options, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Unlocked);

                using (var commentDialog = new CommentDialog {Text = ResourceStrings.GetString2(273680)})
                {
                    commentDialog.SetCommentType(LIS.Express.Controls.ButtonComments.TypeComment.Comment);
                    commentDialog.SetFormattedText(ResourceStrings.GetString2(273707));
                    SplashHelper.CloseSplash(true);
                    if (WinFormsHelpers.ShowDialogTracked(commentDialog, reportGrid.Options) != DialogResult.OK)
                        return;

                    // The text is read while the dialog is still open, before it is disposed.
                    patientBlocker.CommentText = commentDialog.GetFormattedText();
                }

                SplashHelper.ShowSplashForm(reportGrid.Options, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Unlocked);

                // The patient service is created only after the comment is confirmed, so
                // cancelling never creates it.
                patientBlocker.PatientService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<PatientService>();
                using (patientBlocker.PatientService)
                {
                    await Task.Run(() => 
                    {                               
                        patientBlocker.BlockPatientsWithComment();                                
                    });
                }
                // This handler does not call RefreshAll, so the grid keeps its current rows after
                // the patients are blocked.
                SplashHelper.CloseSplash(true);
            }
            #endregion
        }

        private sealed partial class DelegateCache
        {
            /// <summary>
            /// Supplies the patient id selector that AddPatientTag uses when it maps the selected
            /// requisitions.
            /// </summary>
            internal int GetRequisitionPatientId(RequisitionViewDTO requisition) => requisition.PatientId;
        }
    }
}
