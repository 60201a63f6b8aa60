/*
 * Adds a static async factory and three context-menu actions to a grid form: open the patient,
 * edit tags and open billing for the selected requisitions. Each action reads the selection
 * through GetSelectedRequisitions and shows a locked splash while it loads. It closes the splash
 * just before showing a modal dialog tracked against reportGrid.Options. The tag and billing
 * actions call RefreshAll afterwards so the grid shows the changes.
 */
using DevExpress.XtraSplashScreen;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry.Requisitions;
using MIVITIX.Core.DataTransferObjects.OrderEntry;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Requisitions;
using MIVITIX.Core.Shared.Enums;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using LIS.Express.AccessDbRelation;

namespace App.Billing
{
    internal partial class ClientGlassSorter : GridForm
    {
        /// <summary>
        /// The form is returned only after ShowFormAsync with FormEnum.Requisitions has completed.
        /// </summary>
        public static async Task<ClientGlassSorter> CreateAsync(string title, RequisitionStatus fromStatus, RequisitionStatus toStatus)
        {
            var form = new ClientGlassSorter(title, fromStatus, toStatus);
            await form.ShowFormAsync(FormEnum.Requisitions);
            return form;
        }

        private async void openPatientToolStripMenuItem_Click(object sender, EventArgs e)
        {
            var requisitions = GetSelectedRequisitions().ToList();
            // A patient can be opened for exactly one requisition, so zero or several selected
            // rows do nothing and return before any splash appears.
            if (requisitions.Count != 1) return;
            SplashHelper.ShowSplashForm(reportGrid.Options, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);
            var patientId = requisitions.First().PatientId;
            // If validation fails the method returns here, after the splash shown above is
            // closed.
            if (!PatientValidation.ValidatePatientById(patientId)) { SplashHelper.CloseSplash(true); return; }
            // The splash stays up while the patient form is built and is closed just before the
            // modal dialog is shown.
            using (var patientForm = await SelectPatientForm.CreateForPatientAsync(patientId))
            {
                SplashHelper.CloseSplash(true);
                WinFormsHelpers.ShowDialogTracked(patientForm, reportGrid.Options);
            }
        }

        private async void editTagsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            var requisitions = GetSelectedRequisitions().ToList();
            // An empty selection returns before the splash and skips RefreshAll.
            if (!requisitions.Any()) return;
            var ids = requisitions.Select(row => row.Id).ToList();
            SplashHelper.ShowSplashForm(reportGrid.Options, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);
            using (var requisitionService = MIVITIX.LIS.Environment.GlobalConfiguration.Current.Services.Get<IProviderService>().Create<RequisitionService>())
            {
                using (var tagService = new RelationDialog())
                {
                    var relation = new TagAccessDbRelation
                    {
                        ListIds = ids.Count == 1 ? await Task.Run(() => LoadTags(requisitionService, ids)) : new List<int>()
                    };
                    // The returned selection is read only later, by UpdateTags, and only if the
                    // dialog closes with OK.
                    var tagIds = tagService.ShowBrowserForSource<TagDTO, TagEditForm>(relation, ResourceStrings.GetString2(17576), ConfigureTagColumns, false);
                    SplashHelper.CloseSplash(true);
                    // Any result other than OK returns before the update and before RefreshAll,
                    // while the using blocks still dispose both services.
                    if (WinFormsHelpers.ShowDialogTracked(tagService, reportGrid.Options) != DialogResult.OK) return;
                    // Task.Run keeps the service call off the UI thread while the form stays
                    // locked.
                    await Task.Run(() => UpdateTags(requisitionService, ids, tagIds));
                    SplashHelper.CloseSplash(true);
                }
            }
            // Runs after both using blocks have disposed the dialog and the service.
            RefreshAll();
        }

        private async void billingToolStripMenuItem_Click(object sender, EventArgs e)
        {
            var requisitions = GetSelectedRequisitions().ToList();
            if (!requisitions.Any()) return;
            var ids = requisitions.Select(row => row.Id).ToList();
            SplashHelper.ShowSplashForm(reportGrid.Options, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);
            // The billing form opens with ReadyForBilling for exactly the selected ids.
            using (var billingForm = await OrderBillingForm.CreateAsync(BillingStatus.ReadyForBilling, false, ids))
            {
                SplashHelper.CloseSplash(true);
                WinFormsHelpers.ShowDialogTracked(billingForm, reportGrid.Options);
            }
            // The grid is refreshed however the billing dialog was closed.
            RefreshAll();
        }


        /// <summary>
        /// The tags of the single selected requisition, to preselect them in the tag browser.
        /// </summary>
        private static IList<int> LoadTags(RequisitionService requisitionService, List<int> requisitionIds)
        {
            // Uses only the first id, since the caller loads tags only when exactly one id is
            // present. An empty list would make First throw.
            return requisitionService.GetTags(requisitionIds.First()).ToList();
        }

        /// <summary>
        /// Gives every selected requisition the tags picked in the browser.
        /// </summary>
        private static void UpdateTags(RequisitionService requisitionService, List<int> requisitionIds, IRelationEngine tags)
        {
            // All selected requisitions are updated in one call with the ids of every tag the
            // browser holds.
            requisitionService.UpdateTags(requisitionIds, tags.GetAll().Select(tag => tag.Id).ToList());
        }

        /// <summary>
        /// The tag browser sorts descending by its Code, Name and ActiveDisplay columns, as the
        /// order screens' tag browsers do.
        /// </summary>
        private static void ConfigureTagColumns(IDtoQuery2<TagDTO> query)
        {
            query.SortBy(ConfigureTagSortColumns, DevExpress.Data.ColumnSortOrder.Descending)
                 .ThenSortBy(ConfigureTagSortColumns, DevExpress.Data.ColumnSortOrder.Descending);
        }

        /// <summary>
        /// Adds three string columns with identical settings, except that ActiveDisplay gets a
        /// caption from resource string 13842.
        /// </summary>
        private static void ConfigureTagSortColumns(GridColumnConfigurator<TagDTO> columns)
        {
            columns.AddEditableColumn<string>(tag => tag.Code, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                   .AddEditableColumn<string>(tag => tag.Name, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                   .AddEditableColumn<string>(tag => tag.ActiveDisplay, column => column.WithCaption(ResourceStrings.GetString2(13842)), null, null, null, null, false, Priority2.None, null, null, null, null, false);
        }
    }
}
