/*
 * Prints specimen labels on Zebra thermal printers for orders and requisitions, and records on the
 * order or requisition when a print goes through. Each print path follows the same sequence: check
 * the record's printed flag and cancellation state, build a list of ZebraLabel objects, show
 * ZebraPrinterSettingsForm modally, then send the jobs to ZebraBus.Default with the connection and
 * settings picked in that dialog. Entity-based paths load through an IUnitOfWork and commit the
 * changed flag through it. DTO-based paths read a main-tab DTO, build labels from supplied
 * LabelDTOs and ask a service to set the flag. Database and label-building work runs on Task.Run
 * while the dialogs stay on the calling UI thread.
 */
namespace App.Billing
{
    using System;
    using System.Collections.Generic;
    using System.Data.Entity;
    using System.Linq;
    using System.Windows.Forms;
    using DevExpress.XtraSplashScreen;
    using MIVITIX.Core.BusinessLogic.Archive.ViewModels;
    using MIVITIX.Core.BusinessLogic.Interfaces;
    using MIVITIX.Core.BusinessLogic.Interfaces.Services.OrderEntry;
    using MIVITIX.Core.BusinessLogic.Services.Common.LabelTestGroups;
    using MIVITIX.Core.BusinessLogic.Services.OrderEntry;
    using MIVITIX.Core.BusinessLogic.Services.OrderEntry.Requisitions;
    using MIVITIX.Core.BusinessLogic.Utils;
    using MIVITIX.Core.DataTransferObjects.Common.Labels;
    using MIVITIX.Core.DataTransferObjects.OrderEntry.Orders;
    using MIVITIX.Core.DataTransferObjects.OrderEntry.Requisitions;
    using MIVITIX.Core.Domain.Data;
    using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
    using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Requisitions;
    using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
    using MIVITIX.Core.Domain.Data.EntityFramework.Services;
    using MIVITIX.Core.Shared.Enums;
    using MIVITIX.LIS.Environment;
    using MIVITIX.LIS.Zebra.Thermal;
    using MIVITIX.LIS.Zebra.Thermal.Printing;

    /// <summary>
    /// Holds no state of its own; each call resolves its services from GlobalConfiguration.Current
    /// and disposes the units of work and services it creates, except FetchZebraLabels.
    /// </summary>
    internal static class LabelPrintWorkflow
    {
        /// <summary>
        /// Prints the full label set (LabelType.ALL) for one order and sets Order.PrintedLabels
        /// when the send succeeds. With skipValidation true the already-printed check is bypassed,
        /// but a missing, cancelled or test-less order still stops the method.
        /// </summary>
        internal static async System.Threading.Tasks.Task PrintOrderLabels(int
            orderId, Form parentForm, LabelPrintPreferenceScope
            preferenceScope, bool skipValidation = false)
        {
            // A single unit of work covers both queries and the final commit, so the order loaded
            // below is the instance whose PrintedLabels change gets saved.
            using (IUnitOfWork unitOfWork = GlobalConfiguration.Current
                                                               .Services
                                                               .Get<ISqlProviderService>()
                                                               .Create())
            {
                // Projects only the flag instead of loading the whole order; FirstOrDefault yields
                // false when no order has this id, so an unknown id falls through to the null
                // check below.
                bool alreadyPrinted
                     = !skipValidation &&
                       await System.Threading.Tasks.Task.Run(
                           () => unitOfWork
                                .GetRepository<Order>()
                                .GetAll(false)
                                .Where(order => order.Id == orderId)
                                .Select(order => order.PrintedLabels)
                                .FirstOrDefault());
                if (alreadyPrinted)
                {
                    return;
                }

                // Tests is eagerly included because the empty-tests check and
                // ZebraLabelBuilder.BuildOrderLabels both read it after the query has run.
                Order loadedOrder = await System.Threading.Tasks.Task.Run(
                                        () => unitOfWork
                                             .GetRepository<Order>()
                                             .GetAll(false)
                                             .Include(order => order.Tests)
                                             .FirstOrDefault(order => order.Id == orderId));

                // A cancelled order, meaning any entry in CancellationReasons, gets no labels; the
                // null check comes first so Count is never read on a missing order.
                if (loadedOrder is null ||
                    loadedOrder.CancellationReasons.Count >
                    0)
                {
                    return;
                }

                // An order with a null or empty Tests collection has nothing to label, so the
                // dialog is never shown.
                if (loadedOrder.Tests is null ||
                    loadedOrder.Tests.Count == 0)
                {
                    return;
                }

                // ToList runs the builder fully on the worker thread, so the settings form and
                // SendPrintJobs get an already built list.
                List<ZebraLabel<ZebraOrderDataFieldSet>> zebraLabels = await System.Threading.Tasks
                           .Task.Run(
                                () => ZebraLabelBuilder.BuildOrderLabels(unitOfWork, loadedOrder, LabelType.ALL).ToList());

                // The form receives the labels and the preference scope; its Connection and
                // Settings are read after the dialog closes.
                ZebraPrinterSettingsForm printForm = new ZebraPrinterSettingsForm(zebraLabels, preferenceScope)
                                                         {
                                                             StartPosition =
                                                                 FormStartPosition.CenterParent
                                                         };

                // The dialog runs modally on the caller's thread over parentForm.
                DialogResult dialogResult = WinFormsHelpers
                    .ShowDialogTracked(printForm,
                                       parentForm);

                // The && short-circuits, so nothing is sent unless the user confirmed with OK;
                // printed is true only when SendPrintJobs also returns true.
                bool printed =
                    dialogResult == DialogResult.OK &&
                    ZebraBus.Default.SendPrintJobs(zebraLabels,
                             printForm.Connection,
                             printForm.Settings);

                // The flag is set on the tracked entity either way, but the commit below runs only
                // when printed is true, so a cancelled or failed print leaves the stored value
                // untouched.
                loadedOrder.PrintedLabels =
                    printed;
                if (loadedOrder.PrintedLabels)
                {
                    await System.Threading.Tasks
                               .Task.Run(
                                    () => { unitOfWork.Commit(true); });
                }
            }
        }

