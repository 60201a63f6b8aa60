// Another version's members of ExpressDocumentHelper: they use StandingOrderService.GetStandingOrderKeys, UpdateKeepSampleUntil, UpdateCreateSpecimen, StandingOrderFilter and CreateSpecimenType, which exist nowhere; nothing in the program calls them. Out of the build (README).
using App.Billing;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry;
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.LIS.Environment;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.XtraSplashScreen;

namespace LIS.Express.Helpers
{
    public static partial class ExpressDocumentHelper
    {
        public static async Task PrintGeneralReport(Form owner, IEnumerable<int> patientVisits)
        {
            // The sequence is materialised once so the count check and the service filter read the
            // same items.
            List<int> patientVisitsList = patientVisits.ToList();
            bool hasSingleItem = patientVisitsList.Count == 1;

            using (StandingOrderService service = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<StandingOrderService>())
            {
                // Standing-order keys are looked up only when exactly one visit is passed; with
                // several visits the picker starts from an empty set.
                IEnumerable<int> standingOrderResult = hasSingleItem
                    ? await Task.Run(() => service.GetStandingOrderKeys(new StandingOrderFilter { PatientVisitKeys = patientVisitsList }))
                    : Enumerable.Empty<int>();

                SplashHelper.ShowSplashForm(owner, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(391333), false, false, ParentFormState.Locked);
                using (var form = new DocumentPickerForm())
                {
                    // The busy indicator stays up while the picker loads its data and is closed
                    // before the dialog opens, so it never sits over the modal picker.
                    await form.LoadDataByIds(standingOrderResult);
                    SplashHelper.CloseSplash(true);

                    WinFormsHelpers.ShowDialogTracked(form, owner);
                    // Cancelling returns before anything is saved and before the second busy
                    // indicator is shown, so no splash is left open.
                    if (form.DialogResult != DialogResult.OK)
                        return;
                    standingOrderResult = form.GetAllPickerIds().ToList();
                }

                SplashHelper.ShowSplashForm(owner, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(391368), false, false, ParentFormState.Locked);
                // The save path follows the visit count fixed at entry, not the size of the picked
                // list: one visit saves only the first picked key, several visits send the whole
                // list.
                if (hasSingleItem)
                    await Task.Run(() => service.UpdateKeepSampleUntil(standingOrderResult.FirstOrDefault(), 0));
                else
                    await Task.Run(() => service.UpdateCreateSpecimen(standingOrderResult, CreateSpecimenType.Printer));
                SplashHelper.CloseSplash(true);
            }
        }
    }
}
