/*
 * Fills three lookup editors on the test details form and edits the positive medications linked to
 * the current test. Each loader creates its service through the provider service and filters the
 * fully mapped entities to active ones. It then binds that query to an editor along with the form
 * type used for editing entries, and calls Delete and then LoadAsync on the editor. The medication
 * handler reads the stored links off the UI thread, lets the user choose in a search dialog, and
 * writes the selection back.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Data;
using System.Linq.Expressions;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Windows.Forms;
using MIVITIX.Core.DataTransferObjects;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services;
using MIVITIX.Core.DataTransferObjects.Common;
using MIVITIX.Core.DataTransferObjects.Common.Medications;
using MIVITIX.Core.DataTransferObjects.OrderEntry;
using MIVITIX.Core.DataTransferObjects.Vendors.ReferenceLabs;
using MIVITIX.LIS.Environment;
using DevExpress.XtraEditors;
using DevExpress.XtraSplashScreen;
using MIVITIX.Core.BusinessLogic.Services.Common;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry;
using MIVITIX.Core.BusinessLogic.Services.Vendors.ReferenceLabs;

namespace App.Billing {
    [AreaAttribute(typeof(LocaleEntry26))]
    internal partial class TestDetailsForm : EntityEditForm {
        /// <summary>
        /// The Active filter is composed into the query before the query is handed to the editor as
        /// its source.
        /// </summary>
        private async Task LoadLoincCodesAsync() {
            this.loincCodeServices = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<LOINCCodeServices>();
            var quryMapping = this.loincCodeServices
                .GetFullyMappedEntities()
                .Where(x => x.Active);

            this.loincCodeLookUp
                .SetFormType(typeof(LoincCodeForm))
                .BindList<LOINCCodeDTO>(editor => editor.SetSource(quryMapping));
            this.loincCodeLookUp.Delete();
            await this.loincCodeLookUp.LoadAsync();
        }
        
        private async Task LoadReferenceLabsAsync() {
            this.referenceLabServices = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<ReferenceLabServices>();
            var quryMapping = this.referenceLabServices
                .GetFullyMappedEntities()
                .Where(x => x.Active);

            this.bodyFluidSelector
                .SetFormType(typeof(CustomerDetailsForm))
                .BindList<ReferenceLabDTO>(editor => editor.SetSource(quryMapping));
            this.bodyFluidSelector.Delete();
            await this.bodyFluidSelector.LoadAsync();
        }

        private async Task LoadWorksheetsAsync() {
            this.worksheetServices = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<WorksheetServices>();
            var quryMapping = this.worksheetServices
                .GetFullyMappedEntities()
                .Where(x => x.Active);

            // Unlike the other two loaders, the worksheet query is wrapped in a
            // WorksheetNameFilter and bound through its ApplyWorksheetFilter, not set directly as
            // the editor's source.
            this.frequencySelector
                .SetFormType(typeof(WorksheetForm))
                .BindList<WorksheetDTO>(new WorksheetNameFilter { worksheets = quryMapping }.ApplyWorksheetFilter);
            this.frequencySelector.Delete();
            await this.frequencySelector.LoadAsync();
        }
        
        /// <summary>
        /// Does nothing when RowLimit has no value.
        /// </summary>
        private async void OnEditPositiveMedications(object obj, EventArgs e)
        {
            if (RowLimit == null)
                return;

            // The value is read once, so both background calls use the same test id.
            var testId = RowLimit.Value;

            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false,
                ParentFormState.Unlocked);

            using (var searchForm = new RelationSearchForm())
            {
                // Task.Run keeps the UI thread free while the splash shows. Each stored link is
                // mapped to a medication id, and the ids go to ShowSearchDialog before the dialog
                // is displayed.
                var medicationIds =
                    (await Task.Run(() => new PositiveMedicationAccessor { TestId = testId }.GetPositiveTestMedications()))
                    .Select(DelegateCache.Instance.GetMedicationId).ToList();

                var selection = searchForm.ShowSearchDialog<MedicationBaseInfoDTO, MedicationModel2, MedicationEditForm>(
                    medicationIds, ResourceStrings.GetString2(17459), DelegateCache.Instance.ConfigureMedicationQuery2, false);

                // The loading splash closes before the modal dialog opens, so a cancelled dialog
                // returns with no splash left open.
                SplashHelper.CloseSplash(true);

                if (WinFormsHelpers.ShowDialogTracked(searchForm, this) !=
                    DialogResult.OK)
                    return;
                
                SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725),
                    LIS.Properties.Resources.SavingChanges, false, false, ParentFormState.Unlocked);
                
                // The selected ids are copied to a list on the UI thread before the background
                // save uses them.
                var selectedIds = selection.GetSelectedIds().ToList();
                
                await Task.Run(() => {
                    new PositiveMedicationAccessor { TestId = testId, MedicationIds = selectedIds }.UpdatePositiveTestMedications();
                });

                // The saving splash closes once the update task completes. The search form is
                // disposed when the using block ends.
                SplashHelper.CloseSplash(true);
            }
        }
        
    }
}