        /// <summary>
        /// DTO variant for an order: labels come from the supplied LabelDTO list, not from the
        /// order's tests. testIds is read only for the empty check during validation, and
        /// skipValidation bypasses all three checks, including that one.
        /// </summary>
        internal static async System.Threading.Tasks.Task PrintOrderLabelsFromDto(int
            orderId, List<int> testIds, List<LabelDTO> labels, Form parentForm, LabelPrintPreferenceScope preferenceScope, bool skipValidation = false)
        {
            OrderMainTabDTO mainTab;
            // The service is disposed right after the read; only the resulting mainTab DTO is used
            // from here on.
            using (OrderService orderService = GlobalConfiguration.Current.Services
                                                                  .Get<IProviderService>()
                                                                  .Create<
                                                                       OrderService>())
            {
                mainTab = orderService
                   .GetMainTabDTOSimple(orderId);
            }

            // Returns without printing when labels are already marked printed, any cancellation
            // reason exists, or no test ids were passed, unless validation is skipped.
            if (!skipValidation &&
                (mainTab.PrintedLabels
                     || mainTab.CancellationReasons.Any()
                     || !testIds.Any()))
            {
                return;
            }

            // The order code, dates, collection sites and patient details are copied into a field
            // set that every label from BuildZebraLabels shares or clones.
            ZebraOrderDataFieldSet fieldSet =
                CreateFieldSet(mainTab);

            // mainTab.Code is passed as the category for the format-based labels; the per-label
            // LabelDTO entries take their category from the field set's OrderNumber, which
            // CreateFieldSet fills with the same code.
            List<ZebraLabel<ZebraOrderDataFieldSet>> zebraLabels = await System.Threading.Tasks
                       .Task.Run(
                            () => BuildZebraLabels(LabelType.ALL,
                                      fieldSet,
                                      mainTab.Code,
                                      labels).ToList());

            ZebraPrinterSettingsForm printForm = new ZebraPrinterSettingsForm(zebraLabels, preferenceScope)
                                                     {
                                                         StartPosition =
                                                             FormStartPosition.CenterParent
                                                     };

            DialogResult dialogResult = WinFormsHelpers
                .ShowDialogTracked(printForm,
                                   parentForm);

            // As in the entity path, SendPrintJobs is reached only after an OK, and printed is
            // true only if it reports success.
            bool printed =
                dialogResult == DialogResult.OK &&
                ZebraBus.Default.SendPrintJobs(zebraLabels,
                         printForm.Connection,
                         printForm.Settings);

            mainTab.PrintedLabels =
                printed;

            // A declined or failed print ends here, with no splash and no service call.
            if (!mainTab.PrintedLabels)
            {
                return;
            }

            // A locked splash form is shown over parentForm while the flag is saved in the
            // background, then closed once the save task completes.
            SplashHelper.ShowSplashForm(parentForm, true, true,
                ResourceStrings.GetString2(14725),
                ResourceStrings.GetString2(390800),
                false, false, ParentFormState.Locked);

            // The flag is persisted through a fresh OrderServices instance keyed by mainTab.Id;
            // assigning mainTab.PrintedLabels above only changes the local DTO.
            await System.Threading.Tasks.Task.Run(
                () =>
                {
                    using (IOrderServices orderServices = GlobalConfiguration.Current.Services
                                                                             .Get<IProviderService>()
                                                                             .Create<OrderServices>())
                    {
                        orderServices.SetPrintedLabel(mainTab.Id);
                    }
                });
            // Reached only after the awaited save task has finished.
            SplashHelper.CloseSplash(true);
        }

