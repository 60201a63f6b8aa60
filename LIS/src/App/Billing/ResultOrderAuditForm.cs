/*
 * A Windows Forms audit screen lists result orders whose tests have the microbiology result type,
 * filtered by order date range, collection date range and checked patients. ConfigureToolbar
 * registers the editor bindings, grid columns and three toolbar actions with the inherited loading
 * pipeline, then hooks selection changes and sets when the remove action is visible. The details
 * and remove actions both start from the ids returned by GetDistinctIds and show a splash screen
 * while they work. Details opens a modal audit entry view limited to those order ids; remove
 * deletes the related audit entries on a background task, then calls ShowReportPreview.
 */
using System;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using System.Windows.Forms;
using LIS.Express.Core.BarItems;
using LIS.Utils;
using LIS.Utils.DateTimes;
using MIVITIX.LIS.Environment;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Interfaces.Services.Audit.Results;
using LIS.Properties;
using DevExpress.XtraBars;
using DevExpress.XtraSplashScreen;
using MIVITIX.Core.BusinessLogic.Services.Audit.Results;
using MIVITIX.Core.DataTransferObjects.Audit;
using MIVITIX.Core.DataTransferObjects.Audit.MicrobiologyResults;
using LIS.Express.ViewModels.Audit.Results;

namespace App.Billing
{
    [Area(typeof(ResourceEntry49))]
    internal class ResultOrderAuditForm : ResultOrderAuditForm2
    {
        /// <summary>
        /// Compared against the integer value of each test's ResultType in
        /// BuildTestFilterExpression, so only orders holding at least one test of this type pass.
        /// </summary>
        private const int MicrobiologyResultType = 64;

        private const string DetailsCaption = "Details";
        private const string DeleteCaption = "Delete";

        private System.ComponentModel.IContainer components;

        public ResultOrderAuditForm() : base()
        {
            Text = ResourceStrings.GetString2(217895);
        }

        #region Overriden methods

        protected override void ConfigureToolbar()
        {
            // Chains the details editor: HandleLoad is added as a validating step, OrderDate is
            // bound to the dateFrom range editors, CollectionDate to the dateTo range editors, and
            // PatientId to the ids checked in patientLookup. A null CollectionDate or an empty
            // selector both become DateTimeSqlRange.MinValue, so an order with no collection date
            // is compared as if collected at that minimum.
            LoadEntities<MicrobiologyResultOrderAuditDTO, ResultOrderAuditDetails, ResultOrderAuditGrid>(editor => editor
                .AddValidating(HandleLoad, true)
                .BindRange<DateTime, DateTimeSelector>(
                    details => details.OrderDate,
                    dateFrom.StartEditor,
                    dateFrom.EndEditor,
                    selector => selector.Value ?? DateTimeSqlRange.MinValue,
                    "",
                    "")
                .BindRange<DateTime, DateTimeSelector>(
                    details => details.CollectionDate ?? DateTimeSqlRange.MinValue,
                    dateTo.StartEditor,
                    dateTo.EndEditor,
                    selector => selector.Value ?? DateTimeSqlRange.MinValue,
                    "",
                    "")
                .BindEach<int, RelationSelector>(
                    details => details.PatientId,
                    patientLookup,
                    selector => selector.CheckedIds)
                .AddGridLoaded(controller => controller
                    .AddColumn<string>(
                        row => row.OrderCode,
                        column => column.WithCaption(ResourceStrings.GetString2(6824)),
                        null, null, null, false, Priority2.None, null, false)
                    .AddColumn<string>(
                        row => row.LastName,
                        column => column.WithCaption(ResourceStrings.GetString2(151852)),
                        null, null, null, false, Priority2.None, null, false)
                    .AddColumn<string>(
                        row => row.FirstName,
                        column => column.WithCaption(ResourceStrings.GetString2(151808)),
                        null, null, null, false, Priority2.None, null, false)
                    .AddColumn<DateTime?>(
                        row => row.BirthDate,
                        column => column.WithCaption(ResourceStrings.GetString2(106938)),
                        null, null, null, false, Priority2.None, null, false)
                    .AddBarItem(new LISBarItem()
                    {
                        Name = "bEditAudit",
                        Caption = "Edit Audit",
                        Image = Resources.edit_oclimg16,
                        ClickEvent = OnEditClick,
                    })
                    .AddBarItem(new LISBarItem()
                    {
                        Name = BarItemChangesName,
                        Caption = DetailsCaption,
                        Image = Resources.info_icon_16,
                        ClickEvent = OnShowDetailsClick
                    })
                    .AddBarItem(new LISBarItem()
                    {
                        Name = BarItemRemoveName,
                        Caption = DeleteCaption,
                        Image = Resources.remove,
                        ClickEvent = OnRemoveClick
                    })),
                null, false, true);

            grid.SelectionChanged += OnSelectionChanged;
            // Bar items start hidden here, and only the remove item's visibility is set explicitly
            // just below.
            grid.HideBarItems();

            // The remove item is shown only while UserAuthenticator.IsAnonymousUser is true;
            // otherwise it is never shown.
            grid.ApplyBarItemVisibility(
                UserAuthenticator.IsAnonymousUser ? BarItemVisibility.Always : BarItemVisibility.Never,
                new[] { BarItemRemoveName });
        }

