/*
 * Three toolbar handlers act on the requisitions selected in the grid. Each returns at once when
 * nothing is selected and shows a splash while it loads. One builds order labels and lets the user
 * pick printer settings. It then prints the labels in groups by category and stores each group's
 * result on the matching orders. Another opens a patient form limited to the selected
 * requisitions' patients, and the third starts linking cases for the selected requisition ids.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraSplashScreen;
using MIVITIX.Core.BusinessLogic.Archive.ViewModels;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Requisitions;
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Patients;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Environment;
using MIVITIX.LIS.Zebra.Thermal;
using MIVITIX.LIS.Zebra.Thermal.Printing;

namespace App.Billing
{
    internal partial class ClientGlassSorter : GridForm
    {
        private void PrintGroupedOrderLabels(object sender, ItemClickEventArgs args)
        {
            List<int> requisitionIds = GetSelectedRequisitions().Select(DelegateCache.Instance.GetRequisitionId).ToList();
            if (!requisitionIds.Any())
            {
                return;
            }

            SplashHelper.ShowSplashForm(reportGrid.Options, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Unlocked);
            using (IUnitOfWork unitOfWork = GlobalConfiguration.Current.Services.Get<ISqlProviderService>().Create())
            {
                // The labels are built inside the unit of work and materialized once, because both
                // the settings form and the grouping loop below use the same list.
                List<ZebraLabel<ZebraOrderDataFieldSet>> labels = ZebraLabelBuilder.BuildRequisitionLabelsByIds(unitOfWork, requisitionIds, LabelType.Order).ToList();
                using (ZebraPrinterSettingsForm settingsForm = new ZebraPrinterSettingsForm(labels, LabelPrintPreferenceScope.Order))
                {
                    // The splash is closed before the modal dialog opens, so it cannot cover the
                    // dialog.
                    SplashHelper.CloseSplash(true);
                    if (WinFormsHelpers.ShowDialogTracked(settingsForm, reportGrid.Options) != DialogResult.OK)
                    {
                        // On cancel, nothing is printed and no order is updated.
                        return;
                    }

                    // Each group sends one print job, and its key is matched against
                    // Order.CodeValue. For example, five labels with two distinct categories
                    // produce two print calls and two updates.
                    foreach (IGrouping<string, ZebraLabel<ZebraOrderDataFieldSet>> group in labels.GroupBy(DelegateCache.Instance.GetLabelCategory))
                    {
                        bool printed = ZebraBus.Default.SendPrintJobs(group, settingsForm.Connection, settingsForm.Settings);
                        // PrintedLabels takes the send result, so a group whose send fails is
                        // written as false.
                        unitOfWork.Update<Order>(order => order.CodeValue == group.Key, order => new Order { PrintedLabels = printed });
                    }
                }
            }
        }

        private void MarkRequisitionsPrinted(object sender, ItemClickEventArgs args)
        {
            List<RequisitionViewDTO> requisitions = GetSelectedRequisitions().ToList();
            if (!requisitions.Any())
            {
                return;
            }

            SplashHelper.ShowSplashForm(reportGrid.Options, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Unlocked);
            IEnumerable<int> patientIds = requisitions.Select(DelegateCache.Instance.GetRequisitionPatientId);
            // The filter keeps only patients whose Id appears among the selected requisitions'
            // patient ids.
            using (PatientForm patientForm = new PatientForm(patient => patientIds.Contains(patient.Id)))
            {
                SplashHelper.CloseSplash(true);
                WinFormsHelpers.ShowDialogTracked(patientForm, reportGrid.Options);
            }
        }

        private void RunPrintTasks(object sender, ItemClickEventArgs args)
        {
            List<RequisitionViewDTO> requisitions = GetSelectedRequisitions().ToList();
            if (!requisitions.Any())
            {
                return;
            }

            IEnumerable<int> requisitionIds = requisitions.Select(DelegateCache.Instance.GetRequisitionId);
            SplashHelper.ShowSplashForm(reportGrid.Options, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Unlocked);
            Task<int> linkTask = CaseLinkHelpers.LinkRequisitionCasesAsync(reportGrid.Options, requisitionIds.ToArray());
            // The splash closes as soon as the call returns the task; linkTask is not awaited
            // here.
            SplashHelper.CloseSplash(true);
        }
    }
}