        /// <summary>
        /// Requisition counterpart of PrintOrderLabelsFromDto with the same validation, label
        /// building and dialog steps. The printed flag is saved through RequisitionService, and no
        /// splash form is shown.
        /// </summary>
        internal static async System.Threading.Tasks.Task PrintRequisitionLabelsFromDto(int
            requisitionId, List<int> testIds, List<LabelDTO> labels, Form parentForm, LabelPrintPreferenceScope preferenceScope, bool skipValidation = false)
        {
            RequisitionMainTabDTO mainTab;
            using (RequisitionService requisitionService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<RequisitionService>())
            {
                mainTab = requisitionService.GetMainTabDTOSimple(requisitionId);
            }

            // Same three checks as the order DTO path: already printed, any cancellation reason,
            // or an empty testIds list.
            if (!skipValidation &&
                (mainTab.PrintedLabels
                     || mainTab.CancellationReasons.Any()
                     || !testIds.Any()))
            {
                return;
            }

            ZebraOrderDataFieldSet fieldSet = CreateFieldSet(mainTab);
            List<ZebraLabel<ZebraOrderDataFieldSet>> zebraLabels = await System.Threading.Tasks.Task.Run(() => BuildZebraLabels(LabelType.ALL, fieldSet, mainTab.Code, labels).ToList());
            ZebraPrinterSettingsForm printForm = new ZebraPrinterSettingsForm(zebraLabels, preferenceScope)
            {
                StartPosition = FormStartPosition.CenterParent
            };
            DialogResult dialogResult = WinFormsHelpers.ShowDialogTracked(printForm, parentForm);
            // SendPrintJobs runs only when the dialog returned OK; its result decides whether the
            // flag is stored.
            bool printed = dialogResult == DialogResult.OK && ZebraBus.Default.SendPrintJobs(zebraLabels, printForm.Connection, printForm.Settings);
            mainTab.PrintedLabels = printed;
            if (!mainTab.PrintedLabels)
            {
                return;
            }

            // A new RequisitionService is created inside the task to call SetPrintedLabel, since
            // the one used for reading was disposed right after the read.
            await System.Threading.Tasks.Task.Run(() =>
            {
                using (RequisitionService requisitionService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<RequisitionService>())
                {
                    requisitionService.SetPrintedLabel(mainTab.Id);
                }
            });
        }

        /// <summary>
        /// Entry point for reprinting selected tests of an order: rejects a non-positive id with a
        /// message, then hands off to the private test-based overload.
        /// </summary>
        internal static async System.Threading.Tasks.Task CheckOrderLabels(int orderId, List<int> testIds, Form parentForm)
        {
            if (!ValidateId(orderId, ResourceStrings.GetString2(58442)))
            {
                return;
            }

            // Resolves to the private four-argument overload because testIds is a List<int>; the
            // public overload takes a Form in that position.
            await PrintOrderLabels(orderId, testIds, parentForm, LabelPrintPreferenceScope.REQUISICION);
        }

