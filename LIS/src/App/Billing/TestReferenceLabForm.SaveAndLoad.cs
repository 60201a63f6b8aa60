/*
 * Saves a reference-lab test from this form and fills its lookup lists. Saving validates input,
 * shows a locked splash, builds the test and runs an add or edit on a background task through a
 * services object that is disposed afterwards; the form closes only when that call returns true.
 * Loading comments copies two specimen fields into the comments editor, and only for a test that
 * already has a saved id. The four list loaders each fetch data from a service, bind a list
 * control to a sort or filter callback over it, clear the control and then load it asynchronously.
 */
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.Vendors.ReferenceLabs;
using MIVITIX.Core.DataTransferObjects.Common;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Specimens;
using MIVITIX.Core.DataTransferObjects.Vendors.ReferenceLabs;
using System;
using System.Linq;
using System.Threading.Tasks;
using DevExpress.XtraSplashScreen;

namespace App.Billing
{
    internal partial class TestReferenceLabForm : ScannerForm
    {
        /// <summary>
        /// Being async void, this cannot be awaited by its caller, so the form's later code does
        /// not wait for the save to finish.
        /// </summary>
        private async void SaveTest()
        {
            var state = new SplashState();
            // Validation runs before the splash or any service is created, so a failed check
            // returns with nothing to close or dispose.
            if (!ValidateInput())
            {
                return;
            }

            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);
            state.Test = BuildTest();
            state.LabServices = MIVITIX.LIS.Environment.GlobalConfiguration.Current.Services.Get<IProviderService>().Create<TestReferenceLabServices>();
            using (state.LabServices)
            {
                bool saved;
                try
                {
                    // A saved test id means the test already exists, so it is edited; without one
                    // it is added.
                    if (savedTestId.HasValue)
                    {
                        saved = await Task.Run<bool>(state.EditTest);
                    }
                    else
                    {
                        saved = await Task.Run<bool>(state.AddTest);
                    }
                }
                finally
                {
                    // Closing the splash in finally keeps the form from staying locked if the add
                    // or edit throws.
                    SplashHelper.CloseSplash(true);
                }
                if (saved)
                {
                    // On a false result the form stays open with the user's input intact.
                    this.Close();
                }
            }
        }

        private void LoadTestComments()
        {
            var context = new CommentsLoadContext();
            context.Form = this;
            // A test with no saved id has no stored comments, so no service is created and the
            // editor is left as it is.
            if (!savedTestId.HasValue)
            {
                return;
            }

            context.LabServices = MIVITIX.LIS.Environment.GlobalConfiguration.Current.Services.Get<IProviderService>().Create<TestReferenceLabServices>();
            using (context.LabServices)
            {
                TestReferenceLabCommentsDTO testReferenceLabComments = context.LoadComments();
                this.commentsEdit.Refresh();
                this.commentsEdit.SetField(ResourceStrings.GetString2(403467), testReferenceLabComments.SpecimenHandle);
                this.commentsEdit.SetField(ResourceStrings.GetString2(403496), testReferenceLabComments.SpecimenStorage);
                this.commentsEdit.RefreshBadge();
            }
        }

        private async Task LoadLocationsAsync()
        {
            var context = new LocationFilterContext();
            context.Owner = this;
            // Only the active locations whose reference laboratory id equals orderId are handed to
            // the filter callback.
            context.LocationRefLabs = this.locationService.GetActives().Where(t => t.ReferenceLaboratoryId == orderId);
            this.location.SetFormType(typeof(LocationRefLabForm)).BindList<LocationRefLabDTO>(context.ApplyLocationFilter);
            // Like the other loaders, the old items are cleared after binding and before the load.
            this.location.Delete();
            await this.location.LoadAsync();
        }

        private async Task LoadLoincCodesAsync()
        {
            var sorter = new LoincCodeSorter();
            sorter.LoincCodes = this.loincCodeService.GetFullyMappedEntities();
            this.orderLoincCode.SetFormType(typeof(LoincCodeForm)).BindList<LOINCCodeDTO>(sorter.ApplyLoincSort);
            this.orderLoincCode.Delete();
            await this.orderLoincCode.LoadAsync();
        }

        private async Task LoadSpecimenTypesAsync()
        {
            var sorter = new SpecimenTypeSorter();
            sorter.SpecimenTypes = this.specimenTypeService.GetAll();
            this.specimenGroupItems.SetFormType(typeof(SpecimenTypeForm)).BindList<SpecimenTypeDTO>(sorter.ApplySpecimenSort);
            this.specimenGroupItems.Delete();
            await this.specimenGroupItems.LoadAsync();
        }

        /// <summary>
        /// Uses the same mapped LOINC codes as LoadLoincCodesAsync, but fills quantityGroup through
        /// a different ordering callback.
        /// </summary>
        private async Task LoadMappedLoincCodesAsync()
        {
            var ordering = new LoincCodeOrdering();
            ordering.LoincCodes = this.loincCodeService.GetFullyMappedEntities();
            this.quantityGroup.SetFormType(typeof(LoincCodeForm)).BindList<LOINCCodeDTO>(ordering.ApplyLoincOrdering);
            this.quantityGroup.Delete();
            await this.quantityGroup.LoadAsync();
        }
    }
}