        protected override void OnShowDetailsClick(object sender,
            ItemClickEventArgs e)
        {
            // With no selected row the user gets an alert and nothing else happens, so no splash
            // is opened that would need closing.
            if (!grid.HasSelectedRows2(false))
            {
                DialogResult result = MessageDialogs.ShowMessage(Resources.AuditDetailsAlertNoDataRowSelected, ReviewStage.Draft, MessageBoxButtons.OK, "", this);
                return;
            }

            var orderIds = GetDistinctIds();

            // An empty id set returns quietly, with no message, unlike the no-selection case
            // above.
            if (!orderIds.Any())
            {
                return;
            }

            SplashHelper.ShowSplashForm(
                this,
                true,
                true,
                ResourceStrings.GetString2(14725),
                ResourceStrings.GetString2(14725),
                false,
                false,
                ParentFormState.Unlocked);

            // The predicate captures orderIds, so the view keeps only entries whose OrderId is
            // among the selected ids. The splash stays up while the view is built and closes
            // before the modal dialog opens, so it never sits over the dialog.
            using (var detailsForm = new MicrobiologyAuditEntryView(entry => orderIds.Contains(entry.OrderId)))
            {
                SplashHelper.CloseSplash(true);
                var result = WinFormsHelpers.ShowDialogTracked(detailsForm, this);
            }
        }

        protected override async void OnRemoveClick(object sender, ItemClickEventArgs e)
        {
            // ToList materializes the ids once, so the emptiness check and the background delete
            // both see the same list.
            var detailAuditIds
                    = GetDistinctIds().ToList();

            if (!detailAuditIds.Any())
            {
                return;
            }

            SplashHelper.ShowSplashForm(
                this,
                true,
                true,
                ResourceStrings.GetString2(14725),
                ResourceStrings.GetString2(14725),
                false,
                false,
                ParentFormState.Unlocked);

            // Do not refresh the grid if the deletion wasn't successful. Otherwise, the user may be
            // unsure about which entries are actually deleted from the audit.
            using (IMicrobiologyResultAuditEntryServices resultAuditService = GlobalConfiguration
                .Current
                .Services
                .Get<IProviderService>()
                .Create<MicrobiologyResultAuditEntryServices>())
            {
                try
                {
                    // The delete runs on a thread-pool thread so the UI stays responsive. Because
                    // the method is async void, an exception from the delete surfaces on the UI
                    // synchronization context after the finally block has closed the splash.
                    await Task.Run(() =>
                    {
                        resultAuditService.DeleteResultRelatedAuditEntries(detailAuditIds);
                    });
                }
                finally
                {
                    SplashHelper.CloseSplash(true);
                }

                // Reached only when the awaited delete finished without throwing, and it runs
                // while the service from the using block is still open.
                grid.ShowReportPreview();
            }
        }

        protected override Expression<Func<ResultOrderAuditDTO, bool>> BuildTestFilterExpression()
        {
            // Returned as an expression tree rather than a compiled delegate, so the caller can
            // inspect or translate it. An order with an empty Tests collection never matches.
            return order => order.Tests.Any(test => (int)test.ResultType == MicrobiologyResultType);
        }
        #endregion
    }
}