        /// <summary>
        /// Same guard as CheckOrderLabels, for a requisition id, before the test-based requisition
        /// print.
        /// </summary>
        internal static async System.Threading.Tasks.Task CheckRequisitionLabels(int requisitionId, List<int> testIds, Form parentForm)
        {
            if (!ValidateId(requisitionId, ResourceStrings.GetString2(128339)))
            {
                return;
            }

            // Passes the default LabelPrintPreferenceScope value, where the order path passes
            // REQUISICION.
            await PrintRequisitionLabels(requisitionId, testIds, parentForm, default(LabelPrintPreferenceScope));
        }

        /// <summary>
        /// Prints labels only for the given tests of an order. It neither checks nor updates
        /// PrintedLabels, commits nothing, and ignores the result of SendPrintJobs, so it can
        /// reprint as often as called.
        /// </summary>
        private static async System.Threading.Tasks.Task PrintOrderLabels(int orderId, List<int> testIds, Form parentForm, LabelPrintPreferenceScope preferenceScope)
        {
            using (IUnitOfWork unitOfWork = GlobalConfiguration.Current
                                                               .Services
                                                               .Get<ISqlProviderService>()
                                                               .Create())
            {
                // GetById returns null for an unknown id, and the method then returns silently
                // without showing a dialog.
                Order order = await System.Threading.Tasks.Task.Run(() =>
                                  unitOfWork
                                     .GetRepository<Order>()
                                     .GetById(orderId));

                if (order is null)
                {
                    return;
                }

                ZebraOrderDataFieldSet fieldSet = await System.Threading.Tasks.Task.Run(() =>
                    ZebraLabelBuilder.CreateOrderFieldSet(order));

                // The filter uses testIds.Contains, which Entity Framework turns into an IN query;
                // ids that do not exist are dropped, and an empty testIds yields an empty list
                // that is still passed to the builder.
                List<Test> tests = await System.Threading.Tasks.Task.Run(() => unitOfWork
                                       .GetRepository<Test>()
                                       .GetAll(false).Where(test => testIds.Contains(test.Id))
                                       .ToList());

                // Labels are built from the order field set plus the selected tests only, not from
                // the order's own test collection.
                List<ZebraLabel<ZebraOrderDataFieldSet>> zebraLabels = await System.Threading.Tasks.Task.Run(
                                                                           () => ZebraLabelBuilder
                                                                                .BuildTestLabels(unitOfWork, fieldSet, tests)
                                                                                .ToList());

                // Unlike the public paths, this form is disposed by the using block and has Owner
                // set to parentForm.
                using (ZebraPrinterSettingsForm printForm = new ZebraPrinterSettingsForm(zebraLabels, preferenceScope)
                                                                {
                                                                    StartPosition =
                                                                        FormStartPosition.CenterParent,
                                                                    Owner = parentForm
                                                                })
                {
                    if (WinFormsHelpers
                            .ShowDialogTracked(printForm,
                                parentForm) == DialogResult.OK)
                    {
                        // The bool result is discarded; no state depends on whether the send
                        // succeeded.
                        ZebraBus.Default.SendPrintJobs(zebraLabels,
                            printForm.Connection,
                            printForm.Settings);
                    }
                }
            }
        }

        /// <summary>
        /// Requisition counterpart of the entity-based PrintOrderLabels: same checks, LabelType.ALL
        /// labels from ZebraLabelBuilder.BuildRequisitionLabels, and a commit of
        /// Requisition.PrintedLabels only after a successful send.
        /// </summary>
        internal static async System.Threading.Tasks.Task
            PrintRequisitionLabels(int requisitionId, Form parentForm, LabelPrintPreferenceScope preferenceScope, bool skipValidation = false)
        {
            using (IUnitOfWork unitOfWork = GlobalConfiguration.Current
                                                               .Services
                                                               .Get<ISqlProviderService>()
                                                               .Create())
            {
                // A flag-only projection; a missing requisition yields false here and is caught by
                // the null check after the full load.
                bool alreadyPrinted = !skipValidation && await System.Threading
                                                                .Tasks.Task.Run(
                                                                     () => unitOfWork
                                                                          .GetRepository<
                                                                               Requisition>()
                                                                          .GetAll(false)
                                                                          .Where(requisition => requisition.Id == requisitionId)
                                                                          .Select(requisition => requisition.PrintedLabels)
                                                                          .FirstOrDefault());

                if (alreadyPrinted)
                {
                    return;
                }

                // Tests is included because the empty-tests check and the label builder both read
                // it after the query.
                Requisition loadedRequisition = await System.Threading.Tasks.Task.Run(() =>
                    unitOfWork.GetRepository<Requisition>()
                        .GetAll(false).Include(requisition => requisition.Tests)
                        .FirstOrDefault(requisition => requisition.Id == requisitionId));

                if (loadedRequisition is null ||
                    loadedRequisition.CancellationReasons.Count >
                    0)
                {
                    return;
                }

                if (loadedRequisition.Tests is null ||
                    loadedRequisition.Tests.Count == 0)
                {
                    return;
                }

                // ToList runs the builder fully on the worker thread, before the dialog opens.
                List<ZebraLabel<ZebraOrderDataFieldSet>> zebraLabels = await System.Threading
                           .Tasks.Task.Run(
                                () => ZebraLabelBuilder.BuildRequisitionLabels(unitOfWork, loadedRequisition, LabelType.ALL)
                                                       .ToList());

                ZebraPrinterSettingsForm printForm = new ZebraPrinterSettingsForm(zebraLabels, preferenceScope)
                                                         {
                                                             StartPosition
                                                                 = FormStartPosition.CenterParent
                                                         };

                DialogResult dialogResult = WinFormsHelpers
                    .ShowDialogTracked(printForm,
                                       parentForm);

                bool printed =
                    dialogResult == DialogResult.OK &&
                    ZebraBus.Default.SendPrintJobs(zebraLabels,
                             printForm.Connection,
                             printForm.Settings);

                // The value is written to the tracked entity, but only a true value is followed by
                // a commit.
                loadedRequisition.PrintedLabels =
                    printed;
                if (loadedRequisition.PrintedLabels)
                {
                    await System.Threading.Tasks.Task.Run(
                        () => { unitOfWork.Commit(true); });
                }
            }
        }

        /// <summary>
        /// Test-selection print for a requisition. Like the order version, it leaves PrintedLabels
        /// alone and commits nothing.
        /// </summary>
        private static async System.Threading.Tasks.Task PrintRequisitionLabels(
            int requisitionId, List<int> testIds, Form parentForm, LabelPrintPreferenceScope preferenceScope)
        {
            using (IUnitOfWork unitOfWork = GlobalConfiguration.Current
                                                               .Services
                                                               .Get<ISqlProviderService>()
                                                               .Create())
            {
                Requisition requisition = await System.Threading.Tasks.Task.Run(() =>
                                              unitOfWork
                                                 .GetRepository<Requisition>()
                                                 .GetById(requisitionId));

                if (requisition is null)
                {
                    return;
                }

                ZebraOrderDataFieldSet fieldSet = await System.Threading.Tasks.Task
                    .Run(() => ZebraLabelBuilder.CreateRequisitionFieldSet(requisition));

                // Same Contains-based filter as the order version; the list is limited to the
                // requested test ids that exist.
                List<Test> tests = await
                                       System.Threading.Tasks.Task.Run(() => unitOfWork
                                                   .GetRepository<Test>()
                                                   .GetAll(false).Where(test => testIds.Contains(test.Id)).ToList());

                List<ZebraLabel<ZebraOrderDataFieldSet>> zebraLabels = await System.Threading.Tasks.Task.Run(
                                                                           () => ZebraLabelBuilder
                                                                                .BuildTestLabels(unitOfWork, fieldSet, tests)
                                                                                .ToList());

                using (ZebraPrinterSettingsForm printForm = new ZebraPrinterSettingsForm(zebraLabels, preferenceScope)
                                                                {
                                                                    StartPosition =
                                                                        FormStartPosition.CenterParent,
                                                                    Owner = parentForm
                                                                })
                {
                    if (WinFormsHelpers
                            .ShowDialogTracked(printForm,
                                parentForm) == DialogResult.OK)
                    {
                        // The result is not checked; the dialog closes and the unit of work is
                        // disposed either way.
                        ZebraBus.Default.SendPrintJobs(zebraLabels,
                            printForm.Connection,
                            printForm.Settings);
                    }
                }
            }
        }

        /// <summary>
        /// Returns true for any positive id. For zero or a negative id it shows an OK-only message
        /// with entityName as a format argument and returns false.
        /// </summary>
        private static bool ValidateId(int id, string entityName)
        {
            if (id <= 0)
            {
                MessageDialogs.ShowMessage(
                        () => LIS.Properties.Resources.OrderRequiredForPrintLabelsAlert, ReviewStage.Draft, MessageBoxButtons.OK, "", null,
                        entityName
                    );
                return false;
            }

            return true;
        }

        /// <summary>
        /// Joins collection-site names, appending the resource separator after each name, then
        /// drops the last two characters. A null or empty list returns an empty string.
        /// </summary>
        private static string JoinCollectionSiteNames(
            IList<MIVITIX.Core.Domain.Data.Entities.Results.Microbiology.CollectionSites.CollectionSite> collectionSites)
        {
            if (collectionSites == null || collectionSites.Count == 0)
            {
                return "";
            }

            // Aggregate starts from an empty string, so for sites named A and B the result is A,
            // separator, B, separator before trimming.
            string names = collectionSites.Aggregate("",
                (current, collectionSite) => current + collectionSite.Name + ResourceStrings.GetString2(6584));
            // The trim removes exactly two characters whatever the separator's length, and runs
            // only when the joined text is longer than one character.
            if (names.Length > 1)
            {
                names = names.Substring(0, names.Length - 2);
            }

            return names;
        }

        /// <summary>
        /// Maps an order main-tab DTO onto the printer field set. Missing collection date, date of
        /// birth, city, state or zip become empty strings, so the label template never receives
        /// null for those fields.
        /// </summary>
        internal static ZebraOrderDataFieldSet CreateFieldSet(
            OrderMainTabDTO order)
        {
            // OrderDate and CollectionDate share one resource format string, while PatientDob uses
            // the current culture's short date. PatientName is last name, resource separator,
            // first name.
            ZebraOrderDataFieldSet fieldSet = new ZebraOrderDataFieldSet()
                {
                    OrderNumber = order.Code,
                    OrderDate = order.OrderDate.ToString(ResourceStrings.GetString2(13975)),
                    CollectionSite = order.CollectionSitesNames,
                    PatientName = order.PatientLastName + ResourceStrings.GetString2(6584)
                                       + order.PatientFirstName,
                    PatientId = order.PatientCode,
                    CollectionDate = order.CollectionDate == null
                                         ? string.Empty
                                         : order.CollectionDate.Value.ToString(ResourceStrings.GetString2(13975)),
                    PatientDob = order.PatientDob == null
                                     ? string.Empty
                                     : order.PatientDob.Value.ToShortDateString(),
                    PatientCity = order.PatientCity != null
                                      ? order.PatientCity.ToString()
                                      : string.Empty,
                    PatientStateCode = order.PatientStateCode != null
                                           ? order.PatientStateCode
                                           : string.Empty,
                    PatientZipCode = order.PatientZipCode != null
                                         ? order.PatientZipCode.ToString()
                                         : string.Empty
                };
            // A new instance is returned on each call, so callers may change it, as
            // BuildZebraLabels does with SpecimenType.
            return fieldSet;
        }

        /// <summary>
        /// Requisition version of the mapping. It sets no OrderDate, and it formats CollectionDate
        /// directly with no null check, unlike the order version.
        /// </summary>
        internal static ZebraOrderDataFieldSet CreateFieldSet(
            RequisitionMainTabDTO requisition)
        {
            // OrderNumber takes the requisition code, so requisition labels use the same field
            // name as order labels.
            ZebraOrderDataFieldSet fieldSet = new ZebraOrderDataFieldSet()
                {
                    OrderNumber = requisition.Code,
                    CollectionSite = requisition.CollectionSitesNames,
                    PatientName = requisition.PatientLastName + ResourceStrings.GetString2(6584)
                                         + requisition.PatientFirstName,
                    PatientId = requisition.PatientCode,
                    CollectionDate = requisition.CollectionDate.ToString(ResourceStrings.GetString2(13975)),
                    PatientDob = requisition.PatientDob == null
                                     ? string.Empty
                                     : requisition.PatientDob.Value.ToShortDateString(),
                    PatientCity = requisition.PatientCity != null
                                      ? requisition.PatientCity.ToString()
                                      : string.Empty,
                    PatientStateCode = requisition.PatientStateCode != null
                                           ? requisition.PatientStateCode
                                           : string.Empty,
                    PatientZipCode = requisition.PatientZipCode != null
                                         ? requisition.PatientZipCode.ToString()
                                         : string.Empty
                };
            return fieldSet;
        }

        /// <summary>
        /// Builds labels in two groups: one per supplied LabelDTO when labelType has the NONE flag,
        /// then one per stored label format whose name matches a selected LabelType member. The
        /// result is a fully built list, not a lazy sequence.
        /// </summary>
        internal static IEnumerable<ZebraLabel<ZebraOrderDataFieldSet>> BuildZebraLabels(
            LabelType labelType,
            ZebraOrderDataFieldSet fieldSet,
            string category,
            List<LabelDTO> labels)
        {
            List<ZebraLabel<ZebraOrderDataFieldSet>> zebraLabels =
                new List<ZebraLabel<ZebraOrderDataFieldSet>>();

            // Each LabelDTO carries its own format XML, test names and copy count, so these labels
            // need no format lookup.
            if (labelType.HasFlag(LabelType.NONE))
            {
                foreach (LabelDTO label in labels)
                {
                    // SpecimenType is written on the shared field set before cloning, so each
                    // clone has its own label's specimen. The shared set keeps the last label's
                    // value, and the format-based labels built below receive that value.
                    fieldSet.SpecimenType = label.SpecimenType;
                    // The clone keeps Tests separate for each label; without it, every label would
                    // point at one field set holding only the last label's test names.
                    ZebraOrderDataFieldSet labelFieldSet = (ZebraOrderDataFieldSet)fieldSet.Clone();
                    labelFieldSet.Tests = label.TestNames;
                    ZebraLabel<ZebraOrderDataFieldSet> zebraLabel =
                        new ZebraLabel<ZebraOrderDataFieldSet>(label.FormatXmlContent,
                            labelFieldSet)
                            {
                                Category = fieldSet.OrderNumber,
                                Name = label.Name,
                                Replicates =
                                    label.NumberOfLabels,
                                Type = (int)LabelType.NONE
                            };
                    zebraLabels.Add(zebraLabel);
                }
            }

            // Collects the upper-cased name of each enum member except NONE whose bits are all set
            // in labelType. A combined member counts too, since any value has its own flags, so
            // passing ALL puts ALL itself in the list.
            List<string> formatNames =
                Enum.GetValues(typeof(LabelType)).Cast<LabelType>().Where(
                         type => type != LabelType.NONE &&
                             labelType.HasFlag(type))
                    .Select(type => type.ToString().ToUpper()).ToList();

            // The format service is disposed after the lookup; the labels keep only the XML and
            // names copied from the loaded formats.
            using (LabelFormatService labelFormatService = GlobalConfiguration.Current.Services
                                                                              .Get<IProviderService>
                                                                              ()
                                                                              .Create<
                                                                                   LabelFormatService>
                                                                              ()
            )
            {
                // One label is built for each format the service returns for these names; a name
                // with no stored format adds nothing.
                List<MIVITIX.Core.Domain.Data.Entities.Common.Labels.LabelFormat> formats =
                    labelFormatService
                       .GetAllLabelFormatByName(formatNames).ToList();
                foreach (MIVITIX.Core.Domain.Data.Entities.Common.Labels.LabelFormat format in
                    formats)
                {
                    // Every format label shares the same fieldSet instance, not a clone. Type is
                    // parsed back from format.Name, so a stored name must match a LabelType
                    // member.
                    ZebraLabel<ZebraOrderDataFieldSet> zebraLabel =
                        new ZebraLabel<ZebraOrderDataFieldSet>(format.XmlContent,
                            fieldSet)
                            {
                                Category = category,
                                Name = format.Name,
                                Type =
                                    (int)EnumHelper.StringToValue<LabelType>(format.Name)
                            };
                    zebraLabels.Add(zebraLabel);
                }
            }

            return zebraLabels;
        }

        /// <summary>
        /// Builds labels for several orders at once by delegating to
        /// ZebraLabelBuilder.BuildOrderLabelsByIds with the requested label types.
        /// </summary>
        internal static IEnumerable<ZebraLabel<ZebraOrderDataFieldSet>> FetchZebraLabels(
            IEnumerable<int> orderIds,
            LabelType labelType)
        {
            // This unit of work goes to the builder and is not disposed here.
            IUnitOfWork unitOfWork = GlobalConfiguration.Current.Services
                                                        .Get<ISqlProviderService>()
                                                        .Create();
            return ZebraLabelBuilder.BuildOrderLabelsByIds(unitOfWork, orderIds,
                labelType);
        }
    }
}
